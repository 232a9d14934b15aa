using PelreBex;

namespace DrameTix
{
    /// <summary>
    /// The console licence's product cap as DefineProductsFrm reads it (bestCost: -1 = no cap, else how many products may be
    /// defined). A reading, not a known value: the licence holds no product count in this code, so a console whose licence
    /// check passed has no cap, and any other console defines no product (the cap refuses).
    /// </summary>
    internal static class CostSource
    {
        internal static TelroNex.ELicenseState GetCurrent()
        {
            return TelroNex.LicenseStatus;
        }
    }

    internal static class CostCalculator
    {
        internal static int GetBestCost(TelroNex.ELicenseState state)
        {
            return (state == TelroNex.ELicenseState.LicenseOK || state == TelroNex.ELicenseState.LicenseEvalOK) ? -1 : 0;
        }
    }
}

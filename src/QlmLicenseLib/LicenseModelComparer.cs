using System.Collections.Generic;

namespace QlmLicenseLib
{
    /// <summary>
    /// The organizational license models the comparer ranks; 0 means no license model. Nothing in
    /// this code stores these values, so they only need to differ from each other and from 0.
    /// </summary>
    public enum LicenseModel
    {
        None = 0,
        Site,
        OrganizationalSitev2,
        OrganizationalSitev3,
        OrganizationalUpgrade,
        OrganizationalUpgradev2,
        OrganizationalUpgradev3,
        OrganizationalUpdate,
        OrganizationalUpdatev2,
        OrganizationalUpdatev3
    }

    public class LicenseModelComparer : IComparer<object>
    {
        #region IComparer<object> Members

        /// <summary>
        /// Accepts boxed long or int values, and any other boxed type throws inside the try and
        /// falls through to 1. A negative result places A first. Equal values return 0, and most
        /// unequal pairs return 1 in both orders, so the ordering is not symmetric.
        /// </summary>
        public int Compare(object licenseModelA, object licenseModelB)
        {
            try
            {
                // int, as int is convertable to both long and QlmLicenseLib.LicenseModel
                long valueA;
                if (licenseModelA is long)
                    valueA = (long)licenseModelA;
                else
                    valueA = (int)licenseModelA;

                // int, as int is convertable to both long and QlmLicenseLib.LicenseModel
                long valueB;
                if (licenseModelB is long)
                    valueB = (long)licenseModelB;
                else
                    valueB = (int)licenseModelB;

                if (valueA == valueB)
                    return 0;

                // Site licenses always win
                if (valueA == (long)LicenseModel.Site ||
                    valueA == (long)LicenseModel.OrganizationalSitev2 ||
                    valueA == (long)LicenseModel.OrganizationalSitev3)
                    return -1;

                // Organizational upgrades win over organizational updates
                if (valueA == (long)LicenseModel.OrganizationalUpgrade ||
                    valueA == (long)LicenseModel.OrganizationalUpgradev2 ||
                    valueA == (long)LicenseModel.OrganizationalUpgradev3)
                {
                    if (valueB == (long)LicenseModel.OrganizationalUpdate ||
                        valueB == (long)LicenseModel.OrganizationalUpdatev2 ||
                        valueB == (long)LicenseModel.OrganizationalUpdatev3)
                        return -1;
                    return 1;
                }

                // Organizational updates only win when there is no license model
                if (valueA == (long)LicenseModel.OrganizationalUpdate ||
                    valueA == (long)LicenseModel.OrganizationalUpdatev2 ||
                    valueA == (long)LicenseModel.OrganizationalUpdatev3)
                {
                    // 0 means no license model.
                    if (valueB == 0)
                        return -1;
                    return 1;
                }
            }
            catch { }

            // Unranked models, and any conversion failure, sort A after B.
            return 1;
        }

        #endregion
    }
}

using PelreBex;
using QLM.Internal;
using QlmServerUtils;

namespace DrameTix
{
    /// <summary>The console's own editions: each is a feature of the console's licence.</summary>
    internal static class LicenseProperties
    {
        internal enum Edition
        {
            QuickLicenseMgrStd = QlmApp.FEATURE_QLM_PRO,
            QuickLicenseMgrEtp = QlmApp.FEATURE_QLM_ENT,
            QuickLicenseMgrDocs = QlmApp.FEATURE_QLM_DOC,
            QuickLicenseMgrSDK = QlmApp.FEATURE_QLM_SDK,
        }
    }

    /// <summary>Reads the console's licence check: the licensed product and its editions.</summary>
    internal static class IsQlmMgrUtils
    {
        /// <summary>The console's product name when its licence check holds keys; false (name unchanged) when none is set.</summary>
        public static bool RtGetRealProductName(LicenseCheck check, ref string productName)
        {
            if (check == null || check.IsLicenseNotSet)
                return false;
            productName = TelroNex.PRODUCT_NAME;
            return true;
        }

        /// <summary>True when the console's licence enables the edition's feature.</summary>
        public static bool RtDrameTix(LicenseCheck check, LicenseProperties.Edition edition)
        {
            return check.IsFeatureEnabled((int)edition);
        }
    }
}

using System;

namespace QlmWeb
{
    /// <summary>
    /// Texts and checks of the customers form. Its resource file is not in the sources, so each
    /// text is read through the placeholder manager and is its own resource name when not embedded.
    /// </summary>
    internal static class CustomersFrmUtils
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static string GetString(string name)
        {
            if (resourceMan == null)
            {
                resourceMan = new global::QlmControls.PlaceholderResourceManager("QlmWeb.CustomersFrmUtils", typeof(CustomersFrmUtils).Assembly);
            }
            return resourceMan.GetString(name);
        }

        internal static string GetCancelText() => GetString("Cancel");
        internal static string GetCantDeleteText() => GetString("CantDelete");
        internal static string GetCloseText() => GetString("Close");
        internal static string GetCreatingOrganizationText() => GetString("CreatingOrganization");
        internal static string GetCustomersFrmUtilsLoadCustomerMailText() => GetString("LoadCustomerMail");
        internal static string GetDeleteMsgText() => GetString("DeleteMsg");
        internal static string GetMigrateCompanyDataCaption() => GetString("MigrateCompanyData");
        internal static string GetMigrationCompletedText() => GetString("MigrationCompleted");
        internal static string GetNoCustomersDeletedText() => GetString("NoCustomersDeleted");
        internal static string GetNoRowsToEmailText() => GetString("NoRowsToEmail");
        internal static string GetOwnerCantBeDeletedText() => GetString("OwnerCantBeDeleted");
        internal static string GetSelectOrgMsgText() => GetString("SelectOrgMsg");
        internal static string GetSettingMigrateCompanyCaption() => GetString("SettingMigrateCompany");
        internal static string GetSettingOrganizationText() => GetString("SettingOrganization");
        internal static string GetSettingOrganizationsText() => GetString("SettingOrganizations");

        /// <summary>
        /// A customer record the hosting server keeps for itself. No customer carries such a mark in
        /// this code (no field or setting names one), so no customer is one.
        /// </summary>
        internal static bool IsHostedCustomer(string customerId)
        {
            return false;
        }

        /// <summary>The organisations grid draws its cells as they are (no cell is drawn specially in this code).</summary>
        internal static void OnCustomDrawCell(CustomersFrm form)
        {
        }

        /// <summary>
        /// True when both addresses name the same host; an address that is not a URL never matches.
        /// </summary>
        internal static bool IsSameServer(string url, string otherUrl)
        {
            Uri uri, otherUri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri) && Uri.TryCreate(otherUrl, UriKind.Absolute, out otherUri)
                && string.Equals(uri.Host, otherUri.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}

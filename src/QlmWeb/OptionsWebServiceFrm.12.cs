using System;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : DevExpress.XtraEditors.XtraForm
    {
        private bool portalLicenseSettingsChanged;

        /// <summary>
        /// Any change of the settings pages marks the portal license settings as changed, so the
        /// caller reconnects after OK.
        /// </summary>
        private void OnSettingsChanged(object sender, EventArgs e)
        {
            portalLicenseSettingsChanged = true;
        }

        public bool GetPortalLicenseSettingsChanged() => portalLicenseSettingsChanged;

        /// <summary>The profile the dialog edits (selected in the profile list).</summary>
        public QlmServerUtils.WebServiceProfile GetWebServiceProfileData() => currentProfile;

        public QlmServerUtils.WebServiceProfile GetActiveProfile() => currentProfile;

        public string GetPortalLicense() => currentProfile?.PortalLicenseKey ?? string.Empty;

        public string GetPortalServerUrl() => currentProfile?.CustomerPortalAPIUrl ?? string.Empty;

        public string GetUrl() => currentProfile?.Url ?? string.Empty;

        public string GetDatabaseName() => currentProfile?.DbName ?? string.Empty;

        /// <summary>The products file of the edited profile (the console's data location).</summary>
        public string GetDataDirectory() => currentProfile?.ProductsFile ?? string.Empty;
    }
}

using System;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : DevExpress.XtraEditors.XtraForm
    {
        private bool portalLicenseSettingsChanged;

        /// <summary>
        /// The text last chosen in one of the popup lists; its QueryResultValue handler shows it as
        /// the editor's value.
        /// </summary>
        private sealed class StatusDescriptionCache
        {
            private string description = string.Empty;

            public string GetStatusDescription() => description;

            public void SetCachedStatusDescription(string text) => description = text;
        }

        private readonly StatusDescriptionCache firstListEditor = new StatusDescriptionCache();
        private readonly StatusDescriptionCache secondListEditor = new StatusDescriptionCache();
        private readonly StatusDescriptionCache passwordListEditor = new StatusDescriptionCache();
        private readonly StatusDescriptionCache fourthListEditor = new StatusDescriptionCache();
        private readonly StatusDescriptionCache fifthListEditor = new StatusDescriptionCache();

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

        /// <summary>The name of the profile the dialog leaves active (kept in the ActiveProfile setting).</summary>
        public string GetActiveProfile() => currentProfile?.Name;

        public string GetPortalLicense() => currentProfile?.PortalLicenseKey ?? string.Empty;

        public string GetPortalServerUrl() => currentProfile?.CustomerPortalAPIUrl ?? string.Empty;

        public string GetUrl() => currentProfile?.Url ?? string.Empty;

        /// <summary>The products file of the edited profile (the console's data location).</summary>
        public string GetDataDirectory() => currentProfile?.ProductsFile ?? string.Empty;
    }
}

/*
 * Extends the library's contact model with extra contact properties; each DataMember name gives
 * the HubSpot property it maps to, such as hs_lead_status or mobilephone. AddUser fills Country,
 * Fax, Mobile and the two status fields, and transient data reaches these properties by their C#
 * names, so a key must be Mobile, not mobilephone.
 */
using System.Runtime.Serialization;

using HubSpot.NET.Api.Contact.Dto;


namespace QlmHubSpot
{
    public class QlmHubSpotContact : ContactHubSpotModel
    {
        private string licenseModel;
        private string country;
        private string leadStatus;
        private string lifecycleStage;
        private string fax;
        private string mobile;
        private string notes;

        [DataMember(Name = "LicenseModel")]
        public string LicenseModel { get => licenseModel; set => licenseModel = value; }

        [DataMember(Name = "Country")]
        public string Country { get => country; set => country = value; }

        [DataMember(Name = "hs_lead_status")]
        public string LeadStatus { get => leadStatus; set => leadStatus = value; }

        [DataMember(Name = "lifecyclestage")]
        public string LifecycleStage { get => lifecycleStage; set => lifecycleStage = value; }

        [DataMember(Name = "fax")]
        public string Fax { get => fax; set => fax = value; }

        [DataMember(Name = "mobilephone")]
        public string Mobile { get => mobile; set => mobile = value; }

        [DataMember(Name = "notes")]
        public string Notes { get => notes; set => notes = value; }
    }
}

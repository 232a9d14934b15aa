/*
 * Extends the library's deal model with three custom deal properties whose DataMember names give
 * the HubSpot property names; AddDeal fills them from the license, storing the license model enum
 * as its integer value.
 */
using System.Runtime.Serialization;

using HubSpot.NET.Api.Deal.Dto;

namespace QlmHubSpot
{
    public class QlmHubSpotDeal : DealHubSpotModel
    {
        private string productName;
        private long licenseModel;
        private string activationKey;

        [DataMember(Name = "product_name")]
        public string ProductName { get => productName; set => productName = value; }

        [DataMember(Name = "license_model")]
        public long LicenseModel { get => licenseModel; set => licenseModel = value; }
        
        [DataMember(Name = "activation_key")]
        public string ActivationKey { get => activationKey; set => activationKey = value; }
    }
}

// Stand-in for HubSpot.NET: the contact, deal and association clients and their models (see HubSpotApi.cs).
using HubSpot.NET.Api.Associations.Dto;
using HubSpot.NET.Api.Contact.Dto;
using HubSpot.NET.Api.Deal.Dto;
using HubSpot.NET.Core.Interfaces;
using HubSpot.NET.Core.Requests;

namespace HubSpot.NET.Api.OAuth.Dto
{
    public class HubSpotToken
    {
        public string AccessToken { get; set; }
    }
}

namespace HubSpot.NET.Api.Contact.Dto
{
    public class ContactHubSpotModel : IHubSpotModel
    {
        public long? Id { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public long? AssociatedCompanyId { get; set; }
    }
}

namespace HubSpot.NET.Api.Deal.Dto
{
    public class DealHubSpotModel : IHubSpotModel
    {
        public long? Id { get; set; }
        public string Name { get; set; }
        public string Pipeline { get; set; }
        public string Stage { get; set; }
        public long? OwnerId { get; set; }
    }
}

namespace HubSpot.NET.Api.Associations.Dto
{
    /// <summary>A link from one HubSpot object to another, of the given category and definition.</summary>
    public class AssociationsHubSpotModel
    {
        public long FromObjectId { get; set; }
        public long ToObjectId { get; set; }
        public string Category { get; set; }
        public int DefinitionId { get; set; }
    }
}

namespace HubSpot.NET.Api.Contact
{
    public class HubSpotContactApi
    {
        private readonly HubSpotClient client;

        internal HubSpotContactApi(HubSpotClient client)
        {
            this.client = client;
        }

        /// <summary>The contact with this email; with nullIfNotFound, null when there is none.</summary>
        public ContactHubSpotModel GetByEmail(string email, bool nullIfNotFound)
        {
            return client.Send<ContactHubSpotModel>("GET", "contacts/" + email, null);
        }

        /// <summary>Creates the contact, or updates the one with the same email.</summary>
        public ContactHubSpotModel CreateOrUpdate(ContactHubSpotModel contact)
        {
            return client.Send<ContactHubSpotModel>("POST", "contacts/" + contact.Email, contact);
        }
    }
}

namespace HubSpot.NET.Api.Deal
{
    public class HubSpotDealApi
    {
        private readonly HubSpotClient client;

        internal HubSpotDealApi(HubSpotClient client)
        {
            this.client = client;
        }

        /// <summary>Creates the deal and returns it with its new Id.</summary>
        public DealHubSpotModel Create(DealHubSpotModel deal)
        {
            return client.Send<DealHubSpotModel>("POST", "deals", deal);
        }
    }
}

namespace HubSpot.NET.Api.Associations
{
    public class HubSpotAssociationsApi
    {
        private readonly HubSpotClient client;

        internal HubSpotAssociationsApi(HubSpotClient client)
        {
            this.client = client;
        }

        public void SetAssociation(AssociationsHubSpotModel association)
        {
            client.Send<object>("PUT", "associations", association);
        }
    }
}

/*
 * Sends license customers and licenses to HubSpot through the HubSpot.NET client, building a new
 * client from the stored key on every call. AddUser creates or updates a contact from customer
 * info. AddDeal creates a deal from license info and links it to the contact found by the license
 * email, and to that contact's company. Transient customer data can fill further contact
 * properties by reflection, matched on C# property names. Both public methods catch exceptions,
 * returning false with the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HubSpot.NET.Core;
using HubSpot.NET.Core.Requests;
using HubSpot.NET.Api.Contact;
using HubSpot.NET.Api.Contact.Dto;
using HubSpot.NET.Api.Deal;
using HubSpot.NET.Api.Deal.Dto;
using HubSpot.NET.Core.Interfaces;
using QlmLicenseLib;
using System.Reflection;
using QlmServerUtils;

namespace QlmHubSpot
{
    public class QlmHubSpot
    {

        /// <summary>
        /// GetHubSpotApi uses this key first as an access token and then, if that yields no client,
        /// as an API key.
        /// </summary>
        private string apiKey = "";

        // Deal Properties
        private string dealPipeline = "deal";
        /// <summary>
        /// Pipeline and stage are copied onto every deal AddDeal creates, so set them before
        /// calling it.
        /// </summary>
        public string DealPipeline { get => dealPipeline; set => dealPipeline = value; }
        private string dealStage = "new";
        public string DealStage { get => dealStage; set => dealStage = value; }
        /// <summary>
        /// An owner id of 0 or less leaves the deal's owner unset.
        /// </summary>
        private long dealOwnerId = 0;
        public long DealOwnerId { get => dealOwnerId; set => dealOwnerId = value; }

        public QlmHubSpot(string apiKey)
    {
      this.apiKey = apiKey;
    }

    /// <summary>
    /// The API key route runs only when the access token route returns null.
    /// </summary>
    private HubSpotApi GetHubSpotApi()
        {
            // Get an API token
            var auth = new HubSpot.NET.Api.OAuth.Dto.HubSpotToken();
            auth.AccessToken = apiKey;
            HubSpotApi hubSpotApi = null;
            hubSpotApi = HubSpot.NET.Core.AccessTokenExtensions.FromAccessToken(string.Empty, string.Empty, string.Empty, auth);

            // assign our key to the HubSpotApi
            if (hubSpotApi == null)
            {
              hubSpotApi = HubSpot.NET.Core.ManualApiKeyExtensions.FromApiKey(apiKey);
            }

            return hubSpotApi;
        }

        /// <summary>
        /// Returns true only when CreateOrUpdate completes; any earlier exception, including one
        /// from the email lookup, gives false with its message in errorMessage.
        /// </summary>
        public bool AddUser(IQlmCustomerInfo ci, QlmHubSpotContactData cd, out string errorMessage)
        {
            bool ret = false;
            errorMessage = "";

            try
            {
                var hubSpotApi = GetHubSpotApi();

                // Get Contact Fields
                PropertyInfo[] fields = typeof(QlmHubSpotContact).GetProperties(); // Contains all fields
                // split the name into first and last
                GetNameComponents(ci.FullName, out string firstName, out string lastName);
                // A non-empty organization name takes precedence over the plain company field.
                string companyName = "";
                if (ci.OrganizationInfo != null && !string.IsNullOrEmpty(ci.OrganizationInfo.OrganizationName))
                    companyName = ci.OrganizationInfo.OrganizationName;
                else
                    companyName = ci.Company;

                // The contact counts as new unless an email is given and the lookup by it returns
                // a contact, so an empty email always means new.
                bool isNewContact = true;
                if (!string.IsNullOrEmpty(ci.Email))
                {
                    var contacts = hubSpotApi.Contact.GetByEmail(ci.Email, true);
                    if (contacts != null)
                        isNewContact = false;
                }

                // Address joins both lines with one space, so an empty Address2 leaves a trailing
                // space, e.g. "1 Main St ".
                var user = new QlmHubSpotContact
                    {
                        Email = ci.Email,
                        FirstName = firstName,
                        LastName = lastName,
                        Phone = ci.Phone,
                        Company = companyName,
                        Country = ci.Country,
                        Address = ci.Address1 + " " + ci.Address2,
                        City = ci.City,
                        State = ci.State,
                        ZipCode = ci.Zip,
                        Fax = ci.Fax,
                        Mobile = ci.Mobile
                    };
                // cd is read only for new contacts.
                if (isNewContact == true)
                {
                    user.LeadStatus = cd.leadStatus;
                    user.LifecycleStage = cd.lifecycleState;
                }

                // Add the Transient Data
                SetModelValues(ci.TransientData, fields, user);

                // Transient values were applied after the fields above, so a transient key such as
                // Phone overrides ci.Phone in what is sent.
                hubSpotApi.Contact.CreateOrUpdate(user);
                ret = true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Copies transient pairs only when ForwardingAllow equals "Yes" ignoring case, each onto
        /// the property whose C# name equals the key; unknown keys are skipped. Any failure, such
        /// as unreadable data or a value a property cannot take, is swallowed and ends the loop,
        /// keeping assignments already made.
        /// </summary>
        private void SetModelValues(string td_value, PropertyInfo[] fields, IHubSpotModel model)
        {
            if (!string.IsNullOrEmpty(td_value))
            {
                try
                {
                    QlmCustomerTransientData td = QlmCustomerTransientData.Deserialize(td_value);
                    if (td != null)
                    {
                        // Check if we should send this or not
                        if (string.Compare(td.ForwardingAllow, "Yes", true) == 0)
                        {
                            foreach (KeyValuePair<string, string> pair in td.TransientProperties)
                            {
                                PropertyInfo fieldInfo = GetField(fields, pair.Key);
                                if (fieldInfo != null)
                                    fieldInfo.SetValue(model, pair.Value, null); // assign the field                            
                            }
                        }
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// The deal is created before any association, so a failure while associating leaves the
        /// deal in HubSpot even though false is returned.
        /// </summary>
        public bool AddDeal(ILicenseInfo licenseInfo, out string errorMessage)
    {
      bool ret = false;
      errorMessage = "";

      try
      {
        var hubSpotApi = GetHubSpotApi();

        // Get Deal Fields
        PropertyInfo[] fields = typeof(QlmHubSpotDeal).GetProperties(); // Contains all fields

        // assign them
        string productName = string.Empty;
        string activationKey = string.Empty;
        // The name falls back from Company to FullName to Email, e.g. no company and FullName "Ann
        // Lee" gives "Ann Lee"; with no licenseInfo it stays "New Deal".
        string dealName = "New Deal";
        string contactEmail = string.Empty;
        ELicenseModel licenseModel = ELicenseModel.none;
        if (licenseInfo != null)
        {
          productName = licenseInfo.ProductName;
          activationKey = licenseInfo.ActivationKey;
          licenseModel = licenseInfo.LicenseModel;
          contactEmail = licenseInfo.Email;
          dealName = licenseInfo.Company;
          if (string.IsNullOrEmpty(dealName))
          {
            dealName = licenseInfo.FullName;
            if (string.IsNullOrEmpty(dealName))
              dealName = licenseInfo.Email;
          }
        }
        var dealToCreate = new QlmHubSpotDeal
        {
          Name = dealName,
          ActivationKey = activationKey,
          LicenseModel = (int)licenseModel,
          ProductName = productName,
          Pipeline = DealPipeline,
          Stage = DealStage
        };
        if (DealOwnerId > 0)
          dealToCreate.OwnerId = DealOwnerId;
        var createdDeal = hubSpotApi.Deal.Create(dealToCreate);

        // Associate it with the contact
        if (!string.IsNullOrEmpty(contactEmail))
        {
          var contact = hubSpotApi.Contact.GetByEmail(contactEmail, true);
          if (contact != null)
          {
            // Definition id 3 is the one this code uses for the deal-to-contact link, and 5 for
            // the deal-to-company link.
            var assContact = new HubSpot.NET.Api.Associations.Dto.AssociationsHubSpotModel();
            assContact.FromObjectId = createdDeal.Id.Value;
            assContact.ToObjectId = contact.Id.Value;
            assContact.Category = "HUBSPOT_DEFINED";
            assContact.DefinitionId = 3;
            hubSpotApi.Associations.SetAssociation(assContact);

            // The company link is made only when the contact has a positive associated company id.
            if (contact.AssociatedCompanyId != null && contact.AssociatedCompanyId > 0)
            {
              var assCompany = new HubSpot.NET.Api.Associations.Dto.AssociationsHubSpotModel();
              assCompany.FromObjectId = createdDeal.Id.Value;
              assCompany.ToObjectId = contact.AssociatedCompanyId.Value;
              assCompany.Category = "HUBSPOT_DEFINED";
              assCompany.DefinitionId = 5;
              hubSpotApi.Associations.SetAssociation(assCompany);
            }
          }
        }

        ret = true;
      }
      catch (Exception ex)
      {
        errorMessage = ex.Message;
      }

      return ret;
    }

    /// <summary>
    /// Splits on single spaces: "John Smith Jr" gives "John" and "Smith Jr", because the remaining
    /// parts are joined with a space. A single word becomes the last name with an empty first
    /// name; a null name throws.
    /// </summary>
    private void GetNameComponents(string fullName, out string firstName, out string lastName)
        {
            firstName = "";
            lastName = "";
            // Consecutive spaces give empty parts, so "Ann  Lee" yields first name "Ann" and last
            // name " Lee".
            string[] names = fullName.Split(' ');
            if (names.Length > 1)
                firstName = names[0];
            else
                lastName = names[0];
            for (int i = 1; i < names.Length; i++)
                lastName += (i > 1 ? " " : "") + names[i];
        }

        /// <summary>
        /// Compares names exactly and case-sensitively, so a key "phone" does not match Phone;
        /// returns null when nothing matches.
        /// </summary>
        private PropertyInfo GetField(PropertyInfo[] fields, string fieldName)
        {
            try
            {
                foreach (PropertyInfo field in fields)
                {
                    if (field.Name == fieldName)
                        return field;
                }
            }
            catch { }
            return null; // failed
        }

        /// <summary>
        /// Assigns one value by property name and does nothing when no property has that name.
        /// </summary>
        private void SetModelValue(PropertyInfo[] fields, string fieldName, object fieldValue, IHubSpotModel model)
        {
            PropertyInfo fieldInfo = GetField(fields, fieldName);
            if (fieldInfo != null)
                fieldInfo.SetValue(model, fieldValue, null); // assign the field
        }


    }
}

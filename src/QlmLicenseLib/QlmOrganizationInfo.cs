/*
 * Holds an organization's ID, name, notes, domain text, primary and secondary contact IDs, user
 * group ID and a boolean allowance flag, and can copy all of these from another
 * IQlmOrganizationInfo. An ID of -1 marks an object with no organization; both constructors
 * produce that state when there is nothing to copy.
 */
using System;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// Serializable, matching the serializable customer object that owns one of these; the Guid
    /// identifies the class to COM clients.
    /// </summary>
    [Serializable]
    [ProgId("Bratelor.QlmOrganizationInfo")]
    [Guid("1892D4AD-888D-4A2F-A8AE-6C37AF3EDDD2")]
    [ComVisible(true)]
    [System.ComponentModel.ToolboxItem(false)]
    public class QlmOrganizationInfo : IQlmOrganizationInfo
    {
        private int organizationID;
        private string organizationName;
        private string organizationNotes;
        private string domains;
        private int primaryContactID;
        private int secondaryContactID;
        private string userGroupID;
        private bool allowOrganizationUsersToAcquireLicenses;

        /// <summary>
        /// -1 marks no organization until an ID is assigned; the contact IDs start at 0, the flag
        /// at false and the strings at null.
        /// </summary>
        public QlmOrganizationInfo()
        {
            organizationID = -1;
        }

        /// <summary>
        /// A null source gives the same empty state as the default constructor. Otherwise every
        /// interface value is copied, and the strings share the source's immutable instances.
        /// </summary>
        public QlmOrganizationInfo(IQlmOrganizationInfo source)
        {
            if (source == null)
            {
                this.organizationID = -1;
                return;
            }

            this.organizationID = source.OrganizationID;
            this.organizationName = source.OrganizationName;
            this.organizationNotes = source.OrganizationNotes;
            this.domains = source.Domains;
            this.primaryContactID = source.PrimaryContactID;
            this.secondaryContactID = source.SecondaryContactID;
            this.userGroupID = source.UserGroupID;
            this.allowOrganizationUsersToAcquireLicenses = source.AllowOrganizationUsersToAcquireLicenses;
        }

        #region IQlmOrganizationInfo Members
 
        public int OrganizationID
        {
            get { return organizationID; }
            set { organizationID = value; }
        }
  
        public string OrganizationName
        {
            get { return organizationName; }
            set { organizationName = value; }
        }
   
        public string OrganizationNotes
        {
            get { return organizationNotes; }
            set { organizationNotes = value; }
        }
        public int PrimaryContactID
        {
            get { return primaryContactID; }
            set { primaryContactID = value; }
        }

        public int SecondaryContactID
        {
            get { return secondaryContactID; }
            set { secondaryContactID = value; }
        }

        public string UserGroupID
        {
            get { return userGroupID; }
            set { userGroupID = value; }
        }
   
        public string Domains
        {
            get { return domains; }
            set { domains = value; }
        }

        public bool AllowOrganizationUsersToAcquireLicenses
        {
            get { return allowOrganizationUsersToAcquireLicenses; }
            set { allowOrganizationUsersToAcquireLicenses = value; }
        }

        #endregion
    }
}

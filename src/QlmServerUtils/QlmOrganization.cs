using System;
using System.Collections;
using System.Text.RegularExpressions;
using QlmSvcLib;
using QlmSvcLib.CustomerOrganizationsDSTableAdapters;
using QlmServerHelper;

namespace QlmServerUtils
{
    /// <summary>
    /// Describes a QlmLicense Organization
    /// </summary>
    public class QlmOrganization : QlmLicenseLib.IQlmOrganizationInfo, IComparable
    {
        private const string THIS_MODULE = "QlmOrganization";
        private int organizationID;
        private string organizationNewID;
        private string organizationName;
        private string userGroup;
        private string notes;
        private string domains;
        private bool deleted;

        private string primaryContactEmail;
        private string secondaryContactEmail;

        private bool selected;
        private bool allowOrganizationUsersToAcquireLicenses;

        QlmServerHelper.QlmContext qlmContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="QlmOrganization"/> class 
        /// </summary>
        public QlmOrganization(QlmServerHelper.QlmContext qlmContext)
        {
            // -1 marks an organization that has not been saved yet.
            this.organizationID = -1;
            this.qlmContext = qlmContext;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QlmOrganization"/> class 
        /// </summary>
        public QlmOrganization(QlmServerHelper.QlmContext qlmContext, int organizationID, string organizationName, int primaryContactID, int secondaryContactID, string userGroup, string notes, string domains, bool allowOrganizationUsersToAcquireLicenses)
        {
            this.organizationID = organizationID;
            this.organizationName = organizationName;
            // These assignments write the fields that are declared lower down, whose initializers
            // of -1 run before the constructor body.
            this.primaryContactID = primaryContactID;
            this.secondaryContactID = secondaryContactID;
            this.userGroup = userGroup;
            this.notes = notes;
            this.domains = domains;
            this.allowOrganizationUsersToAcquireLicenses = allowOrganizationUsersToAcquireLicenses;
            this.qlmContext = qlmContext;
        }

        /// <summary>
        /// Get/sets if the product has been selected for insert into another document.
        /// </summary>
        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        /// <summary>
        /// Get/sets the ID of the organization
        /// </summary>
        public int OrganizationID
        {
            get { return this.organizationID; }
            set { this.organizationID = value; }
        }

        /// <summary>
        /// Get/sets the NewID of this organization
        /// </summary>
        public string OrganizationNewID
        {
            get
            {
                if (String.IsNullOrEmpty(this.organizationNewID))
                {
                    return string.Empty;
                }
                else
                {
                    return this.organizationNewID.Trim();
                }
            }
            set
            {
                // Assigning null throws here, while the getter already returns an empty string for
                // a null field.
                this.organizationNewID = value.Trim();
            }
        }

        /// <summary>
        /// Gets if the record is flagged as deleted.
        /// </summary>
        public bool Deleted
        {
            get { return this.deleted; }
            set { this.deleted = value; }
        }

        public string OrganizationName
        {
            get
            {
                if (String.IsNullOrEmpty(this.organizationName))
                {
                    return string.Empty;
                }
                else
                {
                    return this.organizationName.Trim();
                }
            }
            set
            {
                // Assigning null throws, as in OrganizationNewID.
                this.organizationName = value.Trim();
            }
        }

        public override string ToString()
        {
            // Sorting and display both use the trimmed name, so two organizations with the same
            // name compare as equal.
            return OrganizationName;
        }

        // This organization alone in the XML the organization manager writes (QlmOrganizationMgr.CreateXml);
        // false when nothing could be written.
        public bool ToXml(out string xml)
        {
            QlmOrganizationMgr organizationMgr = new QlmOrganizationMgr(this.qlmContext);
            organizationMgr.AddOrganization(this);
            xml = organizationMgr.CreateXml(false, out bool hasData);
            return hasData && !string.IsNullOrEmpty(xml);
        }

        /// <summary>
        /// This is a write-only property that changes the shared context; without a context, the
        /// value is dropped.
        /// </summary>
        public string ConnectionString
        {
            set
            {
                if (this.qlmContext != null)
                {
                    this.qlmContext.ConnectionString = value;
                }
            }
        }

        private int primaryContactID = -1;
        /// <summary>
        /// Gets/sets the Federation Owner Contact ID
        /// </summary>
        public int PrimaryContactID
        {
            get { return primaryContactID; }
            set { primaryContactID = value; }
        }

        private int secondaryContactID = -1;
        /// <summary>
        /// Gets/sets the secondary Contact ID
        /// </summary>
        public int SecondaryContactID
        {
            get { return secondaryContactID; }
            set { secondaryContactID = value; }
        }


        /// <summary>
        /// Gets/sets the UserGroupID 
        /// </summary>
        public string UserGroupID
        {
            get { return this.userGroup; }
            set { this.userGroup = value; }
        }

        /// <summary>
        /// Gets/sets the Notes for this organization
        /// </summary>
        public string OrganizationNotes
        {
            get { return this.notes; }
            set { this.notes = value; }
        }

        /// <summary>
        /// Gets/sets the Domains for this organization
        /// </summary>
        public string Domains
        {
            get { return this.domains; }
            set { this.domains = value; }
        }

        public string Email { get; set; } = string.Empty;

        public bool CanLinkToOtherOrgContacts { get; set; }

        public bool NoteWorthy { get; set; }

        /// <summary>
        /// Gets/sets the primary contact email for this organization
        /// </summary>
        public string PrimaryContactEmail
        {
            get { return this.primaryContactEmail; }
            set { this.primaryContactEmail = value; }
        }

        /// <summary>
        /// Gets/sets the secondary contact email for this organization
        /// </summary>
        public string SecondaryContactEmail
        {
            get { return this.secondaryContactEmail; }
            set { this.secondaryContactEmail = value; }
        }

        /// <summary>
        /// Gets/sets the AllowOrganizationUsersToAcquireLicenses flag for this organization
        /// </summary>
        public bool AllowOrganizationUsersToAcquireLicenses
        {
            get { return this.allowOrganizationUsersToAcquireLicenses; }
            set { this.allowOrganizationUsersToAcquireLicenses = value; }
        }

        private string connectionString = String.Empty;

        public bool DeleteOrganization(int organizationID)
        {
            CustomerOrganizationsTableAdapter adapter = new CustomerOrganizationsTableAdapter();
            // The connection is only overridden when the context holds a non-empty string;
            // otherwise the adapter's default connection is used.
            if (this.qlmContext != null && !String.IsNullOrEmpty(this.qlmContext.ConnectionString)) adapter.Connection.ConnectionString = this.qlmContext.ConnectionString;

            CustomerOrganizationsDS.CustomerOrganizationsDataTable dt = new CustomerOrganizationsDS.CustomerOrganizationsDataTable();
            // Returns true when at least one row was affected. The organizationID argument is
            // used, not this instance's ID.
            return adapter.DeleteOrganization(organizationID) > 0;
        }

        public bool CheckDomainMatch(string email, bool useContactsToMatchDomain)
        {
            var retVal = false;

            // Assume the organization matches the email domain
            var domain = this.Domains;

            if (!String.IsNullOrEmpty(domain))
            {
                char[] delimeter = { ',' };
                // Domains is a comma-separated list of patterns, and '%' works as a wildcard.
                // Entries are trimmed, and empty entries are skipped.
                var domains = domain.Split(delimeter, StringSplitOptions.RemoveEmptyEntries);

                email = email.Trim();
                foreach (var dom in domains)
                {
                    var d = Regex.Escape(dom.Trim());
                    if (d.Length == 0)
                    {
                        continue;
                    }
                    // A pattern is anchored at each end unless it starts or ends with '%'. For
                    // example, "%@acme.com" becomes "^.*@acme\.com$" and matches any address ending
                    // in @acme.com.
                    if (d.Substring(0, 1) != "%")
                    {
                        d = "^" + d;
                    }

                    if (d.Substring(d.Length - 1, 1) != "%")
                    {
                        d = d + "$";
                    }

                    // Other regex characters such as '.' are escaped and match literally.
                    // Matching is case-sensitive.
                    d = d.Replace("%", ".*");

                    // useContactsToMatchDomain is not read; the result depends on the Domains
                    // patterns alone.
                    if (Regex.IsMatch(email, d))
                    {
                        return true;
                    }
                }
            }

            return retVal;
        }

        #region IComparable Members

        public int CompareTo(object other)
        {
            // Throws if other is null, because other.ToString() is called on it.
            return Comparer.Default.Compare(this.ToString(), other.ToString());
        }

        #endregion

        public QlmLicenseLib.QlmOrganizationInfo ConvertToQlmOrganizationInfo()
        {
            return new QlmLicenseLib.QlmOrganizationInfo()
            {
                PrimaryContactID = this.PrimaryContactID,
                SecondaryContactID = this.SecondaryContactID,
                OrganizationName = this.OrganizationName,
                OrganizationID = this.OrganizationID,
                OrganizationNotes = this.OrganizationNotes,
                AllowOrganizationUsersToAcquireLicenses = this.AllowOrganizationUsersToAcquireLicenses,
                UserGroupID = this.UserGroupID,
                Domains = this.Domains,
            };
        }
    }
}

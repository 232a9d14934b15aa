/*
 * Holds one customer's contact, consent, login and organization data, and fills it from four
 * sources: individual constructor arguments, a database DataRow, another IQlmCustomerInfo, or an
 * XML server reply parsed by ParseResults, which only sets CustomerID. LoadDataSet wraps the
 * DataRow constructor so that a failed read yields null plus a message instead of an exception.
 * The organization ID is not stored in this class; it lives in an owned QlmOrganizationInfo object
 * that OrganizationID reads and writes through, so that object must stay non-null. COM attributes
 * expose the class to COM clients under a fixed GUID.
 */
using System;
using System.Xml;
using System.Data;

using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using System.Xml.Serialization;


namespace QlmLicenseLib
{
    /// <summary>
    /// Registered COM clients locate the class by this ProgId and Guid, so changing either breaks
    /// existing registrations.
    /// </summary>
    [Serializable]
    [ProgId("Bratelor.QlmCustomerInfo")]
    [Guid("D8F5EE33-ADC1-4191-8346-3360AB1B2FF5")]
    [ComVisible(true)]
    [System.ComponentModel.ToolboxItem(false)]
    public class QlmCustomerInfo : IQlmCustomerInfo
    {
        private string fullName;
        private string email;
        private string phone;
        private string fax;
        private string mobile;
        private string company;
        private string address1;
        private string address2;
        private string state;
        private string country;
        private string ipAddress;
        private string zip;
        private string city;
        private string notes;
        private string createdByAffiliate;
        private string customerID;
        private bool includeInMailList;
        private bool privacyConsent;
        private DateTime privacyConsentLastUpdate;
        private DateTime creationDate;
        private DateTime modifiedDate;
        private string loginName;
        private string transientData;
        private string userData1;
        private string externalID;
        private string emailDistributionList;
        /// <summary>
        /// Created by the field initializer, which runs before any constructor body, so every
        /// constructor can assign OrganizationID without a null check; its default ID of -1 stands
        /// until one is set.
        /// </summary>
        private IQlmOrganizationInfo organizationInfo = new QlmOrganizationInfo();
        private ECustomerEvent customerEvent;

        public QlmCustomerInfo()
        {
        }

        /// <summary>
        /// Email is the only argument cleaned: it is trimmed when non-empty, while null or empty
        /// leaves the field null. The dates, TransientData, CustomerEvent and the auto-properties
        /// keep their defaults.
        /// </summary>
        public QlmCustomerInfo(
            string fullName, 
            string email, 
            string phone, 
            string fax, 
            string mobile, 
            string company, 
            string address1, 
            string address2, 
            string state, 
            string country, 
            string ipAddress, 
            string zip, 
            string city, 
            string notes, 
            string createdByAffiliate, 
            string customerID,
            bool includeInMailList,
            bool privacyConsent,
            int organizationID,
			string loginName,
            string userData1,
            string externalID,
            string emailDistributionList
            )
        {
            this.fullName = fullName;
            if (!String.IsNullOrEmpty(email))
            {
                this.email = email.Trim();
            }
            this.phone = phone;
            this.fax = fax;
            this.mobile = mobile;
            this.company = company;
            this.address1 = address1;
            this.address2 = address2;
            this.state = state;
            this.country = country;
            this.ipAddress = ipAddress;
            this.zip = zip;
            this.city = city;
            this.notes = notes;
            this.createdByAffiliate = createdByAffiliate;
            this.customerID = customerID;
            this.includeInMailList = includeInMailList;
            this.privacyConsent = privacyConsent;
            // Writes into the owned organization object; only the ID is set, and the other
            // organization details stay at their defaults.
            this.organizationInfo.OrganizationID = organizationID;
			this.loginName = loginName;
            this.userData1 = userData1;
            this.externalID = externalID;
            this.emailDistributionList = emailDistributionList;
            }

        /// <summary>
        /// Each column is read only when it is not DBNull, so a NULL leaves the field at its
        /// default (null for strings). DataRow.IsNull throws when the column is absent, so every
        /// column checked this way must exist in the table; only ModifiedDate and
        /// PrivacyConsentLastUpdate are guarded by a column lookup, and the GetRowValue columns
        /// tolerate absence. The (int) and (DateTime) casts throw if a column holds another type;
        /// LoadDataSet turns such exceptions into a message.
        /// </summary>
        public QlmCustomerInfo(DataRow dr)
        {
            if (!dr.IsNull("FullName")) fullName = dr["FullName"].ToString();
            if (!dr.IsNull("Email")) email = dr["Email"].ToString();
            if (!dr.IsNull("Phone")) phone = dr["Phone"].ToString();
            if (!dr.IsNull("Fax")) fax = dr["Fax"].ToString();
            if (!dr.IsNull("Mobile")) mobile = dr["Mobile"].ToString();
            if (!dr.IsNull("Company")) company = dr["Company"].ToString();
            if (!dr.IsNull("Address1")) address1 = dr["Address1"].ToString();
            if (!dr.IsNull("Address2")) address2 = dr["Address2"].ToString();
            if (!dr.IsNull("State")) state = dr["State"].ToString();
            if (!dr.IsNull("Country")) country = dr["Country"].ToString();
            if (!dr.IsNull("Zip")) zip = dr["Zip"].ToString();
            if (!dr.IsNull("City")) city = dr["City"].ToString();
            if (!dr.IsNull("Notes")) notes = dr["Notes"].ToString();
            if (!dr.IsNull("CreatedByAffiliate")) createdByAffiliate = dr["CreatedByAffiliate"].ToString();
            if (!dr.IsNull("CustomerID")) customerID = dr["CustomerID"].ToString();
            if (!dr.IsNull("CreatedByAffiliate")) createdByAffiliate = dr["CreatedByAffiliate"].ToString();
            // The boxed value is unboxed directly, so the column must hold a 32-bit int; a long or
            // decimal value throws InvalidCastException.
            if (!dr.IsNull("OrganizationID")) organizationInfo.OrganizationID = (int)dr["OrganizationID"];
            if (!dr.IsNull("LoginName")) loginName = dr["LoginName"].ToString();
            if (!dr.IsNull("IPAddress")) IpAddress = dr["IPAddress"].ToString();
            if (!dr.IsNull("UserData1")) userData1 = dr["UserData1"].ToString();
            // Read through GetRowValue, so a missing column or a NULL gives an empty string rather
            // than null, unlike the fields above.
            this.externalID = this.GetRowValue(dr, "ExternalID");
            this.emailDistributionList = this.GetRowValue(dr, "EmailDistributionList");
            FirstName = this.GetRowValue(dr, "FirstName");
            LastName = this.GetRowValue(dr, "LastName");
            if (!dr.IsNull("CreationDate")) CreationDate = (DateTime)dr["CreationDate"];
            // Columns[name] returns null for an absent column, so tables lacking ModifiedDate are
            // accepted and the date stays DateTime.MinValue.
            if (dr.Table.Columns["ModifiedDate"] != null)
            {
                if (!dr.IsNull("ModifiedDate")) ModifiedDate = (DateTime)dr["ModifiedDate"];
            }
            if (dr.Table.Columns["PrivacyConsentLastUpdate"] != null)
            {
                if (!dr.IsNull("PrivacyConsentLastUpdate"))
                {
                    PrivacyConsentLastUpdate = (DateTime)dr["PrivacyConsentLastUpdate"];
                }
            }
        }

        /// <summary>
        /// Returns the column's text, or an empty string when the value is DBNull, the column is
        /// missing or the read throws; the catch swallows every exception, including
        /// ArgumentException for an unknown column name.
        /// </summary>
        private string GetRowValue(DataRow dr, string property)
        {
            string val = string.Empty;
            try
            {
                if (!dr.IsNull(property))
                {
                    val = dr[property].ToString();
                }
            }
            catch
            {
            }
            return val;
        }

        /// <summary>
        /// Copies the interface's values one by one, so ci must not be null. Only the organization
        /// ID passes over, into this object's own organization instance, so the source's
        /// organization object is never shared. PrivacyConsentLastUpdate, TransientData,
        /// CustomerEvent and the auto-properties keep their defaults.
        /// </summary>
        public QlmCustomerInfo(IQlmCustomerInfo ci)
        {
            fullName = ci.FullName;
            email = ci.Email;
            phone = ci.Phone;
            fax = ci.Fax;
            mobile = ci.Mobile;
            company = ci.Company;
            address1 = ci.Address1;
            address2 = ci.Address2;
            state = ci.State;
            country = ci.Country;
            ipAddress = ci.IpAddress;
            zip = ci.Zip;
            city = ci.City;
            notes = ci.Notes;
            createdByAffiliate = ci.CreatedByAffiliate;
            customerID = ci.CustomerID;
            includeInMailList = ci.IncludeInMailList;
            privacyConsent = ci.PrivacyConsent;
            organizationInfo.OrganizationID = ci.OrganizationID;
            creationDate = ci.CreationDate;
            modifiedDate = ci.ModifiedDate;
            loginName = ci.LoginName;
            userData1 = ci.UserData1;
            externalID = ci.ExternalID;
            emailDistributionList = ci.EmailDistributionList;
        }

        /// <summary>
        /// Returns false on empty input, on an error element or on any parse exception; message
        /// carries the result and error text. Example: a reply whose root holds result "42" and no
        /// error sets CustomerID to "42" and message to "42", and returns true; adding an error
        /// "bad" makes message "42 bad" and returns false. A reply whose root element has another
        /// name parses but changes nothing, returning true with an empty message.
        /// </summary>
        public bool ParseResults(string results, ref string message)
        {
            bool success = true;
            // Cleared first so callers never see text from an earlier call, even on the
            // empty-input return just below.
            message = String.Empty;
            try
            {
                if (String.IsNullOrEmpty(results))
                {
                    success = false;
                    return success;
                }

                XmlDocument doc = new XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities referenced
                // by the reply.
                doc.XmlResolver = null;
                doc.LoadXml(results);

                XmlNode root = doc.SelectSingleNode("QuickLicenseManager");
                if (root != null)
                {
                    // Read before error, so that any error text is appended after the result text.
                    XmlNode iresult = root.SelectSingleNode("result");
                    if (iresult != null)
                    {
                        CustomerID = iresult.InnerText;
                        message = iresult.InnerText;
                    }

                    XmlNode error = root.SelectSingleNode("error");
                    if (error != null)
                    {
                        // The space is added even when there was no result, so the message then
                        // starts with a space.
                        message = message + " ";
                        message = message + error.InnerText;
                        success = false;
                    }

                    // Read last, so a userID element overrides any CustomerID taken from result.
                    XmlNode iuserID = root.SelectSingleNode("userID");
                    if (iuserID != null)
                    {
                        CustomerID = iuserID.InnerText;
                    }
                }
            }
            catch (Exception e)
            {
                // Malformed XML makes LoadXml throw, so this usually runs with message still empty
                // and yields only the parse error text.
                message = message + String.Format("Error parsing results: {0}.", e.Message, results);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// On success returns the new object with an empty message; on any exception from the
        /// DataRow constructor returns null and puts the exception text in message, so callers must
        /// check for null rather than catch.
        /// </summary>
        public static IQlmCustomerInfo LoadDataSet(DataRow dr, out string message)
        {
            message = String.Empty;
            IQlmCustomerInfo customerInfo = null;

            try
            {
                customerInfo = new QlmCustomerInfo(dr);
            }
            catch (Exception e)
            {
                message = message + String.Format("Error parsing data: {0}.", e.Message);
            }
            return customerInfo;
        }

        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }

        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string Zip
        {
            get { return zip; }
            set { zip = value; }
        }

        public string City
        {
            get { return city; }
            set { city = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }
        
        public string CreatedByAffiliate
        {
            get { return createdByAffiliate; }
            set { createdByAffiliate = value; }
        }

        public string CustomerID
        {
            get { return customerID; }
            set { customerID = value; }
        }

        public bool IncludeInMailList
        {
            get { return includeInMailList; }
            set { includeInMailList = value; }
        }

        public bool PrivacyConsent
        {
            get { return privacyConsent; }
            set { privacyConsent = value; }
        }

        public DateTime PrivacyConsentLastUpdate
        {
            get { return privacyConsentLastUpdate; }
            set { privacyConsentLastUpdate = value; }
        }

        public ECustomerEvent CustomerEvent
        {
            get { return customerEvent; }
            set { customerEvent = value; }
        }

        /// <summary>
        /// Excluded from XML and JSON serialization; the organization ID still travels through the
        /// int OrganizationID property. Assigning null here makes OrganizationID throw on its next
        /// use.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public IQlmOrganizationInfo OrganizationInfo
        {
            get { return this.organizationInfo; }
            set { this.organizationInfo = value; }
        }

        /// <summary>
        /// A pass-through to the owned organization object rather than a stored value; a freshly
        /// built customer reads -1.
        /// </summary>
        public int OrganizationID
        {
            get { return this.organizationInfo.OrganizationID; }
            set { this.organizationInfo.OrganizationID = value; }
        }

        public DateTime CreationDate
        {
            get { return this.creationDate; }
            set { this.creationDate = value; }
        }

        public DateTime ModifiedDate
        {
            get { return this.modifiedDate; }
            set { this.modifiedDate = value; }
        }

        public string LoginName
        {
            get { return this.loginName; }
            set { this.loginName = value; }
        }

        /// <summary>
        /// No constructor fills it; only callers set it.
        /// </summary>
        public string TransientData
        {
            get { return this.transientData; }
            set { this.transientData = value; }
        }

        public string UserData1
        {
            get { return this.userData1; }
            set { this.userData1 = value; }
        }

        public string ExternalID
        {
            get { return this.externalID; }
            set { this.externalID = value; }
        }

        public string EmailDistributionList
        {
            get { return this.emailDistributionList; }
            set { this.emailDistributionList = value; }
        }

        /// <summary>The customer record's own fields beside FullName and UserData1 (Customers table).</summary>
        public string FirstName { get; set; } = string.Empty;

        public string LastName { get; set; } = string.Empty;

        public string Title { get; set; } = string.Empty;

        public string UserData2 { get; set; } = string.Empty;

        public string UserData3 { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to DateTime.MinValue; no constructor sets it.
        /// </summary>
        public DateTime LastAccessedDate { get; set; }
    }
}

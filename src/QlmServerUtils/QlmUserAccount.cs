/*
 * Holds one user account as a property bag that can be written to XML, serialized as an object
 * graph and created from COM. The parameterless constructor serves XmlSerializer and COM
 * activation. The full constructor fills everything except the previous name and password and the
 * deleted and locked flags, which start as null and false. Every property maps straight to its
 * field as an XML attribute, with no checks on null, empty or duplicate values.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Serialization;


namespace QlmServerUtils
{
    /// <summary>
    /// The fixed Guid keeps the COM class identifier the same across rebuilds, and COM clients
    /// create the object through the ProgId, so changing either breaks existing registrations.
    /// ToolboxItem(false) keeps the class out of the designer toolbox.
    /// </summary>
    [Serializable]
    [ComVisible(true), ProgId("Bratelor.QlmUserAccount")]
    [Guid("B6B501C4-661D-49D0-A374-D91C2C6F527C")]
    [ToolboxItem(false)]
    public class QlmUserAccount : IQlmUserAccount
    {
        /// <summary>
        /// XmlSerializer writes enum members by name, so renaming one changes the stored text and
        /// older XML no longer reads back. The implicit values are 0, 1 and 2, which makes Vendor
        /// the type of any account built with the parameterless constructor.
        /// </summary>
        public enum EUserType
        {
            Vendor,
            Reseller,
            Customer
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; objects made this way have
        /// every string field null.
        /// </summary>
        public QlmUserAccount()
        { }

        /// <summary>
        /// Parameters are positional, and their order differs from the field order: affiliateID
        /// comes before vendorID, and mobile is last. Two adjacent string arguments that are
        /// swapped still compile without error.
        /// </summary>
        public QlmUserAccount(
            string userName,
            string password,
            string email,
            string securityQuestion,
            string securityAnswer,
            string affiliateID,
            string vendorID,
            EUserType userType,
            string mobile)
        {
            this.userName = userName;
            this.password = password;
            this.email = email;
            this.securityQuestion = securityQuestion;
            this.securityAnswer = securityAnswer;
            this.affiliateID = affiliateID;
            this.vendorID = vendorID;
            this.userType = userType;
            this.mobile = mobile;
        }

        string userName;
        string password;
        string email;
        string mobile;
        string securityQuestion;
        string securityAnswer;
        string vendorID;
        string affiliateID;
        /// <summary>
        /// Nothing in this class sets the previous name or password; they stay null until assigned
        /// through their properties.
        /// </summary>
        string previousUserName;
        string previousPassword;
        EUserType userType;
        bool accountDeleted = false;
        bool bIsLocked = false;

        /// <summary>
        /// Each XmlAttribute property becomes an attribute on the account element rather than a
        /// child element. A null string is left out entirely, and bools are written as true or
        /// false.
        /// </summary>
        [XmlAttribute]
        public string UserName
        {
            get
            {
                return (this.userName);
            }
            set
            {
                this.userName = value;
            }
        }

        [XmlAttribute]
        public string Password
        {
            get
            {
                return (this.password);
            }
            set
            {
                this.password = value;
            }
        }

        [XmlAttribute]
        public string PreviousUserName
        {
            get
            {
                return (this.previousUserName);
            }
            set
            {
                this.previousUserName = value;
            }
        }

        [XmlAttribute]
        public string PreviousPassword
        {
            get
            {
                return (this.previousPassword);
            }
            set
            {
                this.previousPassword = value;
            }
        }

        [XmlAttribute]
        public string Email
        {
            get
            {
                return (this.email);
            }
            set
            {
                this.email = value;
            }
        }

        [XmlAttribute]
        public string Mobile
        {
            get
            {
                return (this.mobile);
            }
            set
            {
                this.mobile = value;
            }
        }


        [XmlAttribute]
        public string SecurityQuestion
        {
            get
            {
                return (this.securityQuestion);
            }
            set
            {
                this.securityQuestion = value;
            }
        }

        [XmlAttribute]
        public string SecurityAnswer
        {
            get
            {
                return (this.securityAnswer);
            }
            set
            {
                this.securityAnswer = value;
            }
        }

        [XmlAttribute]
        public string VendorID
        {
            get
            {
                return (this.vendorID);
            }
            set
            {
                this.vendorID = value;
            }
        }

        [XmlAttribute]
        public string AffiliateID
        {
            get
            {
                return (this.affiliateID);
            }
            set
            {
                this.affiliateID = value;
            }
        }

        [XmlAttribute]
        public bool AccountDeleted
        {
            get
            {
                return (this.accountDeleted);
            }
            set
            {
                this.accountDeleted = value;
            }
        }

        [XmlAttribute]
        public bool IsLocked
        {
            get
            {
                return (this.bIsLocked);
            }
            set
            {
                this.bIsLocked = value;
            }
        }

        /// <summary>
        /// The enum property is also written as an attribute, holding Vendor, Reseller or Customer
        /// as text.
        /// </summary>
        [XmlAttribute]
        public EUserType UserType
        {
            get
            {
                return (this.userType);
            }
            set
            {
                this.userType = value;
            }
        }
    }
}

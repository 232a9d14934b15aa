using System.Collections.Generic;

namespace QlmUtils
{
    /// <summary>
    /// Called once for each message before it is sent (ActionEmail.MailProcessorCallback): it may change the
    /// message, add attachments and Cc recipients, and returns the message to send.
    /// </summary>
    public delegate string MailProcessorDelegate(object webServiceProfile, MailProcessorCallbackArgs args);

    /// <summary>
    /// What a mailer hands the mail callback for one message (the processed text and the row's keys), and
    /// what the callback gives back (attachments, the user group's and other Cc recipients).
    /// </summary>
    public class MailProcessorCallbackArgs
    {
        public string message = string.Empty;
        public int sendMailTo;
        public string activationKey = string.Empty;
        public string computerKey = string.Empty;
        public string computerID = string.Empty;
        public string userGroupID = string.Empty;
        public string userGroupEmail = string.Empty;
        public string ccRecipients = string.Empty;
        public List<string> attachments = new List<string>();
    }

    /// <summary>
    /// The per-message processing of a mailer: the profile the callback works against, the callback, and the
    /// columns of the licence rows the mailer reads recipients and grouping keys from (the column names
    /// LicenseInfo reads from the same rows).
    /// </summary>
    public class MailProcessor
    {
        /// <summary>The customer's address.</summary>
        public const string RECIPIENT = "Email";
        /// <summary>The organization's distribution list, added to Cc.</summary>
        public const string DISTRIBUTIONLIST = "EmailDistributionList";
        /// <summary>The licence a message is about; with the recipient it keys the duplicate check.</summary>
        public const string ACTIVATIONSCREENURL = "ActivationKey";
        /// <summary>Grouping per user group (EAggregateEmails.PerUserGroup).</summary>
        public const string URIHOSTNAME = "AffiliateID";
        /// <summary>Grouping per recipient (EAggregateEmails.PerEmail, and within the other groupings).</summary>
        public const string TRANSACTIONTYPE = "Email";
        /// <summary>Grouping per subscription (EAggregateEmails.PerSubscription): the order the licences came with.</summary>
        public const string BATCHID = "OrderID";

        public object webServiceProfile;
        public MailProcessorDelegate callback;
    }

    /// <summary>
    /// One message being composed (the e-mail form and the mailer share it).
    /// </summary>
    public class MailData
    {
        public string to = string.Empty;
        public string cc = string.Empty;
        public string bcc = string.Empty;
        public string subject = string.Empty;
        public string htmlText = string.Empty;
        public bool bccUserGroupOwner;
        public SoEmailAccount accountData;
    }
}

using PelreBex;

namespace QlmUtils
{
    /// <summary>
    /// The mail account an e-mail is sent from: its provider and, in each subclass, the PelreBex
    /// sender of that provider (SMTP, Microsoft Graph, Gmail API).
    /// </summary>
    public class SoEmailAccount
    {
        /// <summary>
        /// Each subclass constructor sets this to match the sender it wraps. The setter is public,
        /// so it can later be changed without changing the sender.
        /// </summary>
        public EmailAccountProvider Provider { get; set; }
    }

    public class SoSmtpEmailAccount : SoEmailAccount
    {
        public SmtpSender soSmtp;

        public SoSmtpEmailAccount(SmtpSender smtpSender)
        {
            soSmtp = smtpSender;
            Provider = EmailAccountProvider.Smtp;
        }

        public override string ToString()
        {
            // Returns the sender's address, or an empty string when the account was built without
            // a sender. The Graph and Gmail accounts behave the same way.
            return soSmtp == null ? string.Empty : soSmtp.UserEmail;
        }
    }

    public class SoGraphApiEmailAccount : SoEmailAccount
    {
        public SoGraphMail soGraphMail;

        public SoGraphApiEmailAccount(SoGraphMail graphMail)
        {
            soGraphMail = graphMail;
            Provider = EmailAccountProvider.MicrosoftGraphApi;
        }

        public override string ToString()
        {
            return soGraphMail == null ? string.Empty : soGraphMail.SenderEmail;
        }
    }

    public class SoGmailApiEmailAccount : SoEmailAccount
    {
        public SoGmailApi soGmail;

        public SoGmailApiEmailAccount(SoGmailApi gmail)
        {
            soGmail = gmail;
            Provider = EmailAccountProvider.GmailApi;
        }

        public override string ToString()
        {
            return soGmail == null ? string.Empty : soGmail.SenderEmail;
        }
    }
}

// Stand-in for the send helper EmailForm.SendWithSelectedProvider calls (no file held it): each method sends the
// message typed on the form through the mailer's sender of one provider.
using PelreBex;
using QlmUtils;

namespace IsOutlook
{
    internal static class Outlook
    {
        public static void SmtpClientSendMail(EmailForm form) => form.SendTypedMessage(new SoSmtpEmailAccount(form.EmailHelper.SoSmtp));

        public static void MSGraphSendMail(EmailForm form) => form.SendTypedMessage(new SoGraphApiEmailAccount(form.EmailHelper.SoGraphMail));

        public static void GmailApiSendMail(EmailForm form) => form.SendTypedMessage(new SoGmailApiEmailAccount(form.EmailHelper.SoGmail));

        // PelreBex.SmtpSender sends through MailKit.
        public static void MailKitSendMail(EmailForm form) => SmtpClientSendMail(form);
    }

    public partial class EmailForm
    {
        internal bool SendTypedMessage(SoEmailAccount account)
        {
            string error;
            bool sent = mQlmMailer.SendSimpleMail(toEdit.Text, ccEdit.Text, bccEdit.Text, subjectEdit.Text, bodyEditor.Document.HtmlText, null, account, replyToEdit.Text, string.Empty, out error);
            if (!sent)
            {
                TelroNex.m_evtLog.WriteError(error, 200, "EmailForm");
            }
            return sent;
        }
    }
}

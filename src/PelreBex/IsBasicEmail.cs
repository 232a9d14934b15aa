/*
 * Sends mail in two independent ways. Send builds a mailto URI and hands it to the shell so the
 * default mail handler composes the message. SendSmtpMail builds and delivers a message through an
 * SMTP server and reports success.
 */
using System;
using System.Net.Mail;
using System.Diagnostics;

namespace PelreBex
{
    public class IsBasicEmail
    {
        public IsBasicEmail()
        {
            // No code needed
        }

        // Basic way of sending email.  Tell it a list of addresses and it'll set 
        // the system off to create an email to them
        public static void Send(string strEmail, string strSubject, string strBody)
        {
            try
            {
                var mailtoPrefix = "mailto:";
                var questionMark = "?";
                var subjectKey = "subject=";
                var ampersand = "&";
                var bodyKey = "body=";

                // The address goes in unescaped while subject and body are percent-encoded, so
                // subject "Hi there" becomes subject=Hi%20there.
                var str2  = mailtoPrefix + strEmail;
                var strSub = Uri.EscapeDataString(strSubject);
                var strWithSubject  = str2 + questionMark + subjectKey + strSub;
                var strContent = Uri.EscapeDataString(strBody);
                var strMailto = strWithSubject + ampersand + bodyKey + strContent;

                // UseShellExecute lets the OS resolve the mailto scheme to its registered handler;
                // any exception is swallowed.
                Process.Start(new ProcessStartInfo { FileName = strMailto, UseShellExecute = true });
            }
            catch
            {}
	}

        //must provide smtpserver, 'to', and 'from'
        public static bool SendSmtpMail(string smtpServer,string to,string from, string subject,string body,string attachment)
        {
            Attachment objFile = null;
            bool bResult = false;

            try{
                MailMessage objMail = new MailMessage(from,to,subject,body);
                if (!string.IsNullOrEmpty(attachment))
                {
                    objFile = new Attachment(attachment);
                    objMail.Attachments.Add(objFile);
                }
				
                SmtpClient smtp = new SmtpClient(smtpServer);
                smtp.Send(objMail);
                // Reached only if nothing above threw, so false covers construction, attachment
                // and delivery failures alike.
                bResult = true;	
            }
            catch(System.Exception e)
            {
                TelroNex.WriteError(e.ToString(), 0, "IsBasicEmail");
            }
            return bResult;
        }
    }
}

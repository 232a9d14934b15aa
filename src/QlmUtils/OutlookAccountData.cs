using System;
using System.Collections.Generic;
using System.Reflection;
using PelreBex;

namespace QlmUtils
{
    /// <summary>
    /// A mail account of the local Outlook (a profile and an account in it). QlmEmailer sends through it any
    /// account whose provider is not SMTP, Microsoft Graph or the Gmail API.
    /// </summary>
    public class OutlookAccountData : SoEmailAccount
    {
        /// <summary>Outlook is none of the EmailAccountProvider members; QlmEmailer's last branch takes it.</summary>
        public const EmailAccountProvider OutlookProvider = (EmailAccountProvider)3;

        public string ProfileName { get; set; }
        public string AccountName { get; set; }

        public OutlookAccountData(string profileName, string accountName)
        {
            ProfileName = profileName;
            AccountName = accountName;
            Provider = OutlookProvider;
        }

        public override string ToString()
        {
            return AccountName ?? string.Empty;
        }

        /// <summary>The account of that name in that Outlook profile (Outlook resolves it when the mail is sent).</summary>
        public static OutlookAccountData GetAccountData(string profileName, string accountName)
        {
            return new OutlookAccountData(profileName, accountName);
        }

        /// <summary>The accounts of an Outlook profile; none when Outlook is not installed or cannot be started.</summary>
        public static OutlookAccountData[] GetAccounts(string profileName)
        {
            List<OutlookAccountData> accounts = new List<OutlookAccountData>();
            object session = OutlookUtils.GetSession(profileName);
            if (session != null)
            {
                object items = OutlookUtils.Get(session, "Accounts");
                int count = Convert.ToInt32(OutlookUtils.Get(items, "Count"));
                for (int i = 1; i <= count; i++)
                {
                    object account = OutlookUtils.Call(items, "Item", i);
                    accounts.Add(new OutlookAccountData(profileName, Convert.ToString(OutlookUtils.Get(account, "DisplayName"))));
                }
            }
            return accounts.ToArray();
        }
    }

    /// <summary>
    /// Sends a mail through the local Outlook by COM automation (late bound, so no Office interop assembly is needed).
    /// </summary>
    public static class OutlookUtils
    {
        const int olMailItem = 0;

        internal static object GetSession(string profileName)
        {
            Type outlookType = Type.GetTypeFromProgID("Outlook.Application");
            if (outlookType == null)
            {
                return null;
            }
            object application = Activator.CreateInstance(outlookType);
            object session = Get(application, "Session");
            Call(session, "Logon", string.IsNullOrEmpty(profileName) ? Missing.Value : (object)profileName, Missing.Value, false, false);
            return session;
        }

        public static void SendMail(OutlookAccountData account, string emailFrom, string recipient, string ccRecipients, string bccRecipients,
            string subject, string body, List<string> attachments)
        {
            object session = GetSession(account == null ? null : account.ProfileName);
            if (session == null)
            {
                throw new InvalidOperationException("Outlook is not installed.");
            }
            object application = Get(session, "Application");
            object mail = Call(application, "CreateItem", olMailItem);
            Set(mail, "To", recipient ?? string.Empty);
            Set(mail, "CC", ccRecipients ?? string.Empty);
            Set(mail, "BCC", bccRecipients ?? string.Empty);
            Set(mail, "Subject", subject ?? string.Empty);
            Set(mail, "HTMLBody", body ?? string.Empty);
            if (!string.IsNullOrEmpty(emailFrom))
            {
                Set(mail, "SentOnBehalfOfName", emailFrom);
            }
            if (account != null && !string.IsNullOrEmpty(account.AccountName))
            {
                object accounts = Get(session, "Accounts");
                int count = Convert.ToInt32(Get(accounts, "Count"));
                for (int i = 1; i <= count; i++)
                {
                    object candidate = Call(accounts, "Item", i);
                    if (string.Compare(Convert.ToString(Get(candidate, "DisplayName")), account.AccountName, true) == 0)
                    {
                        Set(mail, "SendUsingAccount", candidate);
                        break;
                    }
                }
            }
            if (attachments != null)
            {
                object mailAttachments = Get(mail, "Attachments");
                foreach (string attachment in attachments)
                {
                    Call(mailAttachments, "Add", attachment);
                }
            }
            Call(mail, "Send");
        }

        internal static object Get(object target, string name)
        {
            return target.GetType().InvokeMember(name, BindingFlags.GetProperty, null, target, null);
        }

        static void Set(object target, string name, object value)
        {
            target.GetType().InvokeMember(name, BindingFlags.SetProperty, null, target, new object[] { value });
        }

        internal static object Call(object target, string name, params object[] args)
        {
            return target.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, target, args);
        }
    }
}

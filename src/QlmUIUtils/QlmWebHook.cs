using System.Security.Cryptography;
using System.Text;

namespace QlmUIUtils
{
    /// <summary>Signs a webhook's body: the receiver recomputes the hash to check it.</summary>
    public static class QlmWebHook
    {
        /// <summary>The SHA-256 hash of the text's UTF-8 bytes, as lower-case hex.</summary>
        public static string getHashSha256(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }

    /// <summary>Event ids the scheduled-task actions write to the event log.</summary>
    public enum EventLogEntry
    {
        POST_PROCESS_EXCEPTION = 1,
        POST_PROCESS_EXEC_FAILED,
        POST_PROCESS_NOTIFICATION_NO_INFO,
        POST_PROCESS_WEBHOOK_CREATE_WEBHOOKDATA,
        POST_PROCESS_WEBHOOK_EXECUTE_FAILED,
        POST_PROCESS_WEBHOOK_FAILED,
        POST_PROCESS_WEBHOOK_WEBHOOK_RESPONSE,
        POST_PROCESS_WEBHOOK_WEBHOOK_SERIALIZE,
        POST_PROCESS_ALERT
    }
}

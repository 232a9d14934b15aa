using System;

namespace QlmWeb
{
    /// <summary>
    /// Checks shared by the audit trail and server event log deletes.
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// A delete filter is one WHERE condition, sent to the server with the admin key: a
        /// statement separator or comment in it is refused before any request is built. An empty
        /// filter passes (the callers treat it as "all").
        /// </summary>
        internal static void ValidateSqlFilter(string filter, string adminEncryptionKey)
        {
            if (string.IsNullOrEmpty(filter))
                return;
            if (filter.Contains(";") || filter.Contains("--") || filter.Contains("/*"))
                throw new ArgumentException(filter, nameof(filter));
        }
    }
}

using System;
using System.Text;

namespace QlmWeb
{
    /// <summary>
    /// String helpers of the web-service options form: random key parts for new database names and
    /// secrets, and separator replacement in key lists.
    /// </summary>
    internal static class StrUtils
    {
        private const string KeyChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        private const int KeyLength = 16;
        private static Random random = new Random();

        /// <summary>Starts a new random sequence (seeded from the clock).</summary>
        internal static void ResetRandom()
        {
            random = new Random();
        }

        /// <summary>A random key of upper-case letters and digits.</summary>
        internal static string RandomKey()
        {
            var key = new StringBuilder(KeyLength);
            for (int i = 0; i < KeyLength; i++)
            {
                key.Append(KeyChars[random.Next(KeyChars.Length)]);
            }
            return key.ToString();
        }

        /// <summary>Replaces each of the given characters in text with replacement.</summary>
        internal static string ReplaceChars(string text, char[] chars, char replacement)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var result = new StringBuilder(text);
            for (int i = 0; i < result.Length; i++)
            {
                if (Array.IndexOf(chars, result[i]) >= 0)
                {
                    result[i] = replacement;
                }
            }
            return result.ToString();
        }
    }
}

namespace QlmWeb
{
    /// <summary>String helpers of the web-service options form's URL handling.</summary>
    internal static class StringUtils
    {
        /// <summary>Drops everything after the last separator (the separator stays); text without one is returned as is.</summary>
        internal static string SubstringRemoveAfterLast(string text, char separator)
        {
            int index = text.LastIndexOf(separator);
            return index < 0 ? text : text.Substring(0, index + 1);
        }
    }
}

using System;
using System.Text;

namespace QlmUIUtils
{
    public static class UIUtils
    {
        static readonly UTF8Encoding StrictUtf8 = new UTF8Encoding(false, true);

        /// <summary>
        /// The text a Base64-encoded value stands for; any other text is returned as it is. A value counts as encoded only
        /// when it is well-formed Base64 (letters, digits, '+', '/', '=' padding, a multiple of 4 long) and decodes to
        /// valid UTF-8 text without control characters, so plain values, keys, dates and whole XML documents pass unchanged.
        /// </summary>
        public static string ConvertBase64String(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Length % 4 != 0)
            {
                return text;
            }
            foreach (char ch in text)
            {
                if (!((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') || ch == '+' || ch == '/' || ch == '='))
                {
                    return text;
                }
            }
            try
            {
                string decoded = StrictUtf8.GetString(Convert.FromBase64String(text));
                foreach (char ch in decoded)
                {
                    if (char.IsControl(ch) && ch != '\r' && ch != '\n' && ch != '\t')
                    {
                        return text;
                    }
                }
                return decoded;
            }
            catch (FormatException)
            {
                return text;
            }
            catch (ArgumentException)
            {
                return text;
            }
        }
    }
}

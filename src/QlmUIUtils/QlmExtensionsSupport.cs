using System;
using System.Data;
using System.Text;
using PelreBex;

namespace QlmUIUtils
{
    /// <summary>The sources the data-set extensions name in their log entries.</summary>
    public static class QlmConst
    {
        public const string ToXml = nameof(ToXml);
        public const string ToXmlFile = nameof(ToXmlFile);
    }

    /// <summary>Event ids of the data-set extensions' log entries.</summary>
    public enum ErrEvent
    {
        QlmErrorClsJson = 1,
        QlmWarningClsJson = 2
    }

    /// <summary>
    /// Stand-in for the data-set extensions' message resources, which are not in the repo: each string
    /// returns its own resource name.
    /// </summary>
    public static class ErrMsg
    {
        public static string ControlCharInValue { get { return nameof(ControlCharInValue); } }
    }

    /// <summary>The helpers the data-set extensions (Extensions.ToXml, ToXmlFile, Inspect) call.</summary>
    public static class ExtensionsSupport
    {
        /// <summary>Logs an error of a data-set extension under its source name.</summary>
        public static bool QlmSourceError(this IsEventLog log, Exception e, string source, ErrEvent eventId)
        {
            return log != null && log.WriteException(e, source, (int)eventId, source);
        }

        public static bool QlmSourceWarning(this IsEventLog log, string message, ErrEvent eventId)
        {
            return log != null && log.WriteWarning(message, (int)eventId, "Extensions");
        }

        /// <summary>A data set to serialize must exist.</summary>
        public static void Validate(this DataSet ds)
        {
            if (ds == null)
            {
                throw new ArgumentNullException(nameof(ds));
            }
        }

        /// <summary>
        /// The text with each character XML 1.0 does not allow replaced by replacement; changed tells whether any was.
        /// </summary>
        public static string RemoveInvalidXmlChars(this string text, string replacement, ref bool changed)
        {
            changed = false;
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (char.IsHighSurrogate(ch) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    sb.Append(ch).Append(text[++i]);
                }
                else if (ch == 0x9 || ch == 0xA || ch == 0xD || (ch >= 0x20 && ch <= 0xD7FF) || (ch >= 0xE000 && ch <= 0xFFFD))
                {
                    sb.Append(ch);
                }
                else
                {
                    sb.Append(replacement);
                    changed = true;
                }
            }
            return sb.ToString();
        }
    }
}

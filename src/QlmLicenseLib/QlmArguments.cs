/*
 * Keeps an ordered list of name/value arguments and converts it to and from XML through
 * XmlSerializer and to and from URL query strings. GetArgumentValue reads an argument back by
 * name, ignoring case, and converts it to a requested type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
    [Serializable]
    public class QlmArguments : IQlmArguments
    {
        public List<QlmArgument> ArgumentList { get; set; }

        // Constructor
        public QlmArguments()
        {
            ArgumentList = new List<QlmArgument>();
        }

        #region ================== Methods

        // Serialize the QlmArguments to XML
        public string SerializeArguments()
        {
            var serializer = new XmlSerializer(typeof(QlmArguments));
            using var writer = new StringWriter();
            // The whole object is written, so the XML holds the list with each argument's
            // properties as child elements, and DeserializeArguments reverses this.
            serializer.Serialize(writer, this);
            return writer.ToString();
        }

        // Static method to deserialize XML to QlmArguments
        public static QlmArguments DeserializeArguments(string xmlString)
        {
            var serializer = new XmlSerializer(typeof(QlmArguments));
            using var reader = new StringReader(xmlString);
            return (QlmArguments)serializer.Deserialize(reader);
        }

        public T GetArgumentValue<T>(string argumentName, T defaultValue)
        {
            // Locate arg
            var arg = ArgumentList?.Find(a => string.Equals(a.Name, argumentName, StringComparison.OrdinalIgnoreCase));
            // The first argument whose name matches ignoring case is used; if none matches,
            // defaultValue is returned.
            if (arg == null) return defaultValue;
            var retVal = arg.Value;
            if (typeof(T).IsEnum)
                return (T)Enum.Parse(typeof(T), retVal, true);
            // For example, Value "5" with T int gives 5; text that cannot be converted throws
            // instead of falling back to the default.
            return (T)Convert.ChangeType(retVal, typeof(T));
        }

        public void DeserializeQueryString(string urlArgs)
        {
            if (string.IsNullOrEmpty(urlArgs)) { return; }

            // Remove the '?' character if it exists
            if (urlArgs.StartsWith("?"))
            {
                urlArgs = urlArgs[1..];
            }

            // Adds to the existing list rather than replacing it. A repeated key gives a single
            // argument whose values are joined by commas, so "a=1&a=2" gives a = "1,2".
            var queryString = HttpUtility.ParseQueryString(urlArgs);

            var parameterNames = queryString.AllKeys;
            string key = null;
            for (var i = 0; i < parameterNames.Length; i++)
            {
                key = parameterNames[i];
                // An item with no '=', such as "flag", is stored by ParseQueryString under a null
                // key and is skipped here.
                if (string.IsNullOrEmpty(key)) continue;

                ArgumentList.Add(new QlmArgument(key, queryString[key]));
            }
        }


        // Convert QlmArguments to QueryString
        public string ToQueryString()
        {
            if (ArgumentList == null || ArgumentList.Count == 0)
            {
                return string.Empty;
            }

            var queryString = new StringBuilder();
            var first = true;
            foreach (var arg in ArgumentList)
            {
                if (string.IsNullOrEmpty(arg.Name)) continue;

                if (!first)
                {
                    queryString.Append("&");
                }
                queryString.Append(Uri.EscapeDataString(arg.Name));
                queryString.Append("=");
                queryString.Append(Uri.EscapeDataString(arg.Value ?? string.Empty));
                // first is cleared only after a named argument is written, so skipped entries
                // never leave a leading '&'. Name "a b" with value "x&y" becomes "a%20b=x%26y",
                // and a null value gives "name=".
                first = false;
            }

            return queryString.ToString();
        }

        #endregion
    }
}

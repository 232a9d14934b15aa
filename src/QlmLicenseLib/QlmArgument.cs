/*
 * Holds one named argument as a string value with an optional type string, settable through
 * properties so XmlSerializer can rebuild it.
 */
using System;
using System.Xml.Serialization;

namespace QlmLicenseLib
{
    [Serializable]
    public class QlmArgument : IQlmArgument
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }

        public QlmArgument() : base() { }

        public QlmArgument(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public QlmArgument(string name, string value, string _type) : this(name, value)
        {
            Type = _type;
        }
    }
}

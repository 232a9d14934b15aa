namespace QlmWeb
{
    /// <summary>
    /// One server setting (category, name, value, value type) written into a settings fragment the
    /// way the server-properties upload writes them: an element named after the setting, holding
    /// its value (QlmServerPropertyMgr.GetServerPropertiesXml).
    /// </summary>
    internal class IsXmlItem
    {
        internal string Category { get; }
        internal string Name { get; }
        internal string Value { get; }
        internal string ValueType { get; }

        internal IsXmlItem(string category, string name, string value, string valueType)
        {
            Category = category;
            Name = name;
            Value = value ?? string.Empty;
            ValueType = valueType;
        }

        internal void WriteTo(PelreBex.IsXmlArgument xml)
        {
            xml.AddElement(Name, Value);
        }

        internal void WriteTo(QlmLicenseLib.IsXmlArgument xml)
        {
            xml.AddElement(Name, Value);
        }
    }
}

/*
 * Holds a tag, an attribute name and a value as three public strings set by the constructor.
 */
namespace QlmLicenseLib;

using System;

internal class TagAttributeEntry
{
    public string Tag;
    public string Attribute;
    public string Value;

    public TagAttributeEntry(string tag, string attribute, string value)
    {
        Tag = tag;
        Attribute = attribute;
        Value = value;
    }
}

using System.Xml;

namespace DrameTix
{
    public partial class ProtectAppWizard
    {
        /// <summary>The value of the wizard-settings attribute of that name (the first one in the document), or the default.</summary>
        private string GetXmlNodeAttrib(XmlDocument doc, string name, string defaultValue)
        {
            XmlNode attribute = doc.SelectSingleNode("//@" + name);
            return attribute != null ? attribute.Value : defaultValue;
        }

        private int GetXmlNodeAttrib(XmlDocument doc, string name, int defaultValue)
        {
            return int.TryParse(GetXmlNodeAttrib(doc, name, (string)null), out int value) ? value : defaultValue;
        }

        private bool GetXmlNodeAttrib(XmlDocument doc, string name, bool defaultValue)
        {
            return bool.TryParse(GetXmlNodeAttrib(doc, name, (string)null), out bool value) ? value : defaultValue;
        }
    }
}

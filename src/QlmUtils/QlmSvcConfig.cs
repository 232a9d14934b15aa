using System.Xml;

namespace QlmUtils
{
    /// <summary>
    /// Plain XML helpers QlmSettings uses to repair a .config file's settings sections.
    /// </summary>
    public static class QlmSvcConfig
    {
        public static XmlDocument LoadFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            return doc;
        }

        /// <summary>
        /// The first child element of parent (the document's root element when parent is null) with
        /// that name; when there is none and create is set, a new empty element is appended and
        /// returned, else null.
        /// </summary>
        public static XmlNode GetNode(XmlDocument doc, XmlNode parent, string name, bool create)
        {
            if (parent == null)
            {
                parent = doc.DocumentElement;
            }
            if (parent == null)
            {
                return null;
            }
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.Name == name)
                {
                    return child;
                }
            }
            return create ? parent.AppendChild(doc.CreateElement(name)) : null;
        }

        public static void SetAttributeValue(XmlDocument doc, XmlNode node, string name, string value)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null)
            {
                attribute = doc.CreateAttribute(name);
                node.Attributes.Append(attribute);
            }
            attribute.Value = value;
        }

        /// <summary>
        /// Appends an empty element to parent; with reuseExisting an element of that name already
        /// there is returned instead.
        /// </summary>
        public static XmlNode AddElement(XmlDocument doc, XmlNode parent, string name, bool reuseExisting)
        {
            if (reuseExisting)
            {
                XmlNode existing = GetNode(doc, parent, name, false);
                if (existing != null)
                {
                    return existing;
                }
            }
            return parent.AppendChild(doc.CreateElement(name));
        }
    }
}

using System.IO;
using System.Xml;

namespace QlmLicenseLib
{
    /// <summary>
    /// Writes an XML fragment into a string; ToString returns what was written.
    /// </summary>
    public class QlmStringWriter
    {
        private readonly StringWriter text = new StringWriter();
        private readonly XmlWriter writer;

        public QlmStringWriter()
        {
            writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment });
        }

        public void WriteStartElement(string name)
        {
            writer.WriteStartElement(name);
        }

        public void WriteElementString(string name, string value)
        {
            writer.WriteElementString(name, value);
        }

        public void WriteEndElement()
        {
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            // XmlWriter buffers output, so it is flushed before the text is read. Elements still
            // open are not closed here.
            writer.Flush();
            return text.ToString();
        }
    }
}

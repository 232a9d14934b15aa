using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using QlmLicenseLib;

namespace Qlmsvc
{
    /// <summary>
    /// The result of a server request: an XML document written tag by tag (WriteStartTag,
    /// WriteStringTag, WriteEndTag, WriteError, WriteUniqueResult), read back with XmlString, and
    /// named values set through the indexer.
    /// </summary>
    public class IsResult
    {
        private readonly XmlTextWriter writer;
        private readonly MemoryStream stream;
        private readonly Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly Stack<string> openTags = new Stack<string>();

        public string Message = string.Empty;
        public string ErrorMessage = string.Empty;
        public bool Success = true;
        public string ActivationKeys;
        public string additional = string.Empty;
        public QlmLicense qlmLicense;

        public IsResult() : this(null, null)
        {
        }

        public IsResult(XmlTextWriter writer, MemoryStream stream)
        {
            this.stream = stream ?? new MemoryStream();
            this.writer = writer ?? new XmlTextWriter(this.stream, new UTF8Encoding(false));
            WriteStartTag("QuickLicenseManager");
        }

        public object this[string name]
        {
            get => values[name];
            set => values[name] = value;
        }

        public void WriteStartTag(string name)
        {
            writer.WriteStartElement(name);
            openTags.Push(name);
        }

        public void WriteEndTag()
        {
            if (openTags.Count > 1)
            {
                writer.WriteEndElement();
                openTags.Pop();
            }
        }

        public void WriteStringTag(string name, string value)
        {
            writer.WriteElementString(name, value ?? string.Empty);
        }

        /// <summary>
        /// Appends an XML fragment as it is.
        /// </summary>
        public void WriteRaw(string xml)
        {
            writer.WriteRaw(xml);
        }

        /// <summary>
        /// Writes an error element and marks the result failed.
        /// </summary>
        public void WriteError(string message, int errorCode)
        {
            writer.WriteStartElement("error");
            writer.WriteAttributeString("code", errorCode.ToString());
            writer.WriteString(message ?? string.Empty);
            writer.WriteEndElement();
            Success = false;
            ErrorMessage = message;
        }

        /// <summary>
        /// Writes one named result value as an element.
        /// </summary>
        public void WriteUniqueResult(string name, string value)
        {
            WriteStringTag(name, value);
            values[name] = value;
        }

        /// <summary>
        /// Like WriteUniqueResult, but skips an empty value.
        /// </summary>
        public void WriteUniqueResultEx(string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                WriteUniqueResult(name, value);
        }

        /// <summary>
        /// The document written so far, with its open tags closed.
        /// </summary>
        public string XmlString
        {
            get
            {
                writer.WriteString(string.Empty);
                writer.Flush();
                StringBuilder sb = new StringBuilder(new UTF8Encoding(false).GetString(stream.ToArray()).TrimStart('\uFEFF'));
                foreach (string name in openTags)
                    sb.Append("</").Append(name).Append('>');
                return sb.ToString();
            }
        }

        public string ToXML()
        {
            return XmlString;
        }
    }
}

/*
 * Builds an XML fragment in an in-memory UTF-8 stream through an XmlTextWriter, counting elements
 * and attributes as they are added. It also parses a fragment back into a table of attribute names
 * and values. The constructor opens a start element that later content nests under, and both
 * readers flush the writer before reading the stream.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml;

namespace PelreBex {
  public class IsXmlArgument {
    #region Constructors

    public IsXmlArgument() {
      memoryStream = new MemoryStream();
      // No byte order mark, so the decoded fragment has no leading BOM character.
      Encoding enc = new UTF8Encoding(false);
      xmlTextWriter = new XmlTextWriter(memoryStream, enc);
      // Nothing here closes this element, so content added afterwards lands inside it.
      xmlTextWriter.WriteStartElement(StringTable.GetString2(105878), StringTable.GetString2(105757));
    }

    #endregion

    #region Public Functions

    private const String ClassName = "IsXmlArgument";

    public byte[] GetByteFragment() {
      xmlTextWriter.Flush();
      byte[] txt = System.Text.Encoding.UTF8.GetBytes(GetStringFragment());
      return txt;
    }

    private int numElements = 0;

    public String GetStringFragment() {
      // Flush moves buffered writer output into the stream; without it recent writes could be
      // missing.
      xmlTextWriter.Flush();
      return Encoding.UTF8.GetString(memoryStream.ToArray(), 0, (int)memoryStream.Length);
    }

    public void AddElement(String tag, String innerText) {
      numElements++;
      xmlTextWriter.WriteElementString(tag, innerText);
    }

    public void AddFullElement(String tag) {
      // Counted on open; EndFullElement leaves the count unchanged.
      numElements++;
      xmlTextWriter.WriteStartElement(tag);
    }

    public void EndFullElement() {
      xmlTextWriter.WriteEndElement();
    }

    public int NumElements {
      get {
        return numElements;
      }
      set {
        numElements = value;
      }
    }

    private int numAttributes = 0;

    public int NumAttributes {
      get {
        return numAttributes;
      }
      set {
        numAttributes = value;
      }
    }
    /// <summary>
    /// Must follow a start element that has no content yet, or the writer throws.
    /// </summary>
    public void AddAttribute(String attribute, String val) {
      xmlTextWriter.WriteAttributeString(attribute, val);
      numAttributes++;
    }

    public static Hashtable Load(String fragment, out String errorMessage) {
      Hashtable args = new Hashtable();
      errorMessage = String.Empty;

      try {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(fragment);
        
        // Only top-level nodes are read, and non-element nodes have null Attributes. For <a x="1"
        // y="2"/> the table holds x→1 and y→2, and a repeated name keeps its last value.
        XmlNode node = xmlDoc.FirstChild;
        while (node != null) {
          try {
            if (node.Attributes != null) {
              IEnumerator attribs = node.Attributes.GetEnumerator();
              while (attribs.MoveNext()) {
                XmlAttribute attrib = (XmlAttribute) attribs.Current;

                try {
                  args[attrib.Name] = attrib.Value;
                } catch (Exception e3) {
                  errorMessage = errorMessage + e3.Message;
                }
              }
            }
          } catch (Exception e1) {
            errorMessage = errorMessage + e1.Message;
          }
          
          node = node.NextSibling;
        }
      } catch (Exception e2) {
        // A parse failure returns an empty table with the message here.
        errorMessage = errorMessage + e2.Message;
      }

      return args;
    }
    #endregion
    #region Private Attributes
    private XmlTextWriter xmlTextWriter;
    private MemoryStream memoryStream;
    #endregion
  }
}

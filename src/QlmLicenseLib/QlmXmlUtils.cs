/*
 * Static helpers that read and write XML attribute and element values with fallback defaults, find
 * or create nodes, load XML files and strings, and fill DataSets from XML text. Most getters catch
 * every exception and return the caller's default, an empty string, zero, false or null, so a
 * missing node, a missing attribute and an unparsable value look alike to callers; some, such as
 * the DataSet loaders and HasBOM, let exceptions through. Writers that add nodes or attributes
 * take the XmlDocument explicitly, because new nodes must be created by the document that will own
 * them. Array properties are stored as attributes named with a _0, _1, ... suffix:
 * WriteArrayProperty writes them and ReadArrayProperty reads them back until the first missing
 * index. The element getters build on each other: GetIntNodeValue and GetBoolNodeValue go through
 * GetStringNodeValue, which goes through GetNodeInnerText.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace QlmLicenseLib
{
    public class QlmXmlUtils
    {
        private const string TAG = "QlmXmlUtils";

        public const string INSTANCE_SEPARATOR = "__";

        #region public methods

        // QLM 7.3
        public static string GetStringAttribute(XmlNode xmlNode, string strAttribute, string strDefault)
        {
            // Starts from the default, so a null node, a missing attribute or any exception yields
            // strDefault. An attribute that exists with an empty value returns "" rather than the
            // default.
            string strResult = strDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strResult = xmlNode.Attributes[strAttribute].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }

            return strResult;
        }

        // QLM 7.3
        public static bool GetBoolAttribute(XmlNode xmlNode, string strAttribute, bool bDefault)
        {
            string strResult = null;
            // Boolean.Parse accepts only "true" or "false" in any letter case, with optional
            // surrounding whitespace. Other text such as "1" or "yes" raises a FormatException,
            // which is swallowed, so bDefault is returned. An empty value also keeps bDefault.
            bool bResult = bDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strResult = xmlNode.Attributes[strAttribute].Value;

                        int iLen = strResult.Length;

                        if (iLen > 0)
                        {
                            bResult = Boolean.Parse(strResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }

            return bResult;
        }

        /// <summary>
        /// Parses exactly as GetBoolAttribute does. A null node, a missing or empty attribute, or
        /// text other than true/false in any case returns bDefault.
        /// </summary>
        public static bool GetIsBoolAttribute(XmlNode xmlNode, string strAttribute, bool bDefault)
        {
            string strResult = null;
            bool bResult = bDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strResult = xmlNode.Attributes[strAttribute].Value;

                        int iLen = strResult.Length;

                        if (iLen > 0)
                        {
                            bResult = Boolean.Parse(strResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }

            return bResult;
        }

        // QLM 7.3
        public static uint GetUInt32Attribute(XmlNode xmlNode, string strAttribute, uint nDefault)
        {
            string strResult = null;
            // UInt32.Parse uses the current culture. A negative value such as "-1" or one above
            // 4294967295 raises an OverflowException, and "12.5" raises a FormatException. Both
            // are swallowed, so nDefault comes back.
            uint nResult = nDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strResult = xmlNode.Attributes[strAttribute].Value;

                        int iLen = strResult.Length;

                        if (iLen > 0)
                        {
                            nResult = UInt32.Parse(strResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }

            return nResult;
        }

        // QLM 7.3
        public static int GetInt32Attribute(XmlNode xmlNode, string strAttribute, int nDefault)
        {
            string strResult = null;
            // Same scheme with Int32.Parse: "-7" parses, while "2147483648" overflows and "abc"
            // fails to parse, and both of those return nDefault.
            int nResult = nDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strResult = xmlNode.Attributes[strAttribute].Value;

                        int iLen = strResult.Length;

                        if (iLen > 0)
                        {
                            nResult = Int32.Parse(strResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }

            return nResult;
        }

        /// <summary>
        /// Only updates an attribute that already exists; when the attribute is absent, the node is
        /// left without it, so use AddBoolAttribute to create it. The value is written as
        /// bool.ToString(), which is "True" or "False" and which GetBoolAttribute reads back.
        /// </summary>
        public static void SetBoolAttribute(XmlNode xmlNode, string strAttribute, bool bValue)
        {
            XmlAttribute xmlAttribute = null;
            string strValue = null;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttribute = xmlNode.Attributes[strAttribute];

                    if (xmlAttribute != null)
                    {
                        strValue = bValue.ToString();
                    }
                    xmlAttribute.Value = strValue;
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Like SetBoolAttribute, this changes an existing attribute to the decimal text of nValue
        /// and never adds one; AddUInt32Attribute covers the absent case.
        /// </summary>
        public static void SetUInt32Attribute(XmlNode xmlNode, string strAttribute, uint nValue)
        {
            XmlAttribute xmlAttribute = null;
            string strValue = null;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttribute = xmlNode.Attributes[strAttribute];

                    if (xmlAttribute != null)
                    {
                        strValue = nValue.ToString();
                    }
                    xmlAttribute.Value = strValue;
                }
            }
            catch (Exception ex)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Overwrites the value of an existing attribute. A null node or a missing attribute leaves
        /// the document unchanged.
        /// </summary>
        public static void SetStringAttribute(XmlNode xmlNode, string strAttribute, string strValue)
        {
            XmlAttribute xmlAttribute = null;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttribute = xmlNode.Attributes[strAttribute];

                    if (xmlAttribute != null)
                    {
                        xmlAttribute.Value = strValue;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Updates the attribute when it is present and otherwise creates it through doc and
        /// appends it. Doc must therefore be the node's owner document, because the attribute
        /// collection rejects an attribute created by another document.
        /// </summary>
        public static void AddStringAttribute(XmlDocument doc, XmlNode xmlNode, string strAttribute, string strValue)
        {
            XmlAttribute xmlAttribute = null;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttribute = xmlNode.Attributes[strAttribute];

                    if (xmlAttribute != null)
                    {
                        xmlAttribute.Value = strValue;
                    }
                    else
                    {
                        xmlAttribute = doc.CreateAttribute(strAttribute);
                        xmlAttribute.Value = strValue;
                        xmlNode.Attributes.Append(xmlAttribute);
                    }
                }
            }
            catch
            {
                // Reached when the first attempt throws. The same creation is tried once more
                // outside any try, so an exception from this retry reaches the caller.
                xmlAttribute = doc.CreateAttribute(strAttribute);
                xmlAttribute.Value = strValue;
                xmlNode.Attributes.Append(xmlAttribute);
            }
        }

        /// <summary>
        /// Same update-or-create rule as AddStringAttribute, writing the value as its decimal text,
        /// so 30 becomes "30".
        /// </summary>
        public static void AddUInt32Attribute(XmlDocument doc, XmlNode xmlNode, string strAttribute, uint uValue)
        {
            XmlAttribute xmlAttribute = null;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttribute = xmlNode.Attributes[strAttribute];

                    if (xmlAttribute != null)
                    {
                        xmlAttribute.Value = uValue.ToString();
                    }
                    else
                    {
                        xmlAttribute = doc.CreateAttribute(strAttribute);
                        xmlAttribute.Value = uValue.ToString();
                        xmlNode.Attributes.Append(xmlAttribute);
                    }
                }
            }
            catch
            {
                xmlAttribute = doc.CreateAttribute(strAttribute);
                xmlAttribute.Value = uValue.ToString();
                xmlNode.Attributes.Append(xmlAttribute);
            }
        }

        /// <summary>
        /// Same update-or-create rule, storing "True" or "False" so that GetBoolAttribute and
        /// ReadBoolProperty can parse the value back.
        /// </summary>
        public static void AddBoolAttribute(XmlDocument doc, XmlNode xmlNode, string strAttribute, bool bValue)
        {
            XmlAttribute xmlAttribute = null;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttribute = xmlNode.Attributes[strAttribute];

                    if (xmlAttribute != null)
                    {
                        xmlAttribute.Value = bValue.ToString();
                    }
                    else
                    {
                        xmlAttribute = doc.CreateAttribute(strAttribute);
                        xmlAttribute.Value = bValue.ToString();
                        xmlNode.Attributes.Append(xmlAttribute);
                    }
                }
            }
            catch
            {
                xmlAttribute = doc.CreateAttribute(strAttribute);

                xmlAttribute.Value = bValue.ToString();
                xmlNode.Attributes.Append(xmlAttribute);
            }
        }

        /// <summary>
        /// Looks the path up from the document root. If nothing matches and bCreate is set, it
        /// rebuilds the path segment by segment under nodeParent (or the document when nodeParent
        /// is null), reusing existing elements and creating missing ones. It returns the last
        /// segment's node, or null when nothing is found and bCreate is false.
        /// </summary>
        public static XmlNode SelectSingleNode(XmlDocument doc, XmlNode nodeParent, string xpath, bool bCreate)
        {
            XmlNode nodeResult = null;

            string[] arrTags = null;

            // This lookup always starts from doc, even when nodeParent is given, while the
            // creation below starts from nodeParent.
            nodeResult = doc.SelectSingleNode(xpath);

            if (nodeResult == null && bCreate == true)
            {
                char[] arrDelims = { '/' };
                int i;
                int iTags;

                if (nodeParent == null)
                {
                    nodeParent = doc;
                }
                // Each segment serves both as an XPath step and as an element name, so the path
                // must be plain element names joined by '/'. A leading '/' gives an empty first
                // segment, which is not a valid XPath expression. For example,
                // "Settings/License/Key" with only Settings present finds Settings, creates
                // License under it, then creates Key under License and returns Key.
                arrTags = xpath.Split(arrDelims);

                iTags = arrTags.Length;

                for (i = 0; i < iTags; i++)
                {
                    nodeResult = nodeParent.SelectSingleNode(arrTags[i]);

                    if (nodeResult == null)
                    {
                        nodeResult = doc.CreateNode(XmlNodeType.Element, arrTags[i], null);

                        nodeParent.AppendChild(nodeResult);
                    }
                    nodeParent = nodeResult;
                }
            }
            return nodeResult;
        }

        /// <summary>
        /// Creates an element with no namespace and appends it as the last child of nodeParent. If
        /// doc is null, null is returned. If the append fails, the exception is swallowed and the
        /// created node is returned detached.
        /// </summary>
        static public XmlNode AddNode(XmlDocument doc, XmlNode nodeParent, string name)
        {
            XmlNode nodeResult = null;

            try
            {
                nodeResult = doc.CreateNode(XmlNodeType.Element, name, null);

                nodeParent.AppendChild(nodeResult);
            }
            catch (Exception ex)
            {
            }

            return nodeResult;
        }

        /// <summary>
        /// Scans only the direct children of startNode, in document order, and returns the first
        /// one that carries strAttribute, whatever its value. Children without an attribute
        /// collection, such as text or comment nodes, throw on the index and are skipped by the
        /// inner catch. A null startNode or no match returns null.
        /// </summary>
        public static XmlNode FindAttribute(XmlNode startNode, string strAttribute)
        {
            try
            {
                XmlNode subNode = startNode.FirstChild;
                while (subNode != null)
                {
                    try
                    {
                        if (subNode.Attributes[strAttribute] != null)
                        {
                            return subNode;
                        }
                    }
                    catch
                    {
                    }

                    subNode = subNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
            }

            return null;
        }

        /// <summary>
        /// Same direct-child scan, but the attribute value must also equal strValue ignoring case,
        /// using the current culture's ToLower, so the value "Pro" matches "PRO". A null strValue
        /// makes every comparison throw, so nothing matches and null is returned.
        /// </summary>
        public static XmlNode FindAttribute(XmlNode startNode, string strAttribute, string strValue)
        {
            try
            {
                XmlNode subNode = startNode.FirstChild;
                while (subNode != null)
                {
                    try
                    {
                        XmlAttribute attr = subNode.Attributes[strAttribute];
                        if ((attr != null) && (attr.Value.ToLower() == strValue.ToLower()))
                        {
                            return subNode;
                        }
                    }
                    catch
                    {
                    }

                    subNode = subNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
            }

            return null;
        }


        /// <summary>
        /// Reads the whole file as text and parses it with LoadXml. Every exception is swallowed,
        /// so a missing file or malformed XML still yields a new, empty XmlDocument rather than
        /// null; callers should check DocumentElement.
        /// </summary>
        public static XmlDocument LoadDocument(string strFileName)
        {
            XmlDocument doc = null;

            string strXml = null;

            System.IO.StreamReader sr = null;

            try
            {
                doc = new XmlDocument();

                sr = System.IO.File.OpenText(strFileName);

                // A null resolver stops the document from fetching external resources, such as
                // DTDs or entities the file refers to.
                doc.XmlResolver = null;

                strXml = sr.ReadToEnd();

                doc.LoadXml(strXml);
            }
            catch (System.Xml.XmlException ex)
            {
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                // Closing in finally releases the file handle whether parsing succeeded or failed.
                if (sr != null)
                    sr.Close();
            }

            return doc;
        }

        /// <summary>
        /// Parses the file into a read-only XPathDocument and reads the named attribute, with no
        /// namespace, from the first node the xpath selects. A missing or unreadable file,
        /// malformed XML, an invalid xpath or no matching node all return string.Empty.
        /// </summary>
        public static string GetAttributeFromXmlFile(string strXmlFile, string xpath, string attribute)
        {
            try
            {
                XPathDocument doc = new XPathDocument(strXmlFile);
                if (doc != null)
                {
                    XPathNodeIterator iter = doc.CreateNavigator().Select(xpath);

                    if (iter != null)
                    {
                        if (iter.MoveNext())
                        {
                            XPathNavigator nav = iter.Current;

                            nav.MoveToAttribute(attribute, "");

                            return nav.Value;
                        }
                    }
                }
            }
            catch
            {
                // do nothing
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the iterator positioned before its first match, so callers must call MoveNext
        /// before reading Current. A file or parse error, or an invalid xpath, gives null rather
        /// than an empty iterator.
        /// </summary>
        public static XPathNodeIterator GetXPathNodeIterator(string strXmlFile, string xpath)
        {
            try
            {
                XPathDocument doc = new XPathDocument(strXmlFile);
                if (doc != null)
                {
                    return doc.CreateNavigator().Select(xpath);
                }
            }
            catch
            {
                // do nothing
            }

            return null;
        }

        /// <summary>
        /// Same first-match attribute read as GetAttributeFromXmlFile, but over a navigator the
        /// caller already holds, so one parsed document can serve many lookups. The xpath is
        /// evaluated relative to the navigator's current position, and failures return
        /// string.Empty.
        /// </summary>
        public static string GetAttributeFromXPath(XPathNavigator nav, string xpath, string attribute)
        {
            string strResult = string.Empty;

            try
            {
                XPathNodeIterator iter = nav.Select(xpath);

                if (iter.MoveNext())
                {
                    XPathNavigator sub = iter.Current;

                    sub.MoveToAttribute(attribute, "");

                    strResult = sub.Value;
                }
            }
            catch (Exception ex)
            {
            }

            return strResult;
        }

        /// <summary>
        /// Returns false when the attribute is missing, when its text is not "true" or "false" in
        /// any case, or when the collection is null. A stored "False" and a missing attribute
        /// therefore read the same.
        /// </summary>
        public static bool ReadBoolProperty(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                if (dictAttributes[strProperty] != null)
                {
                    string strValue = dictAttributes[strProperty].Value;

                    return bool.Parse(strValue);
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Returns the attribute text as stored, including an empty string. It returns string.Empty
        /// when the attribute is missing or when dictAttributes is null.
        /// </summary>
        public static string ReadStringProperty(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                if (dictAttributes[strProperty] != null)
                {
                    string strValue = dictAttributes[strProperty].Value;

                    return strValue;
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns 0 for a missing attribute, a negative or too large value, or non-numeric text,
        /// so a stored "0" cannot be told apart from these cases.
        /// </summary>
        public static uint ReadUInt32Property(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                if (dictAttributes[strProperty] != null)
                {
                    string strValue = dictAttributes[strProperty].Value;

                    return uint.Parse(strValue);
                }
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Same as ReadUInt32Property but limited to 0..65535, so "70000" overflows and yields 0.
        /// </summary>
        public static ushort ReadUInt16Property(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                if (dictAttributes[strProperty] != null)
                {
                    string strValue = dictAttributes[strProperty].Value;

                    return ushort.Parse(strValue);
                }
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Reads strProperty_0, strProperty_1, ... in order and stops at the first missing index,
        /// so a gap ends the list. Empty values are dropped but do not stop the scan, so positions
        /// are not preserved. For example, Feature_0="A", Feature_1="", Feature_2="B" and no
        /// Feature_3 give ["A","B"].
        /// </summary>
        public static string[] ReadArrayProperty(XmlAttributeCollection dictAttributes, string strObject, string strProperty, int minItems)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            string strPropName = string.Empty;

            try
            {
                for (int i = 0; true; i++)
                {
                    strPropName = $"{strProperty}_{i}";

                    if (dictAttributes[strPropName] == null)
                    {
                        break;
                    }
                    string strValue = dictAttributes[strPropName].Value;

                    if (strValue == null)
                    {
                        break;
                    }
                    if (strValue.Length > 0)
                    {
                        list.Add(strValue);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // The result is padded to minItems with null slots: two values with minItems 4 give
            // ["A","B",null,null]. A minItems at or below the count changes nothing. If the
            // collection is null, the result is minItems nulls.
            int iSize = list.Count;

            if (minItems > iSize)
            {
                iSize = minItems;
            }
            string[] values = new string[iSize];

            list.CopyTo(values);

            return values;
        }

        /// <summary>
        /// Writes values[i] into strProperty_i, creating missing attributes through doc. Attributes
        /// at indexes past values.Length are not removed, so after writing a shorter array,
        /// ReadArrayProperty still sees old entries that follow without a gap. An empty string is
        /// written as an attribute and then skipped on read.
        /// </summary>
        public static void WriteArrayProperty(XmlDocument doc, XmlAttributeCollection dictAttributes, string strObject, string strProperty, string[] values)
        {
            string strPropName = null;

            try
            {
                for (var i = 0; i < values.Length; i++)
                {
                    strPropName = $"{strProperty}_{i}";

                    if (dictAttributes[strPropName] == null)
                    {
                        XmlAttribute xmlAttribute = doc.CreateAttribute(strPropName);

                        dictAttributes.Append(xmlAttribute);
                    }
                    // The indexer is read again after Append, so this one line handles both a new
                    // and an existing attribute. If any step throws, the loop stops with the
                    // earlier indexes already written.
                    dictAttributes[strPropName].Value = values[i];
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Blanks every entry to "" in place and keeps the array length; a null array is ignored.
        /// </summary>
        public static void ClearArrayProperty(string[] arr)
        {
            int i;

            try
            {
                int iLen = arr.Length;

                for (i = 0; i < iLen; i++)
                {
                    arr[i] = "";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the attribute, with no namespace, from the navigator's current element and then
        /// moves back to that element, so the caller's navigator ends where it started. A missing
        /// attribute returns string.Empty and leaves the navigator where it was. Unlike most
        /// helpers here, a null navigator is not caught.
        /// </summary>
        public static string GetAttribute(XPathNavigator sub, string attribute)
        {
            string strResult = string.Empty;

            if (sub.MoveToAttribute(attribute, string.Empty))
            {
                strResult = sub.Value;

                sub.MoveToParent();
            }
            return strResult;
        }

        /// <summary>
        /// nodeName is an XPath expression evaluated relative to parentNode, and only the first
        /// match is used. InnerText joins the text of all descendants, so
        /// &lt;Name&gt;a&lt;b&gt;c&lt;/b&gt;&lt;/Name&gt; gives "ac". A missing node, a null parent
        /// or an invalid expression gives string.Empty.
        /// </summary>
        public static string GetNodeInnerText(XmlNode parentNode, string nodeName)
        {
            string strResult = string.Empty;

            try
            {
                XmlNode node = parentNode.SelectSingleNode(nodeName);

                if (node != null)
                {
                    strResult = node.InnerText;
                }
            }
            catch (Exception ex)
            {
            }

            return strResult;
        }


        /// <summary>
        /// Goes through GetStringNodeValue and GetNodeInnerText. An absent or empty element, or
        /// text that int.Parse rejects such as "12a" or "99999999999", returns defaultVal.
        /// Surrounding whitespace is allowed, so " 12 " gives 12.
        /// </summary>
        public static int GetIntNodeValue(XmlNode parentNode, string tag, int defaultVal)
        {
            int iResult = defaultVal;
            string strValue = GetStringNodeValue(parentNode, tag, null);

            if (!string.IsNullOrEmpty(strValue))
            {
                try
                {
                    iResult = int.Parse(strValue);
                }
                catch
                {

                }
            }

            return iResult;
        }

        /// <summary>
        /// Same chain as GetIntNodeValue. Only "true" or "false" in any case, with optional
        /// surrounding whitespace, changes the result from defaultVal.
        /// </summary>
        public static bool GetBoolNodeValue(XmlNode parentNode, string tag, bool defaultVal)
        {
            bool bResult = defaultVal;
            string strValue = GetStringNodeValue(parentNode, tag, null);

            if (!string.IsNullOrEmpty(strValue))
            {
                try
                {
                    bResult = bool.Parse(strValue);
                }
                catch
                {

                }
            }

            return bResult;
        }

        /// <summary>
        /// An element that is present but has empty text is treated like a missing one and returns
        /// defaultVal.
        /// </summary>
        public static string GetStringNodeValue(XmlNode parentNode, string tag, string defaultVal)
        {
            string strResult = defaultVal;
            string strValue = GetNodeInnerText(parentNode, tag);

            if (!string.IsNullOrEmpty(strValue))
            {
                strResult = strValue;
            }
            return strResult;
        }
        #endregion  // public methods



        #region XML LOAD/SAVE METHODS

        /// <summary>
        /// Detects if XML has a byte-order mark (BOM)
        /// </summary>
        /// <param name="xml">XML string to check</param>
        /// <param name="encoding">Encoding indicated by the BOM</param>
        /// <returns>True if BOM is detected</returns>
        public static bool HasBOM(string xml, out Encoding encoding)
        {
            // The string is re-encoded to UTF-8, and its first bytes are compared with the leading
            // byte patterns in the cases below. A match sets encoding and returns true; otherwise
            // encoding stays null and the result is false. An empty string has no first byte, so
            // the index throws and the caller must pass non-empty text.
            byte[] buff = Encoding.UTF8.GetBytes(xml);
            bool bHasBom = false;

            encoding = null;

            switch (buff[0])
            {
                case (byte)254:         // BOM: FE FF = UTF-16, big-endian
                    if (buff[1] == (byte)255)
                    {
                        encoding = Encoding.BigEndianUnicode;
                        bHasBom = true;
                    }
                    break;
                case (byte)255:
                    if (buff[1] == (byte)254)
                    {
                        encoding = Encoding.Unicode;        // BOM: FF FE = UTF-16, little-endian
                        bHasBom = true;
                    }
                    else if (buff[1] == (byte)117)
                    {
                        encoding = UTF7Encoding.UTF7;       // BOM: FF 75 (unicode 117 = "u") = UCS, transformation format UTF-7
                        bHasBom = true;
                    }
                    break;
                case (byte)239:         // BOM: EF = UTF-8
                    if (buff[1] == (byte)187 && buff[2] == (byte)191)
                    {
                        encoding = Encoding.UTF8;
                        bHasBom = true;
                    }
                    break;
                case (byte)0:           // BOM: 00 00 FE FF = UCS-4, big-endian
                    if (buff[1] == (byte)0 && buff[2] == 254 && buff[3] == 255)
                    {
                        encoding = new UTF32Encoding(true, true);
                        bHasBom = true;
                    }
                    break;
                case (byte)43:          // BOM: 2B 2F 76 = UTF-7
                    if (buff[1] == (byte)47 && buff[2] == (byte)118)
                    {
                        encoding = UTF7Encoding.UTF7;
                        bHasBom = true;
                    }
                    break;
                default:
                    encoding = null;
                    break;
            }
            return bHasBom;
        }

        /// <summary>
        /// Removes every leading and trailing U+FEFF and U+200B character but none in the middle.
        /// Null or empty input returns string.Empty.
        /// </summary>
        public static string RemoveBOM(string xml)
        {
            if (!string.IsNullOrEmpty(xml)) 
            {
                return xml.Trim('\xfeff', '\x200b');
            }
            else 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads DataSet schema and data from an XML element fragment string.
        /// </summary>
        public static DataSet LoadDataSetFromXml1(string xmlContent, bool unused)
        {
            // Treats xmlContent as an element-level fragment and reads the schema and then the
            // data through one shared reader, so data reading resumes where schema reading
            // stopped. An empty string gives an empty DataSet named "MyDataSet"; a null string or
            // malformed XML throws to the caller.
            XmlReader xmlReader = null;
            DataSet ds = new DataSet("MyDataSet");

            if (xmlContent.Length > 0)
            {
                xmlReader = new XmlTextReader(xmlContent, XmlNodeType.Element, null); // content is XML string
                ds.ReadXmlSchema(xmlReader);
                ds.ReadXml(xmlReader);
            }
            return ds;
        }


        /// <summary>
        /// Loads DataSet from XML string.
        /// </summary>
        /// <param name="xmlContent">XML string.</param>
        /// <returns>DataSet containing data from XML string.</returns>
        public static DataSet LoadDataSetFromXml(string xmlContent)
        {
            // Loads both the schema and the data, not the schema only.
            return LoadDataSetFromXml(xmlContent, false);
        }


        /// <summary>
        /// Loads DataSet from XML string.
        /// </summary>
        /// <param name="xmlContent">XML string.</param>
        /// <param name="loadSchemaOnly">Loads schema only.</param>
        /// <returns>DataSet containing data from XML string.</returns>
        public static DataSet LoadDataSetFromXml(string xmlContent, bool loadSchemaOnly)
        {
            // Null or empty content gives null here, not the empty DataSet that
            // LoadDataSetFromXml1 returns.
            if (string.IsNullOrEmpty(xmlContent))
            {
                return null;
            }

            var ds = new DataSet("MyDataSet");
            // With CloseInput false, disposing the XmlReader leaves the StringReader open.
            var readerSettings = new XmlReaderSettings()
            {
                CloseInput = false,
                IgnoreComments = false
            };

            using (var xmlReader = XmlReader.Create(new StringReader(xmlContent), readerSettings))
            {
                if (xmlContent.Length > 0)
                {
                    if (loadSchemaOnly)
                    {
                        ds.ReadXmlSchema(xmlReader);
                    }
                    else
                    {
                        // MoveToContent skips the declaration, whitespace and comments, so reading
                        // starts at the first element.
                        xmlReader.MoveToContent();
                        ds.ReadXml(xmlReader, XmlReadMode.Fragment);
                    }
                }
            }
            // The first reader is used up and disposed, so the fallback parses the text again with
            // a fresh reader. In data mode it uses XmlReadMode.Auto, which reads an inline schema
            // or infers tables from the data. Both passes fill the same ds, and parse errors in
            // either pass reach the caller.
            if (ds.Tables == null || ds.Tables.Count == 0)
            {
                // reads the whole xml content again when no tables were loaded
                using (var xmlReader = XmlReader.Create(new StringReader(xmlContent), readerSettings))
                {
                    if (xmlContent.Length > 0)
                    {
                        if (loadSchemaOnly)
                        {
                            ds.ReadXmlSchema(xmlReader);
                        }
                        else
                        {
                            xmlReader.MoveToContent();
                            ds.ReadXml(xmlReader, XmlReadMode.Auto);
                        }
                    }
                }
            }
            // The DataSet can still hold zero tables when neither pass found any.
            return ds;
        }
        #endregion  // XML LOAD/SAVE METHODS
    }
}

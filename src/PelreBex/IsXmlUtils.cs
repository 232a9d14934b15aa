/*
 * Reads and writes typed values held in XML attributes and element text, finds or creates elements
 * along slash-separated paths, loads documents from files, and queries files through XPath
 * navigators. Most getters start from a default and replace it only when the node and attribute
 * exist and the text converts. Most methods catch exceptions and report them through
 * TelroNex.WriteException, tagged with THIS_FILE and a per-call number, instead of throwing. Set
 * methods only change attributes that already exist, while Add methods also create missing ones
 * through the owning XmlDocument. Array properties are stored as numbered attributes written by
 * WriteArrayProperty and read back by ReadArrayProperty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using System.Xml.XPath;

namespace PelreBex
{
    /// <summary>
    /// All members are static and no mutable state is kept, so each result depends only on the
    /// arguments and the XML objects passed in.
    /// </summary>
    public class IsXmlUtils
    {
        /// <summary>
        /// Passed as the source tag to every TelroNex log call in this class.
        /// </summary>
        private const string THIS_FILE = "IsXmlUtils";
        public const string INSTANCE_SEPARATOR = "__";

        public static string GetStringAttribute(System.Xml.XmlNode xmlNode, string strAttribute, string strDefault)
        {
            // The default is returned unchanged when the node is null, the attribute is absent or
            // the lookup throws; an attribute present with an empty value returns the empty
            // string, not the default.
            string ret = strDefault;
            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                        ret = xmlNode.Attributes[strAttribute].Value;
                }
            }

            catch (Exception ex)
            {
                TelroNex.WriteException(ex, strAttribute, 5, THIS_FILE);
            }

            return ret;
        }

        public static DateTime GetDateAttribute(System.Xml.XmlNode xmlNode, string strAttribute, string dateFormat)
        {
            // There is no caller default: a missing attribute, a null node or text that does not
            // match dateFormat exactly all yield DateTime.MinValue, so callers must test for that
            // value.
            DateTime ret = DateTime.MinValue;
            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        // The invariant culture keeps month and day names and separators
                        // independent of the machine's regional settings; any mismatch with
                        // dateFormat throws FormatException, which is logged below.
                        ret = DateTime.ParseExact(xmlNode.Attributes[strAttribute].Value, dateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }


            catch (Exception ex)
            {
                TelroNex.WriteException(ex, strAttribute, 125, THIS_FILE);
            }

            return ret;
        }

        public static bool GetBoolAttribute(System.Xml.XmlNode xmlNode, string strAttribute, bool bDefault)
        {
            string strVal;
            bool bRet = bDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strVal = xmlNode.Attributes[strAttribute].Value;

                        // An empty value keeps the default without raising an exception, unlike an
                        // unparsable one, which is logged.
                        if (strVal.Length > 0)
                            bRet = Convert.ToBoolean(strVal);

                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, string.Format("Invalid bool fmt: [{0}]==[{1}]", xmlNode.Name, strAttribute), 10, THIS_FILE);
            }

            return bRet;
        }

        public static IsBool GetIsBoolAttribute(System.Xml.XmlNode xmlNode, string strAttribute, IsBool bDefault)
        {
            string strVal;
            IsBool bRet = bDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strVal = xmlNode.Attributes[strAttribute].Value;

                        // Only "1" or "true" in any case count as true; any other non-empty text,
                        // such as "yes" or "0", gives false rather than the default.
                        if (strVal.Length > 0)
                            bRet = (strVal == "1" || string.Equals(strVal, "true", StringComparison.OrdinalIgnoreCase));
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 15, THIS_FILE);
            }

            return bRet;
        }

        public static uint GetUInt32Attribute(System.Xml.XmlNode xmlNode, string strAttribute, uint nDefault)
        {
            string strVal;
            uint nRet = nDefault;

            try
            {
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strVal = xmlNode.Attributes[strAttribute].Value;

                        // Convert.ToUInt32 throws on "-1" (OverflowException) and on "abc"
                        // (FormatException); both are logged and nDefault is returned.
                        if (strVal.Length > 0)
                            nRet = Convert.ToUInt32(strVal);
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 20, THIS_FILE);
            }

            return nRet;
        }

        public static int GetInt32Attribute(System.Xml.XmlNode xmlNode, string strAttribute, int nDefault)
        {
            string strVal;
            int nRet = nDefault;

            try
            {
                if (xmlNode != null)
                {

                    if (xmlNode.Attributes[strAttribute] != null)
                    {
                        strVal = xmlNode.Attributes[strAttribute].Value;

                        if (strVal.Length > 0)
                            nRet = Convert.ToInt32(strVal);

                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 25, THIS_FILE);
            }

            return nRet;
        }

        public static void SetBoolAttribute(System.Xml.XmlNode xmlNode, string strAttribute, bool bValue)
        {
            System.Xml.XmlAttribute xmlAttr;
            string strVal;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    // An absent attribute is left absent; nothing is created, so use
                    // AddBoolAttribute when the attribute may not exist yet.
                    if (xmlAttr != null)
                    {
                        // bool.ToString writes "True" or "False" with a capital letter, which both
                        // GetBoolAttribute and GetIsBoolAttribute read back as the same value.
                        strVal = bValue.ToString();
                        xmlAttr.Value = strVal;
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 30, THIS_FILE);
            }
        }

        public static void SetIsBoolAttribute(System.Xml.XmlNode xmlNode, string strAttribute, IsBool bValue)
        {
            System.Xml.XmlAttribute xmlAttr;
            string strVal;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    // Like the other Set methods, this changes only an attribute that already
                    // exists and silently does nothing otherwise.
                    if (xmlAttr != null)
                    {
                        strVal = bValue.ToString();
                        xmlAttr.Value = strVal;
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 35, THIS_FILE);
            }
        }

        public static void SetUInt32Attribute(System.Xml.XmlNode xmlNode, string strAttribute, uint nValue)
        {
            System.Xml.XmlAttribute xmlAttr;
            string strVal;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    // Missing attributes are not created; the number is written in the current
                    // culture's default format for uint.
                    if (xmlAttr != null)
                    {
                        strVal = nValue.ToString();
                        xmlAttr.Value = strVal;
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 40, THIS_FILE);
            }
        }

        public static void SetStringAttribute(System.Xml.XmlNode xmlNode, string strAttribute, string strValue)
        {
            System.Xml.XmlAttribute xmlAttr;

            try
            {
                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    // Existing attributes only; a null strValue is handed straight to
                    // XmlAttribute.Value.
                    if (xmlAttr != null)
                    {
                        xmlAttr.Value = strValue;
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, strAttribute, 45, THIS_FILE);
            }
        }

        /// <summary>
        /// Updates the named attribute when present and otherwise creates it through doc and
        /// appends it, so the attribute exists afterwards unless xmlNode is null; doc must be the
        /// document that owns xmlNode.
        /// </summary>
        public static void AddStringAttribute(System.Xml.XmlDocument doc, System.Xml.XmlNode xmlNode, string strAttribute, string strValue)
        {
            System.Xml.XmlAttribute xmlAttr;

            try
            {

                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    if (xmlAttr != null)
                    {
                        xmlAttr.Value = strValue;
                    }
                    else
                    {
                        xmlAttr = doc.CreateAttribute(strAttribute);
                        xmlAttr.Value = strValue;
                        xmlNode.Attributes.Append(xmlAttr);
                    }
                }
            }
            catch
            {
                // On any exception in the lookup, a new attribute is created and appended again;
                // this second attempt has no handler, so its exceptions reach the caller.
                xmlAttr = doc.CreateAttribute(strAttribute);
                if (xmlAttr != null)
                {
                    xmlAttr.Value = strValue;
                    xmlNode.Attributes.Append(xmlAttr);
                }
            }

        }

        /// <summary>
        /// Same update-or-create sequence as AddStringAttribute, with the value written as
        /// uValue.ToString().
        /// </summary>
        public static void AddUInt32Attribute(System.Xml.XmlDocument doc, System.Xml.XmlNode xmlNode, string strAttribute, uint uValue)
        {
            System.Xml.XmlAttribute xmlAttr;

            try
            {

                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    if (xmlAttr != null)
                    {
                        xmlAttr.Value = uValue.ToString();
                    }
                    else
                    {
                        xmlAttr = doc.CreateAttribute(strAttribute);

                        if (xmlAttr != null)
                        {
                            xmlAttr.Value = uValue.ToString();
                            xmlNode.Attributes.Append(xmlAttr);
                        }
                    }
                }
            }
            catch
            {
                // The catch path retries the create-and-append outside any handler, so a second
                // failure propagates to the caller.
                xmlAttr = doc.CreateAttribute(strAttribute);

                if (xmlAttr != null)
                {
                    xmlAttr.Value = uValue.ToString();
                    xmlNode.Attributes.Append(xmlAttr);
                }
            }

        }

        public static void AddBoolAttribute(System.Xml.XmlDocument doc, System.Xml.XmlNode xmlNode, string strAttribute, bool bValue)
        {
            // Written in lower case, unlike SetBoolAttribute, which writes "True" or "False"; both
            // forms are read back correctly by the getters.
            string strBool = bValue ? "true" : "false";

            try
            {
                if (xmlNode != null)
                {
                    XmlAttribute existingAttr = xmlNode.Attributes[strAttribute];
                    if (existingAttr != null)
                    {
                        existingAttr.Value = strBool;
                    }
                    else
                    {
                        XmlAttribute newAttr = doc.CreateAttribute(strAttribute);
                        newAttr.Value = strBool;
                        xmlNode.Attributes.Append(newAttr);
                    }
                }

            }
            catch
            {
                // Unlike the other Add methods, the fallback does not check the created attribute
                // for null before setting its value.
                XmlAttribute fallbackAttr = doc.CreateAttribute(strAttribute);
                fallbackAttr.Value = strBool;
                xmlNode.Attributes.Append(fallbackAttr);
            }
        }

        /// <summary>
        /// Update-or-create like the other Add methods; the stored text is whatever IsBool.ToString
        /// returns for bValue.
        /// </summary>
        public static void AddIsBoolAttribute(System.Xml.XmlDocument doc, System.Xml.XmlNode xmlNode, string strAttribute, IsBool bValue)
        {
            System.Xml.XmlAttribute xmlAttr;

            try
            {

                if (xmlNode != null)
                {
                    xmlAttr = xmlNode.Attributes[strAttribute];

                    if (xmlAttr != null)
                    {
                        xmlAttr.Value = bValue.ToString();
                    }
                    else
                    {
                        xmlAttr = doc.CreateAttribute(strAttribute);

                        if (xmlAttr != null)
                        {
                            xmlAttr.Value = bValue.ToString();
                            xmlNode.Attributes.Append(xmlAttr);
                        }
                    }
                }
            }
            catch
            {
                xmlAttr = doc.CreateAttribute(strAttribute);

                if (xmlAttr != null)
                {
                    xmlAttr.Value = bValue.ToString();
                    xmlNode.Attributes.Append(xmlAttr);
                }
            }

        }

        /// <summary>
        /// Returns the first match for xpath evaluated against the whole document; only when there
        /// is none and bCreate is true does it build the path, otherwise it returns null.
        /// </summary>
        public static System.Xml.XmlNode SelectSingleNode(System.Xml.XmlDocument doc, System.Xml.XmlNode nodeParent, string xpath, bool bCreate)
        {
            // The first lookup ignores nodeParent and runs from doc, so an absolute path matches
            // anywhere in the document.
            System.Xml.XmlNode node = doc.SelectSingleNode(xpath);

            if ((node == null) && (bCreate))
            {
                char[] tokens = new char[] { '/' };
                // Empty entries are dropped, so "/Config/Display" and "Config/Display" both yield
                // the steps Config and Display; each step is then used as a relative XPath from
                // the current parent.
                string[] nodeNames = xpath.Split(tokens, StringSplitOptions.RemoveEmptyEntries);

                if (nodeParent == null)
                    nodeParent = doc;

                // For "Config/Display/Mode" with only Config present: Config is found, Display and
                // Mode are created as nested elements, and the returned node is the new Mode
                // element.
                for (int i = 0; i < nodeNames.Length; i++)
                {
                    node = nodeParent.SelectSingleNode(nodeNames[i]);

                    if (node == null)
                    {
                        node = doc.CreateElement(nodeNames[i]);
                        nodeParent.AppendChild(node);
                    }

                    // Descends one level so the next step is looked up and created under the node
                    // just found or added.
                    nodeParent = node;
                }
            }

            return node;
        }

        public static System.Xml.XmlNode AddNode(System.Xml.XmlDocument doc, System.Xml.XmlNode nodeParent, string name)
        {
            System.Xml.XmlNode node = null;

            try
            {
                // With no parent the element is appended to the document itself, which fails when
                // the document already has a root element; the failure is logged and the
                // unattached element is still returned.
                node = doc.CreateElement(name);

                if (nodeParent == null)
                    doc.AppendChild(node);
                else
                    nodeParent.AppendChild(node);
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, "IsXmlUtils.cs", 50, THIS_FILE);
            }

            return node;
        }

        /// <summary>
        /// Searches only the direct children of startNode, not deeper descendants, and returns the
        /// first child carrying the attribute, or null.
        /// </summary>
        public static XmlNode FindAttribute(XmlNode startNode, string strAttribute)
        {
            try
            {
                XmlNode node = startNode.FirstChild;

                while (node != null)
                {
                    try
                    {
                        // Child text and comment nodes have a null Attributes collection, so the
                        // indexer throws; the empty catch skips such nodes and the loop continues.
                        if (node.Attributes[strAttribute] != null)
                            return node;
                    }
                    catch { }

                    node = node.NextSibling;
                }
            }
            catch (Exception ex)
            {
                // Reached when startNode itself is null; the method then returns null.
                TelroNex.WriteException(ex, 55, THIS_FILE);
            }


            return null;
        }

        /// <summary>
        /// Like the two-argument overload but also requires the attribute value to equal strValue,
        /// compared case-insensitively.
        /// </summary>
        public static XmlNode FindAttribute(XmlNode startNode, string strAttribute, string strValue)
        {
            try
            {
                XmlNode node = startNode.FirstChild;

                while (node != null)
                {
                    try
                    {
                        XmlAttribute attr = node.Attributes[strAttribute];
                        // string.Compare with ignoreCase true makes "ON" match "on"; a child
                        // without the attribute is skipped rather than compared.
                        if ((attr != null) && (string.Compare(attr.Value, strValue, true) == 0))
                            return node;
                    }
                    catch { }

                    node = node.NextSibling;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 60, THIS_FILE);
            }
            return null;
        }

        /// <summary>
        /// Reads the whole file into a string, then parses it; the XmlDocument created first is
        /// returned even when reading or parsing fails, so callers receive a non-null object and
        /// must check its content.
        /// </summary>
        public static System.Xml.XmlDocument LoadDocument(string strFileName)
        {
            string strContent;
            System.IO.StreamReader importStream = null;
            System.Xml.XmlDocument doc = null;

            TelroNex.WriteInformation("ReadStringFromFile()", 0, THIS_FILE);
            try
            {
                doc = new System.Xml.XmlDocument();

                {
                    importStream = new StreamReader(strFileName);

                    strContent = importStream.ReadToEnd();

                    // With a null resolver, LoadXml does not fetch external DTDs or entities
                    // referenced by the file.
                    doc.XmlResolver = null;
                    doc.LoadXml(strContent);
                }
            }
            catch (System.Xml.XmlException e)
            {
                TelroNex.WriteException(e, 70, THIS_FILE);
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, 75, THIS_FILE);
            }

            finally
            {
                // Closes the reader on every path, including when ReadToEnd or LoadXml throws; the
                // null check covers a failure before the reader was opened.
                importStream?.Close();
            }
            return doc;
        }

        /// <summary>
        /// Opens the file on each call and returns the named attribute of the first node matched by
        /// xpath; a missing file, bad XML, bad XPath or no match all return string.Empty without
        /// logging.
        /// </summary>
        public static string GetAttributeFromXmlFile(string strXmlFile, string xpath, string attribute)
        {
            try
            {
                XPathDocument xPathDoc = new XPathDocument(strXmlFile);
                if (xPathDoc != null)
                {
                    XPathNavigator nav = xPathDoc.CreateNavigator();
                    XPathNodeIterator it = nav.Select(xpath);
                    if (it.MoveNext())
                    {
                        XPathNavigator next = it.Current;
                        // If the attribute is absent, MoveToAttribute returns false and leaves the
                        // navigator on the matched node, so the returned value is that node's text
                        // content instead of an empty string.
                        next.MoveToAttribute(attribute, string.Empty);
                        return next.Value;
                    }
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Returns an iterator over the matches of xpath in the loaded file, or null when the file
        /// cannot be loaded or the XPath is invalid; failures are not logged.
        /// </summary>
        public static XPathNodeIterator GetXPathNodeIterator(string strXmlFile, string xpath)
        {
            try
            {
            XPathDocument xPathDoc = new XPathDocument(strXmlFile);
            if (xPathDoc != null)
                return xPathDoc.CreateNavigator().Select(xpath);
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Same first-match lookup as GetAttributeFromXmlFile but on an existing navigator, and
        /// errors are logged; an absent attribute likewise yields the matched node's text.
        /// </summary>
        public static string GetAttributeFromXPath(XPathNavigator nav, string xpath, string attribute)
        {
            string strRetVal = string.Empty;

            try
            {
                XPathNodeIterator it = nav.Select(xpath);
                if (it.MoveNext())
                {
                    XPathNavigator next = it.Current;
                    next.MoveToAttribute(attribute, string.Empty);
                    strRetVal = next.Value;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 80, THIS_FILE);
            }

            return strRetVal;
        }

        /// <summary>
        /// Returns false when the attribute is missing or the lookup throws; when present, only "1"
        /// or "true" in any case give true.
        /// </summary>
        public static bool ReadBoolProperty(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                XmlAttribute xmlAttr = dictAttributes[strProperty];
                if (xmlAttr != null)
                {
                    return (xmlAttr.Value == "1" || string.Equals(xmlAttr.Value, "true", StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception e)
            {
                // strObject is used only to identify the failing object in the log message.
                string strErrorMsg = string.Format("[{0}],[{1}]", strObject, strProperty);
                TelroNex.WriteException(e, strErrorMsg, 85, THIS_FILE);
            }

            return false;
        }

        /// <summary>
        /// Missing attribute or error gives string.Empty, so an absent attribute and an empty one
        /// cannot be told apart.
        /// </summary>
        public static string ReadStringProperty(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                XmlAttribute xmlAttr = dictAttributes[strProperty];
                if (xmlAttr != null)
                {
                    return xmlAttr.Value;
                }
            }
            catch (Exception e)
            {
                string strErrorMsg = string.Format("[{0}],[{1}]", strObject, strProperty);
                TelroNex.WriteException(e, strErrorMsg, 90, THIS_FILE);
            }

            return string.Empty;
        }

        public static uint ReadUInt32Property(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                XmlAttribute xmlAttr = dictAttributes[strProperty];
                if (xmlAttr != null)
                {
                    // Non-numeric or negative text throws, is logged, and the method returns 0,
                    // the same as for a missing attribute.
                    return Convert.ToUInt32(xmlAttr.Value);
                }
            }
            catch (Exception e)
            {
                string strErrorMsg = string.Format("[{0}],[{1}]", strObject, strProperty);
                TelroNex.WriteException(e, strErrorMsg, 95, THIS_FILE);
            }

            return 0;
        }

        public static ushort ReadUInt16Property(XmlAttributeCollection dictAttributes, string strObject, string strProperty)
        {
            try
            {
                XmlAttribute xmlAttr = dictAttributes[strProperty];
                if (xmlAttr != null)
                {
                    // Values above 65535, such as "70000", overflow and are logged, returning 0.
                    return Convert.ToUInt16(xmlAttr.Value);
                }
            }
            catch (Exception e)
            {
                string strErrorMsg = string.Format("[{0}],[{1}]", strObject, strProperty);
                TelroNex.WriteException(e, strErrorMsg, 100, THIS_FILE);
            }

            return 0;
        }

        /// <summary>
        /// Reads attributes named strProperty_0, strProperty_1 and so on, stopping at the first
        /// missing index; empty values are skipped but do not end the scan.
        /// </summary>
        public static string[] ReadArrayProperty(XmlAttributeCollection dictAttributes, string strObject, string strProperty, int minItems)
        {
            ArrayList coll = new ArrayList();
            string strItem = string.Empty;
            int i = 0;
            int size;

            try
            {

                // Example with "Tag": Tag_0="a", Tag_1="", Tag_2="b" and no Tag_3 collects a and
                // b, then stops at Tag_3.
                while (true)
                {
                    strItem = string.Format("{0}_{1}", strProperty, i);

                    string strTag = string.Empty;
                    if (dictAttributes[strItem] != null)
                    {
                        strTag = dictAttributes[strItem].Value;
                        if (strTag != null)
                        {
                            if (strTag.Length > 0)
                                coll.Add(strTag);
                        }
                        else
                            break;
                    }
                    else
                        break;
                    i++;
                }
            }
            catch (Exception ex)
            {
                string strErrorMsg = string.Format("[{0}],[{1}]", strObject, strProperty);
                TelroNex.WriteException(ex, strErrorMsg, 105, THIS_FILE);
            }

            // Continuing the example with minItems 4: size rises from 2 to 4 and the result is a,
            // b, null, null, because the extra slots keep the array's default.
            size = coll.Count;

            //
            // Minimum number of items?
            //
            if (minItems > size)
            {
                size = minItems;
            }

            //
            // Output data back to caller
            //
            string[] arr = new string[size];
            // CopyTo fills from index 0; when minItems is smaller than the number collected, all
            // collected items are still returned.
            coll.CopyTo(arr);

            return arr;
        }

        /// <summary>
        /// Writes values[i] to attribute strProperty_i, creating the attribute when missing;
        /// attributes with indexes at or beyond values.Length are left untouched and would still be
        /// read back by ReadArrayProperty.
        /// </summary>
        public static void WriteArrayProperty(XmlDocument doc, XmlAttributeCollection dictAttributes, string strObject, string strProperty, string[] values)
        {
            string strItem;

            try
            {
                for (int i = 0; i < values.Length; i++)
                {
                    strItem = string.Format("{0}_{1}", strProperty, i);

                    // The attribute is created through doc so it belongs to the same document as
                    // dictAttributes, then looked up again by name on the next line.
                    if (dictAttributes[strItem] == null)
                    {
                        XmlAttribute xmlAttr = doc.CreateAttribute(strItem);
                        dictAttributes.Append(xmlAttr);
                    }

                    dictAttributes[strItem].Value = values[i];
                }
            }
            catch (Exception e)
            {
                string strErrorMsg = string.Format("[{0}]-[{1}]", strObject, strProperty);
                TelroNex.WriteException(e, strErrorMsg, 110, THIS_FILE);
            }
        }

        /// <summary>
        /// Sets every slot to string.Empty, not null, keeping the array length; a null array is
        /// logged.
        /// </summary>
        public static void ClearArrayProperty(string[] arr)
        {
            int i;

            try
            {
                int size = arr.Length;
                for (i = 0; i < size; i++)
                {
                    arr[i] = string.Empty;
                }
            }
            catch (Exception e)
            {
                TelroNex.WriteException(e, 115, THIS_FILE);
            }
        }

        /// <summary>
        /// Returns the attribute value, or string.Empty when it is absent; after a successful read
        /// the navigator is moved back to its element so the caller's position is unchanged.
        /// </summary>
        public static string GetAttribute(XPathNavigator sub, string attribute)
        {
            string strVal = string.Empty;

            if (sub.MoveToAttribute(attribute, string.Empty))
            {
                strVal = sub.Value;

                sub.MoveToParent();
            }

            return strVal;
        }

        /// <summary>
        /// nodeName is a relative XPath from parentNode; a missing node returns string.Empty, and
        /// InnerText joins the text of all descendants.
        /// </summary>
        public static string GetNodeInnerText(XmlNode parentNode, string nodeName)
        {
            string retVal = string.Empty;

            try
            {
                XmlNode node = parentNode.SelectSingleNode(nodeName);
                if (node != null)
                {
                    retVal = node.InnerText;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 120, THIS_FILE);
            }

            return retVal;
        }

        /// <summary>
        /// Returns defaultValue when the node is missing; text that Convert.ToInt32 rejects, such
        /// as "12a", is logged and also gives defaultValue.
        /// </summary>
        public static int GetNodeInnerText(XmlNode parentNode, string nodeName, int defaultValue)
        {
            int retVal = defaultValue;

            try
            {
                XmlNode node = parentNode.SelectSingleNode(nodeName);
                if (node != null)
                {
                    retVal = Convert.ToInt32(node.InnerText);
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 121, THIS_FILE);
            }
            return retVal;
        }

        public static bool GetNodeInnerText(XmlNode parentNode, string nodeName, bool defaultValue)
        {
            bool retVal = defaultValue;

            try
            {
                XmlNode node = parentNode.SelectSingleNode(nodeName);
                if (node != null)
                {
                    // Same rule as ReadBoolProperty: only "1" or "true" in any case are true, any
                    // other text is false, and defaultValue is used only when the node is missing.
                    retVal = (node.InnerText == "1" || string.Equals(node.InnerText, "true", StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 121, THIS_FILE);
            }
            return retVal;
        }

        /// <summary>
        /// Encodes the string to UTF-8 bytes and compares the first bytes against the known byte
        /// order marks, reporting the matched encoding; an empty string or no match gives
        /// Encoding.Default and false.
        /// </summary>
        public static bool HasBOM(string xml, out Encoding encoding)
        {
            byte[] preamble;
            bool hasBom = false;

            if (String.IsNullOrEmpty(xml))
            {
                encoding = Encoding.Default;
            }
            else
            {
                preamble = Encoding.UTF8.GetBytes(xml);
                // Short strings are padded with zero bytes to four, so the index checks below
                // never go out of range.
                if (preamble.Length < 4)
                    Array.Resize(ref preamble, 4);

                encoding = Encoding.Default;

                // Checks run in order and the first match wins; a string starting with the U+FEFF
                // character encodes to the UTF-8 preamble and is reported as UTF-8.
                if (preamble[0] == 43 && preamble[1] == 47 && preamble[2] == 118)
                {
                    encoding = Encoding.UTF7;
                    hasBom = true;
                }
                else if (preamble[0] == 239 && preamble[1] == 187 && preamble[2] == 191)
                {
                    encoding = Encoding.UTF8;
                    hasBom = true;
                }
                else if (preamble[0] == 255 && preamble[1] == 254)
                {
                    encoding = Encoding.Unicode;
                    hasBom = true;
                }
                else if (preamble[0] == 254 && preamble[1] == 255)
                {
                    encoding = Encoding.BigEndianUnicode;
                    hasBom = true;
                }
                else if (preamble[0] == 0 && preamble[1] == 0 && preamble[2] == 254 && preamble[3] == 255)
                {
                    encoding = Encoding.GetEncoding("UTF-32BE");
                    hasBom = true;
                }
            }

            return hasBom;
        }

        public static string ReplaceLowOrderASCIICharacters(string tmp)
        {
            StringBuilder sb = new StringBuilder();

            string full = tmp;

            int index = 0;

            while (index < full.Length)
            {
                char ch = full[index];

                int code = (int)ch;

                // The first branch keeps ordinary characters and the second keeps the three
                // allowed control characters; any other code below 32 matches neither and is left
                // out.
                if ((code != (int)'\n') && (code != (int)'\r') && (code != (int)'\t') && (code >= 32))
                {
                    sb.Append(ch);
                }
                else if ((code == (int)'\n') || (code == (int)'\r') || (code == (int)'\t'))
                {
                    sb.Append(ch);
                }

                index++;
            }

            return sb.ToString();
        }
    }
}

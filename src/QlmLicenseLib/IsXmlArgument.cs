using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;

namespace QlmLicenseLib
{
    public class IsXmlArgument
    {
        // аргументы функции:
        XmlTextWriter xmlTextWriter; // XmlTextWriter для записи данных
        MemoryStream memoryStream; // MemoryStream для инкапсуляции данных
        
        /// <summary>
        /// создаёт объект для подготовки аргументов
        /// </summary>
        public IsXmlArgument()
        {
            // UTF8Encoding(false) writes no byte order mark, so the fragment bytes start directly
            // with the XML.
            Encoding encoding = new UTF8Encoding(false);
            memoryStream = new MemoryStream();

            xmlTextWriter = new XmlTextWriter(memoryStream, encoding);
            // The root element is never closed here; fragments returned before it is closed end
            // without "</Arguments>".
            xmlTextWriter.WriteStartElement("Arguments"); // начальный тег
        }

        /// <summary>
        /// возвращает все данные, записанные до этого момента
        /// </summary>
        public byte[] GetByteFragment()
        {
            xmlTextWriter.Flush();
            string text = GetStringFragment();
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// возвращает все данные, записанные до этого момента
        /// </summary>
        public string GetStringFragment()
        {
            xmlTextWriter.Flush();
            // Flush pushes buffered writer output into the stream first, otherwise the latest
            // elements would be missing.
            return Encoding.UTF8.GetString(memoryStream.ToArray(), 0, (int)memoryStream.Length);
        }

        /// <summary>
        /// строит фрагмент с элементом
        /// </summary>
        public void AddElement(string tag, string innerText)
        {
            xmlTextWriter.WriteElementString(tag, innerText);
        }

        /// <summary>
        /// начинает полный фрагмент
        /// </summary>
        public void AddFullElement(string tag)
        {
            xmlTextWriter.WriteStartElement(tag);
        }

        /// <summary>
        /// заканчивает полный фрагмент
        /// </summary>
        public void EndFullElement()
        {
            xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// добавляет строковой атрибут для фрагмента
        /// </summary>
        public void AddAttribute(string attribute, string val)
        {
            xmlTextWriter.WriteAttributeString(attribute, val);
        }

        /// <summary>
        /// добавляет объектный атрибут для фрагмента
        /// </summary>
        public void AddAttribute(string attribute, object val)
        {
            // A null value writes no attribute at all, unlike the string overload.
            if (val != null)
                xmlTextWriter.WriteAttributeString(attribute, Convert.ToString(val));
        }

        // статические методы:

        /// <summary>
        /// Возвращает таблицу атрибутов указанного XML фрагмента
        /// </summary>
        public static Hashtable Load(string fragment)
        {
            // Any parse error is swallowed and yields an empty or partial table; a duplicate
            // attribute name makes Hashtable.Add throw, which is caught per node, so later
            // attributes of that node are lost.
            Hashtable table = new Hashtable();
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.LoadXml(fragment);
                // Only top-level nodes are scanned, so attributes come from the root element (and
                // an XML declaration has none); nested elements are ignored.
                XmlNode node = doc.FirstChild;
                while (node != null)
                {
                    try
                    {
                        if (node.Attributes != null)
                        {
                            foreach (XmlAttribute at in node.Attributes)
                                table.Add(at.Name, at.Value);
                        }
                    }
                    catch { }
                    node = node.NextSibling;
                }
            }
            catch { }
            return table;
        }

        /// <summary>
        /// создаёт тестовый XML документ
        /// </summary>
        static XmlDocument CreateBigXmlTestDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(dec);

            XmlElement root = doc.CreateElement("SoftwareControlSystem");
            doc.AppendChild(root);

            return doc;
        }

        /// <summary>
        /// создаёт набор позиций данных
        /// </summary>
        static XmlDocument CreateItemsElementsTestDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Items");
            doc.AppendChild(root);

            return doc;
        }

        /// <summary>
        /// функция разбивает большой XML файл на более маленькие
        /// </summary>
        /// <param name="inputFile">входящий файл</param>
        /// <param name="xmlTag">имя секции, по которой составляются отдельные файлы</param>
        /// <param name="chunkSize">общее число позиций в одном файле</param>
        /// <param name="errorMessage">ссылка на строку ошибок</param>
        public static List<string> SplitXmlFile(string inputFile, string xmlTag, int chunkSize, ref string errorMessage)
        {
            errorMessage = string.Empty;
            var files = new List<string>();
            XmlReaderSettings settings = new XmlReaderSettings();
            // Character checking is off so input with characters XML disallows can still be read
            // instead of failing the whole split.
            settings.CheckCharacters = false;
            int count = 0;
            using (XmlReader reader = XmlReader.Create(inputFile, settings))
            {
                int fileCount = 1;
                XmlDocument outputDoc = CreateBigXmlTestDocument();
                count = 0;
                XmlNode parentNode = null;
                XmlNode itemsElement = null;
                string outputPath = null;
                bool exitFlag = false;
                bool readFlag = false;
                while (true)
                {
                    // readFlag is set after XmlDocument.ReadNode, which already leaves the reader
                    // on the node after ExportInformation; reading again here would skip that
                    // node.
                    if (!readFlag)
                        exitFlag = !reader.Read();
                    if (exitFlag)
                        break;
                    readFlag = false;
                    // Only the local name is compared, so elements with a matching name in any
                    // namespace or prefix are treated as items.
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == xmlTag)
                    {
                        XmlDocument doc = new XmlDocument();
                        XmlNode node = null;
                        try
                        {
                            // A failure while reading one item is appended to errorMessage and the
                            // item is dropped, but count still advances, so a chunk can hold fewer
                            // than chunkSize items.
                            node = ReadCharacterElement(reader);
                        }
                        catch (Exception ex)
                        {
                            errorMessage += ex.Message; // Combine error messages
                        }
                        if (node != null)
                        {
                            var ttt1 = (XmlElement)outputDoc.ImportNode(node, true);
                            // The Items wrapper is created lazily on the first item of each output
                            // file, after a copy of ExportInformation if one was read, so every
                            // file repeats that header before its items.
                            if (itemsElement == null)
                            {
                                if (parentNode != null)
                                {
                                    var ttt8 = (XmlElement)outputDoc.ImportNode(parentNode, true);
                                    outputDoc.DocumentElement.AppendChild(ttt8);
                                }
                                var ttt4 = outputDoc.CreateElement("Items");
                                itemsElement = outputDoc.DocumentElement.AppendChild(ttt4);
                            }
                            itemsElement.AppendChild(ttt1);
                        }
                        count++;
                        // The chunk is written only when count equals chunkSize exactly; with
                        // chunkSize zero or negative this never matches and everything goes into
                        // the single file saved after the loop.
                        if (count != chunkSize)
                            continue;
                        // File names are the input path plus "_N.xml", numbered from 1, e.g.
                        // "data.xml" gives "data.xml_1.xml"; existing files with those names are
                        // overwritten.
                        string Name1 = outputFile(inputFile, fileCount);
                        outputDoc.Save(Name1);
                        files.Add(Name1);
                        fileCount++;
                        outputDoc = CreateBigXmlTestDocument();
                        count = 0;
                        itemsElement = null;
                    }
                    else
                    {
                        // Only the first ExportInformation element is captured, and only if it
                        // appears before the item that would use it; items met earlier go out
                        // without the header.
                        if (parentNode == null)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.LocalName == "ExportInformation")
                                {
                                    var ttt11 = new XmlDocument();
                                    parentNode = ttt11.ReadNode(reader);
                                    readFlag = true;
                                }
                            }
                        }
                    }
                }
                // Writes the remainder; when the total is an exact multiple of chunkSize no empty
                // extra file is produced.
                if (count > 0)
                {
                    string Name2 = outputFile(inputFile, fileCount);
                    outputDoc.Save(Name2);
                    files.Add(Name2);
                }
            }
            return files;
        }

        /// <summary>
        /// функция читает XML элемент
        /// </summary>
        static XmlNode ReadCharacterElement(XmlReader reader)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode characterElement = doc.CreateElement(reader.LocalName);
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    XmlAttribute attribute = doc.CreateAttribute(reader.LocalName);
                    attribute.Value = reader.Value;
                    characterElement.Attributes.Append(attribute);
                }
                while (reader.MoveToNextAttribute());
                // Returns the reader from the last attribute to the element so ReadSubtree starts
                // at the element itself.
                reader.MoveToElement();
            }
            // ReadSubtree limits reading to this element; disposing it leaves the outer reader on
            // the element's end tag, so the main loop continues with the next sibling.
            using (XmlReader subReader = reader.ReadSubtree())
            {
                subReader.Read();
                XmlNode node = doc.ReadNode(subReader);
                if (node != null)
                    characterElement.InnerXml = node.InnerXml;
            }
            return characterElement;
        }

        /// <summary>
        /// разбивает XML документ на несколько документов
        /// </summary>
        public static List<XmlDocument> ChunkXml(XmlDocument largeXml, int chunkSize, string rootNode, string itemNode)
        {
            // Получаем все товары
            XmlNodeList products = largeXml.SelectNodes($"//{rootNode}/{itemNode}");
            int totalProducts = products.Count;
            var smallXmls = new List<XmlDocument>();
            // With chunkSize zero or negative i never reaches totalProducts and the loop does not
            // end.
            for (int i = 0; i < totalProducts; )
            {
                // Создаем новый XmlDocument для каждой партии
                XmlDocument smallXml = new XmlDocument();
                XmlElement root = smallXml.CreateElement(rootNode);
                smallXml.AppendChild(root);

                // Добавляем отдельные теги
                XmlNodeList chunk = largeXml.SelectNodes($"//{rootNode}/{itemNode}[position()>{i} and position()<={i + chunkSize}]");
                i += chunkSize;
                XmlNode importedProduct = null;
                foreach (XmlNode product in chunk)
                {
                    importedProduct = smallXml.ImportNode(product, true);
                    root.AppendChild(importedProduct);
                }
                smallXmls.Add(smallXml);
            }
            return smallXmls;
        }

        /// <summary>
        /// функция очищает XML данные от некорректных символов
        /// </summary>
        /// <param name="text">исходная строка символов</param>
        /// <param name="pattern">регулярное выражение для очистки - (@"&#(x[0-9A-Fa-f]+|[0-9]+);")</param>
        /// <param name="isChanged">возвращает заменены ли записи на искомое регулярное выражение</param>
        public static string CleanInvalidXmlChars(string text, string pattern, out bool isChanged)
        {
            // A null or empty pattern returns the text unchanged and reports no change.
            if (string.IsNullOrEmpty(pattern))
            {
                isChanged = false;
                return text;
            }
            ChangeTracker cleaning_2 = new ChangeTracker();
            // Every match is removed entirely, valid references included, and any match sets
            // IsChanged.
            var result = Regex.Replace(text, pattern, cleaning_2.ReplaceWithEmpty);
            isChanged = cleaning_2.IsChanged;
            return result;
        }

        /// <summary>
        /// вспомогательный класс для CleanInvalidXmlChars
        /// </summary>
        internal sealed class ChangeTracker
        {
            public bool IsChanged;
            internal string ReplaceWithEmpty(Match match)
            {
                IsChanged = true;
                return "";
            }
        }

        /// <summary>
        /// функция очищает XML данные от некорректных символов
        /// </summary>
        /// <param name="xmlText">исходная строка символов</param>
        public static string SanitizeInvalidXmlCharacters(string xmlText)
        {
            if (string.IsNullOrEmpty(xmlText))
                return xmlText;

            // First: replace invalid character references like &#4; or &#x4;
            string cleanedText = Regex.Replace(
                xmlText,
                @"&#(x[0-9A-Fa-f]+|[0-9]+);",
                m =>
                {
                    string value = m.Groups[1].Value;
                    // Hex is detected by any "x" or "X" in the match; the group keeps the leading
                    // "x", so it is trimmed before base-16 parsing. A number too large for Int32
                    // makes Convert.ToInt32 throw an OverflowException out of this method.
                    int code = m.Value.Contains("x") || m.Value.Contains("X")
                        ? Convert.ToInt32(value.TrimStart('x', 'X'), 16)
                        : Convert.ToInt32(value, 10);

                    // XML 1.0 valid control chars: 0x9 (TAB), 0xA (LF), 0xD (CR)
                    bool isInvalid = false;
                    if (code < 0x20) // All characters below 0x20 are control characters
                    {
                        // Allow only TAB (0x9), LF (0x0A), CR (0x0D)
                        if (code != 0x9 && code != 0x0A && code != 0x0D)
                        {
                            isInvalid = true;
                        }
                    }
                    else if (code == 0xFFFE || code == 0xFFFF)
                    {
                        // Exclude non-characters
                        isInvalid = true;
                    }

                    // Invalid references become the marker 番 followed by the decimal code, e.g.
                    // "&#4;" becomes "番4". References to TAB/LF/CR, to codes of 0x20 and above
                    // other than 0xFFFE/0xFFFF, are returned unchanged.
                    return isInvalid ? $"番{code}" : m.Value;
                }
            );

            // Then: replace invalid characters directly in the string
            StringBuilder sb = null;
            int i = 0;
            
            while (i < cleanedText.Length)
            {
                char c = cleanedText[i];
                bool isInvalid = false;

                // Each UTF-16 code unit is checked separately, so surrogate pairs pass through
                // untouched; U+0001 becomes "番1".
                if (c < ' ')
                {
                    // Below 0x20 only TAB, LF and CR are valid
                    if (c != '\t' && c != '\n' && c != '\r')
                        isInvalid = true;
                }
                else if (c == '\uFFFE' || c == '\uFFFF')
                {
                    // These are noncharacters
                    isInvalid = true;
                }

                if (isInvalid)
                {
                    if (sb == null)
                    {
                        // The builder is created only at the first invalid char and seeded with
                        // everything before it, so input with no invalid characters allocates
                        // nothing and is returned as the same string.
                        sb = new StringBuilder(cleanedText.Substring(0, i));
                    }
                    // Replace with placeholder
                    sb.AppendFormat("番{0}", (int)c);
                }
                else
                {
                    // While sb is null, valid chars are not copied; they are already covered by
                    // the Substring taken when the first invalid char is found.
                    sb?.Append(c);
                }

                i++;
            }

            string finalResult = sb?.ToString() ?? cleanedText;
            return finalResult;
        }

        /// <summary>
        /// функция очищает текстовый файл от некорректных символов
        /// </summary>
        static void CleanInvalidXmlChars(string inputFIle, string outputFile, ref string errorMessage)
        {
            // Open input and output files
            using (StreamReader reader = new StreamReader(inputFIle))
            using (StreamWriter writer = new StreamWriter(outputFile))
            {
                string line;
                // ReadLine strips line endings and WriteLine writes the platform newline, so line
                // breaks in the output may differ from the input.
                while ((line = reader.ReadLine()) != null)
                {
                    // Replace invalid character references
                    string pattern = @"&#(x[0-9A-Fa-f]+|[0-9]+);";
                    bool isChanged = false;
                    string cleanedLine = CleanInvalidXmlChars(line, pattern, out isChanged);
                    // Only lines that changed are reported, each with a timestamp and the original
                    // line text.
                    if (isChanged)
                        errorMessage += $"\n\n{DateTime.Now.ToString("f")}: Ошибка формата в строке: {line}";
                    // Write the cleaned line to the output file
                    writer.WriteLine(cleanedLine);
                }
            }
        }

        static string outputFile(string inputFile, int fileCount)
        {
            return $"{inputFile}_{fileCount}.xml";
        }
    }
}

/*
 * Writes a report as an XML file and keeps counts of its messages, warnings and errors. Initialize
 * opens a streaming XmlTextWriter on the file, writes the XML declaration and a stylesheet
 * instruction, and opens the report_data root; AddMessage then appends report_detail entries
 * through that writer. InsertStartElement and InsertMessage work instead on an XmlDocument of the
 * same file, which OpenXmlDocument loads once and caches. Both paths share m_countMessage, and
 * GetTypeDescription updates the warning and error counters. Initialize must succeed before
 * AddMessage is called, because m_XmlOut stays null until then.
 */
namespace PelreBex
{
	using System;
	using System.IO;
	using System.Xml;

	/// <summary>
	/// Summary description for ReportXmlGenerator.
	/// </summary>
	public partial class ReportXmlGenerator
	{
		public ReportXmlGenerator(string strFileName, string imagePath)
		{
			// Only stores the paths; no file is touched until Initialize or OpenXmlDocument runs.
			m_imagePath = imagePath;
			m_strFileName = strFileName;
		}

		/// <summary>
		/// Initialize to output stream given file name.
		/// </summary>
		public void Initialize()
		{
			// Each exception type is logged with its own code, from 5 to 30, and then swallowed,
			// so the caller gets no signal and m_XmlOut may be null or only partly written.
			try
			{
				// Calling Initialize again ends and closes the previous writer before the file is
				// recreated from scratch.
				if (m_XmlOut != null)
				{
					m_XmlOut.WriteEndDocument(); m_XmlOut.Close();
				}

				// create new XmlDocument
				m_XmlOut = new XmlTextWriter(m_strFileName, System.Text.Encoding.UTF8);

				m_XmlOut.Formatting = Formatting.Indented;
				m_XmlOut.Indentation = 4;

				m_XmlOut.WriteProcessingInstruction("xml", "version=\"1.0\"");

				// The stylesheet path uses the report's folder. For example,
				// "out.xml" with an English UI gives the folder of "out.xml" combined with
				// "report_dataen-US.XmlTransform.xsl".
				string strImgName = System.IO.Path.GetDirectoryName(m_strFileName);
				string strXsl = "report_data";

				System.Globalization.CultureInfo uiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
				// Any UI language other than ENU or ITA adds no suffix, which gives
				// "report_data.XmlTransform.xsl".
				if (String.Compare(uiCulture.ThreeLetterWindowsLanguageName, "ENU", true) == 0)
				{
					strXsl += "en-US";
				}
				else if (String.Compare(uiCulture.ThreeLetterWindowsLanguageName, "ITA", true) == 0)
				{
					strXsl += "it-IT";
				}

				strXsl += ".XmlTransform.xsl";

				string strStyle = String.Format("href=\"{0}\" type=\"text/xsl\"", System.IO.Path.Combine(strImgName, strXsl));

				m_XmlOut.WriteProcessingInstruction("xml-stylesheet", strStyle);
				// The report_data root is opened and flushed right away; entries are written
				// inside it.
				m_XmlOut.WriteStartElement("report_data");
				m_XmlOut.Flush();
			}
			catch (System.Xml.XmlException ex1)
			{
				TelroNex.WriteException(ex1, 5, "ImportReconciliatedAssets");
			}
			catch (System.ArgumentException ex2)
			{
				TelroNex.WriteException(ex2, 10, "ImportReconciliatedAssets");
			}
			catch (System.UnauthorizedAccessException ex3)
			{
				TelroNex.WriteException(ex3, 15, "ImportReconciliatedAssets");
			}
			catch (System.IO.DirectoryNotFoundException ex4)
			{
				// This clause has to stay above the IOException clause, because
				// DirectoryNotFoundException derives from IOException and would otherwise never be
				// reached.
				TelroNex.WriteException(ex4, 20, "ImportReconciliatedAssets");
			}
			catch (System.IO.IOException ex5)
			{
				TelroNex.WriteException(ex5, 25, "ImportReconciliatedAssets");
			}
			catch (System.Exception ex6)
			{
				TelroNex.WriteException(ex6, 30, "ImportReconciliatedAssets");
			}
		}

		/// <summary>
		/// Load an existing Report Xml
		/// </summary>
		/// <returns>True if opened</returns>
		private bool OpenXmlDocument()
		{
			// open existing XMLDocument
			if (m_XmlConfig == null)
			{
				// The document is loaded only once; later calls reuse m_XmlConfig until a failure
				// resets it.
				try
				{
					m_XmlConfig = new XmlDocument();
					using (StreamReader sr = new StreamReader(m_strFileName))
					{
						string strXml = sr.ReadToEnd();
						m_XmlConfig.LoadXml(strXml);
					}
				}
				catch (XmlException ex)
				{
					TelroNex.WriteException(ex, 35, string.Format("OpenXmlDocument"));
					// Resetting to null makes the method return false and lets the next call try
					// the load again.
					m_XmlConfig = null;
				}
				catch (Exception ex)
				{
					TelroNex.WriteException(ex, 40, string.Format("OpenXmlDocument"));
					m_XmlConfig = null;
				}
			}
			
			return m_XmlConfig != null;
		}

		/// <summary>
		/// Fills the title, definition and system flag of the report_detail node in the loaded
		/// document, and does nothing if the file cannot be loaded.
		/// </summary>
		private void InsertStartElement(string strTitle, string strCaption)
		{
			if (OpenXmlDocument() == false)
			{
				return;
			}

			XmlNode xmlRoot = IsXmlUtils.SelectSingleNode(m_XmlConfig, null, "/report_data/report_detail", true);

			if (xmlRoot != null)
			{
				IsXmlUtils.SelectSingleNode(m_XmlConfig, xmlRoot, "report_title", true).InnerText = strTitle;
				IsXmlUtils.SelectSingleNode(m_XmlConfig, xmlRoot, "report_definition", true).InnerText = strCaption;

				XmlNode xmlStartSystem = IsXmlUtils.SelectSingleNode(m_XmlConfig, xmlRoot, "report_system", true);
				XmlNode xmlStartComputerName = IsXmlUtils.SelectSingleNode(m_XmlConfig, null, "/report_data/computer_name", false);
				// report_system becomes "yes" only when a computer_name node exists under
				// report_data and has children, and "no" in every other case.
				if (xmlStartComputerName != null && xmlStartComputerName.HasChildNodes)
				{
					xmlStartSystem.InnerText = "yes";
				}
				else
				{
					xmlStartSystem.InnerText = "no";
				}
			}
		}

        /// <summary>
        /// Maps a message type to an image path and counts it as a side effect, so each call for
        /// one message must happen only once. For example, EWarning with an image path of "img"
        /// returns "img" combined with "Warning.png" and raises m_numWarnings by 1.
        /// </summary>
        private String GetTypeDescription(EType strType)
        {
            string typeDetail = string.Empty;
            switch (strType)
            {
                case EType.EInformation:
                    typeDetail = Path.Combine(m_imagePath, "Information.png");
                    break;
                case EType.EWarning:
                    typeDetail = Path.Combine(m_imagePath, "Warning.png");
                    m_numWarnings += 1;
                    break;
                // EError and any undefined EType value both count as errors.
                default:
                    typeDetail = Path.Combine(m_imagePath, "Error.png");
                    m_numErrors += 1;
                    break;
            }

            return typeDetail;
        }

		/// <summary>
		/// Add a message to Xml File and increment message count.
		/// </summary>
		/// <param name="eType"></param>
		/// <param name="strDescription"></param>
		/// <param name="strComment"></param>
		public void AddMessage(EType eType, string strDescription, string strComment)
		{
			// Incrementing before writing numbers the first message 1.
			m_countMessage++;

            string typeDetail = this.GetTypeDescription(eType);

			// The entry is written inside the report_data element that Initialize left open.
			m_XmlOut.WriteStartElement("report_detail");

            m_XmlOut.WriteElementString("report_number_progressive", m_countMessage.ToString());

            m_XmlOut.WriteStartElement("report_definition");
            m_XmlOut.WriteString(strDescription);
            m_XmlOut.WriteEndElement();

            m_XmlOut.WriteStartElement("report_level");
            // The top-level report_level is always empty; the comment text goes into the
            // report_level nested in report_comment.
            m_XmlOut.WriteString("");
            m_XmlOut.WriteEndElement();

            m_XmlOut.WriteStartElement("report_type_detail");
            m_XmlOut.WriteString(typeDetail);
            m_XmlOut.WriteEndElement();

            m_XmlOut.WriteStartElement("report_comment");

            m_XmlOut.WriteStartElement("report_definition");
            m_XmlOut.WriteString("Comment");
            m_XmlOut.WriteEndElement();

            m_XmlOut.WriteStartElement("report_level");
            m_XmlOut.WriteString(strComment);
            m_XmlOut.WriteEndElement();

            m_XmlOut.WriteStartElement("report_type_detail");
            m_XmlOut.WriteString(typeDetail);
            m_XmlOut.WriteEndElement();

            m_XmlOut.WriteEndElement();

			m_XmlOut.WriteEndElement();
		}

		/// <summary>
		/// Add message at Top of Xml File
		/// </summary>
		/// <param name="eType"></param>
		/// <param name="strDescription"></param>
		/// <param name="strComment"></param>
		public void InsertMessage(EType eType, string strDescription, string strComment)
		{
            if (OpenXmlDocument() == false)
            {
                return;
            }

            XmlNode xmlRoot = IsXmlUtils.SelectSingleNode(m_XmlConfig, null, "/report_data/report_detail", true);

            if (xmlRoot != null)
            {
                // The message number comes from the current child count of the report_detail node;
                // with three children, the new entry is numbered 3.
                if (!xmlRoot.HasChildNodes)
                {
                    m_countMessage = 0;
                }
                else
                {
                    m_countMessage = xmlRoot.ChildNodes.Count;
                }

                XmlNode xmlDetail = IsXmlUtils.AddNode(m_XmlConfig, xmlRoot, "report_detail");

                // Unlike AddMessage, the number is stored here as an attribute and not as a child
                // element.
                IsXmlUtils.AddStringAttribute(m_XmlConfig, xmlDetail, "report_number_progressive", m_countMessage.ToString());
                IsXmlUtils.AddNode(m_XmlConfig, xmlDetail, "report_definition").InnerText = strDescription;
                IsXmlUtils.AddNode(m_XmlConfig, xmlDetail, "report_level").InnerText = "";

                string typeDetail = this.GetTypeDescription(eType);

                XmlNode xmlType = IsXmlUtils.AddNode(m_XmlConfig, xmlDetail, "report_type_detail");
                xmlType.InnerText = typeDetail;
                XmlNode xmlComment = IsXmlUtils.AddNode(m_XmlConfig, xmlDetail, "report_comment");
                xmlType.InnerText = typeDetail;

                IsXmlUtils.AddNode(m_XmlConfig, xmlComment, "report_definition").InnerText = "Comment";
                IsXmlUtils.AddNode(m_XmlConfig, xmlComment, "report_level").InnerText = strComment;
                IsXmlUtils.AddNode(m_XmlConfig, xmlComment, "report_type_detail").InnerText = typeDetail;
            }
		}

        public int MessageCount
        {
            // Reports one more than the counter; after two AddMessage calls it returns 3.
            get { return m_countMessage + 1; }
        }

        public int NumErrors
        {
            get { return m_numErrors; }
        }

        public int NumWarnings
        {
            get { return m_numWarnings; }
        }

        public string FileName
        {
            get { return m_strFileName; }
        }

		/// <summary>
		/// GetTypeDescription handles EInformation and EWarning explicitly and treats every other
		/// value as an error.
		/// </summary>
		public enum EType
		{
			EInformation = 0,
			EWarning = 1,
			EError = 2
		}

		/// <summary>
		/// Null until Initialize succeeds; AddMessage depends on it being set.
		/// </summary>
		private XmlTextWriter m_XmlOut;

		/// <summary>
		/// Cached parse of the report file, null until OpenXmlDocument loads it successfully.
		/// </summary>
		private XmlDocument m_XmlConfig;

		private String m_imagePath;

        /// <summary>
        /// Both the writer and the document loader use this path.
        /// </summary>
        public String m_strFileName;

        private const String ClassName = "ReportXmlGenerator";

		private int m_numWarnings = 0;

		private int m_numErrors = 0;

		private int m_countMessage = 0;
	}
}

/*
 * Client-side helpers on the license class that talk to a license web service, log events and
 * handle gzip payloads. Each server call hashes a credential where needed. It then picks either
 * the extension call or the generated SOAP client via UseNetCoreServer, turns a WebException into
 * an error response string, and passes the raw response to ParseResults, which decides success and
 * fills the error message. ValidateServerLicense caches a passing result in the serverLicenseValid
 * field, so later calls return at once. The private helpers parse XML results with fallback
 * defaults, load XML into a DataSet and gzip strings as UTF-16 bytes both ways, with CopyStream
 * shared by the string compressor and decompressor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Security.Principal;
using System.Xml.Linq;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Appends one line to the file named by the static qlmLogFile, opening the static
        /// qlmLogWriter on first use and reusing it on later calls. Nothing happens when qlmLogFile
        /// is empty, and every exception is swallowed, so a logging problem never reaches the
        /// caller.
        /// </summary>
        public static void LogEvent_Old(System.Diagnostics.EventLogEntryType eType, int eventID, string module, string msg)
        {
            string logEntry = null;
            string logDirectory = null;
            string logFileName = null;
            string logExtension = null;
            int i = 0;

            try
            {
                if (!string.IsNullOrEmpty(qlmLogFile))
                {
                    if (qlmLogWriter == null)
                    {
                        logDirectory = Path.GetDirectoryName(qlmLogFile);
                        logFileName = Path.GetFileNameWithoutExtension(qlmLogFile);
                        logExtension = Path.GetExtension(qlmLogFile);

                        // Makes up to 100 attempts to open the file for appending. After each
                        // failure qlmLogFile is replaced by a name under C:\temp built from the
                        // first directory, file name, attempt counter and extension, and the next
                        // attempt tries that name. If all attempts fail, qlmLogWriter stays null
                        // and the WriteLine below throws into the outer catch.
                        while (i < 100)
                        {
                            try
                            {
                                qlmLogWriter = new StreamWriter(qlmLogFile, true);
                                // AutoFlush pushes each entry to disk at once, because the writer
                                // stays open across calls and is not closed here.
                                qlmLogWriter.AutoFlush = true;
                                break;
                            }
                            catch
                            {
                                qlmLogFile = string.Format("C:\\temp\\qlmac_{0}_{1}({2}_{3}).log", logDirectory, logFileName, i, logExtension);
                            }

                            i++;
                        }
                    }

                    // The entry is comma-separated: local time to ten-thousandths of a second,
                    // entry type name, event id, module, then the message.
                    logEntry = string.Format("{0}, {1}, {2}, {3}, {4}", DateTime.Now.ToString("yyyyMMdd HH:mm:ss.ffff"), eType.ToString(), eventID.ToString(), module, msg);

                    qlmLogWriter.WriteLine(logEntry);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fetches server info and checks the returned server license key, at most once per
        /// instance while the check passes. It throws when no key comes back, or when the key fails
        /// the check and is not flagged as a service provider key. In the failing case, response
        /// holds the checker's text.
        /// </summary>
        internal void ValidateServerLicense(string webServiceUrl, ref string response)
        {
            if (serverLicenseValid) return;

            string dbVersion = string.Empty;
            string productVersion = string.Empty;

            DateTime dateLastProductUpdate = DateTime.MinValue;
            DateTime dateLastAffiliatesUpdate = DateTime.MinValue;

            string serverLicense = string.Empty;
            string portalLicense = string.Empty;
            string webServiceVersion = string.Empty;

            try
            {
                response = string.Empty;

                // Both branches fill the same locals. The SOAP branch copies them out of the
                // response object, because the request only receives their current values.
                if (UseNetCoreServer(webServiceUrl))
                {
                    QlmLicenseWebServiceExtensions.GetServerInfoEx2(this, webServiceUrl, string.Empty, ref dbVersion, ref productVersion, ref dateLastProductUpdate, ref dateLastAffiliatesUpdate, ref serverLicense, ref portalLicense, ref webServiceVersion);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.GetServerInfoEx2Request r = new QlmAspService.GetServerInfoEx2Request(QlmWebServiceUtils.soapExtension, string.Empty, dbVersion, productVersion, dateLastProductUpdate, dateLastAffiliatesUpdate, serverLicense, portalLicense, webServiceVersion);
                    QlmAspService.GetServerInfoEx2Response r2 = webService.GetServerInfoEx2Async(r).Result;

                    dbVersion = r2.dbVersion;
                    productVersion = r2.productVersion;
                    dateLastProductUpdate = r2.dateLastProductUpdate;
                    dateLastAffiliatesUpdate = r2.dateLastAffiliatesUpdate;
                    serverLicense = r2.serverLicenseKey;
                    portalLicense = r2.portalLicenseKey;
                    webServiceVersion = r2.webServiceVersion;
                }
            }
            catch (WebException webEx)
            {
                // Only a WebException is caught. After one, serverLicense stays empty, so the
                // check below throws. Any other exception propagates unchanged.
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            // See if the QLM server license key received is formally valid
            if (string.IsNullOrEmpty(serverLicense))
            {
                throw new Exception("No valid QLM server license found.");
            }

            // Check the QLM server license key received
            QLM.Internal.LicenseCheck lcServer = new QLM.Internal.LicenseCheck();
            bool serviceProvider = false;
            string bindingID = string.Empty;

            // The key is checked with UserDefined binding and an empty binding value, and the
            // check may set serviceProvider and response. A failed check is still accepted when
            // serviceProvider comes back true.
            if (!lcServer.CheckLicenseEx(serverLicense, string.Empty, ref bindingID, ELicenseBinding.UserDefined, ref serviceProvider, ref response))
            {
                if (!serviceProvider)
                {
                    throw new Exception(string.Format("Invalid QLM server license key returned. {0}", response));
                }
                serverLicenseValid = true;
                return;
            }

            // QLM server license key OK 
            serverLicenseValid = true;
        }


        /// <summary>
        /// Only the hash of the password, made with the configured algorithm and encoding, is sent
        /// to the service. The result is ParseResults' verdict on the response, and errorMessage is
        /// filled by it. The LicenseInfo it fills is not used further.
        /// </summary>
        public bool Login(string webServiceUrl, string user, string pwd, out string errorMessage)
        {
            errorMessage = string.Empty;
            string response = string.Empty;

            try
            {
                string spwd = wsUtils.computeHash(pwd, wsUtils.GetHashAlgorithm(), encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.LogIn(this, webServiceUrl, user, spwd);
                }
                else
                {
                    response = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).LogInAsync(user, spwd).Result;
                }

            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo r = new LicenseInfo();
            if (ParseResults(response, ref r, ref errorMessage))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Logs a device in and, on success, returns the session token. The token is read from the
        /// SessionToken attribute of the Result element in the response and upper-cased, so tokens
        /// compare in one case. On failure, errorCode takes the server error code that ParseResults
        /// stored in the LicenseInfo.
        /// </summary>
        public bool MobileAppLogin(string webServiceUrl, string user, string pwd, string deviceId, string deviceName,
                                   bool forceLogin, out string sessionToken, out string errorMessage,
                                   out EServerErrorCode errorCode)
        {
            sessionToken = string.Empty;
            errorMessage = string.Empty;
            errorCode = EServerErrorCode.NoError;

            string response = string.Empty;

            try
            {
                string spwd = wsUtils.computeHash(pwd, wsUtils.GetHashAlgorithm(), encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    // The extension call may also set sessionToken by ref. On success that value
                    // is replaced by the one read from the response.
                    response = QlmLicenseWebServiceExtensions.MobileAppLogin(this, webServiceUrl, user, spwd, deviceId, deviceName, forceLogin, ref sessionToken);
                }
                else
                {
                    response = CreateServiceClient(webServiceUrl,
                                                        GUID, enableSoapExtension).MobileAppLoginAsync(user, spwd, deviceId, deviceName, forceLogin).Result;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            // An empty response, such as one the service returned without content, is reported as
            // UnknownError without being parsed.
            if (String.IsNullOrEmpty(response))
            {
                errorCode = EServerErrorCode.UnknownError;
                return false;
            }

            ILicenseInfo rc = new LicenseInfo();
            if (ParseResults(response, ref rc, ref errorMessage))
            {
                sessionToken = wsUtils.extractSoapString(response, "Result","SessionToken").ToUpperInvariant();
                return true;
            }
            errorCode = rc.ServerErrorCode;
            return false;
        }

        /// <summary>
        /// Follows the same flow as MobileAppLogin but checks an existing session for the device
        /// rather than logging in. Unlike MobileAppLogin, an empty response goes straight to
        /// ParseResults.
        /// </summary>
        public bool MobileAppVerifySession(string webServiceUrl, string user, string pwd, string deviceId, string deviceName, out string sessionToken, out string errorMessage, out EServerErrorCode errorCode)
        {
            sessionToken = string.Empty;
            errorMessage = string.Empty;
            errorCode = EServerErrorCode.NoError;

            string response = string.Empty;

            try
            {
                string spwd = wsUtils.computeHash(pwd, wsUtils.GetHashAlgorithm(), encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.MobileAppVerifySessionEx(this, webServiceUrl, user, spwd, deviceId, deviceName, ref sessionToken);
                }
                else
                {
                    response = CreateServiceClient(webServiceUrl,
                                                        GUID, enableSoapExtension).MobileAppVerifySessionExAsync(user, spwd, deviceId, deviceName).Result;
                }

            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo r = new LicenseInfo();
            if (ParseResults(response, ref r, ref errorMessage))
            {
                sessionToken = wsUtils.extractSoapString(response, "Result", "SessionToken").ToUpperInvariant();
                return true;
            }

            errorCode = r.ServerErrorCode;
            return false;
        }

        /// <summary>
        /// Returns the SessionToken attribute of the root's Result child. Failing that, it returns
        /// the URL-unescaped ErrorString attribute of the root. It returns null for empty input,
        /// missing values or malformed XML. Example: abc&lt;R ErrorString="a%20b"/&gt; has its
        /// prefix cut, has no Result child and yields "a b".
        /// </summary>
        static private string ExtractResultFromXml(string xml)
        {
            string sessionToken = null;

            // Avoid XmlException : Data at the root level is invalid. Line 1, position 1.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            // Drops any characters before the first '<'. An index of 0 or -1 leaves the string as
            // it is.
            int index = xml.IndexOf('<');
            if (index > 0)
            {
                xml = xml.Substring(index);
            }

            // Now try to find the Result.SessionToken inside the XML document even if namespaces are used.
            try
            {
                XDocument document = XDocument.Parse(xml);
                // Parses a throwaway element only to take its namespace, so Result matches only in
                // that namespace and not when unqualified.
                XElement result = document.Root.Element(XDocument.Parse(@"<dummy xmlns=""http://www.vendor.example"" />").Root.Name + "Result");

                if (result != null)
                {
                    XAttribute sessionTokenAttribute = result.Attribute("SessionToken");

                    if (sessionTokenAttribute != null)
                    {
                        sessionToken = sessionTokenAttribute.Value;
                    }
                }

                // Falls back to the root's ErrorString, so the caller gets error text through the
                // same return value.
                if (string.IsNullOrEmpty(sessionToken))
                {
                    XElement errorResult = document.Root;

                    if (errorResult != null)
                    {
                        XAttribute ErrorStringAttribute = errorResult.Attribute("ErrorString");

                        if (ErrorStringAttribute != null)
                        {
                            sessionToken = System.Uri.UnescapeDataString(ErrorStringAttribute.Value);
                        }
                    }
                }

                return (string.IsNullOrEmpty(sessionToken)) ? null : sessionToken;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the login calls, this hashes the user name and sends it with the device id and
        /// session token. No password is involved.
        /// </summary>
        public bool MobileAppLogout(string webServiceUrl, string user, string deviceId, string sessionToken, out string errorMessage, out EServerErrorCode errorCode)
        {
            errorMessage = string.Empty;
            errorCode = EServerErrorCode.NoError;

            string response = string.Empty;

            try
            {
                string suser = wsUtils.computeHash(user, wsUtils.GetHashAlgorithm(), encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.MobileAppLogout(this, webServiceUrl, suser, deviceId, sessionToken);
                }
                else
                {
                    response = CreateServiceClient(webServiceUrl,
                                                        GUID, enableSoapExtension).MobileAppLogoutAsync(suser, deviceId, sessionToken).Result;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo r = new LicenseInfo();
            if (ParseResults(response, ref r, ref errorMessage))
            {
                return true;
            }
            errorCode = r.ServerErrorCode;
            return false;
        }

        /// <summary>
        /// Reads the text of the tag element under Result as a bool. It keeps defaultValue when the
        /// input is empty or not XML, when Result or the tag is missing, or when the text is not
        /// true or false (in any case). Error text from Result/Error is returned even when the tag
        /// parses. Example: &lt;Result&gt;&lt;Ok&gt;true&lt;/Ok&gt;&lt;/Result&gt; with tag Ok
        /// gives true.
        /// </summary>
        protected bool ParseBooleanResult(string results, string tag, bool defaultValue, out string errorMsg)
        {
            bool r = defaultValue;
            errorMsg = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(results))
                {
                    XmlDocument Doc = new XmlDocument();
                    // A null resolver keeps the document from resolving external entities or DTDs.
                    Doc.XmlResolver = null;
                    Doc.LoadXml(results);
                    // The path is relative to the document node, so Result must be the unqualified
                    // root element.
                    XmlNode resultNode = Doc.SelectSingleNode("Result");
                    if (resultNode != null)
                    {
                        XmlNode errorNode = resultNode.SelectSingleNode("Error");
                        if (errorNode != null)
                        {
                            errorMsg = errorNode.InnerText;
                        }

                        XmlNode tagNode = resultNode.SelectSingleNode(tag);
                        if (tagNode != null)
                        {
                            try
                            {
                                r = bool.Parse(tagNode.InnerText);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Works like ParseBooleanResult but with int.Parse under the current culture. Text such as
        /// 12a, or a value beyond the int range, keeps defaultValue. Example:
        /// &lt;Result&gt;&lt;Count&gt;42&lt;/Count&gt;&lt;/Result&gt; with tag Count gives 42.
        /// </summary>
        protected int ParseIntResult(string results, string tag, int defaultValue, out string errorMsg)
        {
            int r = defaultValue;
            errorMsg = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(results))
                {
                    XmlDocument Doc = new XmlDocument();
                    Doc.XmlResolver = null;
                    Doc.LoadXml(results);
                    XmlNode resultNode = Doc.SelectSingleNode("Result");
                    if (resultNode != null)
                    {
                        XmlNode errorNode = resultNode.SelectSingleNode("Error");
                        if (errorNode != null)
                        {
                            errorMsg = errorNode.InnerText;
                        }

                        XmlNode tagNode = resultNode.SelectSingleNode(tag);
                        if (tagNode != null)
                        {
                            try
                            {
                                r = int.Parse(tagNode.InnerText);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch { }

            return r;
        }

        /// <summary>
        /// Decompresses the whole stream into buffer, 100 bytes per read, and returns the number of
        /// bytes read. The buffer may end up longer than that count. The caller needs an initial
        /// buffer of at least 100 bytes, since each read asks for 100 bytes at offset
        /// totalBytesRead.
        /// </summary>
        static private int ReadGzipToBuffer(GZipStream stream, ref byte[] buffer)
        { 
            int totalBytesRead = 0;
            int initialBufferSize = buffer.Length;

            while (true)
            {
                int bytesRead = stream.Read(buffer, totalBytesRead, 100);

                if (bytesRead == 0) 
                {
                    break;
                }

                totalBytesRead += bytesRead;

                // The buffer doubles whenever fewer than 100 free bytes would remain. Example:
                // with length 256, after 200 bytes 200+100 >= 256, so it grows to 512.
                if (totalBytesRead + 100 >= initialBufferSize)
                {
                    // Resize the buffer
                    initialBufferSize *= 2;
                    Array.Resize(ref buffer, initialBufferSize);
                }
            }

            return totalBytesRead;
        }

        /// <summary>
        /// Parses the string as a standalone document with an empty default namespace and loads it
        /// into a new DataSet. XmlReadMode.Auto lets ReadXml read an inline schema or infer one.
        /// The null resolver stops external resources from being fetched.
        /// </summary>
        private DataSet ConvertXmlToDataSet(string dataSet)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
            nsmgr.AddNamespace("", "");
            XmlParserContext context = new XmlParserContext(null, nsmgr, null, XmlSpace.None);
            XmlTextReader reader = new XmlTextReader(dataSet, XmlNodeType.Document, context);
            reader.XmlResolver = null;
            DataSet ds = new DataSet();
            ds.ReadXml(reader, XmlReadMode.Auto);
            return ds;
        }

        /// <summary>
        /// Reinterprets the raw bytes as UTF-16 code units in machine byte order, two bytes per
        /// char. Example: 6 bytes give 3 chars. The input is expected to have an even length.
        /// </summary>
        private string BytesToString(byte[] bytes)
        {
            char[] temp = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, temp, 0, bytes.Length);
            return new String(temp);
        }

        /// <summary>
        /// Copies src to dest in 4096-byte chunks until Read returns 0. Neither stream is flushed
        /// or closed here.
        /// </summary>
        private void CopyStream(Stream src, Stream dest)
        {
            byte[] buffer = new byte[4096];
            int read;

            while ((read = src.Read(buffer, 0, buffer.Length)) != 0)
            {
                dest.Write(buffer, 0, read);
            }

        }

        /// <summary>
        /// Decompress an input file
        /// </summary>
        private void DecompressFile(string inputFile, string outputFile)
        {
            // Creates or overwrites outputFile. The using blocks dispose the gzip stream first,
            // then the output file, then the input file.
            using (FileStream inputStream = File.Open(inputFile, FileMode.Open, FileAccess.Read))
            using (FileStream outputStream = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
            using (GZipStream decompStream = new GZipStream(inputStream, CompressionMode.Decompress))
            {
                decompStream.CopyTo(outputStream);
            }
        }

        /// <summary>
        /// The gzip stream is disposed before outStream is read, so all decompressed data has been
        /// copied. The bytes are decoded as UTF-16 little-endian, matching CompressString.
        /// </summary>
        private string DecompressToString(byte[] bytes)
        {
            using (MemoryStream memStream = new MemoryStream(bytes))
            using (MemoryStream outStream = new MemoryStream())
            {
                using (GZipStream decompressionStream = new GZipStream(memStream, CompressionMode.Decompress))
                {
                    this.CopyStream(decompressionStream, outStream);
                }
                return Encoding.Unicode.GetString(outStream.ToArray());
            }
        }

        /// <summary>
        /// Encodes the string as UTF-16 little-endian without a byte order mark and gzips it.
        /// Disposing the gzip stream writes the final block and footer before ToArray, which still
        /// works on the closed MemoryStream. DecompressToString reverses this to the same string.
        /// </summary>
        private byte[] CompressString(string str)
        {
            using (MemoryStream msSrc = new MemoryStream(Encoding.Unicode.GetBytes(str)))
            using (MemoryStream msDst = new MemoryStream())
            {
                using (GZipStream compressionStream = new GZipStream(msDst, CompressionMode.Compress))
                {
                    this.CopyStream(msSrc, compressionStream);
                }
                return (msDst.ToArray());
            }
        }
    }
}

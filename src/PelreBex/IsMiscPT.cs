/*
 * Static helpers that callers use one at a time: bit-flag tests, masking credentials in connection
 * strings, rewriting configuration XML through XmlDocument or System.Configuration, probing the
 * registry for Office database engines, gzip compression of UTF-8 text, ASP.NET Core request
 * helpers, IP and CIDR matching, and parsing of e-mail recipient lists. The class keeps no mutable
 * state; the only shared members are constants such as the e-mail regex. Some calls chain.
 * UpdateConnectionString picks an OLE DB provider through IsMsAccessEngineInstalled and writes
 * entries through AddConnectionString. UpdateConfigSettings writes each value through
 * SaveUserSettingDefault, and IsIpInList hands CIDR entries to IpIsInRange. Many methods swallow
 * exceptions and return false, the input or a default, while UpdateConnectionString and
 * UpdateConfigSettings pass theirs on to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using Microsoft.AspNetCore.Http;

namespace PelreBex
{
    public class IsMiscPT
    {

        [System.Runtime.InteropServices.DllImport("shlwapi.dll", EntryPoint = "#437", SetLastError = true)]
        static extern bool IsOS(int os);

        /// <summary>
        /// The values are distinct powers of two, so they can be combined and tested with IsTrue or
        /// CompareFlag. UpdateConnectionString compares with ==, so a combined value, or Upgrade,
        /// matches neither of its branches.
        /// </summary>
        public enum DbType
        {
            MsAccess = 1,
            SqlServer = 2,
            Upgrade = 4
        };

        private const int FIXED_FLAG = 29;
        const string strModuleName = "IsMiscPT";
        const string sEmailPattern = @"[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[A-Za-z0-9](?:[A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9](?:[A-Z-a-z0-9-]*[A-Za-z0-9])?";

        /// <summary>
        /// New method to determine if a flag is true using the 'and' operator.
        /// Check the & operator for more info for MS Access
        /// </summary>
        /// <param name="nVal1"></param>
        /// <param name="nVal2"></param>
        /// <returns></returns>
        public static bool IsTrue(int nVal1, int nVal2)
        {
            // True when all the set bits of one argument lie inside the other. Example: IsTrue(4,
            // 6) gives 4 & 6 = 4, which equals nVal1, so true; IsTrue(4, 2) gives 0, which equals
            // neither, so false. Because 0 & x is 0, a zero argument always yields true, unlike
            // CompareFlag.
            if (((nVal1 & nVal2) == nVal1) || ((nVal1 & nVal2) == nVal2))
                return true;

            return false;
        }

        public static bool CompareFlag(int n1, int n2)
        {
            // Zero is handled first so that zero matches only zero: CompareFlag(0, 4) is false
            // where IsTrue(0, 4) is true. Past this check the subset test is the same as in
            // IsTrue.
            if (n1 == 0 || n2 == 0)
                return n1 == n2;

            if ((n1 & n2) == n2 || ((n1 & n2) == n1))
                return true;

            return false;
        }

        /// <summary>
        /// Replaces the value after the first case-sensitive "Password=" with asterisks up to the
        /// next semicolon or the end of the string, and the length stays the same. Example:
        /// "Server=s;Password=abc;" becomes "Server=s;Password=***;". Other casings such as
        /// "password=" are not matched, and a null argument throws.
        /// </summary>
        public static string HideConnectionStringPassword(string connectionString)
        {
            const string sToFind = "Password=";

            int nIndex = connectionString.IndexOf(sToFind);

            if (nIndex == -1)
                return connectionString;

            int nNextSemicolon = connectionString.IndexOf(';', nIndex);

            int nStart;
            int nEnd;

            if (nNextSemicolon == -1)
            {
                nStart = nIndex + sToFind.Length;
                // nEnd holds a length, not an end index. With no semicolon, the value runs to the
                // end of the string.
                nEnd = connectionString.Length - nStart;
            }
            else
            {
                nStart = nIndex + sToFind.Length;
                nEnd = nNextSemicolon - nStart;
            }

            StringBuilder s = new StringBuilder(connectionString);

            for (int i = nStart; i < nStart + nEnd; i++)
                s[i] = '*';

            return s.ToString();
        }

        public static string HideConnectionStringInfo(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;

            // Keys are searched case-insensitively, and only the first occurrence of each is
            // masked. Masking swaps characters one for one, so the buffer length never changes and
            // every index found later still lines up with the original text. Null or empty input
            // is returned as is.
            string[] sPassToFind = { "Password=", "Pwd=", "User ID=", "User" };

            StringBuilder s = new StringBuilder(connectionString);

            foreach (string sToFind in sPassToFind)
            {
                // The search runs on the current, partly masked text, so text already turned into
                // asterisks by an earlier key cannot match a later key.
                int nIndex = s.ToString().IndexOf(sToFind, StringComparison.OrdinalIgnoreCase);

                if (nIndex != -1)
                {
                    int nNextSemicolon = s.ToString().IndexOf(';', nIndex);

                    int nStart;
                    int nEnd;

                    if (nNextSemicolon == -1)
                    {
                        nStart = nIndex + sToFind.Length;
                        nEnd = s.Length - nStart;
                    }
                    else
                    {
                        nStart = nIndex + sToFind.Length;
                        nEnd = nNextSemicolon - nStart;
                    }

                    for (int i = nStart; i < nStart + nEnd; i++)
                        s[i] = '*';
                }
            }

            return s.ToString();
        }

        /// <summary>
        /// Removing the name first makes this an upsert: an existing entry with that name is
        /// replaced rather than duplicated. Any exception is swallowed, so the caller gets no sign
        /// of a failed update. Nothing is written to disk here; the caller must save the
        /// Configuration.
        /// </summary>
        public static void AddConnectionString(System.Configuration.Configuration config, string name, string connectionString, string providerName)
        {
            try
            {
                var connStrSettings = new System.Configuration.ConnectionStringSettings(name, connectionString, providerName);
                config.ConnectionStrings.ConnectionStrings.Remove(name);
                config.ConnectionStrings.ConnectionStrings.Add(connStrSettings);
            }
            catch { }
        }

        /// <summary>
        /// Loads the file as XML and, for each applicationSettings setting whose name equals a
        /// dictionary key exactly, sets the text of its "value" child, then saves. Settings that
        /// are absent from the file are not added, unlike in UpdateWebAppSettings. Returns true
        /// only when the save completes. Any exception before that, such as an unreadable file or
        /// bad XML, gives false with the file not rewritten.
        /// </summary>
        public static bool UpdateWebServiceSettings(string configFile, Dictionary<string, string> properties)
        {
            bool bSuccess = false;

            try
            {
                File.ReadAllText(configFile, Encoding.UTF8);

                XmlDocument webConfig = new XmlDocument();
                webConfig.Load(configFile);

                // Each "setting" node under "applicationSettings" has its "name" attribute compared with the keys.
                // A node without a "value" child throws, and that stops the whole update without
                // saving.
                System.Collections.IEnumerator ienum = webConfig.SelectNodes("configuration/applicationSettings/*/setting").GetEnumerator();

                while (ienum.MoveNext())
                {
                    XmlNode currentNode = (XmlNode)ienum.Current;

                    string sSetting = IsXmlUtils.GetStringAttribute(currentNode, "name", string.Empty);

                    foreach (KeyValuePair<string, string> p in properties)
                    {
                        if (sSetting == p.Key)
                        {
                            currentNode.SelectSingleNode("value").InnerText = p.Value;
                            break;
                        }
                    }
                }

                webConfig.Save(configFile);

                bSuccess = true;
            }
            catch { }

            return bSuccess;
        }

        /// <summary>
        /// Each dictionary key is looked up among the appSettings/add elements by their "key"
        /// attribute, case-sensitively. A match gets its "value" attribute overwritten; a key that
        /// is not found is appended as a new add element. Example: {"Mode": "Live"} on a file
        /// without Mode adds an add element with key Mode and value Live. Returns true once the
        /// file is saved; any exception gives false.
        /// </summary>
        public static bool UpdateWebAppSettings(string configFile, Dictionary<string, string> properties)
        {
            bool bSuccess = false;
            try
            {
                File.ReadAllText(configFile, Encoding.UTF8);

                XmlDocument webConfig = new XmlDocument();
                webConfig.Load(configFile);

                XmlNodeList targetNodeList = webConfig.SelectNodes("configuration/appSettings/add");

                foreach (KeyValuePair<string, string> p in properties)
                {
                    bool bFound = false;

                    System.Collections.IEnumerator ienum = targetNodeList.GetEnumerator();

                    while (ienum.MoveNext())
                    {
                        XmlNode currentNode = (XmlNode)ienum.Current;

                        if (IsXmlUtils.GetStringAttribute(currentNode, "key", string.Empty) != p.Key)
                            continue;

                        ((XmlElement)currentNode).SetAttribute("value", p.Value);

                        bFound = true;

                        break;
                    }

                    // If the file has no appSettings element, appSettingsNode is null and the
                    // append throws. The catch then returns false before anything is saved.
                    if (!bFound)
                    {
                        //the key doesn't exist, add it
                        XmlNode appSettingsNode = webConfig.SelectSingleNode("configuration/appSettings");
                        XmlElement newAppSettingNode = webConfig.CreateElement("add");
                        appSettingsNode.AppendChild(newAppSettingNode);

                        newAppSettingNode.SetAttribute("key", p.Key);
                        newAppSettingNode.SetAttribute("value", p.Value);
                    }
                }

                webConfig.Save(configFile);
                bSuccess = true;
            }
            catch { }

            return bSuccess;

        }

        /// <summary>
        /// The decision rests on Environment.OSVersion alone: the result is true exactly when the
        /// version is 6.2. Any other version, or an exception, gives false.
        /// </summary>
        public static bool IsWindows2012()
        {
            bool bRet = false;

            try
            {
                OperatingSystem winVersion = System.Environment.OSVersion;

                IsOS(FIXED_FLAG);

                if ((winVersion.Version.Major == 6) && (winVersion.Version.Minor == 2))
                    bRet = true;
            }
            catch
            {
            }

            return bRet;
        }

        /// <summary>
        /// An Office version counts as present when its Outlook key has a non-empty Bitness value.
        /// The Wow6432Node path (the 32-bit registry view) is tried first, then the native path. On
        /// a 32-bit operating system the method returns false at once, with no registry read. The
        /// ?. chain turns a missing key or value into null, which counts as not installed.
        /// </summary>
        private static bool IsMsAccessEngineInstalled(string officeVersion)
        {
            if (Environment.Is64BitOperatingSystem == false)
                return false;

            var key = System.String.Format("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\{0}\\Outlook", officeVersion);
            {
                var prop = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key)?.GetValue("Bitness")?.ToString();

                if (string.IsNullOrEmpty(prop) == false)
                    return true;
            }
            key = System.String.Format("SOFTWARE\\Microsoft\\Office\\{0}\\Outlook", officeVersion);
            {
                var prop = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key)?.GetValue("Bitness")?.ToString();

                if (string.IsNullOrEmpty(prop) == false)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Versions are probed from newest to oldest (16.0, 14.0, 12.0), and the search stops at
        /// the first one found. UpdateConnectionString uses the same order to choose its provider.
        /// </summary>
        public static bool IsMsAccessACEProviderInstalled()
        {
            if (IsMsAccessEngineInstalled("16.0"))
                return true;

            if (IsMsAccessEngineInstalled("14.0"))
                return true;

            if (IsMsAccessEngineInstalled("12.0"))
                return true;

            return false;
        }

        /// <summary>
        /// True when configuration/connectionStrings exists and has at least one child node of any
        /// kind. A load failure or a missing element gives false.
        /// </summary>
        public static bool ConnectionStringsExist(string webConfig)
        {
            bool bRet = false;
            try
            {
                XmlDocument webConfigDoc = new XmlDocument();
                webConfigDoc.Load(webConfig);

                XmlNode connectionStringsNode = webConfigDoc.SelectSingleNode("configuration/connectionStrings");
                if (connectionStringsNode == null)
                    return false;

                var count = connectionStringsNode.ChildNodes.Count;

                if (count <= 0)
                    return false;

                bRet = true;
            }
            catch (Exception)
            {
            }

            return bRet;
        }

        /// <summary>
        /// Opens the file through System.Configuration by pointing the exe, machine and roaming
        /// config names all at it. It optionally clears the connection strings, writes one entry
        /// per name in connectionStrings through AddConnectionString, then saves only the modified
        /// parts. If the file does not exist the method returns silently; other exceptions reach
        /// the caller.
        /// </summary>
        public static void UpdateConnectionString(string webConfig, DbType dbType, string dbServer, string dbName, String dbUser, string dbPwd, List<string> connectionStrings, bool includeProvider, bool clearConnectionStrings)
        {
            System.Configuration.Configuration config;

            try
            {
                if (false == File.Exists(webConfig))
                    return;

                System.Configuration.ExeConfigurationFileMap configMap = new System.Configuration.ExeConfigurationFileMap();
                configMap.ExeConfigFilename = webConfig;
                configMap.MachineConfigFilename = webConfig;
                configMap.RoamingUserConfigFilename = webConfig;

                config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configMap, System.Configuration.ConfigurationUserLevel.None);

                //remove existing connection strings
                if (clearConnectionStrings)
                {
                    // Without clearing, entries whose names are not in the list stay in the file
                    // next to the new ones.
                    config.ConnectionStrings.ConnectionStrings.Clear();
                }

                // For MsAccess the provider is chosen per entry from the newest installed engine,
                // falling back to Jet 4.0 when none is found. The registry is probed again for
                // each name, and dbServer goes into Data Source.
                if (dbType == IsMiscPT.DbType.MsAccess)
                {
                    foreach (string connString in connectionStrings)
                    {
                        var provider = "";
                        if (IsMsAccessEngineInstalled("16.0"))
                            provider = @"Microsoft.ACE.OLEDB.16.0";
                        else if (IsMsAccessEngineInstalled("14.0"))
                            provider = @"Microsoft.ACE.OLEDB.14.0";
                        else if (IsMsAccessEngineInstalled("12.0"))
                            provider = @"Microsoft.ACE.OLEDB.12.0";
                        else
                            provider = @"Microsoft.Jet.OLEDB.4.0";

                        // Example: with ACE 16.0 found, dbServer "C:\data\app.accdb", user "u" and
                        // password "p", this yields Provider=Microsoft.ACE.OLEDB.16.0;Data
                        // Source=C:\data\app.accdb;Persist Security Info=False;User ID=u;PWD=p;Jet
                        // OLEDB:Engine Type=5;
                        string connectionString = System.String.Format(@"Provider={0};Data Source={1};Persist Security Info=False;User ID={2};PWD={3};Jet OLEDB:Engine Type=5;", provider, dbServer, dbUser, dbPwd);

                        AddConnectionString(config, connString, connectionString, "System.Data.SqlClient");
                    }

                    //Add MS Access OleDB provider information
                    AddConnectionString(config, "MS_Access_OleDB_Provider_ACE", System.String.Format(@"Microsoft.ACE.OLEDB.12.0,Microsoft.ACE.OLEDB.14.0,Microsoft.ACE.OLEDB.16.0", string.Empty), "System.Data.OleDb");
                }
                else if (dbType == IsMiscPT.DbType.SqlServer)
                {
                    // Every name gets the same SQL Server string. With dbServer "srv", dbName
                    // "db", user "u" and password "p" it reads Data Source="srv";Initial
                    // Catalog="db";User ID=u;Password=p;. Server and catalog are wrapped in double
                    // quotes; user and password are inserted as given.
                    foreach (string connString in connectionStrings)
                    {
                        if (includeProvider)
                        {
                            string connectionString = System.String.Format(@"Data Source=""{0}"";Initial Catalog=""{1}"";User ID={2};Password={3};", dbServer, dbName, dbUser, dbPwd);
                            AddConnectionString(config, connString, connectionString, "System.Data.SqlClient");
                        }
                        else
                        {
                            string connectionString = System.String.Format(@"Data Source=""{0}"";Initial Catalog=""{1}"";User ID={2};Password={3};", dbServer, dbName, dbUser, dbPwd);
                            AddConnectionString(config, connString, connectionString, "System.Data.SqlClient");
                        }
                    }

                    // The MS_Access_OleDB_Provider_ACE entry is also written in the SqlServer
                    // case, holding the same SQL Server string with the OleDb provider name.
                    // AddConnectionString replaces any earlier entry of that name.
                    string connectionString2 = System.String.Format(@"Data Source=""{0}"";Initial Catalog=""{1}"";User ID={2};Password={3};", dbServer, dbName, dbUser, dbPwd);
                    AddConnectionString(config, "MS_Access_OleDB_Provider_ACE", connectionString2, "System.Data.OleDb");
                }

                config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens the file the same way as UpdateConnectionString, looks up clientSectionName, and
        /// writes each pair as a string setting through SaveUserSettingDefault. A null properties
        /// or a section that is not found skips the writes, but the file is still saved. A section
        /// of another type makes the cast throw, and that exception, like the others, reaches the
        /// caller.
        /// </summary>
        public static void UpdateConfigSettings(string webConfig, string clientSectionName, Dictionary<String, String> properties)
        {
            System.Configuration.Configuration config;

            System.Configuration.ClientSettingsSection clientSection;

            try
            {
                if (false == File.Exists(webConfig))
                    return;

                System.Configuration.ExeConfigurationFileMap configMap = new System.Configuration.ExeConfigurationFileMap();
                configMap.ExeConfigFilename = webConfig;
                configMap.MachineConfigFilename = webConfig;
                configMap.RoamingUserConfigFilename = webConfig;

                config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configMap, System.Configuration.ConfigurationUserLevel.None);

                if (properties != null)
                {
                    clientSection = (System.Configuration.ClientSettingsSection)config.GetSection(clientSectionName);

                    if (clientSection != null)
                    {
                        foreach (var pair in properties)
                        {
                            SaveUserSettingDefault(clientSection, pair.Key, pair.Value);
                        }
                    }
                }

                config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets compilerVersion to "v6.0" on every system.codedom compiler element that already has
        /// that attribute. Elements without it are left alone, and no attribute is added. The file
        /// is saved even when no compiler is found, and any load or save error is swallowed.
        /// </summary>
        public static void UpdateCompilerVersion(string webConfigFile)
        {
            XmlNodeList compilerNodeList = null;
            try
            {
                XmlDocument webConfigDoc = new XmlDocument();
                webConfigDoc.Load(webConfigFile);

                compilerNodeList = webConfigDoc.SelectNodes("configuration/system.codedom/compilers/compiler");

                if (compilerNodeList != null)
                {
                    IEnumerator ienum = compilerNodeList.GetEnumerator();
                    while (ienum.MoveNext())
                    {
                        XmlAttribute attrNode = ((XmlNode)ienum.Current).Attributes["compilerVersion"];

                        if (attrNode == null)
                            continue;

                        {
                            string targetVersion = "v6.0";
                            attrNode.Value = targetVersion;
                        }
                    }
                }

                webConfigDoc.Save(webConfigFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates or creates a setting by exact name within the section; nothing is saved to disk
        /// here. A new setting is serialized as String and gets a value element built from a
        /// throwaway XmlDocument. An existing one is removed, its value text is changed, and it is
        /// added back, so the single Add at the end serves both cases. The value becomes text
        /// through ToString, so a null settingValue throws.
        /// </summary>
        public static void SaveUserSettingDefault(System.Configuration.ClientSettingsSection clientSection, string settingName, object settingValue)
        {
            if (clientSection == null)
                return;

            System.Configuration.SettingElement setting = null;

            foreach (System.Configuration.SettingElement currentSetting in clientSection.Settings)
            {
                if (currentSetting.Name == settingName)
                {
                    setting = currentSetting;
                    break;
                }
            }

            if (setting == null)
            {
                setting = new System.Configuration.SettingElement(settingName, System.Configuration.SettingsSerializeAs.String);

                setting.Value = new System.Configuration.SettingValueElement();

                var value = new XmlDocument();
                setting.Value.ValueXml = value.CreateElement("value");

                setting.Value.ValueXml.InnerText = settingValue.ToString();
            }
            else
            {
                clientSection.Settings.Remove(setting);

                setting.Value.ValueXml.InnerText = settingValue.ToString();
            }

            clientSection.Settings.Add(setting);
        }

        /// <summary>
        /// Returns the inner text of the named setting's value element. If the setting is absent,
        /// or the section or any object along the way is null, the result is defaultValue, since
        /// the exception that follows is caught.
        /// </summary>
        public static string ConfigGetValueFromSettings(System.Configuration.ClientSettingsSection section, string setting, string defaultValue)
        {
            try
            {
                if (section.Settings.Get(setting) != null)
                {
                    return section.Settings.Get(setting).Value.ValueXml.InnerText;
                }
            }
            catch { }

            return defaultValue;
        }

        /// <summary>
        /// Replaces every non-overlapping occurrence of oldValue using the given comparison.
        /// Example: "aXbxc" with oldValue "x", newValue "-" and OrdinalIgnoreCase finds index 1,
        /// then 3, and builds "a-b-c". A null s gives null, an empty oldValue returns s unchanged,
        /// and a null newValue simply removes the matches.
        /// </summary>
        public static string ReplaceString(string s, string oldValue, string newValue, System.StringComparison comparisonType)
        {
            if (s == null)
                return null;

            if (string.IsNullOrEmpty(oldValue))
                return s;

            int oldValueLength = oldValue.Length;

            int pos = 0;
            int index = 0;

            var sb = new StringBuilder();

            index = s.IndexOf(oldValue, comparisonType);

            while (index >= 0)
            {
                sb.Append(s, pos, index - pos);

                // The search resumes after the whole match, so in "aaa" with oldValue "aa" only
                // the first two characters are replaced.
                pos = index + oldValueLength;

                sb.Append(newValue);

                index = s.IndexOf(oldValue, pos, comparisonType);
            }

            sb.Append(s, pos, s.Length - pos);

            return sb.ToString();
        }

        /// <summary>
        /// Copies the raw UTF-16 code units, two bytes per char in the machine's byte order, with
        /// no encoding step. On a little-endian machine "AB" becomes 41 00 42 00. GetString
        /// reverses this.
        /// </summary>
        public static Byte[] GetBytes(string str)
        {
            Byte[] bytes = new Byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// This is the inverse of GetBytes, and the input should have an even length. The char
        /// buffer holds bytes.Length / 2 chars, yet BlockCopy copies all bytes.Length bytes into
        /// it.
        /// </summary>
        public static String GetString(Byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            return new string(chars);
        }

        ////////////////////////////////////////////////////////////
        //Functions to compress/uncompress into binary format
        ///////////////////////////////////////////////////////////
        public static int ReadAllBytesFromStream(System.IO.Compression.GZipStream stream, ref byte[] buffer)
        {
            // Reads the gzip stream in 100-byte requests into buffer from offset 0 and returns how
            // many bytes were read; the array may end up longer than that count. The array is
            // doubled whenever pos plus 100 reaches its length, and ref hands the resized array
            // back to the caller. The buffer must hold at least 100 bytes at the start. Example: a
            // 256-byte buffer grows to 512 once two 100-byte reads bring pos to 200, since 300 >=
            // 256.
            int nBytesToRead = 100;
            int pos = 0;

            int nTotalBytesToRead = buffer.Length;

            while (true)
            {
                int numBytesRead = stream.Read(buffer, pos, nBytesToRead);

                if (0 == numBytesRead)
                    break;

                pos += numBytesRead;

                if (pos + nBytesToRead >= nTotalBytesToRead)
                {
                    nTotalBytesToRead *= 2;
                    System.Array.Resize(ref buffer, nTotalBytesToRead);
                }
            }

            return pos;
        }

        /// <summary>
        /// Copies in 4096-byte blocks until Read returns 0. It starts at each stream's current
        /// position and neither rewinds nor flushes either stream.
        /// </summary>
        public static void CopyTo(Stream src, Stream dest)
        {
            byte[] bytes = new byte[4096];

            int cnt;

            while (0 != (cnt = src.Read(bytes, 0, bytes.Length)))
            {
                dest.Write(bytes, 0, cnt);
            }
        }

        /// <summary>
        /// Encodes the string as UTF-8 and gzips it into a byte array that DecompressData turns
        /// back into the same string. A null str throws.
        /// </summary>
        public static byte[] CompressData(string str)
        {
            //Convert string ==> stream
            using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (MemoryStream zippedStream = new MemoryStream())
                {
                    using (System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(zippedStream, System.IO.Compression.CompressionMode.Compress))
                    {
                        //read all bytes from str into zipStream
                        input.CopyTo(zipStream);
                    }

                    // ToArray runs only after the GZipStream block has ended, because disposing
                    // the stream writes the final compressed block and the gzip trailer.
                    // MemoryStream.ToArray still works after the gzip stream has closed it.
                    return zippedStream.ToArray();
                }
            }
        }

        /// <summary>
        /// The inverse of CompressData: it gunzips the bytes and decodes them as UTF-8, and
        /// zippedStream receives the decompressed output. Input that is not gzip data throws to the
        /// caller.
        /// </summary>
        public static string DecompressData(byte[] bytes)
        {
            using (MemoryStream input = new MemoryStream(bytes))
            {
                using (MemoryStream zippedStream = new MemoryStream())
                {
                    using (System.IO.Compression.GZipStream zipStream = new System.IO.Compression.GZipStream(input, System.IO.Compression.CompressionMode.Decompress))
                    {
                        //read all bytes from zipStream into the output stream
                        zipStream.CopyTo(zippedStream);
                    }

                    return Encoding.UTF8.GetString(zippedStream.ToArray());
                }
            }
        }

        /// <summary>
        /// capture the user name or host address of the caller from the ASP.NET Core request
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static string CallingUser(HttpContext context)
        {
            // Uses the authenticated identity name if there is one, and otherwise the remote IP
            // address text. A null context, or neither value being available, gives an empty
            // string rather than null.
            string sCallingUser = string.Empty;

            if (context != null)
            {
                sCallingUser = context.User?.Identity?.Name ?? string.Empty;

                if (string.IsNullOrEmpty(sCallingUser))
                    sCallingUser = context.Connection?.RemoteIpAddress?.ToString() ?? string.Empty;
            }

            return sCallingUser;
        }

        /// <summary>
        /// remove duplicates from csv string 
        /// separators is an array of characters used to extract specific characters from the csv string 
        /// sep to what target character to replace the remaining characters from the csv string
        /// </summary>
        /// <param name="csv"></param>
        /// <param name="separators"></param>
        /// <param name="sep"></param>
        /// <returns></returns>
        public static string RemoveDuplicatesFromCsv(string csv, char[] separators, char sep)
        {
            // Splits on any of the separators, keeps the first occurrence of each item in order,
            // and rejoins with sep. Comparison is exact and case-sensitive with no trimming.
            // Example: "a,b;a,," with separators ',' and ';' and sep '|' splits into a, b, a, "",
            // "" and returns "a|b|". A null csv throws inside the try and comes back as null.
            try
            {
                var items = csv.Split(separators).ToList().Distinct().ToList();
                string seps = sep.ToString();
                csv = string.Join(seps, items.Select(x => x.ToString()).ToArray());
            }
            catch
            {
            }

            return csv;
        }

        /// <summary>
        /// adds a source string appended by the toAppend string and separated by the parameter separator
        /// </summary>
        /// <param name="source"></param>
        /// <param name="toAppend"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string AppendString(string source, string toAppend, string separator)
        {
            // A null or empty source returns toAppend alone, so no leading separator appears: ("",
            // "x", ";") gives "x", while ("a", "x", ";") gives "a;x". An empty toAppend is still
            // joined, giving "a;".
            if (string.IsNullOrEmpty(source))
                return toAppend;

            return String.Concat(source, separator, toAppend);
        }

        /// <summary>
        /// The header's StringValues converts to a string that joins several values with commas. A
        /// missing header converts to null, not to an empty string. A null context throws and is
        /// caught, giving an empty string.
        /// </summary>
        public static string GetHeaderValue(HttpContext context, string headerName)
        {
            try
            {
                return context.Request.Headers[headerName];
            }
            catch
            {
            }

            return string.Empty;
        }
        /// <summary>
        /// Returns the raw query string, including its leading '?' when a query is present.
        /// ConvertQueryStringToNvc strips that prefix before parsing.
        /// </summary>
        public static string GetArgs(HttpContext context)
        {
            return context.Request.QueryString.Value;
        }

        /// <summary>
        /// The format is compared exactly and case-sensitively. "xml" gives an element named tag
        /// with an error attribute, and "json" gives a bare "tag": "error" member without braces.
        /// Any other format returns error as is. Example: ("login", "denied", "xml") gives
        /// &lt;login error="denied"/&gt;.
        /// </summary>
        public static string BuildErrorResponse(string tag, string error, string format)
        {
            string res = error;

            try
            {
                if (format == "xml")
                {
                    res = System.String.Format("<{0} error=\"{1}\"/>", tag, error);
                }
                else if (format == "json")
                {
                    res = System.String.Format("\"{0}\": \"{1}\"", tag, error);
                }
            }
            catch
            {
            }

            return res;
        }

        /// <summary>
        /// determines a given ip is within the set of definded ips contained in mask.
        /// the cidr notation ip/mask is supported
        /// </summary>
        /// <param name="ips"></param>
        /// <param name="userIP"></param>
        /// <returns></returns>
        public static bool IsIpInList(string ips, string userIP)
        {
            char[] separators = new char[] { ';', ',' };

            String[] ipsList = ips.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            
            for (int i = 0; i < ipsList.Length; i++)
            {
                string ip = ipsList[i];

                var bWildcard = false;

                // does this one have a wildcard mask?
                if (ip.Contains("/") == true)
                {
                    bWildcard = IpIsInRange(ip, userIP);
                }

                // does the request match?
                if (bWildcard == true || string.Compare(ip, userIP, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determine whether an IP address is a member of a given subnet
        /// </summary>
        /// <param name="subnet"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IpIsInRange(string subnet, string ip)
        {
            var bRet = false;

            // A subnet without '/' leaves parts[1] out of range, and an address or prefix that
            // cannot be parsed also throws. Each such failure is caught and gives false.
            try
            {
                string[] parts = subnet.Split('/');

                // maskbits is the number of host bits to clear; a /24 gives 8.
                int maskbits = 32 - Convert.ToInt32(parts[1]);

                // A /0 prefix matches every address. It needs its own case because C# masks an int
                // shift count to five bits, so a shift by 32 would leave the value unchanged.
                if (maskbits == 32)
                {
                    bRet = true;
                }
                else
                {
                    int address = BitConverter.ToInt32(System.Linq.Enumerable.Reverse(IPAddress.Parse(parts[0]).GetAddressBytes()).ToArray(), 0) >> maskbits << maskbits;
                    int mask = BitConverter.ToInt32(System.Linq.Enumerable.Reverse(IPAddress.Parse(ip).GetAddressBytes()).ToArray(), 0) >> maskbits << maskbits;

                    //compare them and return True/False
                    bRet = address == mask;
                }
            }
            catch
            {
            }

            return bRet;
        }

        /// <summary>
        /// returns the description of an enum type
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum value)
        {
            // Reads the DescriptionAttribute on the enum field named by the value and falls back
            // to the member name. A value that is not a single declared member, such as an
            // undefined number or a combination of flags, has no matching field, so fi is null and
            // the call throws.
            var fi = value.GetType().GetField(value.ToString());

            var attributes = fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false) as System.ComponentModel.DescriptionAttribute[];

            if (attributes != null && attributes.Any())
            {
                return attributes.First().Description;
            }

            return value.ToString();
        }

        public static bool IsEmailAddress(string email)
        {
            // Null and empty strings are rejected before the regex runs, since Regex.IsMatch
            // throws on null.
            if (string.IsNullOrEmpty(email) == true)
                return false;

            var allMatchResults = System.Text.RegularExpressions.Regex.IsMatch(email, sEmailPattern);

            return allMatchResults;
        }

        /// <summary>
        /// Leading '?' and '&amp;' characters are trimmed, then HttpUtility.ParseQueryString splits
        /// the pairs and URL-decodes them. Example: "?a=1&amp;b=x%20y" gives a=1 and b="x y". A
        /// null or empty query returns a new, empty collection.
        /// </summary>
        public static NameValueCollection ConvertQueryStringToNvc(string query)
        {
            return (string.IsNullOrEmpty(query) == false) ? System.Web.HttpUtility.ParseQueryString(query.TrimStart(new char[] { '&', '?' })) : new NameValueCollection();
        }

        public static string ConvertBytesToReadableFormat(long bytes)
        {
            try
            {
                string[] suffix = { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB" };     // Longs run out around EB

                // Zero is handled here because Log(0) is negative infinity. It returns "0 bytes"
                // rather than "0 B".
                if (bytes == 0)
                    return "0 bytes";

                // i is the power of 1024 to divide by: floor(log2(bytes) / 10). Example: 1536 has
                // log2 of about 10.58, so i = 1 and the result is "1.5 KB"; 1023 gives i = 0 and
                // "1023 B". For any positive long, i stays at most 6, so ZB is never chosen.
                var i = (int)System.Math.Floor(System.Math.Log(bytes, 2) / 10);

                double readable = (bytes / System.Math.Pow(1024, i));
                // The value is rounded to three decimals and formatted with the current culture,
                // so the decimal separator can be a comma.
                readable = System.Math.Round(readable, 3);

                return readable.ToString() + " " + suffix[i];
            }
            catch
            {
            }

            return "0 bytes";
        }

        /// <summary>
        /// Trim the input string
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string TrimAll(string val)
        {
            // Strips leading and trailing whitespace, line breaks included; whitespace inside the
            // string stays. Null and empty values pass through unchanged.
            if (string.IsNullOrEmpty(val) == false)
            {
                val = val.Trim().Trim(new char[] { '\r', '\n' });
            }

            return val;
        }

        /// <summary>
        /// Removes empty entries and the excluded address from a list of email recipients.
        /// </summary>
        /// <param name="recipients"></param>
        /// <returns></returns>
        public static List<string> ProcessEmailRecipients(List<string> recipients)
        {
            // Keeps the input order and drops null or empty entries plus any entry equal, ignoring
            // case, to the one fixed excluded value. Only whole-entry matches are dropped;
            // addresses that merely contain that text stay. Duplicates are kept, and a null list
            // returns an empty list.
            var rec = new List<string>();

            if (recipients != null)
            {
                foreach (var address in recipients)
                {
                    if (string.IsNullOrEmpty(address) == false)
                    {
                        if (string.Compare(address, "quickserial.com", true) != 0)
                        {
                            rec.Add(address);
                        }
                    }
                }
            }

            return rec;
        }

        /// <summary>
        /// This fucntion is used to quickly return an updated 'input' which does not contain the string ' value
        /// In specific cases in which we pass the 'input' through exec commands, this function should be used.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string EscapeSingleQuotes(string input)
        {
            // Replaces every apostrophe with the XML entity &apos;, so "O'Brien" becomes
            // "O&apos;Brien". Null and empty values are returned as given.
            if (string.IsNullOrEmpty(input) == false)
            {
                return input.Replace("'", "&apos;");
            }

            return input;
        }

        public static string[] SplitEmailRecipients(string recipients)
        {
            if (string.IsNullOrEmpty(recipients))
                return new string[] { };

            recipients = recipients.Replace("<", "");

            var matches = Regex.Matches(recipients, @"(?<item>[^;,""\s()>]+)");

            var memRec = new List<string>();

            MimeKit.ParserOptions options = MimeKit.ParserOptions.Default.Clone();
            options.AllowAddressesWithoutDomain = false;

            foreach (Match item in matches)
            {
                var m = item.Groups["item"].Value.Trim();

                if (string.IsNullOrEmpty(m) == false)
                {
                    if (string.Equals(m, "@", StringComparison.OrdinalIgnoreCase) == false)
                    {
                        try
                        {
                            var mailbox = MimeKit.MailboxAddress.Parse(options, m);

                            // What gets stored is MimeKit's formatted text of the mailbox, not the
                            // raw run.
                            memRec.Add(mailbox.ToString());
                        }
                        catch
                        {
                        }
                    }
                }
            }


            return memRec.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>
        /// determines if a string consists only of NULL characters
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNullByteString(string value)
        {
            // True only for a non-empty string in which every char is '\0'. Null and empty give
            // false, and the loop returns false at the first other char.
            if (string.IsNullOrEmpty(value))
                return false;

            foreach (char c in value)
            {
                if (c != 0)
                    return false;
            }

            return true;
        }
    }
}

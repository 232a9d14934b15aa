/*
 * Saves, migrates and repairs .NET per-user settings files. The general SaveSettings overload
 * saves a settings object, then reloads the local user config named by ConfigurationManager and
 * rewrites setting names and serializeAs attributes in the XML. CopySettingsFromPreviousVersion
 * and CopyNet4SettingsToNet6 look in the company folder under LocalApplicationData for the highest
 * version-named subfolder that holds an update.config. They copy it next to the current user
 * config folder and rename the copy to the running assembly's version. GetConfigFile supplies the
 * parent folder that both copy methods and GetUserDefaultUserConfigFile build on. The Config
 * Repair region edits config XML or text directly, and its public methods catch exceptions,
 * logging them or ignoring them.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Reflection;
using System.Configuration;
using System.Text;
using QlmWeb.Properties;
using DrameTix.Properties;
using PelreBex;


namespace QlmUtils
{
   // Methods for saving and restoring settings.

   public class QlmSettings
   {
      /// <summary>
      /// Passed as the last argument to the log calls in SaveSettings, while the other methods pass
      /// APPLICATION_FOLDER or COMPANY_NAME instead.
      /// </summary>
      const string THIS_FILE = "QlmSettings";

      /// <summary>The folders under LocalApplicationData where .NET keeps this program's user settings: the company's, and the one named after the program's file (with its _Url_hash suffix).</summary>
      static readonly string COMPANY_NAME = System.Windows.Forms.Application.CompanyName;
      /// <summary>
      /// GetFileName keeps the extension, so an executable at C:\Apps\Tool.exe gives "Tool.exe".
      /// The copy methods append "*" to it as a folder search pattern and pass it as the last
      /// argument of their log calls.
      /// </summary>
      static readonly string APPLICATION_FOLDER = Path.GetFileName(System.Windows.Forms.Application.ExecutablePath);

      /// <summary>
      /// Save the settings for the QlmWeb app.
      /// </summary>
      public static void SaveSettings(QlmWeb.Properties.Settings settings)
      {
         // Calls made with this type reach this overload, which only saves. It skips the config
         // rewrite and does not catch, so any exception from Save reaches the caller.
         settings.Save();
      }

      /// <summary>
      /// Save the settings for the QlmAdmin app.
      /// </summary>
      public static void SaveSettings(DrameTix.Properties.Settings settings)
      {
         // Same as the QlmWeb overload: a plain Save with no config rewrite and no exception
         // handling.
         settings.Save();
      }


      /// <summary>
      /// Save given settings.
      /// </summary>
      public static void SaveSettings(ApplicationSettingsBase settings)
      {
         // Declared outside the try so the catch can add the config file path to the log message
         // when opening the configuration succeeded.
         System.Configuration.Configuration config = null;

         try
         {
            // Save runs first so the file on disk already holds the new values before SaveConfig
            // loads and rewrites it. Its edits are applied on top of what Save wrote.
            settings.Save();

            // PerUserRoamingAndLocal resolves to the local per-user user.config, the same file
            // that GetConfigFile derives its folder from.
            config = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                                                  ConfigurationUserLevel.PerUserRoamingAndLocal);
            if (config != null)
            {
               // SaveConfig throws FileNotFoundException when the file does not exist yet. That
               // lands in the catch below and is logged with the path.
               SaveConfig(config.FilePath);
            }
            else
            {
               TelroNex.m_evtLog.WriteInformation("SaveSettings, missing config!", 50, THIS_FILE);// *ERROR*
            }

         }
         catch (Exception e)
         {
            // Picks the log message depending on whether the configuration was opened before the
            // failure, so the file path is included only when it is known.
            if (config != null)
            {
               TelroNex.m_evtLog.WriteException(e, "Settings save failed for: " + config.FilePath + "!", 45, THIS_FILE);// *ERROR*
            }
            else
            {
               TelroNex.m_evtLog.WriteException(e, "Settings save failed!", 46, THIS_FILE);// *ERROR*
            }
         }
      }


      /// <summary>
      /// Loads the whole file, renames matching setting names, passes each selected setting's value
      /// children to RemoveValueElement, and saves back to the same path. Any XML or IO error
      /// propagates to SaveSettings.
      /// </summary>
      static void SaveConfig(string configFilePath)
      {
         if (File.Exists(configFilePath) == false)
         {
            throw new FileNotFoundException("SaveConfig", configFilePath);
         }

         XmlDocument doc = new ();
         doc.Load(configFilePath);

         IEnumerator elements = doc.SelectNodes("setting").GetEnumerator();
         while (elements.MoveNext())
         {
            XmlNode setting = (XmlNode)elements.Current;
            if (setting.Attributes.GetNamedItem("name") != null)
            {
               string name = setting.Attributes.GetNamedItem("name").Value;
               // Only names containing UserSettingsFolder are renamed. Nodes without a name
               // attribute skip this block but still have their value children processed below.
               if (name.Contains("UserSettingsFolder") || name.Contains("UserSettingsFolder6"))
               {
                  setting.Attributes.GetNamedItem("name").Value = name.Replace(".new", ".old");
                  setting.Attributes.GetNamedItem("name").Value = name.Replace(".tmp", ".old");
                  // Worked example: "UserSettingsFolder.bak" becomes "UserSettingsFolder.old"
                  // here, then "UserSettingsFolder.old.old" on the next step, and the final
                  // ".old.old" replacement collapses it back to "UserSettingsFolder.old".
                  setting.Attributes.GetNamedItem("name").Value = setting.Attributes.GetNamedItem("name").Value.Replace(".bak", ".old");
                  setting.Attributes.GetNamedItem("name").Value = setting.Attributes.GetNamedItem("name").Value.Replace("UserSettingsFolder", "UserSettingsFolder.old");
                  setting.Attributes.GetNamedItem("name").Value = setting.Attributes.GetNamedItem("name").Value.Replace(".old.old", ".old");
               }
            }
            // Runs for every selected setting, whether or not its name matched, so serializeAs
            // values are normalised across all of them.
            RemoveValueElement(setting.SelectNodes("value"));
         }

         doc.Save(configFilePath);
      }


      /// <summary>
      /// Rewrites rather than removes: it changes the serializeAs attribute of each value node in
      /// place and leaves the nodes themselves in the document.
      /// </summary>
      static void RemoveValueElement(XmlNodeList nodes)
      {
         IEnumerator elements = nodes.GetEnumerator();
         while (elements.MoveNext())
         {
            XmlNode value = (XmlNode)elements.Current;
            if (value.Attributes.GetNamedItem("serializeAs") != null)
            {
               string serializeAs = value.Attributes.GetNamedItem("serializeAs").Value;
               // Only values containing "None" or "Xml" enter. "Xml" becomes "String" and "None"
               // becomes "String", while a plain "Binary" or "ProviderSpecific" fails this test
               // and is left unchanged.
               if (serializeAs.Contains("None") || serializeAs.Contains("Xml"))
               {
                  value.Attributes.GetNamedItem("serializeAs").Value = serializeAs.Replace("Xml", "String");
                  value.Attributes.GetNamedItem("serializeAs").Value = value.Attributes.GetNamedItem("serializeAs").Value.Replace("Binary", "String");
                  value.Attributes.GetNamedItem("serializeAs").Value = value.Attributes.GetNamedItem("serializeAs").Value.Replace("None", "String");
                  value.Attributes.GetNamedItem("serializeAs").Value = value.Attributes.GetNamedItem("serializeAs").Value.Replace("ProviderSpecific", "String");
               }
            }
         }
      }


      /// <summary>
      /// Copy app settings from a previous version (returns true when copy of a LATER version occurred).
      /// </summary>
      public static bool CopySettingsFromPreviousVersion(string companyFolder, string appFolder, string tgtFolder)
      {
         // Stays false unless the copy-and-rename branch below finishes. Any exception before that
         // also returns false.
         bool copied = false;
         try
         {
            TelroNex.m_evtLog.WriteInformation("CopySettingsFromPreviousVersion.", 45, APPLICATION_FOLDER);// *DBG*

            // Empty or null arguments fall back to the static company and executable-file names,
            // so callers may pass string.Empty for defaults.
            if (string.IsNullOrEmpty(companyFolder)) { companyFolder = COMPANY_NAME; }
            if (string.IsNullOrEmpty(appFolder)) { appFolder = APPLICATION_FOLDER; }
            if (string.IsNullOrEmpty(tgtFolder))
            {
               bool wasCreated;
               // wasCreated actually receives Directory.Exists of the returned folder, so it is
               // true when that folder already exists.
               tgtFolder = GetConfigFile(out wasCreated);
               if (wasCreated == true)
               {
                  string versionName = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                  string sourceFilePath = Path.Combine(tgtFolder, versionName + ".config");
                  if (File.Exists(sourceFilePath) == true)
                  {
                     // When that file exists it is deleted and the method returns true at once,
                     // without scanning for older version folders.
                     File.Delete(sourceFilePath);

                     string msg = "Use first, backup of app config file... returns true (ie: copy previous NEVER done, flag event for display to user). {0}";
                     TelroNex.m_evtLog.WriteInformation(string.Format(msg, tgtFolder), 5, APPLICATION_FOLDER);

                     return true;
                  }
               }
            }


            // "Tool.exe*" matches sibling folders such as "Tool.exe_Url_abc", so folders from
            // different install paths of the same program are all searched.
            string appFolderPattern = appFolder + "*";

            string userAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            userAppData = Path.Combine(userAppData, companyFolder);
            string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            TelroNex.m_evtLog.WriteInformation(string.Format("User app data folder: {0}", userAppData), 10, APPLICATION_FOLDER);

            string[] dirs = null;
            if (Directory.Exists(userAppData))
            {
               // If the company folder does not exist, dirs stays null, the scan is skipped and
               // the method returns false.
               dirs = Directory.GetDirectories(userAppData, appFolderPattern, SearchOption.TopDirectoryOnly);
            }

            Version latestVersion = new Version(0, 0, 0, 0);
            string latestVersionDir = "";

            if ((dirs != null) && (dirs.Length != 0))
            {
               string[] verDirs;

               foreach (string dir in dirs)
               {

                  // Each matching app folder's immediate subfolders are the candidates, and their
                  // names are expected to be version strings.
                  verDirs = Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly);
                  if (verDirs.Length == 0)
                  {
                     continue;
                  }
                  else
                  {
                     foreach (string verDir in verDirs)
                     {
                        // new Version throws for names such as "temp" or "1", since at least
                        // major.minor is required. The catch skips such folders without ending the
                        // scan.
                        try
                        {
                           // Get current version.
                           Version currVersion = new Version(Path.GetFileName(verDir));

                           // Get the latest version folder.
                           if (currVersion > latestVersion)
                           {
                              // The comparison is strict, so on equal versions in two app folders
                              // the first one enumerated is kept.
                              latestVersion = currVersion;
                              latestVersionDir = verDir;
                           }
                        }
                        catch 
                        {
                           // App folder may contain UpdateApp temp folder(s). Ignore any abnormalities...
                        }
                     }
                  }
               }
               // With no parsed candidate, latestVersionDir is "" and this becomes the relative
               // path "update.config", checked against the process's working directory.
               string latestVersionPath = Path.Combine(latestVersionDir, "update.config");
               TelroNex.m_evtLog.WriteInformation(string.Format("Latest pevious version config path = {0}", latestVersionPath), 15, APPLICATION_FOLDER);

               // Only the single highest version is considered. If it lacks update.config, nothing
               // is copied, even if a lower version has one.
               if (File.Exists(latestVersionPath) == true)
               {
                  // Path the target is to does NOT include config version folder, so create it.
                  tgtFolder = Path.Combine(tgtFolder, Path.GetFileName(latestVersionDir));
                  // The target is now <config parent>\<latest version name>. The case-insensitive
                  // comparison skips the copy when the latest version folder is already that exact
                  // folder.
                  if (string.Compare(latestVersionDir, tgtFolder, true) != 0)
                  {
                     // Copies recursively, overwriting files that already exist in the target.
                     CopyDirectory(latestVersionDir, tgtFolder);
                     TelroNex.m_evtLog.WriteInformation(string.Format("failed copy source config file {0} to target folder {1}",
                                                        latestVersionDir, tgtFolder), 20, APPLICATION_FOLDER);

                     string targetVersionFolder = Path.Combine(Path.GetDirectoryName(tgtFolder), currentVersion);
                     TelroNex.m_evtLog.WriteInformation(string.Format("Move config folder {0} to {1}", tgtFolder, targetVersionFolder),
                                                  30, APPLICATION_FOLDER);
                     // Directory.Move throws IOException if the destination already exists. The
                     // catch then logs the error, copied stays false, and the copied folder stays
                     // under its old version name.
                     Directory.Move(tgtFolder, targetVersionFolder);
                     // update.config is removed from the renamed folder, so a later run does not
                     // pick this folder as a copy source.
                     File.Delete(Path.Combine(targetVersionFolder, "update.config"));
                     copied = true;
                  }
               }
            }
         }
         catch (Exception e)
         {
            // Exceptions are logged and swallowed. The return value reflects only whether the
            // rename and delete completed.
            TelroNex.m_evtLog.WriteException(e, 25, APPLICATION_FOLDER);
         }

         return copied;
      }


      /// <summary>
      /// Same scan and copy as CopySettingsFromPreviousVersion, with differences that change
      /// results. It reports success unless an exception occurs, it deletes &lt;version&gt;.config
      /// without checking whether it exists, it skips unparsable folder names with TryParse, and it
      /// has no same-folder check before copying.
      /// </summary>
      public static bool CopyNet4SettingsToNet6(string companyFolder, string appFolder, string tgtFolder)
      {
         // Starts true, so finding no previous version, or no update.config, still returns true.
         // Only the catch sets it false.
         bool copied = true;
         try
         {
            TelroNex.m_evtLog.WriteInformation("CopyNet4SettingsToNet6.", 40, APPLICATION_FOLDER);// *DBG*

            if (string.IsNullOrEmpty(companyFolder)) { companyFolder = COMPANY_NAME; }
            if (string.IsNullOrEmpty(appFolder)) { appFolder = APPLICATION_FOLDER; }
            if (string.IsNullOrEmpty(tgtFolder))
            {
               bool wasCreated;
               tgtFolder = GetConfigFile(out wasCreated);
               if (wasCreated == true)
               {
                  string versionName = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                  // File.Delete does nothing if the file is missing. The folder exists here,
                  // because wasCreated is the result of Directory.Exists.
                  File.Delete(Path.Combine(tgtFolder, versionName + ".config"));

                  string msg = "Use first, backup of app config file... returns true (ie: copy previous NEVER done, flag event for display to user). {0}";
                  TelroNex.m_evtLog.WriteInformation(string.Format(msg, tgtFolder), 5, APPLICATION_FOLDER);

                  // Returns true whenever the config parent folder already exists, without looking
                  // for older version folders.
                  return true;
               }
            }


            string appFolderPattern = appFolder + "*";

            string userAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            userAppData = Path.Combine(userAppData, companyFolder);
            string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            TelroNex.m_evtLog.WriteInformation(string.Format("User app data folder: {0}", userAppData), 10, APPLICATION_FOLDER);

            string[] dirs = null;
            if (Directory.Exists(userAppData))
            {
               dirs = Directory.GetDirectories(userAppData, appFolderPattern, SearchOption.TopDirectoryOnly);
            }

            Version latestVersion = new Version(0, 0, 0, 0);
            string latestVersionDir = "";

            if ((dirs != null) && (dirs.Length != 0))
            {
               string[] verDirs;

               foreach (string dir in dirs)
               {

                  verDirs = Directory.GetDirectories(dir, "*", SearchOption.TopDirectoryOnly);
                  if (verDirs.Length == 0)
                  {
                     continue;
                  }
                  else
                  {
                     // Non-version folder names fail TryParse and are skipped, so no exception is
                     // raised during the scan.
                     foreach (string verDir in verDirs)
                     {
                        // Get current version.
                        if (!Version.TryParse(Path.GetFileName(verDir), out Version currVersion)) { continue; }

                        // Get the latest version folder.
                        if (currVersion > latestVersion)
                        {
                           latestVersion = currVersion;
                           latestVersionDir = verDir;
                        }
                     }
                  }
               }
               string latestVersionPath = Path.Combine(latestVersionDir, "update.config");
               TelroNex.m_evtLog.WriteInformation(string.Format("Latest pevious version config path = {0}", latestVersionPath), 15, APPLICATION_FOLDER);// *DBG*

               if (File.Exists(latestVersionPath) == true)
               {
                  // Path the target is to does NOT include config version folder, so create it.
                  tgtFolder = Path.Combine(tgtFolder, Path.GetFileName(latestVersionDir));
                  CopyDirectory(latestVersionDir, tgtFolder);
                  TelroNex.m_evtLog.WriteInformation(string.Format("failed copy source config file {0} to target folder {1}",
                                                     latestVersionDir, tgtFolder), 20, APPLICATION_FOLDER);

                  string targetVersionFolder = Path.Combine(Path.GetDirectoryName(tgtFolder), currentVersion);
                  TelroNex.m_evtLog.WriteInformation(string.Format("Move config folder {0} to {1}", tgtFolder, targetVersionFolder),
                                               30, APPLICATION_FOLDER);
                  // Fails with IOException if a folder for the current version already exists. The
                  // catch then returns false and the copied folder stays under the old version
                  // name.
                  Directory.Move(tgtFolder, targetVersionFolder);

                  File.Delete(Path.Combine(targetVersionFolder, "update.config"));
               }
            }
         }
         catch (Exception e)
         {
            copied = false;
            TelroNex.m_evtLog.WriteException(e, 25, APPLICATION_FOLDER);// *ERROR*
         }

         return copied;
      }

      /// <summary>
      /// Creates the destination (an existing folder is fine), copies files with overwrite, then
      /// recurses depth-first into each subfolder under the same relative name.
      /// </summary>
      static void CopyDirectory(string srcDir, string dstDir)
      {
         Directory.CreateDirectory(dstDir);
         foreach (string file in Directory.GetFiles(srcDir))
         {
            File.Copy(file, Path.Combine(dstDir, Path.GetFileName(file)), true);
         }
         foreach (string dir in Directory.GetDirectories(srcDir))
         {
            CopyDirectory(dir, Path.Combine(dstDir, Path.GetFileName(dir)));
         }
      }

      /// <summary>
      /// Returns the user config folder and whether it already exists.
      /// </summary>
      static string GetConfigFile(out bool configFileAlreadyExists)
      {
         string filePath = string.Empty;

         configFileAlreadyExists = false;

         System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                                                                            System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
         filePath = Path.GetDirectoryName(Path.GetDirectoryName(config.FilePath.Replace("\\Roaming\\", "\\Local\\")));

         // The out value is true when the folder already exists, not when it was created here.
         configFileAlreadyExists = Directory.Exists(filePath);

         return filePath;
      }
      



         # region Config Repair


     /// <summary>
     /// Repair the settings sections of a config file.
     /// </summary>
     public static void RepairConfigSections(string cfgFile)
      {
         try
         {
            if (string.IsNullOrEmpty(cfgFile))
            {
               // With no file given, the default is <config parent>\<version>.config built by
               // GetUserDefaultUserConfigFile.
               cfgFile = GetUserDefaultUserConfigFile(string.Empty);
            }

            ExeConfigurationFileMap cfgMap = new System.Configuration.ExeConfigurationFileMap();
            cfgMap.ExeConfigFilename = cfgFile;
            cfgMap.RoamingUserConfigFilename = cfgFile;
            cfgMap.LocalUserConfigFilename = cfgFile;

            // Set only by changes below. The document is written back only when it is true.
            bool save = false;

            System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
               cfgMap, System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);

            // A missing file skips all repair silently, because nothing is written unless the file
            // already exists.
            if ((cfgFile.Length > 0) && File.Exists(cfgFile))
            {
               XmlDocument doc = QlmSvcConfig.LoadFile(cfgFile);

               XmlNode sectionGroup = QlmSvcConfig.GetNode(doc, null, "applicationSettings", false);

               if (sectionGroup == null)
               {
                  // Called again with true only when the first lookup found nothing. Type and
                  // serializeAs are set only if a node comes back. This branch does not set save
                  // by itself.
                  sectionGroup = QlmSvcConfig.GetNode(doc, null, "applicationSettings", true);
                  if (sectionGroup != null)
                  {
                     QlmSvcConfig.SetAttributeValue(doc, sectionGroup, "type",
                                 @"QlmWeb.Properties.Settings, QlmWeb, Version=1.0.0.0, Culture=neutral");
                     QlmSvcConfig.SetAttributeValue(doc, sectionGroup, "serializeAs", "String");
                  }
               }
               else
               {
                  XmlAttribute xa = sectionGroup.Attributes["serializeAs"];
                  if (xa != null)
                  {
                     string value = xa.Value;
                     // An existing group whose serializeAs contains "Xml" or "Binary" loses the
                     // attribute, which is enough to trigger a save.
                     if (value.Contains("Xml") || value.Contains("Binary"))
                     {
                        sectionGroup.Attributes.Remove(xa);
                        save = true;
                     }
                  }
               }

               // Prefers the QlmWeb.Properties.Settings element under applicationSettings as the
               // parent of the settings, falling back to the group node found above.
               sectionGroup = doc.SelectSingleNode("/configuration/applicationSettings/QlmWeb.Properties.Settings") ?? sectionGroup;

               XmlNode sectionNode;
               string value2;

               // A missing UserSettingsFolder setting is added as an empty string setting. One
               // found with an Xml or Binary serializeAs is removed and replaced by a fresh one,
               // which discards its old value.
               if (QlmSettings.LoadSectionNode(sectionGroup, "UserSettingsFolder", out sectionNode) == false)
               {
                  SetUserSettingsFolder(doc, sectionGroup, "UserSettingsFolder");
                  save = true;
               }
               else if (sectionNode != null)
               {
                  XmlAttribute xa2 = sectionNode.Attributes["serializeAs"];
                  if (xa2 != null)
                  {
                     value2 = xa2.Value;
                     if (value2.Contains("Xml") || value2.Contains("Binary"))
                     {
                        sectionGroup.RemoveChild(sectionNode);
                        SetUserSettingsFolder(doc, sectionGroup, "UserSettingsFolder");
                        save = true;
                     }
                  }
               }

               // Same repair as above for UserSettingsFolder6, run independently, so either
               // setting can be added or replaced on its own.
               if (QlmSettings.LoadSectionNode(sectionGroup, "UserSettingsFolder6", out sectionNode) == false)
               {
                  SetUserSettingsFolder(doc, sectionGroup, "UserSettingsFolder6");
                  save = true;
               }
               else if (sectionNode != null)
               {
                  XmlAttribute xa2 = sectionNode.Attributes["serializeAs"];
                  if (xa2 != null)
                  {
                     value2 = xa2.Value;
                     if (value2.Contains("Xml") || value2.Contains("Binary"))
                     {
                        sectionGroup.RemoveChild(sectionNode);
                        SetUserSettingsFolder(doc, sectionGroup, "UserSettingsFolder6");
                        save = true;
                     }
                  }
               }


               if (save == true)
               {
                  // Save file... was created new, or has been changed:
                  StringWriter sw = new StringWriter();
                  // UTF-8 without a byte order mark is used for the bytes written to the file.
                  Encoding enc = new UTF8Encoding(false);
                  using (XmlTextWriter writer = new XmlTextWriter(sw))
                  {
                     writer.Formatting = System.Xml.Formatting.Indented;
                     // Saving through a StringWriter makes the XML declaration read utf-16,
                     // because that writer reports UTF-16 encoding.
                     doc.Save(writer);
                  }
                  string saveValue = (sw.ToString());
                  // The declaration is rewritten to utf-8 to match the encoding actually used by
                  // the StreamWriter below. Only this exact declaration text is matched.
                  saveValue = saveValue.Replace(@"<?xml version=""1.0"" encoding=""utf-16""?>", @"<?xml version=""1.0"" encoding=""utf-8""?>");
                  // false overwrites the file instead of appending to it.
                  using (StreamWriter dest = new StreamWriter(cfgFile, false, enc))
                  {
                     dest.Write(saveValue);
                  }
               }
            }
         }
         catch (Exception e)
         {
            // Any failure, from file loading to writing, is logged and not rethrown, so callers
            // cannot tell whether a repair happened.
            TelroNex.m_evtLog.WriteException(e, "ERROR: Save config sections failed!", 35, COMPANY_NAME);// *ERROR*
         }
      }



      /// <summary>
      /// Load the section node for a setting and section name. 
      /// </summary>
      static bool LoadSectionNode(XmlNode sectionGroup, string sectionName, out XmlNode sectionNode)
      {
         // Scans only the direct children of the group and stops at the first node whose name
         // attribute matches exactly and case-sensitively. It returns false with a null node when
         // none match.
         bool found = false;
         sectionNode = null;

         IEnumerator sections = sectionGroup.ChildNodes.GetEnumerator();
         while (sections.MoveNext())
         {
            XmlNode node = (XmlNode)sections.Current;
            XmlAttribute xa = node.Attributes["name"];
            if (xa != null)
            {
               if (xa.Value.Equals(sectionName) == true)
               {
                  found = true;
                  sectionNode = node;
                  break;
               }
            }
         }
         return found;
      }


      /// <summary>
      /// Add a setting node for a section name. 
      /// </summary>
      static void SetUserSettingsFolder(XmlDocument doc, XmlNode sectionGroup, string sectionName)
      {
         // Builds a setting element with name, serializeAs="String" and type="System.String", adds
         // a value child through AddElement, and appends it as the last child of the group.
         XmlNode sectionNode = doc.CreateElement("setting");
         QlmSvcConfig.SetAttributeValue(doc, sectionNode, "name", sectionName);
         QlmSvcConfig.SetAttributeValue(doc, sectionNode, "serializeAs", "String");
         QlmSvcConfig.SetAttributeValue(doc, sectionNode, "type", "System.String");

         QlmSvcConfig.AddElement(doc, sectionNode, "value", false);

         sectionGroup.AppendChild(sectionNode);
      }


      /// <summary>
      /// Returns path to default app config per user (still ONLY for current APP!).
      /// </summary>
      static string GetUserDefaultUserConfigFile(string configFolder)
      {
         string versionName = Assembly.GetExecutingAssembly().GetName().Version.ToString();
         if (string.IsNullOrEmpty(configFolder))
         {
            bool wasCreated;
            configFolder = GetConfigFile(out wasCreated);
         }
         return Path.Combine(configFolder, versionName + ".config");
      }

      /// <summary>
      /// Repair User config file... assembly references.
      /// </summary>
      public static void RepairUserConfigAssemblyReferences()
      {
         try
         {
            // Get the application configuration file.
            System.Configuration.Configuration config =
                    System.Configuration.ConfigurationManager.OpenExeConfiguration(
                                                  ConfigurationUserLevel.PerUserRoamingAndLocal);
            string configPath = config.FilePath;
            // Nothing to repair when the user config has not been written yet.
            if (File.Exists(configPath) == false)
            {
               return;
            }

            // Delegates to the path overload. Any exception, including failure to open the
            // configuration, is ignored.
            RepairUserConfigAssemblyReferences(configPath);
         }
         catch (Exception)
         {
            // Ignore... not user settings file.
         }
      }


      /// <summary>
      /// Repair User config file... assembly references.
      /// </summary>
      public static void RepairUserConfigAssemblyReferences(string configPath)
      {
         string newText = null;
         try
         {
            string text = File.ReadAllText(configPath);
            // Only text mentioning ".config", ".exe" or ".dll" is changed, which leaves files
            // without such references untouched.
            if (text.Contains(".config") || text.Contains(".exe") || text.Contains(".dll"))
            {
               newText = text.Replace(",Version=", ",oldVersion=");
               if (newText != text)
               {
                  // The file is rewritten only when the replacement changed something, so an
                  // unchanged file is not touched.
                  File.WriteAllText(configPath, newText);
               }
            }
         }
         catch (Exception)
         {
            // Ignore... not user settings file.
         }
      }

      #endregion
   }
}

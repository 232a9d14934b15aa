using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using static PelreBex.IsUtilFile;

namespace PelreBex
{
	public partial class IsSetupUpgrade
	{

		/// <summary>
		/// Replaces the current DevExpress version with the latest one in the web.config file.
		/// </summary>
		/// <param name="webConfigFile"></param>
		/// <param name="currentDxVersion"></param>
		private static void UpdateDevExpressEntries(string webConfigFile, Version currentDxVersion, string _devExpressIdentifier3, string latestDevExpressVersion)
		{
			var devExpressIdentifier = _devExpressIdentifier3.ToLower();
			Version dxControlVersion = latestDevExpressVersion.ParseVersion();

			if (File.Exists(webConfigFile))
			{
				// Get all lines from the target file
				string[] tgtLines = File.ReadAllLines(webConfigFile);
				string updatedLines = string.Empty;
				if (tgtLines != null) // Not empty
				{
					foreach (string tgtLine in tgtLines)
					{
						if (tgtLine.ToLower().Contains(devExpressIdentifier))
						{
							// The full version goes first, then the short one. For example, with current 21.2.x.x and
							// latest 23.1.x.x, every "21.2" on a line holding the identifier
							// becomes "23.1". Lines without the identifier are kept as they are.
							string currentShortVersion = string.Format("{0}.{1}",
								currentDxVersion.Major, currentDxVersion.Minor);
							string latestShortVersion = string.Format("{0}.{1}",
								dxControlVersion.Major, dxControlVersion.Minor);
							string replacementStr = tgtLine;

							string currentFullVersion = string.Format("{0}.{1}.{2}.{3}",
								currentDxVersion.Major, currentDxVersion.Minor,
								currentDxVersion.Build, currentDxVersion.Revision);
							string latestFullVersion = string.Format("{0}.{1}.{2}.{3}",
								dxControlVersion.Major, dxControlVersion.Minor,
								dxControlVersion.Build, dxControlVersion.Revision);
							// The full version is replaced before the short one, so build and
							// revision numbers are updated too.
							replacementStr = replacementStr.Replace(currentFullVersion, latestFullVersion)
								.Replace(currentShortVersion, latestShortVersion);

							// Lines are joined again with CRLF, so the rewritten file always ends
							// with a CRLF, whatever line endings it had before.
							updatedLines += $"{replacementStr}" + CRLF;
						}
						else
						{
							updatedLines += $"{tgtLine}" + CRLF;
						}
					}

					// Now save the web.config file
					var timestamp = DateTime.Now.Ticks;
					// The backup sits next to the config as "web.config.<ticks>", so each run gets
					// its own name. The copy is made before the write, so the old content survives
					// if the write fails.
					string backupFileName = Path.Combine(Path.GetDirectoryName(webConfigFile), "web.config." + timestamp.ToString());
					File.Copy(webConfigFile, backupFileName);

					// This overwrites the config even when no line changed.
					File.WriteAllText(webConfigFile, updatedLines);
				}
			}
		}


		/// <summary>
		/// Gets the dev express version specified in the web.config file..
		/// </summary>
		/// <returns></returns>
		private static Version ReadDevExpressVersion(string webConfigFile, string _devExpressIdentifier1, string _devExpressIdentifier2)
		{
			int versionEndLocation = 0;
			string versionStr = string.Empty;

			Version dxVersion = null;
			var devExpressIdentifier1 = _devExpressIdentifier1.ToLower();

			if (File.Exists(webConfigFile))
			{
				// Get all lines from the target file
				string[] tgtLines = File.ReadAllLines(webConfigFile);
				if (tgtLines != null) // Not empty
				{
					foreach (string tgtLine in tgtLines)
					{
						if (tgtLine.ToLower().Contains(devExpressIdentifier1))
						{
							// The first line holding identifier1 that also has identifier2 and a
							// non-empty value decides the result. If no line matches or the file
							// is missing, the method returns null.
							int versionStartLocation =
								tgtLine.IndexOf(_devExpressIdentifier2, 0);
							if (versionStartLocation != -1)
							{
								// The version is the text from just after identifier2 up to the
								// next double quote.
								versionEndLocation =
									tgtLine.IndexOf("\"", versionStartLocation + 1);

								versionStr = tgtLine.Substring(
									versionStartLocation + _devExpressIdentifier2.Length,
									versionEndLocation - versionStartLocation - _devExpressIdentifier2.Length);
								if (!string.IsNullOrEmpty(versionStr))
								{
									dxVersion = versionStr.ParseVersion();
									break;
								}
							}
						}

					}
				}
			}

			return dxVersion;
		}


		#region UpdateCustomerPortalIndexFile()

		/// <summary>
		/// Sets the base URL in the customer portal index file.
		/// </summary>
		/// <param name="indexFile"></param>
		/// <param name="baseUrl"></param>
		public static void UpdateCustomerPortalIndexFile(string indexFile, string baseUrl)
		{
			HtmlDocument pageDoc = null;
			HtmlNode headNode = null;

			bool doSave = false;

			pageDoc = new HtmlDocument();
			pageDoc.Load(indexFile);
			// Only the base tag inside the "head" node is looked at. Its href attribute gets the base URL.
			headNode = pageDoc.DocumentNode.SelectSingleNode("//head");

			if (headNode != null)
			{
				HtmlAttribute baseTag = headNode.SelectSingleNode("base")?.Attributes["href"];
				if (baseTag != null)

				{
					baseTag.Value = baseUrl;
					doSave = true;
				}
			}

			// The file is saved only when that href attribute already exists. Nothing is added.
			if (doSave)
			{
				pageDoc.Save(indexFile);
			}
		}
		#endregion


		#region UpdateCustomerPortalAppSettings()

		/// <summary>
		/// Adds the websocket settings of the license server to the customer portal appsettings.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="licenseServerUrl"></param>
		public static void UpdateCustomerPortalAppSettings(string filename, string licenseServerUrl)
		{
			if (!(File.Exists(filename)))
			{
				throw new ArgumentException("Customer Portal appsettings not found", filename);
			}
			string LSUrl = licenseServerUrl.ToLower()
				.Replace("https:", "wss:")
				.Replace("http:", "ws:");

			string Licensesettings
				= $"{LSUrl}/ws/lic/licenseLobby";
			string Notificationsettings
				= $"{LSUrl}/ws/noti/notificationLobby";
			JObject joMaster = JObject.Parse(File.ReadAllText(filename));
			bool appSettingsModified = false;

			// Existing endpoints are never overwritten. The file is written only when at least one
			// of the two keys was missing.
			if (joMaster["licenseSettings"] == null)
			{
				joMaster["licenseSettings"] = Licensesettings;
				appSettingsModified = true;
			}

			if (joMaster["notificationsSettings"] == null)
			{
				joMaster["notificationsSettings"] = Notificationsettings;
				appSettingsModified = true;
			}

			if (appSettingsModified)
			{
				File.WriteAllText(filename, joMaster.ToString(Newtonsoft.Json.Formatting.Indented));

				// After a write, the ".csv" side file is deleted. When nothing changed, the ".tmp"
				// side file is deleted instead.
				IsFile.DeleteFile(filename + ".csv");

				return;
			}
			IsFile.DeleteFile(filename + ".tmp");
			return;
		}
		#endregion


		#region MigrateWebConfigToAppSettings()

		/// <summary>
		/// Converts current local server settings to external.
		/// </summary>
		/// <param name="connectionString">Current connection string to convert.</param>
		/// <returns>Converted connection string.</returns>
		static string NormalizeConnectionString(string connectionString)
		{
			// Every "localhost", in any letter case, is replaced. For example,
			// "Server=localhost;..." becomes "Server=.\localdb;...".
			if (connectionString.IndexOf("localhost", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				connectionString = Regex.Replace(connectionString, "localhost", @".\localdb",
					RegexOptions.IgnoreCase);
			}
			return connectionString;
		}


		/// <summary>
		/// Moves the web.config settings and connection string to appsettings.json.
		/// </summary>
		/// <param name="webConfigFile"></param>
		/// <param name="appSettingsFile"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public static bool MigrateWebConfigToAppSettings(
			string webConfigFile,
			string appSettingsFile,
			ref string message)
		{
			bool hasChanges = false;

			if (!File.Exists(webConfigFile))
			{
				message = $"Web.config not found at: {webConfigFile}";
				return false;
			}

			if (!File.Exists(appSettingsFile))
			{
				message = $"Appsettings.json not found at: {appSettingsFile}";
				return false;
			}

			try
			{
				// Load Web.config as XML
				XmlDocument webConfig = new XmlDocument();
				webConfig.Load(webConfigFile);

				// Load current appsettings.json
				JObject appSettings = JObject.Parse(File.ReadAllText(appSettingsFile));

				// Ensure ApplicationSettings section exists
				if (appSettings["ApplicationSettings"] == null)
				{
					appSettings["ApplicationSettings"] = JToken.Parse("{}");
				}

				JObject applicationSettingsSection = (JObject)appSettings["ApplicationSettings"];

				// A true MigrationCompleted flag ends the run with false and changes no file, so a
				// repeated run does nothing.
				if (applicationSettingsSection["MigrationCompleted"] != null &&
					applicationSettingsSection["MigrationCompleted"]
						.Value<bool>())
				{
					message = $"Migration Step 1 already completed. " +
						$"No need to re-run migration to Step 1 on: '{appSettingsFile}'.";
					return false;
				}

				// Ensure AppSettings section exists
				if (appSettings["AppSettings"] == null)
				{
					appSettings["AppSettings"] = JToken.Parse("{}");
				}

				JObject appSettingsSection = (JObject)appSettings["AppSettings"];

				// Get appSettings node from web.config
				XmlNode webConfigNode = webConfig.SelectSingleNode("//appSettings");
				if (webConfigNode != null)
				{
					// List of settings to migrate (extend as needed)
					string[] settingsToMigrate =
					{
						"DevExpress.Version",
						"DevExpress.Emf.Utils",
						"DevExpress.XtraReports.Web",
						"DevExpress.XtraReports.Web.WebDocumentViewer",
						"DevExpress.XtraReports.Web.ReportDesigner",
						"DevExpress.Web",
					};

					// MigrationStep is set before the settings are copied. On a first run where
					// the config has an appSettings node, this alone makes hasChanges true, so the
					// file gets saved.
					hasChanges |= SetOrUpdateJsonValue(applicationSettingsSection, "MigrationStep", "1");

					foreach (string setting in settingsToMigrate)
					{
						string value = GetSettingValue(webConfigNode, setting);

						if (!string.IsNullOrEmpty(value))
						{
							// Map Web.config names to appsettings.json names
							string jsonKey = MapSettingName(setting);

							// This setting is stored as a JSON boolean, and only when it parses as
							// true or false. Any other text leaves it out.
							if (setting.CaseInsensitiveEquals("DevExpress.XtraReports.Web"))
							{
								if (bool.TryParse(value, out bool boolValue))
								{
									hasChanges |= SetOrUpdateJsonValue(applicationSettingsSection, jsonKey, boolValue);
								}
							}
							else
							{
								hasChanges |= SetOrUpdateJsonValue(applicationSettingsSection, jsonKey, value);
							}
						}
					}
				}

				// Get connection string
				XmlNode connectionNodes = webConfig.SelectSingleNode("//connectionStrings");
				if (connectionNodes != null)
				{
					// The leading "//" makes this search the whole document, not just the
					// connectionStrings node.
					XmlNode connectionNode = connectionNodes.SelectSingleNode("//add[@name='DrameTix.Properties.Settings.DrameTixDBConnectionString']");
					if (connectionNode != null)
					{
						string connectionString = connectionNode.Attributes["connectionString"]?.Value;
						if (!string.IsNullOrEmpty(connectionString))
						{
							// Convert server settings as needed (local to external)
							connectionString = NormalizeConnectionString(connectionString);
							// The colon stays part of one literal property name inside the
							// AppSettings object. It does not create a nested object.
							hasChanges |= SetOrUpdateJsonValue(appSettingsSection,
								"ConnectionStrings:DrameTixDBConnectionString",
								connectionString);
						}
					}
				}

				// Save changes only if any updates were made
				if (hasChanges)
				{
					// Mark migration completed
					applicationSettingsSection["MigrationCompleted"] =
						JToken.FromObject(true);

					// The write is the last step, so any earlier exception leaves appsettings.json
					// unchanged.
					File.WriteAllText(appSettingsFile, appSettings.ToString(Newtonsoft.Json.Formatting.Indented));

					message =
							$"Web.config settings migrated to:\n" +
							$"appsettings.json.\n" +
							$"Source: {webConfigFile}\n" +
							$"Target: {appSettingsFile}";
				}
				else
				{
					message = $"No changes detected; no migration needed.";
				}
				return hasChanges;
			}
			catch (Exception ex)
			{
				// Any failure, including bad XML or JSON or a non-boolean MigrationCompleted,
				// comes back as a message and false instead of being thrown.
				message = $"Error during migration: {ex.Message}";
				return false;
			}
		}

		/// <summary>
		/// Reads the text of a setting from the web.config appSettings node.
		/// </summary>
		/// <param name="settingsNode"></param>
		/// <param name="settingName"></param>
		/// <returns></returns>
		static string GetSettingValue(XmlNode settingsNode, string settingName)
		{
			// The "//" makes the search cover the whole document, not just the node that was
			// passed in. The setting name goes straight into the XPath, between single quotes.
			XmlNode settingNode = settingsNode.SelectSingleNode(
				$"//add[@key='{settingName}']");
			if (settingNode == null)
			{
				return null;
			}
			else
			{
				// The element's inner text is returned, not a "value" attribute. A missing element
				// gives null, and the caller skips null.
				return settingNode.InnerText;
			}
		}

		/// <summary>
		/// Map your setting names consistently
		/// </summary>
		/// <param name="webConfigSettingName"></param>
		/// <returns></returns>
		static string MapSettingName(string webConfigSettingName)
		{
			// Names are matched ignoring letter case. Only Version and Emf.Utils get new names
			// under "DXSettings:". Any other name is kept as it is.
			if (webConfigSettingName.CaseInsensitiveEquals(
				"DevExpress.Version"))
			{
				return "DXSettings:Version";
			}
			if (webConfigSettingName.CaseInsensitiveEquals(
				"DevExpress.Emf.Utils"))
			{
				return "DXSettings:DevExpressEmfUtilsLicenseExpiresOn";
			}
			if (webConfigSettingName.CaseInsensitiveEquals(
				"WebDocumentViewer.LicenseExpirationDate"))
			{
				return "WebDocumentViewer.LicenseExpirationDate";
			}
			if (webConfigSettingName.CaseInsensitiveEquals(
				"ReportDesigner.LicenseExpirationDate"))
			{
				return "ReportDesigner.LicenseExpirationDate";
			}
			if (webConfigSettingName.CaseInsensitiveEquals(
				"DevExpress.Web"))
			{
				return "DevExpress.Web";
			}
			if (webConfigSettingName.CaseInsensitiveEquals(
				"DevExpress.XtraReports.Web"))
			{
				return "DevExpress.XtraReports.Web";
			}


			// Default mapping (modify for more complex cases)
			return webConfigSettingName;
		}

		#endregion
	}
}

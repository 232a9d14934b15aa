/*
 * Prepares a web portal deployment from the values entered on this form. It zips table folders
 * into a backup folder, tests the web service by fetching tables, and rewrites config, settings
 * and index files under a root folder with database details, server, API and portal URLs and other
 * settings. The text edits go through small helpers that find a marker in the file content, cut it
 * out and insert a formatted replacement, then write the whole file back as UTF-8. Every path
 * segment, setting key and message template comes from StringTable.GetString2. Several methods
 * catch exceptions and report them by message box or trace output instead of rethrowing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using QlmLicenseLib;
using PelreBex;
using DevExpress.XtraEditors;

#nullable enable

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : XtraForm
    {
        /// <summary>
        /// Builds the tables path under SourceFolder, passes it to GetWebTables with the
        /// azureService flag, and formats a report that names that path. If anything throws, result
        /// stays empty and the error is shown in a message box whatever displayResult says.
        /// </summary>
        private void TestWebService(bool displayResult, bool azureService, 
			out string result)
		{
			// Assigned first so the out parameter has a value even when the try block fails.
			result = string.Empty;
			// Declared outside the try so the catch handler can put the path in its message.
			string tables = string.Empty;
			string failedMessage = string.Empty;

			try
			{
				tables = Path.Combine(SourceFolder.Text, 
						StringTable.GetString2(529347));
				
				GetWebTables(tables, azureService);

				result = string.Format(StringTable.GetString2(529324), 
						tables, failedMessage);
				if (displayResult)
				{
					XtraMessageBox.Show(this, result, 
						TelroNex.PRODUCT_NAME);
				}
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(this, 
						string.Format(StringTable.GetString2(534245), 
						tables, failedMessage, ex.Message), 
						TelroNex.PRODUCT_NAME);
			}
		}

		/// <summary>
		/// Zips each of five fixed subfolders of the portal tables folder into its own archive in a
		/// backup folder under SourceFolder, creating that folder if needed. A subfolder that does
		/// not exist is skipped without error. An existing archive is deleted first because
		/// ZipFile.CreateFromDirectory throws IOException when the destination file exists. On
		/// success result names the backup folder. The first exception stops the remaining folders,
		/// and result then holds the error text that is also shown to the user.
		/// </summary>
		private void CompressFolders(out string result)
		{
			result = string.Empty;
			try
			{
				string portalTables = Path.Combine(SourceFolder.Text, 
						StringTable.GetString2(534466));
				string backupTablesFolder = Path.Combine(SourceFolder.Text, 
						StringTable.GetString2(534415));
				if (!Directory.Exists(backupTablesFolder))
				{
					Directory.CreateDirectory(backupTablesFolder);
				}
				
				string tablesFolder = Path.Combine(portalTables, 
						StringTable.GetString2(532751));
				string tableFileName = Path.Combine(backupTablesFolder, 
						StringTable.GetString2(540384));
				if (Directory.Exists(tablesFolder))
				{
					if (File.Exists(tableFileName))
					{
						File.Delete(tableFileName);
					}
					// With includeBaseDirectory false, the folder's contents go at the archive
					// root rather than under a top-level folder named after it.
					ZipFile.CreateFromDirectory(tablesFolder, tableFileName, 
						CompressionLevel.Optimal, false);
				}

				// The same check, delete and zip sequence repeats for each remaining pair of
				// subfolder and archive name.
				tablesFolder = Path.Combine(portalTables, 
						StringTable.GetString2(540317));
				tableFileName = Path.Combine(backupTablesFolder, 
						StringTable.GetString2(540292));
				if (Directory.Exists(tablesFolder))
				{
					if (File.Exists(tableFileName))
					{
						File.Delete(tableFileName);
					}
					ZipFile.CreateFromDirectory(tablesFolder, tableFileName, 
						CompressionLevel.Optimal, false);
				}

				tablesFolder = Path.Combine(portalTables, 
						StringTable.GetString2(540259));
				tableFileName = Path.Combine(backupTablesFolder, 
						StringTable.GetString2(540205));
				if (Directory.Exists(tablesFolder))
				{
					if (File.Exists(tableFileName))
					{
						File.Delete(tableFileName);
					}
					ZipFile.CreateFromDirectory(tablesFolder, tableFileName, 
						CompressionLevel.Optimal, false);
				}

				tablesFolder = Path.Combine(portalTables, 
						StringTable.GetString2(540178));
				tableFileName = Path.Combine(backupTablesFolder, 
						StringTable.GetString2(540650));
				if (Directory.Exists(tablesFolder))
				{
					if (File.Exists(tableFileName))
					{
						File.Delete(tableFileName);
					}
					ZipFile.CreateFromDirectory(tablesFolder, tableFileName, 
						CompressionLevel.Optimal, false);
				}

				tablesFolder = Path.Combine(portalTables, 
						StringTable.GetString2(540618));
				tableFileName = Path.Combine(backupTablesFolder, 
						StringTable.GetString2(540524));
				if (Directory.Exists(tablesFolder))
				{
					if (File.Exists(tableFileName))
					{
						File.Delete(tableFileName);
					}
					ZipFile.CreateFromDirectory(tablesFolder, tableFileName, 
						CompressionLevel.Optimal, false);
				}

				result = string.Format(StringTable.GetString2(540492), 
						backupTablesFolder);
			}
			catch (System.Exception ex)
			{
				result = string.Format(StringTable.GetString2(539865), 
						ex.Message);
				XtraMessageBox.Show(this, result, TelroNex.PRODUCT_NAME);
			}
		}

		/// <summary>
		/// Passes the database, server and portal values from the form to CopyCommonFiles, which
		/// fills source through the ref parameter. Each entry is then written to trace output, and
		/// the root folder is shown in a message box.
		/// </summary>
		private void ApplyFolderFiles(string rootFolder, bool azureService)
		{
			List<string>? source = null;

			CopyCommonFiles(rootFolder, 
				DatabaseHost.Text, DatabaseCatalog.Text, 
				DatabaseUser.Text, DatabasePassword.Text, 
				DatabaseServer.Text, DatabaseName.Text, 
				ServerUrl.Text, azureService, userNameEdit.Text, 
				ref source);
			
			foreach (string file in source)
			{
				Trace.WriteLine(file);
			}
			XtraMessageBox.Show(this, rootFolder, TelroNex.PRODUCT_NAME);
		}

		/// <summary>
		/// Points the config and index files under rootFolder at the API and portal URLs. With
		/// azureService set and passwordEdit non-empty, the API URL is the passwordEdit text run
		/// through SubstringRemoveAfterLast with '/' plus a fixed suffix, and the index base tag
		/// gets a fixed value. With azureService set and passwordEdit empty, neither file is
		/// touched. Otherwise, blank portal or API URLs are derived from the server URL. If the
		/// settings file exists, a placeholder in it is replaced with the server URL's host and
		/// port.
		/// </summary>
		private void WritePortalFiles(string rootFolder, bool azureService)
		{
			string serverUrl = ServerUrl.Text.Trim();
			string configFile = Path.Combine(rootFolder, 
				StringTable.GetString2(539693));
			string settingsFile = Path.Combine(rootFolder, 
				StringTable.GetString2(538413));
			string customerSiteUrl = urlEdit.Text.Trim();

			if (azureService)
			{
				if (!string.IsNullOrEmpty(passwordEdit.Text))
				{
					string apiUrl = StringUtils.SubstringRemoveAfterLast(passwordEdit.Text, '/');
					apiUrl = string.Concat(apiUrl, StringTable.GetString2(537675));
					ApplyEndpointUrls(configFile, apiUrl, userNameEdit.Text, customerSiteUrl);
					string indexFile = Path.Combine(rootFolder, 
						StringTable.GetString2(537787));
					ReplaceBaseTagInFile(indexFile, StringTable.GetString2(538383));
				}
			}
			else
			{
				string apiUrl = passwordEdit.Text;
				string portalUrl = userNameEdit.Text;
				if (string.IsNullOrEmpty(portalUrl))
				{
					// The derived URL is the server URL with one fixed substring replaced. new Uri
					// below throws UriFormatException if the result is not an absolute URI, and
					// because this method has no handler, the exception reaches the caller.
					portalUrl = serverUrl.Replace(StringTable.GetString2(537607), 
						StringTable.GetString2(537954));
				}
				if (string.IsNullOrEmpty(apiUrl))
				{
					apiUrl = serverUrl.Replace(StringTable.GetString2(537607), 
						StringTable.GetString2(548419));
				}
				Uri portalUri = new Uri(portalUrl);
				string indexFile = Path.Combine(rootFolder, 
					StringTable.GetString2(537787));
				ReplaceBaseTagInFile(indexFile, 
					string.Concat(portalUri.ToString(), StringTable.GetString2(538383)));
				ApplyEndpointUrls(configFile, apiUrl, portalUrl, customerSiteUrl);
			}
			if (File.Exists(settingsFile))
			{
				// For a URL without an explicit port, Uri.Port gives the scheme default. For
				// example, an https URL yields 443, so the placeholder becomes the host, a fixed
				// separator and 443.
				Uri uri = new Uri(ServerUrl.Text);
				string content = File.ReadAllText(settingsFile, Encoding.UTF8);
				content = content.Replace(StringTable.GetString2(547684), 
					string.Concat(uri.Host, StringTable.GetString2(547006), uri.Port));
				File.WriteAllText(settingsFile, content, Encoding.UTF8);
			}
		}

		/// <summary>
		/// Updates each settings file under rootFolder that exists and skips the others. The JSON
		/// sections, web app settings and connection strings get the database server and name, the
		/// secret key, a provider value chosen by whether ConfigUtils reports an MS Access
		/// database, and the azureService flag. One settings dictionary is reused across the files
		/// and grows as it goes, so a key added for one file is also written to every later one.
		/// Any exception stops the remaining files and is shown in a message box naming rootFolder.
		/// </summary>
		private void WriteDatabaseSettings(string rootFolder, bool azureService)
		{
			try
			{
				string appSettingsFile = Path.Combine(rootFolder, 
					StringTable.GetString2(546839));
				string apiSettingsFile = Path.Combine(rootFolder, 
					StringTable.GetString2(547291));
				string serviceSettingsFile = Path.Combine(rootFolder, 
					StringTable.GetString2(546800));
				string hostSettingsFile = Path.Combine(rootFolder, 
					StringTable.GetString2(546608));
				string tagSettingsFile = Path.Combine(rootFolder, 
					StringTable.GetString2(546587));
				string portalSettingsFile = Path.Combine(rootFolder, 
					StringTable.GetString2(546032));

				IsMiscPT.DbType dbType = IsMiscPT.DbType.SqlServer;
				if (ConfigUtils.IsMsAccessDatabase(this))
				{
					dbType = IsMiscPT.DbType.MsAccess;
				}

				// Both collections are reused for each file, and connectionNames is cleared after
				// each use so names do not pile up across files. The capacities are only initial
				// sizes; the dictionary grows past two.
				List<string> connectionNames = new List<string>(2);
				Dictionary<string, string> settings = new Dictionary<string, string>(2);
				settings.Add(StringTable.GetString2(545996), DatabaseServer.Text);
				settings.Add(StringTable.GetString2(545975), DatabaseName.Text);
				settings.Add(StringTable.GetString2(545946), secretKeyEdit.Text);
				if (dbType == IsMiscPT.DbType.MsAccess)
				{
					settings.Add(StringTable.GetString2(545932), 
						StringTable.GetString2(545926));
				}
				else
				{
					settings.Add(StringTable.GetString2(545932), 
						StringTable.GetString2(545919));
				}
				// bool.ToString gives "True" or "False".
				settings.Add(StringTable.GetString2(545907), azureService.ToString());

				if (File.Exists(appSettingsFile))
				{
					// The first section is written without the server URL. That key is then added
					// for a second section and removed again so later files do not get it.
					ConfigUtils.UpdateJsonSection(appSettingsFile, 
						StringTable.GetString2(545446), settings);
					settings.Add(StringTable.GetString2(545330), ServerUrl.Text);
					ConfigUtils.UpdateJsonSection(appSettingsFile, 
						StringTable.GetString2(545781), settings);
					settings.Remove(StringTable.GetString2(545330));
					connectionNames.Add(StringTable.GetString2(545388));
					connectionNames.Add(StringTable.GetString2(545315));
					// Both listed connection names get the same host, catalog, user and password.
					IsMiscPT.UpdateConnectionString(appSettingsFile, dbType, 
						DatabaseHost.Text, DatabaseCatalog.Text, 
						DatabaseUser.Text, DatabasePassword.Text, 
						connectionNames, true, true);
					connectionNames.Clear();
				}

				if (File.Exists(apiSettingsFile))
				{
					// Dictionary.Add throws ArgumentException on a duplicate key. This key stays
					// in the dictionary once this block has run, so the later blocks check for it
					// before adding it.
					settings.Add(StringTable.GetString2(545717), ServerUrl.Text);
					connectionNames.Add(StringTable.GetString2(545388));
					connectionNames.Add(StringTable.GetString2(545315));
					IsMiscPT.UpdateConnectionString(apiSettingsFile, dbType, 
						DatabaseHost.Text, DatabaseCatalog.Text, 
						DatabaseUser.Text, DatabasePassword.Text, 
						connectionNames, true, true);
					connectionNames.Clear();
					IsMiscPT.UpdateWebAppSettings(apiSettingsFile, settings);
				}

				if (File.Exists(serviceSettingsFile))
				{
					// TryGetValue yields null when the key is absent, so the key is added only if
					// the API settings block did not already add it. For example, when the API
					// settings file exists, this file reuses the value already stored there.
					if ((settings.TryGetValue(StringTable.GetString2(545717), out var v345) ? v345 : null) == null)
					{
						settings.Add(StringTable.GetString2(545717), ServerUrl.Text);
					}
					ConfigUtils.UpdateJsonSection(serviceSettingsFile, 
						StringTable.GetString2(551528), settings);
					// This file and the portal settings file get a third connection name on top of
					// the two used above.
					connectionNames.Add(StringTable.GetString2(554632));
					connectionNames.Add(StringTable.GetString2(545388));
					connectionNames.Add(StringTable.GetString2(545315));
					IsMiscPT.UpdateConnectionString(serviceSettingsFile, dbType, 
						DatabaseHost.Text, DatabaseCatalog.Text, 
						DatabaseUser.Text, DatabasePassword.Text, 
						connectionNames, true, true);
					connectionNames.Clear();
				}

				if (File.Exists(portalSettingsFile))
				{
					if ((settings.TryGetValue(StringTable.GetString2(545717), out var v363) ? v363 : null) == null)
					{
						settings.Add(StringTable.GetString2(545717), ServerUrl.Text);
					}
					if (!string.IsNullOrEmpty(userNameEdit.Text))
					{
						Uri portalUri = new Uri(userNameEdit.Text);
						settings.Add(StringTable.GetString2(554925), 
							portalUri.GetLeftPart(UriPartial.Authority));
					}
					IsMiscPT.UpdateWebAppSettings(portalSettingsFile, settings);
					connectionNames.Add(StringTable.GetString2(554632));
					connectionNames.Add(StringTable.GetString2(545388));
					connectionNames.Add(StringTable.GetString2(545315));
					IsMiscPT.UpdateConnectionString(portalSettingsFile, dbType, 
						DatabaseHost.Text, DatabaseCatalog.Text, 
						DatabaseUser.Text, DatabasePassword.Text, 
						connectionNames, true, true);
					connectionNames.Clear();

					// Repeats the URL logic of WritePortalFiles with a different set of file,
					// suffix and replacement strings. Here the non-Azure base tag is the bare
					// portal URI with nothing appended, and the customer site URL comes straight
					// from urlEdit without trimming.
					string serverUrl = ServerUrl.Text.Trim();
					string configFile = Path.Combine(rootFolder, 
						StringTable.GetString2(554844));
					if (azureService)
					{
						if (!string.IsNullOrEmpty(passwordEdit.Text))
						{
							string apiUrl = StringUtils.SubstringRemoveAfterLast(passwordEdit.Text, '/');
							apiUrl = string.Concat(apiUrl, StringTable.GetString2(554775));
							ApplyEndpointUrls(configFile, apiUrl, userNameEdit.Text, urlEdit.Text);
							string indexFile = Path.Combine(rootFolder, 
								StringTable.GetString2(554754));
							ReplaceBaseTagInFile(indexFile, StringTable.GetString2(554178));
						}
					}
					else
					{
						string apiUrl = passwordEdit.Text;
						string portalUrl = userNameEdit.Text;
						if (string.IsNullOrEmpty(portalUrl))
						{
							portalUrl = serverUrl.Replace(StringTable.GetString2(626547), 
								StringTable.GetString2(625908));
						}
						if (string.IsNullOrEmpty(apiUrl))
						{
							apiUrl = serverUrl.Replace(StringTable.GetString2(626547), 
								StringTable.GetString2(625864));
						}
						Uri portalUri = new Uri(portalUrl);
						string indexFile = Path.Combine(rootFolder, 
							StringTable.GetString2(554754));
						ReplaceBaseTagInFile(indexFile, portalUri.ToString());
						ApplyEndpointUrls(configFile, apiUrl, portalUrl, urlEdit.Text);
					}
				}

				if (File.Exists(hostSettingsFile))
				{
					Uri uri = new Uri(ServerUrl.Text);
					string content = File.ReadAllText(hostSettingsFile, Encoding.UTF8);
					content = content.Replace(StringTable.GetString2(625800), 
						string.Concat(uri.Host, StringTable.GetString2(625736), uri.Port));
					File.WriteAllText(hostSettingsFile, content, Encoding.UTF8);
				}

				// Runs even when none of the earlier files existed, because UpdateFileSettings
				// checks for a missing file itself.
				UpdateFileSettings(tagSettingsFile);
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(this, 
					string.Format(StringTable.GetString2(625740), 
					rootFolder, ex.Message), 
					TelroNex.PRODUCT_NAME);
			}
		}

		/// <summary>
		/// Replaces the text from tag up to the first closing marker after it, inclusive, with a
		/// formatted tag; the key argument is not used, the value always comes from proxyPasswordEdit. Content
		/// is returned unchanged if the tag or marker is missing.
		/// </summary>
		private string ReplaceTagContent(string content, 
				string tag, string key)
		{
			// Only the first occurrence of the tag is handled, and the closing marker is searched
			// from just past the tag. The removal length end - position + 1 includes the character
			// at end. For example, a tag at 10 of length 5 with the marker at 20 removes 11
			// characters, indices 10 through 20.
			int position = content.IndexOf(tag);
			if (position != -1)
			{
				int end = content.IndexOf(StringTable.GetString2(634789), 
					position + tag.Length);
				if (end != -1)
				{
					content = content.Remove(position, end - position + 1);
					content = content.Insert(position, 
						string.Format(StringTable.GetString2(634771), 
						tag, proxyPasswordEdit.Text));
				}
			}
			return content;
		}

		/// <summary>
		/// Runs ReplaceTagContent for two tags in order, each getting the proxyPasswordEdit value,
		/// and writes the file back only if it exists. A tag missing from the content leaves that
		/// part unchanged.
		/// </summary>
		private void UpdateFileSettings(string file)
		{
			if (File.Exists(file))
			{
				string content = File.ReadAllText(file, Encoding.UTF8);
				string tag = StringTable.GetString2(633269);
				content = ReplaceTagContent(content, tag, proxyPasswordEdit.Text);
				string secondTag = StringTable.GetString2(633249);
				content = ReplaceTagContent(content, secondTag, proxyPasswordEdit.Text);
				File.WriteAllText(file, content, Encoding.UTF8);
			}
		}

		/// <summary>
		/// Replaces the text from a base tag up to a closing marker with a formatted tag that
		/// carries baseTagValue. It tries the first marker and falls back to the second. Unlike
		/// ReplaceTagContent, the removal length is end - position, so the marker itself is kept.
		/// Failures go only to trace output, and the file is rewritten even when the tag is absent.
		/// </summary>
		private void ReplaceBaseTagInFile(string file, string baseTagValue)
		{
			if (File.Exists(file))
			{
				try
				{
					string content = File.ReadAllText(file, Encoding.UTF8);
					string tag = StringTable.GetString2(633190);
					int position = content.IndexOf(tag, 0);
					if (position != -1)
					{
						int end = content.IndexOf(StringTable.GetString2(631327), position);
						if (end == -1)
						{
							end = content.IndexOf(StringTable.GetString2(631764), position);
						}
						content = content.Remove(position, end - position);
						content = content.Insert(position, 
							string.Format(StringTable.GetString2(631766), baseTagValue));
					}
					File.WriteAllText(file, content, Encoding.UTF8);
				}
				catch (System.Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Rewrites one config file. The span from a tag name through a later delimiter is replaced
		/// by a formatted entry holding the API endpoint. Named app settings are then set to the
		/// portal URL, to the customer site URL with fixed suffixes, and to the client ID, secret
		/// and tenant values. Empty optional fields leave their existing settings untouched. The
		/// write is the last step, so any exception, which goes to trace output, leaves the file as
		/// it was.
		/// </summary>
		private void ApplyEndpointUrls(string file, string apiEndPpoint, 
			string portalAppUrl, string customerSiteUrl)
		{
			if (File.Exists(file))
			{
				try
				{
					string content = File.ReadAllText(file, Encoding.UTF8);
					string tagName = StringTable.GetString2(631711);
					int position = content.IndexOf(tagName, 0);
					if (position != -1)
					{
						// The same delimiter is searched twice: first after the tag, then after
						// that first hit. The removal runs through the second hit inclusive. For
						// example, a tag at 0 with hits at 12 and 40 removes 41 characters.
						int endOffset = content.IndexOf(StringTable.GetString2(631037), 
							position + tagName.Length);
						int end = content.IndexOf(StringTable.GetString2(631037), 
							endOffset + 1);
						content = content.Remove(position, end - position + 1);
						content = content.Insert(position, 
							string.Format(StringTable.GetString2(631039), apiEndPpoint));
					}
					// Both settings get the same portal URL.
					content = ConfigUtils.UpdateWebConfigAppSetting(content, 
						StringTable.GetString2(630985), portalAppUrl);
					content = ConfigUtils.UpdateWebConfigAppSetting(content, 
						StringTable.GetString2(630969), portalAppUrl);
					if (!string.IsNullOrEmpty(customerSiteUrl))
					{
						// TrimEnd('/') strips every trailing slash so each suffix is joined
						// directly to the URL without them.
						string appTagName = string.Concat(customerSiteUrl.TrimEnd('/'), 
							StringTable.GetString2(630889));
						string downloadsUrl = string.Concat(customerSiteUrl.TrimEnd('/'), 
							StringTable.GetString2(631133));
						content = ConfigUtils.UpdateWebConfigAppSetting(content, 
							StringTable.GetString2(631052), appTagName);
						content = ConfigUtils.UpdateWebConfigAppSetting(content, 
							StringTable.GetString2(638719), downloadsUrl);
					}
					BuildLicense();
					string googleClientID = txtGoogleClientID.Text;
					if (!string.IsNullOrEmpty(googleClientID))
					{
						content = ConfigUtils.UpdateWebConfigAppSetting(content, 
							StringTable.GetString2(638323), googleClientID);
					}
					string clientSecret = ClientSecret.Text;
					if (!string.IsNullOrEmpty(clientSecret))
					{
						content = ConfigUtils.UpdateWebConfigAppSetting(content, 
							StringTable.GetString2(638230), clientSecret);
					}
					string settingValue = clientTenantEdit.Text;
					if (!string.IsNullOrEmpty(settingValue))
					{
						content = ConfigUtils.UpdateWebConfigAppSetting(content, 
							StringTable.GetString2(637686), settingValue);
					}
					File.WriteAllText(file, content, Encoding.UTF8);
				}
				catch (System.Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Builds a license through BuildLicense and asks it for a server property by category and
		/// name, passing an empty string as the first argument. The memo output is discarded.
		/// </summary>
		private string GetLicenseProperty(string category, string property)
		{
			QlmLicenseLib.QlmLicense license = BuildLicense();
			string memoField = string.Empty;
			return license.GetServerProperty(string.Empty, 
				category, property, out memoField);
		}
	}
}

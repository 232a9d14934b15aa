/*
 * Runs database repair and upgrade actions for the options form, copies a profile's default files
 * into the user directory, and moves settings between the form's editors and a WebServiceProfile.
 * RunRepair and ApplyChanges each start an upgrade for the main URL and, when one is given, the
 * disaster recovery URL. They gather result items or exception messages into one ResultsFrm and
 * show it in every case. LoadSelectedProfile first saves the editors into the current profile
 * through ApplyFormToProfile, then switches currentProfile to the combo's selection and fills the
 * editors with LoadProfileValues. LoadProfileValues fills in missing file paths and folders by
 * copying defaults, and uses settingsChanged to record whether the profile now differs from what
 * was loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using QlmServerUtils;
using QlmLicenseLib;
using System.Diagnostics.Eventing.Reader;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;

using PelreBex;
using System.Numerics;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.Utils;
using Microsoft.Web.WebView2.Core;

namespace QlmWeb
{
   public partial class OptionsWebServiceFrm : XtraForm
   {
      private void RunRepair(object sender, EventArgs e)
      {
         // The results form is created before the try so that the success path and the exception
         // path add items to the same form.
         ResultsFrm resultsFrm = new ResultsFrm();

         try
         { 
            // The wait cursor is restored in the finally block, so an exception cannot leave it
            // set.
            Cursor = Cursors.WaitCursor;
   
            // If the selected item is not an ERepairOptions the cast throws, and the catch below
            // turns that into an error item.
            ERepairOptions      repairOptions           = (ERepairOptions)repairOptionsCombo.SelectedItem;

            // Both URLs go into one call; the disaster recovery URL may be empty.
            var                 resultDataMgr           = webUtils.UpgradeDbSchema(ServerUrl.Text, disasterRecoveryUrlEdit.Text, repairOptions);

            resultsFrm.ResultDataMgr.MergeItems(resultDataMgr);

         }
         catch (Exception exc)
         {
            // The exception message becomes a single Error item, so the dialog still opens with an
            // explanation.
            resultsFrm.ResultDataMgr.AddItem(exc.Message, QlmLicenseLib.ResultData.EItemType.Error);
         }
         finally
         {
            Cursor  = Cursors.Default;
         }

         // Shown modally with this form as owner, after the finally block has reset the cursor.
         resultsFrm.ShowDialog(this);

         return;
      }


      private void ApplyChanges(object sender, EventArgs e)
      {
         ResultsFrm              resultsFrm              = new ResultsFrm();
         // Passed by ref to both ParseAllResults calls, and set to true when an exception is
         // caught.
         bool                    bHasError               = false;
         ERepairOptions          option;
         string                  strErrors;
         string                  strResult;
         string                  strDrResult;
         QlmLicenseLib.ResultDataMgr   resultDataMgr;


         try
         { 
            Cursor = Cursors.WaitCursor;

            option            = (ERepairOptions)repairOptionsCombo.SelectedItem;
            strErrors         = string.Empty;
            // Error text from the main upgrade comes back through strErrors by ref; the returned
            // string is the raw result text that is parsed below.
            strResult         = webUtils.DataConnection.UpgradeDatabase(ServerUrl.Text, option, ref strErrors);
            strDrResult       = string.Empty;

            // The disaster recovery upgrade runs only when its URL is non-empty. Its errors are
            // appended directly to the main ones with no separator, so "A" and "B" become "AB".
            if (!string.IsNullOrEmpty(disasterRecoveryUrlEdit.Text))
            {
               string   strDrErrors    = string.Empty;
               strDrResult             = webUtils.DataConnection.UpgradeDatabase(disasterRecoveryUrlEdit.Text, option, ref strDrErrors);
               strErrors               = string.Concat(strErrors, strDrErrors);
            }

            // The combined error text is added as one Error item, and only when there is any.
            if (0 < strErrors.Length)
            {
               resultsFrm.ResultDataMgr.AddItem(strErrors, QlmLicenseLib.ResultData.EItemType.Error);
            }

            string   strInfo        = string.Empty;
            // strInfo is an out value and is overwritten again by the second parse.
            resultDataMgr           = QlmLicense.ParseAllResults(strResult, StringTable.GetString2(467338), string.Empty, out strInfo, ref bHasError);

            // The second parse and merge run only when the disaster recovery upgrade returned
            // text; it uses a different string-table entry from the first parse.
            if (!string.IsNullOrEmpty(strDrResult))
            {
               QlmLicenseLib.ResultDataMgr   drResultDataMgr   = QlmLicense.ParseAllResults(strResult, StringTable.GetString2(467272), string.Empty, out strInfo, ref bHasError);
               resultDataMgr.MergeItems(drResultDataMgr);
            }

            resultsFrm.ResultDataMgr.MergeItems(resultDataMgr);
            // The raw main result text is written to the event log as well as shown.
            TelroNex.m_evtLog.WriteInformation(strResult);
         }
         catch (Exception exc)
         {
            bHasError         = true;
            resultsFrm.ResultDataMgr.AddItem(exc.Message, QlmLicenseLib.ResultData.EItemType.Error);
         }
         finally
         {
            Cursor = Cursors.Default;
         }

         resultsFrm.ShowDialog(this);
      }


      private void CopyDefaultProfileFiles(QlmServerUtils.WebServiceProfile webProfile)
      {
         // Builds the products file name as a string-table prefix, then the profile name passed
         // through StrUtils.ReplaceChars with the invalid file-name characters and '_', then a
         // string-table suffix.
         string strFolderName = string.Concat(StringTable.GetString2(474791), StrUtils.ReplaceChars(webProfile.Name, Path.GetInvalidFileNameChars(), '_'), StringTable.GetString2(474705));

         // ProductsFile is set to the user-directory path even when the copy below cannot happen.
         webProfile.ProductsFile = Path.Combine(TelroNex.UserDir, strFolderName);

         // An existing file is left as it is. File.Copy is called without overwrite, so only
         // missing files get the install default.
         if (!File.Exists(webProfile.ProductsFile))
         {
            string   sourceFolder    = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(474710));
            // A missing install source produces an error box, and ProductsFile keeps pointing at a
            // file that does not exist.
            if (File.Exists(sourceFolder))
               File.Copy(sourceFolder, webProfile.ProductsFile);
            else
               XtraMessageBox.Show(this, string.Format(StringTable.GetString2(474681), sourceFolder), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         // Same pattern as the products file, with a different prefix, for QueriesFile.
         string strFolderNameFiles = string.Concat(StringTable.GetString2(473260), StrUtils.ReplaceChars(webProfile.Name, Path.GetInvalidFileNameChars(), '_'), StringTable.GetString2(474705));

         webProfile.QueriesFile = Path.Combine(TelroNex.UserDir, strFolderNameFiles);

         if (!File.Exists(webProfile.QueriesFile))
         {
            string   strSourceFolder      = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(473235));
            if (File.Exists(strSourceFolder))
               File.Copy(strSourceFolder, webProfile.QueriesFile);
            else
               XtraMessageBox.Show(this, string.Format(StringTable.GetString2(474681), strSourceFolder), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         // The email templates folder is prepared after both files.
         CopyServiceFiles(webProfile);
      }

      private void CopyServiceFiles(QlmServerUtils.WebServiceProfile webProfile)
      {
         string sourceFolder = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(473200));

         // The destination folder under the user directory is a string-table prefix followed by
         // the processed profile name.
         webProfile.EmailTemplatesFolder = Path.Combine(TelroNex.UserDir, string.Concat(StringTable.GetString2(473137), StrUtils.ReplaceChars(webProfile.Name, Path.GetInvalidFileNameChars(), '_')));

         // A failure to create the folder is swallowed, so the copying below still runs against a
         // folder that may be missing.
         if (!Directory.Exists(webProfile.EmailTemplatesFolder))
         {
            try
            {
               Directory.CreateDirectory(webProfile.EmailTemplatesFolder);
            }
            catch
            {
            }
         }

         // Nothing is copied when the install source folder is absent.
         if (Directory.Exists(sourceFolder))
         {
            // Directory.GetFiles lists only top-level files; subfolders of the source are not
            // visited.
            string[] files = Directory.GetFiles(sourceFolder);

            for (int index = 0; index < files.Length; index++)
            {
               string file = files[index];
               // Each file is handed to RelocateUserFile by name, together with the source and
               // destination folders.
               webUtils.RelocateUserFile(Path.GetFileName(file), sourceFolder, webProfile.EmailTemplatesFolder);
            }
         }
      }

      private void CopyInstallFiles(QlmServerUtils.WebServiceProfile webProfile)
      {
         try
         {
            // The path is checked with File.Exists, so despite the variable name it names a file.
            string sourceFolder = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(482333));

            if (File.Exists(sourceFolder))
            {
               // Copies only into a missing target. A null ProductsFile makes File.Exists false
               // and File.Copy throw, which the inner catch reports in a message box.
               if (!File.Exists(webProfile.ProductsFile))
               {
                  try
                  {
                     File.Copy(sourceFolder, webProfile.ProductsFile);
                  }
                  catch (Exception copyExc)
                  {
                     // The message is formatted with the source path, the target path and the
                     // exception text.
                     string strMessage = string.Format(StringTable.GetString2(485649), sourceFolder, webProfile.ProductsFile, copyExc.Message);
                     XtraMessageBox.Show(this, strMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
               }
            }

            // Same steps for QueriesFile with a different install source file.
            sourceFolder = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(566020));

            if (File.Exists(sourceFolder))
            {
               if (!File.Exists(webProfile.QueriesFile))
               {
                  try
                  {
                     File.Copy(sourceFolder, webProfile.QueriesFile);
                  }
                  catch (Exception copyExc)
                  {
                     string strMessage = string.Format(StringTable.GetString2(485649), sourceFolder, webProfile.QueriesFile, copyExc.Message);
                     XtraMessageBox.Show(this, strMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
               }
            }
         }
         catch (Exception exc)
         {
            // Any exception outside the per-file copies is written to the event log with id 105
            // instead of being shown.
            TelroNex.m_evtLog.WriteException(exc, 105, StringTable.GetString2(565468));
         }
      }

      
      private void OnLayoutChanged(object sender, EventArgs e)
      {

      }

      private void OnValidatedHandler(object sender, EventArgs e)
      {

      }

      private void OnFormClosing(object sender, EventArgs e)
      {
      
      }

      private void LoadSelectedProfile(object sender, EventArgs e)
      {
         try
         {
            // Order matters: the editors must be saved into the old profile before currentProfile
            // is replaced. Otherwise the edits would be lost or written into the newly selected
            // profile. With no current profile this call writes nothing.
            ApplyFormToProfile(currentProfile);

            currentProfile = (QlmServerUtils.WebServiceProfile)licenseComboBox.SelectedItem;

            // An empty selection leaves the editors showing the previous profile's values.
            if (currentProfile != null)
               LoadProfileValues(currentProfile);
         }
         catch
         {

         }
      }

      private bool ApplyFormToProfile(QlmServerUtils.WebServiceProfile p)
      {
         // Assigned only inside the write path.
         WebAuthOption authOption = default;
         // Form values are written to the profile only when settingsChanged is set; otherwise only the final
         // call runs.
         if (settingsChanged)
         {
            if (p != null)
            {
               p.Url = ServerUrl.Text.Trim();
               p.DisasterRecoveryUrl = disasterRecoveryUrlEdit.Text.Trim();

               // The two-way site selector is stored as a bool: the active site maps to true,
               // anything else to false.
               if ((SelectedSite)siteSelector.EditValue == SelectedSite.ActiveSite)
                  p.UsePrimarySite = true;
               else
                  p.UsePrimarySite = false;

               QlmServerUtils.QlmDbUtils.SqlSettings sqlSettings  = p.SQLSettings;

               string   strDbEngine       = dbEngineCombo.Text;
               p.DbEngine = strDbEngine;
               sqlSettings.dbEngine       = strDbEngine;

               p.DbServer = DatabaseServer.Text.Trim();
               p.DbName = DatabaseName.Text.Trim();
               p.AdminEncryptionKey = adminKeyEdit.Text.Trim();
               p.CommunicationEncryptionKey = DatabaseServer.Text.Trim();
               p.ProductsFile = displayNameEdit.Text;
               p.QueriesFile = profileDirEdit.Text;
               // DbServer and DbName were assigned above from other editors; these assignments
               // replace them, so the host and catalog editors decide the final values.
               p.DbServer = DatabaseHost.Text.Trim();
               p.DbName = DatabaseCatalog.Text.Trim();
               p.DbUser = DatabaseUser.Text.Trim();
               p.DbPassword = DatabasePassword.Text.Trim();
               p.CustomerPortalAPIUrl = passwordEdit.Text.Trim();
               p.CustomerPortalAppUrl = userNameEdit.Text.Trim();
               p.CustomerSiteUrl = urlEdit.Text.Trim();
               p.GoogleClientID = txtGoogleClientID.Text.Trim();
               p.FacebookAppID = ClientSecret.Text.Trim();
               p.AzureClientID = clientTenantEdit.Text.Trim();
               p.EmailTemplatesFolder = profileInfoEdit.Text.Trim();
               p.RecaptchaSecretKey = authEdit1.Text;
               p.RecaptchaSiteKey = proxyPasswordEdit.Text;
               // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the
               // even number: 7.5 becomes 8 and 2.5 becomes 2.
               p.DeleteLogsAfterXDays = Convert.ToInt32(portSpin.Value);
               p.DataEncryptionKey = secretKeyEdit.Text.Trim();

               try
               {
                  // Each grid row holds a field name and a value in two columns. The else-if chain
                  // matches each row to at most one setting, and rows with unknown names are
                  // ignored. Convert.ToString turns a null cell into an empty string, so Trim does
                  // not throw.
                  int rowCount = mainGridView.RowCount;

                  for (int i=0; i<rowCount; i++)
                  {
                     string   strFormatField = (Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572156)))).Trim();
                     if (string.Equals(strFormatField, StringTable.GetString2(572133)))
                        p.SQLSettings.sqlDateFieldFormat   = (Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572082)))).Trim();
                     else 
                     if (string.Equals(strFormatField, StringTable.GetString2(576849)))
                        p.SQLSettings.sqlDateTimeFormat    = (Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572082)))).Trim();
                     else
                     if (string.Equals(strFormatField, StringTable.GetString2(576838)))
                        p.SQLSettings.sqlDateValueFormat   = (Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572082)))).Trim();
                     else
                     if (string.Equals(strFormatField, StringTable.GetString2(576232)))
                     {
                        // A case-insensitive substring test on the value picks one of two engine
                        // and quote pairs. Either branch replaces the DbEngine taken from
                        // dbEngineCombo above.
                        if ((Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572082)))).Trim().IndexOf(StringTable.GetString2(576219), StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                           p.SQLSettings.sqlDateQuote         = StringTable.GetString2(574571);
                           p.DbEngine = StringTable.GetString2(581588);
                        }
                        else
                        {
                           p.DbEngine = StringTable.GetString2(581583);
                           p.SQLSettings.sqlDateQuote         = StringTable.GetString2(580706);
                        }
                     }
                     else
                     if (string.Equals(strFormatField, StringTable.GetString2(581065)))
                     {
                        // The -1 starting value is always overwritten by TryParse. The profile
                        // changes only on success: "4" stores 4, while "abc" keeps the earlier
                        // group size.
                        int groupSize = -1;

                        if (int.TryParse(Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572082))), out groupSize))
                           p.LicenseKeyFormatGroupSize = groupSize;
                     }
                     else
                     if (string.Equals(strFormatField, StringTable.GetString2(579174)))
                     {
                        int maxGroupSize = -1;

                        if (int.TryParse(Convert.ToString(mainGridView.GetRowCellValue(i, StringTable.GetString2(572082))), out maxGroupSize))
                           p.LicenseKeyFormatMaxGroupSize = maxGroupSize;
                     }
                  }
               }
               catch
               {
               }

               // The logging level is stored as an int; LoadProfileValues casts it back to
               // ELoggingLevel for the same combo.
               p.LoggingLevel = (int)clientsModeCombo.SelectedItem;

               ApplyPortalLicenses(p);

               authOption     = (WebAuthOption)authComboBox.SelectedItem;

               // Credentials are created when missing, so the assignments below never dereference
               // null.
               if (p.WSCredentials == null)
                  p.WSCredentials = new WebServiceCredentials();

               p.WSCredentials.Authentication = authOption.EnumMember;

               // For any non-anonymous option, the password is looked up by the stored user name.
               // Each link in the chain is checked for null, and the password stays unchanged when
               // no account is found.
               if (authOption.EnumMember != EWebAuthentication.EAnonymous)
               {
                  if (webUtils != null)
                  {
                     if (webUtils.DataConnection != null)
                     {
                        if (webUtils.DataConnection.userAccountsMgr != null)
                        {
                           QlmServerUtils.QlmUserAccount userAccount = webUtils.DataConnection.userAccountsMgr.getAccountInfo(p.WSCredentials.UserName);
                           if (userAccount != null)
                              p.WSCredentials.Password = userAccount.Password;
                        }
                     }
                  }
               }

               p.Enabled = showPasswordCheck2.Checked;
            }
         }

         // The flag is returned even when p is null and nothing was written.
         return settingsChanged;
      }

      private void LoadProfileValues(QlmServerUtils.WebServiceProfile webProfile)
      {
         QlmServerUtils.WebServiceProfile.ELoggingLevel loggingLevel;
         // Keeps the incoming settingsChanged value, which is restored at the end unless a default was filled
         // in below.
         bool bChanged = settingsChanged;

         ServerUrl.Text                = webProfile.Url;
         disasterRecoveryUrlEdit.Text  = webProfile.DisasterRecoveryUrl;

         // This mirrors the bool mapping in ApplyFormToProfile.
         if (webProfile.UsePrimarySite)
            siteSelector.EditValue = SelectedSite.ActiveSite;
         else
            siteSelector.EditValue = SelectedSite.DRSite;

         // A result of -1 is treated as not found and falls back to index 1, which requires the
         // combo to hold at least two items.
         int dbEngineIndex = FindComboItemIndex(webProfile.DbEngine, dbEngineCombo);
         if (dbEngineIndex == -1)
            dbEngineCombo.SelectedIndex = 1;
         else
            dbEngineCombo.SelectedIndex = dbEngineIndex;

         DatabaseServer.Text           = webProfile.CommunicationEncryptionKey;
         DatabaseName.Text             = webProfile.AdminEncryptionKey;
         authEdit1.Text                = webProfile.RecaptchaSecretKey;
         proxyPasswordEdit.Text                     = webProfile.RecaptchaSiteKey;
         DatabaseHost.Text             = webProfile.DbServer;
         DatabaseCatalog.Text          = webProfile.DbName;
         DatabaseUser.Text             = webProfile.DbUser;
         DatabasePassword.Text         = webProfile.DbPassword;
         passwordEdit.Text                     = webProfile.CustomerPortalAPIUrl;
         userNameEdit.Text                     = webProfile.CustomerPortalAppUrl;
         urlEdit.Text                     = webProfile.CustomerSiteUrl;
         txtGoogleClientID.Text        = webProfile.GoogleClientID;
         ClientSecret.Text             = webProfile.FacebookAppID;
         clientTenantEdit.Text                     = webProfile.AzureClientID;
         secretKeyEdit.Text                     = webProfile.DataEncryptionKey;

         // When the display path fails the check, it is made relative to the user directory and
         // settingsChanged is cleared.
         if (!Path.IsPathRooted(webProfile.ProductsFile))
         {
            // A relative name such as "products.xml" becomes that name under TelroNex.UserDir. A
            // null ProductsFile also reaches this line and makes Path.Combine throw.
            webProfile.ProductsFile = Path.Combine(TelroNex.UserDir, webProfile.ProductsFile);
            settingsChanged = false;
         }

         displayNameEdit.Text = webProfile.ProductsFile;

         // CopyProfileFiles is called only when no queries path is stored, and the profile counts
         // as changed only if it reports true.
         if (string.IsNullOrEmpty(webProfile.QueriesFile))
         {
            if (CopyProfileFiles(webProfile))
               bChanged = true;
         }

         profileDirEdit.Text = webProfile.QueriesFile;

         // Install defaults are copied only into whichever of the two target files is missing.
         CopyInstallFiles(webProfile);
         loggingLevel = (QlmServerUtils.WebServiceProfile.ELoggingLevel)webProfile.LoggingLevel;
         clientsModeCombo.SelectedItem = loggingLevel;
         showPasswordCheck2.Checked = webProfile.Enabled;

         // An empty email templates folder is always filled in and marks the profile as changed,
         // whatever the copy achieved.
         if (string.IsNullOrEmpty(webProfile.EmailTemplatesFolder))
         {
            CopyServiceFiles(webProfile);
            bChanged = true;
         }

         profileInfoEdit.Text = webProfile.EmailTemplatesFolder;

         // Convert.ToDecimal moves the stored day count into the spin editor without loss.
         portSpin.Value = Convert.ToDecimal(webProfile.DeleteLogsAfterXDays);
         Text = webProfile.Name;
         SelectAuthentication(webProfile);
         // The final flag is the value on entry, or true if a default was filled in. The clearing
         // done above for a relative products path does not survive this line.
         settingsChanged = bChanged;
         m_bCurLicChanged = false;

         // The database and advanced tabs are hidden in this mode and shown otherwise.
         if (webUtils.IsVirtualMode)
         {
            // Returning here keeps the two lines below from making the tabs visible again.
            databaseTab.PageVisible = false;
            advancedTab.PageVisible = false;
            return;
         }

         databaseTab.PageVisible = true;
         advancedTab.PageVisible = true;
      }
    }
}

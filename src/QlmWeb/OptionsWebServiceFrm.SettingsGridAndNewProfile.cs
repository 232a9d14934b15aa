/*
 * Backs up the app config, reacts to settings edits, switches the database mode between MsAccess
 * and SqlServer, picks an editor for each row of the settings grid, releases portal licenses and
 * creates new web-service profiles. Most edits end in OnSettingsChanged, so the form state is
 * refreshed after each change. The handlers share currentProfile, portalLicenseKeyList and the
 * grids. A new profile is loaded into the grid and controls, and the combo's SelectedIndexChanged
 * handler is kept detached while the profile is selected.
 */
namespace QlmWeb
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using PelreBex;
    using QlmControls;
    using QlmLicenseLib;
    using QlmServerUtils;
    using System;
    using System.Globalization;
    using System.Windows.Forms;

    public partial class OptionsWebServiceFrm : XtraForm
    {

        /// <summary>
        /// Removes the text from the first match of property through the next closing quote, then
        /// inserts a leading space plus property="value" at the same spot. For example, content a
        /// x="1" b with property x and value 2 gives a  x="2" b, with two spaces. If property is
        /// absent, content is returned unchanged.
        /// </summary>
        private string ReplaceSettingValue(string content, string property, string value)
        {
            // IndexOf(string, int) compares with the current culture, not ordinally.
            int position = content.IndexOf(property, 0);
            if (position != -1)
            {
                int openQuote = content.IndexOf("\"", position + property.Length);
                int closeQuote = content.IndexOf("\"", openQuote + 1);
                content = content.Remove(position, closeQuote - position + 1);
                content = content.Insert(position, " " + property + "=\"" + value + "\"");
            }
            return content;
        }

        /// <summary>
        /// The app config is backed up before anything else runs, and OnSettingsChanged runs last
        /// so the form reflects the loaded settings.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Util.BackupAppConfig(this);
            if (Util.IsInternetInstaller(this))
            {
                string message = string.Format(ErrorMsg.ConfigurationsNotSaved);
                XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            OnSettingsChanged(sender, e);
        }

        /// <summary>
        /// Compare with true ignores case, so the result is true when the engine combo text equals
        /// either literal in any casing.
        /// </summary>
        private bool IsConfigIncomplete()
        {
            bool flag = false;
            if (string.Compare(dbEngineCombo.Text, "autnotfound", true) == 0)
            {
                flag = true;
            }
            return (flag || (string.Compare(dbEngineCombo.Text, "httperr:204", true) == 0));
        }

        /// <summary>
        /// The mode is MsAccess only for the internet installer, otherwise SqlServer. The controls
        /// are updated first. Then the first grid row whose trimmed Name is ConnectionString gets
        /// its Value replaced, and the profile's DbEngine and SQL date quote are set to match. If
        /// no row matches, the profile is left as it was. Exceptions are logged and not rethrown.
        /// </summary>
        private void ApplyDatabaseSettings()
        {
            IsMiscPT.DbType type = IsMiscPT.DbType.SqlServer;
            if (Util.IsInternetInstaller(this))
            {
                type = IsMiscPT.DbType.MsAccess;
            }
            if (type == IsMiscPT.DbType.MsAccess)
            {
                apiSecretLabel.Text = "DefaultDB";
                secondaryLabel.Enabled = false;
                DatabaseCatalog.Enabled = false;
                DatabasePassword.Text = string.Empty;
                DatabaseUser.Text = "sa";
            }
            else
            {
                apiSecretLabel.Text = "localhost";
                secondaryLabel.Enabled = true;
                DatabaseCatalog.Enabled = true;
            }
            try
            {
                // The row count is read once, and the loop stops at the first ConnectionString
                // row.
                int count = mainGridView.RowCount;
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToString(mainGridView.GetRowCellValue(i, "Name")).Trim() == "ConnectionString")
                    {
                        if (type == IsMiscPT.DbType.MsAccess)
                        {
                            currentProfile.DbEngine = "MsAccess";
                            // Access date literals are quoted with # and SQL Server ones with a
                            // single quote. The two branches must keep DbEngine and sqlDateQuote
                            // paired.
                            currentProfile.SQLSettings.sqlDateQuote = "#";
                            mainGridView.SetRowCellValue(i, "Value", "DefaultDB");
                        }
                        else
                        {
                            currentProfile.SQLSettings.sqlDateQuote = "'";
                            currentProfile.DbEngine = "SqlServer";
                            mainGridView.SetRowCellValue(i, "Value", "QlmConnectionString");
                        }
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                TelroNex.m_evtLog.WriteException(exception, 135, "Admin.aspx.cs");
            }
        }

        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// A PasswordChar of '\0' turns masking off, so the password shows as plain text while the
        /// check box is checked.
        /// </summary>
        private void MaskPasswordBox(object sender, EventArgs e)
        {
            if (apiEnabledCheck.Checked)
            {
                DatabasePassword.Properties.PasswordChar = '\0';
            }
            else
            {
                DatabasePassword.Properties.PasswordChar = '*';
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // Unboxing to int requires EditValue to hold a boxed int. A null or any other type
            // throws here, before OnSettingsChanged runs.
            currentProfile.LoggingLevel = (int)clientsModeCombo.EditValue;
            OnSettingsChanged(sender, e);
        }

        private void OnLicenseInfoRequested(object sender, EventArgs e)
        {
            QlmLicense license = BuildLicense();
            string qlmVersion, productVersion;
            DateTime productLastUpdate, affiliatesLastUpdate;
            // Nothing is shown when GetServerInfo returns false. On success only the two version
            // strings are shown, one per line.
            if (license.GetServerInfo(ServerUrl.Text, out qlmVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate))
                XtraMessageBox.Show(this, string.Join(Environment.NewLine, qlmVersion, productVersion), TelroNex.PRODUCT_NAME);
        }

        private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The change flag is set before the refresh so OnSettingsChanged sees the edit.
            m_bCurLicChanged = true;
            OnSettingsChanged(sender, e);
        }

        /// <summary>
        /// Only LicenseAttribute cells of data rows get a custom editor. The type-based choice
        /// comes first. The path-name rule may then override it, and the name-based chain below
        /// overrides both. For example, logfolder of type path first gets browseButtonEdit and then
        /// folderButtonRepo. Any failure is logged and the default editor stays.
        /// </summary>
        private void OnCustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            string settingName = string.Empty;
            string settingType = string.Empty;
            try
            {
                if (e.Column.FieldName != "LicenseAttribute")
                {
                    return;
                }
                if (e.RowHandle < 0)
                {
                    return;
                }
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                // The name is lowercased, so the name comparisons below behave the same with or
                // without ignoring case. The type is only trimmed, so a type such as Bool matches
                // none of the branches.
                settingName = Convert.ToString(view.GetRowCellValue(e.RowHandle, view.Columns["Name"])).Trim().ToLower();
                settingType = Convert.ToString(view.GetRowCellValue(e.RowHandle, view.Columns["Type"])).Trim();
                if (settingType == "bool")
                {
                    e.RepositoryItem = enabledCheckRepo;
                }
                else if (settingType == "int")
                {
                    // An int setting whose name contains retry gets the retry spinner, and any
                    // other int setting gets the timeout spinner. For example, maxconnections gets
                    // timeoutSpinRepo here and is then switched to numericSpinRepo by the name
                    // chain.
                    if (settingName.Contains("retry"))
                    {
                        e.RepositoryItem = retrySpinRepo;
                    }
                    else
                    {
                        e.RepositoryItem = timeoutSpinRepo;
                    }
                }
                else if ((settingType == "path") || (settingType == "file"))
                {
                    e.RepositoryItem = browseButtonEdit;
                    e.Column.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                }
                // Any name containing path gets the browse editor whatever its type, except
                // temppath, which keeps the editor chosen above.
                if (settingName.Contains("path"))
                {
                    if (string.Compare(settingName, "temppath", true) != 0)
                    {
                        e.RepositoryItem = browseButtonEdit;
                        e.Column.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    }
                }
                if (settingName == "authentication")
                {
                    e.RepositoryItem = authLookupRepo;
                }
                else if (settingName == "provider")
                {
                    e.RepositoryItem = providerComboRepo;
                }
                else if ((settingName == "required") || (settingName == "usessl"))
                {
                    e.RepositoryItem = yesNoComboRepo;
                }
                else if (settingName == "hashalgorithm")
                {
                    e.RepositoryItem = hashComboRepo;
                }
                else if ((string.Compare(settingName, "password", true) == 0) || (string.Compare(settingName, "adminpassword", true) == 0) || (string.Compare(settingName, "smtppassword", true) == 0))
                {
                    e.RepositoryItem = passwordTextRepo;
                }
                else if ((settingName == "logfolder") || (settingName == "backupfolder") || (settingName == "datafolder") || (settingName == "tempfolder") || (settingName == "uploadfolder") || (settingName == "downloadfolder"))
                {
                    e.RepositoryItem = folderButtonRepo;
                }
                else if (settingName == "email")
                {
                    e.RepositoryItem = emailTextRepo;
                }
                else if (settingName == "loglevel")
                {
                    e.RepositoryItem = logLevelComboRepo;
                }
                else if (settingName == "culture")
                {
                    e.RepositoryItem = cultureComboRepo;
                }
                else if ((settingName == "port") || (settingName == "maxconnections") || (settingName == "pagesize") || (settingName == "cachesize"))
                {
                    e.RepositoryItem = numericSpinRepo;
                }
                else if ((settingName == "notes") || (settingName == "description"))
                {
                    e.RepositoryItem = memoEditRepo;
                }
                else if (settingName == "startdate")
                {
                    e.RepositoryItem = dateEditRepo;
                }
                else if (settingName == "authmethod")
                {
                    e.RepositoryItem = authMethodCombo;
                }
                else if (settingName == "url")
                {
                    e.RepositoryItem = urlButtonRepo;
                }
            }
            catch (Exception exception)
            {
                TelroNex.m_evtLog.WriteException(exception, 125, "OptionsWebServiceFrm.cs");
            }
        }

        /// <summary>
        /// Does nothing when no row is focused or its key is empty. Otherwise the first list entry
        /// with the same activation key is released on the server and removed from the local list.
        /// An error is shown only when the release fails with a non-empty message, and the entry is
        /// removed even then. The grid is refreshed even when nothing matched.
        /// </summary>
        private void RemoveDuplicateLicenses(object sender, EventArgs e)
        {
            ILicenseInfo selectedPortalLicense = (ILicenseInfo)gridView.GetFocusedRow();
            if ((selectedPortalLicense == null) || string.IsNullOrEmpty(selectedPortalLicense.ActivationKey))
            {
                return;
            }
            foreach (ILicenseInfo tmpLic in portalLicenseKeyList)
            {
                if (tmpLic.ActivationKey == selectedPortalLicense.ActivationKey)
                {
                    string error = string.Empty;
                    if (!webUtils.ReleasePortalCAL(currentProfile, tmpLic.ActivationKey, ref error))
                    {
                        if (!string.IsNullOrEmpty(error))
                        {
                            XtraMessageBox.Show(this, error, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The break right after Remove ends the foreach, so enumeration does not
                    // continue over the changed collection.
                    portalLicenseKeyList.Remove(tmpLic);
                    gridFilterEdit.Text = string.Empty;
                    // The profile's key list is rebuilt from the remaining entries, so the profile
                    // drops the removed key.
                    currentProfile.PortalLicenseKeys = GetAllLicenseKeys();
                    OnSettingsChanged(sender, e);
                    break;
                }
            }
            licenseGrid.RefreshDataSource();
        }

        /// <summary>
        /// The caption and edit permission go to the column at index 1. An exception, for example
        /// when there are fewer than two columns, is logged and the form carries on.
        /// </summary>
        private void EnableLicenseService()
        {
            try
            {
                gridView.Columns[1].Caption = "License Key";
                gridView.Columns[1].OptionsColumn.AllowEdit = true;
            }
            catch (Exception exception)
            {
                TelroNex.m_evtLog.WriteException(exception, 75, "OptionsWebServiceFrm.cs");
            }
        }

        private void OnGridReady(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For each selected data row with a non-null DefaultValue, a resource key is built from
        /// the display name, with spaces made underscores, and the value. For example, Log Level
        /// with 2 gives Log_Level_2. The label ends up with the text for the last such row, and it
        /// gets null when the key is not in the resources.
        /// </summary>
        private void OnGridSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int[] selectedRows = mainGridView.GetSelectedRows();
            // A null culture makes ResourceManager.GetString use the current UI culture.
            CultureInfo culture = null;
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int rowHandle = selectedRows[i];
                if (rowHandle < 0)
                {
                    continue;
                }
                object cellValue = mainGridView.GetRowCellValue(rowHandle, "DefaultValue");
                if (cellValue != null)
                {
                    string valueText = Convert.ToString(cellValue).Trim();
                    string settingName = Convert.ToString(mainGridView.GetRowCellValue(rowHandle, "DisplayName")).Trim();
                    settingName = settingName.Replace(' ', '_');
                    string resourceKey = string.Format("{0}_{1}", settingName, valueText);
                    string helpText = WebResources.ResourceManager.GetString(resourceKey, culture);
                    layoutLabel.Text = helpText;
                }
            }
        }

        private void OnHelpRequested(object sender, EventArgs e)
        {
            // Opens the help page for this form's context id in the default browser.
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(QlmHelp.GetHelpUrl(QlmHelp.HelpContextIds.ID_OptionsWebService), string.Empty, false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        /// <summary>
        /// The form's values are first saved into the current profile so they are kept when the new
        /// one takes over. Nothing else happens unless the name prompt returns OK. The wait cursor
        /// is always restored by the finally block.
        /// </summary>
        private void OnNewProfileItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ApplyFormToProfile(currentProfile);
            PromptNameFrm promptFrm = new PromptNameFrm();
            promptFrm.Name = string.Empty;
            if (promptFrm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    WebServiceProfile profile = new WebServiceProfile();
                    profile.Name = promptFrm.Name.Trim();
                    profile.WSCredentials.Authentication = EWebAuthentication.EAnonymous;
                    profile.Category = "Default";
                    profile.Url = "http://" + System.Net.Dns.GetHostName() + "/LicenseServer";
                    profile.DisasterRecoveryUrl = "http://" + System.Net.Dns.GetHostName() + "/LicenseServer";
                    profile.Url = "http://" + System.Net.Dns.GetHostName() + "/LicenseServer";
                    // Defaults are filled in before the grid is bound, so LoadProfileValues
                    // shows the filled-in values.
                    CopyDefaultProfileFiles(profile);
                    // The grid's data source is cleared before LoadProfileValues fills it from the
                    // new profile.
                    mainGrid.DataSource = null;
                    LoadProfileValues(profile);
                    // The profile is registered with the manager and the combo before it is
                    // selected, so the combo can select it as an existing item.
                    webUtils.WebServiceProfileManager.Add(profile);
                    currentProfile = profile;
                    licenseComboBox.Properties.Items.Add(profile);
                    try
                    {
                        // The handler is detached while the new profile is selected, so
                        // LoadSelectedProfile does not reload the grid that LoadProfileValues
                        // has just filled.
                        licenseComboBox.SelectedIndexChanged -= new EventHandler(LoadSelectedProfile);
                        licenseComboBox.SelectedItem = profile;
                        licenseComboBox.SelectedIndexChanged += new EventHandler(LoadSelectedProfile);
                    }
                    catch
                    {
                    }
                    // The text boxes are filled from the new profile. Both ServerUrl and
                    // webServiceUrlEdit receive its Url.
                    displayNameEdit.Text = profile.Name;
                    profileDirEdit.Text = profile.QueriesFile;
                    hostNameEdit.Text = profile.HostName;
                    ServerUrl.Text = profile.Url;
                    disasterRecoveryUrlEdit.Text = profile.DisasterRecoveryUrl;
                    DatabaseServer.Text = profile.DbServer;
                    DatabaseName.Text = profile.DbName;
                    webServiceUrlEdit.Text = profile.Url;
                    licenseGrid.DataSource = null;
                    gridFilterEdit.Text = "";
                    adminKeyEdit.Text = "";
                    // The portal license list, filter and admin key are emptied, so the new
                    // profile starts with no portal keys.
                    portalLicenseKeyList.Clear();
                    // The config is backed up again once the new profile is in place.
                    Util.BackupAppConfig(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }
    }
}

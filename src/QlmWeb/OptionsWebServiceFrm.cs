/*
 * A DevExpress options form for editing a web-service profile: on Load it fills the lookup lists,
 * loads the current profile into the editors, and shows the profile's portal license keys in a
 * grid. InitializeForm runs the setup in a fixed order: the profile is loaded first, its relative
 * path is resolved, a settings file is created from a template if missing, then the license keys
 * are loaded and the profile is selected in the combo. The form's state lives in shared fields:
 * currentProfile is the profile being edited, and settingsChanged and profilesChanged are dirty
 * flags. portalLicenseKeyList is the same list object bound to the license grid.
 * ConnectToWebService fetches a dataset from a service URL and binds it to the main grid through
 * LoadResultsGrid. Grid layout and window geometry are saved to user settings and restored on the
 * next load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Helpers;

using PelreBex;
using QlmLicenseLib;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private FolderBrowserDialog folderBrowserDialog;
        private ImageCollection statusImages;
        private ImageCollection buttonImages;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit browseButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit urlButtonRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit folderButtonRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit authLookupRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit imageHandlingLookupRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit signatureAlgorithmLookupRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox yesNoComboRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox providerComboRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox logLevelComboRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox hashComboRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cultureComboRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox authMethodCombo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox themeComboRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox emailProviderComboRepo;
        /// <summary>
        /// Created at declaration, unlike the other repository items, which InitializeComponent
        /// creates, so it exists before the constructor body runs.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox addressComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit timeoutSpinRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit retrySpinRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit numericSpinRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit passwordTextRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit emailTextRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit licenseStatusRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEditRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit enabledCheckRepo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateEditRepo;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage generalTab;
        private ComboBoxEdit licenseComboBox;
        private TextEdit displayNameEdit;
        private SimpleButton browseInstallDirButton;
        private TextEdit profileDirEdit;
        private SimpleButton browseSecondaryDirButton;
        private TextEdit ServerUrl;
        private TextEdit disasterRecoveryUrlEdit;
        private ImageComboBoxEdit siteSelector;
        private TextEdit webServiceUrlEdit;
        private TextEdit hostNameEdit;
        private ComboBoxEdit hostNameCombo;
        private ComboBoxEdit clientsModeCombo;
        private TextEdit adminKeyEdit;
        private TextEdit userNameEdit;
        private TextEdit passwordEdit;
        private TextEdit urlEdit;
        private CheckEdit showPasswordCheck;
        private SimpleButton testConnectionButton;
        private SimpleButton refreshButton;
        private DevExpress.XtraTab.XtraTabPage databaseTab;
        private ComboBoxEdit dbEngineCombo;
        private TextEdit DatabaseServer;
        private TextEdit DatabaseHost;
        private TextEdit DatabaseName;
        private TextEdit DatabaseCatalog;
        private TextEdit DatabaseUser;
        private TextEdit DatabasePassword;
        private CheckEdit showSecondPasswordCheck;
        private TextEdit SourceFolder;
        private ComboBoxEdit repairOptionsCombo;
        private SimpleButton repairButton;
        private CheckEdit syncRegistrationCheck;
        private CheckEdit forceUploadCheck;
        private SimpleButton syncProductButton;
        private SimpleButton runSyncButton;
        private LabelControl itemCountLabel;
        private DevExpress.XtraTab.XtraTabPage advancedTab;
        private ComboBoxEdit authComboBox;
        private SimpleButton authSettingsButton;
        private TextEdit authEdit1;
        private TextEdit proxyPasswordEdit;
        private CheckEdit authCheck2;
        private SpinEdit portSpin;
        private TextEdit txtGoogleClientID;
        private TextEdit ClientSecret;
        private TextEdit clientTenantEdit;
        private TextEdit profileInfoEdit;
        private TextEdit secretKeyEdit;
        private CheckEdit showAuthKeyCheck;
        private CheckEdit showTokenCheck;
        private CheckEdit showPasswordCheck2;
        private CheckEdit apiEnabledCheck;
        private LabelControl apiSecretLabel;
        private LabelControl secondaryLabel;
        private LabelControl layoutLabel;
        private DevExpress.XtraGrid.GridControl mainGrid;
        private DevExpress.XtraTab.XtraTabPage licenseTab;
        private TextEdit gridFilterEdit;
        private CheckEdit matchAllCheck;
        private LabelControl licenseExpiryLabel;
        private DevExpress.XtraGrid.GridControl licenseGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private SimpleButton applyButton;
        private SimpleButton closeButton;
        private SimpleButton okButton;
        /// <summary>
        /// Passed in by the constructor; its CurrentWebServiceProfile is checked before
        /// currentProfile when LoadPortalLicenses picks the portal license key and key list.
        /// </summary>
        private QlmWebUtils webUtils;
        /// <summary>
        /// The profile being edited; InitializeForm and LoadPortalLicenses read it once
        /// LoadCurrentProfile has run.
        /// </summary>
        private QlmServerUtils.WebServiceProfile currentProfile;
        private bool settingsChanged;
        /// <summary>
        /// Cleared at the end of every ConnectToWebService call, whether or not the fetch
        /// succeeded.
        /// </summary>
        private bool profilesChanged;
        private bool registrationSynchronized;
        private bool m_sendHandshake;
        private bool connectToPrimarySiteFlag;
        private bool m_bCurLicChanged;
        /// <summary>
        /// Created on first use by ApplyGridState, which saves the main grid's group states into
        /// it.
        /// </summary>
        private List<GroupState> gridState;
        /// <summary>
        /// This same list instance becomes the license grid's DataSource, so LoadPortalLicenses
        /// clears and refills it rather than replacing it.
        /// </summary>
        private List<ILicenseInfo> portalLicenseKeyList = new List<ILicenseInfo>();
        /// <summary>
        /// Every call on it uses the null-conditional operator, so while it is null, saving and
        /// restoring the layout and group states do nothing.
        /// </summary>
        private QlmGridCustomizationHelper gridCustomization;
        private string customizationFileName;
        /// <summary>
        /// LoadResultsGrid gives columns of exactly this type a DateTime display format.
        /// </summary>
        private Type formattedColumnType;

        /// <summary>
        /// Stores webUtils before the controls are built; the rest of the setup waits for the Load
        /// event, where InitializeForm does it.
        /// </summary>
        public OptionsWebServiceFrm(Form owner, QlmWebUtils webUtils)
        {
            this.webUtils = webUtils;
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// The masking and the glyph go on the first button of the repository item, so Buttons must
        /// hold at least one entry; clicks on it reach OnButtonPressed.
        /// </summary>
        private void ConfigureBrowseButton()
        {
            browseButtonEdit.PasswordChar = '*';
            browseButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            browseButtonEdit.Buttons[0].ImageOptions.Images = buttonImages;
            browseButtonEdit.Buttons[0].ImageOptions.ImageIndex = 0;
            browseButtonEdit.ButtonClick += OnButtonPressed;
        }

        /// <summary>
        /// Load handler subscribed after OnFormLoad, so it runs second. Any exception is logged and
        /// the form stays open with whatever had been filled in so far.
        /// </summary>
        private void InitializeForm(object sender, EventArgs e)
        {
            bool profileChanged = false;
            int index = 0;

            try
            {
                // The finally block restores the default cursor even when a step throws.
                Cursor = Cursors.WaitCursor;

                profileChanged = false;
                // Runs first because every later step reads currentProfile.
                LoadCurrentProfile();
                ConfigureBrowseButton();
                PopulateProfileNames();
                AddSelectedProfiles();
                PopulateMicrosoftGraphApiImageHandlers();
                PopulateSignatureAlgorithms();
                PopulateSiteThemes();
                PopulateEmailProviders();
                PopulateAddressList();
                PopulateLoggingLevels();
                PopulateRepairOptions();
                PopulateTimeZones();
                FillAuthOptions();

                if (currentProfile != null)
                {
                    // A relative profile path is made absolute under the user directory and
                    // written back, so CopyProfileFiles gets a real folder from it; for example
                    // "site.xml" becomes UserDir\site.xml.
                    if (!Path.IsPathRooted(currentProfile.ProfileFile))
                    {
                        currentProfile.ProfileFile = Path.Combine(TelroNex.UserDir, currentProfile.ProfileFile);
                    }

                    LoadProfileValues(currentProfile);

                    // ===== Active Site =====
                    siteSelector.Properties.Items[0].Value = SelectedSite.ActiveSite;
                    // Reassigns the values of the two items InitializeComponent added, by
                    // position, so items 0 and 1 must stay in the order ActiveSite, DRSite.
                    siteSelector.Properties.Items[1].Value = SelectedSite.DRSite;

                    if (string.IsNullOrEmpty(currentProfile.SettingsFile))
                    {
                        // A true result means a new settings file path was assigned to the
                        // profile, so the form opens already marked changed.
                        if (CopyProfileFiles(currentProfile))
                            profileChanged = true;
                    }

                    // The source folder defaults to a subfolder of the shared Common Documents
                    // folder.
                    string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                    SourceFolder.Text = Path.Combine(commonDocuments, StringTable.GetString2(507759));
                }

                LoadPortalLicenses(currentProfile);

                // Selects the edited profile by name; if the name is not in the combo (-1), the
                // first entry is selected.
                index = FindComboItemIndex(currentProfile.Name, licenseComboBox);
                if (index == -1)
                    index = 0;
                licenseComboBox.SelectedIndex = index;

                // Subscribed only after SelectedIndex is set, so the initial selection does not
                // trigger LoadSelectedProfile.
                licenseComboBox.SelectedIndexChanged += LoadSelectedProfile;
                // Assigned last, so right after load the flag reflects only what CopyProfileFiles
                // returned.
                settingsChanged = profileChanged;
                // Restores the window geometry that RestoreGridLayout saves.
                IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.siteFrmGeometry, this, true);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 30, StringTable.GetString2(507086));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Puts pk into the admin key box and marks the box by the key's expiry. A license with no
        /// expiry (DateTime.MinValue) clears the label and the error. An expired key shows the
        /// expiry text as the error if it expired less than 23 hours ago, and a separate message
        /// otherwise. If the lookup returns null, only the error is cleared and the label keeps its
        /// old text.
        /// </summary>
        private void ValidateLicenseKey(QlmServerUtils.WebServiceProfile profile, QLM.Internal.LicenseCheck licenseCheck, string pk)
        {
            string cl = null;

            QlmLicenseLib.ILicenseInfo license = licenseCheck.GetLicenseInfo(string.Empty, pk, ref cl);
            adminKeyEdit.Text = pk;
            if (license != null)
            {
                if (license.ExpiryDate == DateTime.MinValue)
                {
                    licenseExpiryLabel.Text = string.Empty;
                    errorProvider.SetError(adminKeyEdit, "");
                    return;
                }

                DateTime expireDate = license.ExpiryDate;
                licenseExpiryLabel.Text = string.Format(StringTable.GetString2(507375), expireDate.ToString(StringTable.GetString2(507351)));

                // Example: a key that expired 10 hours ago passes the 23-hour test and shows the
                // expiry text; one that expired two days ago gets the other message.
                if (license.ExpiryDate < DateTime.Now)
                {
                    if (license.ExpiryDate > DateTime.Now.Subtract(new TimeSpan(23, 0, 0)))
                    {
                        errorProvider.SetError(adminKeyEdit, licenseExpiryLabel.Text);
                        return;
                    }

                    errorProvider.SetError(adminKeyEdit, StringTable.GetString2(507295));
                    return;
                }

                errorProvider.SetError(adminKeyEdit, "");
                return;
            }

            errorProvider.SetError(adminKeyEdit, "");
        }

        /// <summary>
        /// Validates the single portal key, then rebuilds the license grid from the key list. The
        /// key and list are taken from webUtils' current profile first and from currentProfile when
        /// empty. Each list entry becomes one row. A key the license check cannot read still
        /// appears, as a bare LicenseInfo holding only its ActivationKey.
        /// </summary>
        private void LoadPortalLicenses(QlmServerUtils.WebServiceProfile profile)
        {
            string cl = null;
            char[] separators = new char[] { ',', ';' };
            QlmLicenseLib.ILicenseInfo license = null;

            QLM.Internal.LicenseCheck licenseCheck = new QLM.Internal.LicenseCheck();
            string key = string.Empty;
            string fallbackKey = string.Empty;
            string keyList = string.Empty;

            if (webUtils.CurrentWebServiceProfile != null)
            {
                // Splits the stored value into a main key and a fallback key through ref
                // parameters.
                SplitPortalLicenseKey(webUtils.CurrentWebServiceProfile.PortalLicenseKey, ref key, ref fallbackKey);
                keyList = webUtils.CurrentWebServiceProfile.PortalLicenseKeys;
            }

            if (string.IsNullOrEmpty(key))
                key = currentProfile.PortalLicenseKey;

            ValidateLicenseKey(profile, licenseCheck, key);

            if (string.IsNullOrEmpty(keyList))
                keyList = currentProfile.PortalLicenseKeys;

            // The status column is shown through licenseStatusRepo.
            gridView.Columns[StringTable.GetString2(505390)].ColumnEdit = licenseStatusRepo;

            // ===== Load all license list key in datagrid =====
            portalLicenseKeyList.Clear();
            // The grid and filter are reset before the early returns, so an empty key list leaves
            // an empty grid.
            licenseGrid.DataSource = null;
            gridFilterEdit.Text = string.Empty;

            if (string.IsNullOrEmpty(keyList))
                return;

            // Example: "A;B,,A" splits on ',' and ';' into "A", "B", "A"; the empty piece is
            // dropped, and the second "A" is skipped by the duplicate check below.
            string[] keyArray = keyList.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            if (keyArray == null || keyArray.Length == 0)
                return;

            var keys = new HashSet<string>();
            foreach (var licKey in keyArray)
            {
                // Each entry goes through the same main/fallback split as the single key, and the
                // fallback is used only when the main part is empty.
                SplitPortalLicenseKey(licKey, ref key, ref fallbackKey);
                if (string.IsNullOrEmpty(key))
                {
                    if (!string.IsNullOrEmpty(fallbackKey))
                        key = fallbackKey;
                }

                // The substring is removed before the duplicate check, so entries that differ only
                // by it count as one key.
                key = key.Replace(StringTable.GetString2(505855), "");
                if (keys.Contains(key) == false)
                {
                    if (string.IsNullOrEmpty(key) == false)
                    {
                        license = licenseCheck.GetLicenseInfo(string.Empty, key, ref cl);
                        if (license == null)
                        {
                            license = new LicenseInfo();
                            license.ActivationKey = key;
                        }
                        // MinValue means no expiry. The expired bit is ORed in, so the other
                        // status bits are kept.
                        if (license.ExpiryDate != DateTime.MinValue)
                        {
                            if (license.ExpiryDate < DateTime.Now)
                                ((LicenseInfo)license).LicenseStatus |= (int)ELicenseStatus.EKeyExpired;
                        }

                        keys.Add(key);
                        portalLicenseKeyList.Add(license);
                    }
                }
            }

            // Bound only after the list is complete; UpdateLicenseGridView then adjusts the view
            // to the new rows.
            licenseGrid.DataSource = portalLicenseKeyList;
            UpdateLicenseGridView();
        }

        /// <summary>
        /// Requests a dataset from webServiceUrl. On success, result receives the dataset XML and
        /// key receives the response that ParseResults checks. If parsing fails, the main grid is
        /// unbound. In both cases the group states are then saved. Exceptions from the request are
        /// logged, not rethrown.
        /// </summary>
        private void ConnectToWebService(string webServiceUrl)
        {
            string result = string.Empty;
            string key = string.Empty;
            string suffix = string.Empty;
            QlmLicenseLib.ILicenseInfo license;
            string error;

            // Called outside the try, so an exception from BuildLicense reaches the caller
            // unlogged.
            QlmLicenseLib.QlmLicense qlmLicense = BuildLicense();
            try
            {
                if (!QlmServerUtils.QlmApp.qlmEntEnabled)
                {
                    suffix = suffix + string.Format(StringTable.GetString2(504871));
                }

                // The table name requested here comes from the same string-table entry that
                // LoadResultsGrid uses as the grid's DataMember.
                qlmLicense.GetDataSetEx(webServiceUrl, StringTable.GetString2(514571), suffix, ref result, out key);

                license = new LicenseInfo();
                error = string.Empty;
                if (qlmLicense.ParseResults(key, ref license, ref error))
                {
                    LoadResultsGrid(result);
                }
                else
                {
                    mainGrid.DataSource = null;
                }

                ApplyGridState();
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(511628), 55, StringTable.GetString2(511493));
            }

            // Reset even when the request failed or threw.
            profilesChanged = false;
        }

        /// <summary>
        /// Runs only when the profile has no settings file yet. It derives the path from the
        /// profile file's folder and base name plus a fixed suffix; for example
        /// D:\profiles\site.xml gives D:\profiles\site followed by the suffix. If that file is
        /// missing, it copies the template from user settings, or the default template from the
        /// install directory when that one does not exist. It returns true whenever it assigned a
        /// path, even if the copy then failed.
        /// </summary>
        private bool CopyProfileFiles(QlmServerUtils.WebServiceProfile profile)
        {
            string fileName = null;
            bool changed = false;

            try
            {
                if (string.IsNullOrEmpty(profile.SettingsFile))
                {
                    string folder = Path.GetDirectoryName(profile.ProfileFile);
                    fileName = Path.GetFileNameWithoutExtension(profile.ProfileFile);
                    profile.SettingsFile = Path.Combine(folder, fileName + StringTable.GetString2(511874));
                    changed = true;

                    // The existence check keeps an existing file from being overwritten; File.Copy
                    // without overwrite would throw on it anyway.
                    if (!File.Exists(profile.SettingsFile))
                    {
                        try
                        {
                            if (File.Exists(Properties.Settings.Default.TemplateFile))
                            {
                                File.Copy(Properties.Settings.Default.TemplateFile, profile.SettingsFile);
                            }
                            else
                            {
                                File.Copy(Path.Combine(TelroNex.InstallDir, StringTable.GetString2(511384)), profile.SettingsFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed copy is reported to the user, but the profile keeps the new
                            // SettingsFile path.
                            string message = string.Format(StringTable.GetString2(509064), Properties.Settings.Default.TemplateFile, profile.SettingsFile, ex.Message);
                            XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 115, StringTable.GetString2(509022));
            }

            return changed;
        }
        #endregion


        #region Grid Events

        /// <summary>
        /// Saves, rather than applies, the main grid's current group states into gridState; the
        /// list is created even when there is no customization helper.
        /// </summary>
        private void ApplyGridState()
        {
            if (gridState == null)
            {
                gridState = new List<GroupState>();
            }
            gridCustomization?.SaveGroupStates(mainGridView, gridState);
        }

        /// <summary>
        /// Saves the grid customizations to customizationFileName and the window geometry to user
        /// settings, which InitializeForm reads back.
        /// </summary>
        private void RestoreGridLayout()
        {
            gridCustomization?.SaveCustomizations(customizationFileName);
            Properties.Settings.Default.siteFrmGeometry = IsUIUtils.IsForm.GeometryToString(this);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Parses the XML into a DataSet and binds the configured table. A dataset with no tables
        /// returns early and leaves the previous binding in place; the finally block still restores
        /// the cursor.
        /// </summary>
        private void LoadResultsGrid(string dataResult)
        {
            GridColumn fillColumn = null, lastColumn = null;

            Cursor = Cursors.WaitCursor;
            try
            {
                DataSet dataSet = QlmXmlUtils.LoadDataSetFromXml(dataResult);
                if (dataSet.Tables.Count <= 0)
                    return;

                // DataMember is set before DataSource so the grid binds the named table directly.
                mainGrid.DataMember = StringTable.GetString2(514571);
                mainGrid.DataSource = dataSet;
                // Forces the columns to be created now, so the lookups by name below can find
                // them.
                mainGrid.ForceInitialize();

                fillColumn = mainGridView.Columns[StringTable.GetString2(513571)];
                lastColumn = mainGridView.Columns[StringTable.GetString2(519880)];
                if (fillColumn != null)
                {
                    // The fill column gets the width left over by the last column, the padding and
                    // a 40-pixel margin; for example a 600-wide grid, a 120-wide last column and
                    // zero padding give 600 - 120 - 40 = 440.
                    int width = mainGrid.Width - lastColumn.Width;
                    Padding padding = mainGrid.Padding;
                    width = width - padding.Left;
                    padding = mainGrid.Padding;
                    fillColumn.Width = width - padding.Right - 40;
                }

                foreach (GridColumn column in mainGridView.Columns)
                {
                    if (column.ColumnType == formattedColumnType)
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = StringTable.GetString2(519877);
                    }
                }

                // Best fit measures at most 100 rows, which bounds its cost on large results.
                mainGridView.BestFitMaxRowCount = 100;
                mainGridView.BestFitColumns();
                mainGridView.RefreshData();
                gridCustomization?.RestoreGroupStates();
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(519879), 50, StringTable.GetString2(519855));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion
    
        /// <summary>
        /// Builds every control, stacks them in one column at fixed 28-pixel steps on their tab
        /// pages, and wires their handlers. Load is subscribed with OnFormLoad before
        /// InitializeForm, so the two run in that order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
            folderBrowserDialog = new FolderBrowserDialog();
            statusImages = new ImageCollection(components);
            buttonImages = new ImageCollection(components);
            browseButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            urlButtonRepo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            folderButtonRepo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            authLookupRepo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            imageHandlingLookupRepo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            signatureAlgorithmLookupRepo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            yesNoComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            providerComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            logLevelComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            hashComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            cultureComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            authMethodCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            themeComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            emailProviderComboRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            timeoutSpinRepo = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            retrySpinRepo = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            numericSpinRepo = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            passwordTextRepo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            emailTextRepo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            licenseStatusRepo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            memoEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            enabledCheckRepo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            dateEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            generalTab = new DevExpress.XtraTab.XtraTabPage();
            licenseComboBox = new ComboBoxEdit();
            displayNameEdit = new TextEdit();
            browseInstallDirButton = new SimpleButton();
            profileDirEdit = new TextEdit();
            browseSecondaryDirButton = new SimpleButton();
            ServerUrl = new TextEdit();
            disasterRecoveryUrlEdit = new TextEdit();
            siteSelector = new ImageComboBoxEdit();
            webServiceUrlEdit = new TextEdit();
            hostNameEdit = new TextEdit();
            hostNameCombo = new ComboBoxEdit();
            clientsModeCombo = new ComboBoxEdit();
            adminKeyEdit = new TextEdit();
            userNameEdit = new TextEdit();
            passwordEdit = new TextEdit();
            urlEdit = new TextEdit();
            showPasswordCheck = new CheckEdit();
            testConnectionButton = new SimpleButton();
            refreshButton = new SimpleButton();
            databaseTab = new DevExpress.XtraTab.XtraTabPage();
            dbEngineCombo = new ComboBoxEdit();
            DatabaseServer = new TextEdit();
            DatabaseHost = new TextEdit();
            DatabaseName = new TextEdit();
            DatabaseCatalog = new TextEdit();
            DatabaseUser = new TextEdit();
            DatabasePassword = new TextEdit();
            showSecondPasswordCheck = new CheckEdit();
            SourceFolder = new TextEdit();
            repairOptionsCombo = new ComboBoxEdit();
            repairButton = new SimpleButton();
            syncRegistrationCheck = new CheckEdit();
            forceUploadCheck = new CheckEdit();
            syncProductButton = new SimpleButton();
            runSyncButton = new SimpleButton();
            itemCountLabel = new LabelControl();
            advancedTab = new DevExpress.XtraTab.XtraTabPage();
            authComboBox = new ComboBoxEdit();
            authSettingsButton = new SimpleButton();
            authEdit1 = new TextEdit();
            proxyPasswordEdit = new TextEdit();
            authCheck2 = new CheckEdit();
            portSpin = new SpinEdit();
            txtGoogleClientID = new TextEdit();
            ClientSecret = new TextEdit();
            clientTenantEdit = new TextEdit();
            profileInfoEdit = new TextEdit();
            secretKeyEdit = new TextEdit();
            showAuthKeyCheck = new CheckEdit();
            showTokenCheck = new CheckEdit();
            showPasswordCheck2 = new CheckEdit();
            apiEnabledCheck = new CheckEdit();
            apiSecretLabel = new LabelControl();
            secondaryLabel = new LabelControl();
            layoutLabel = new LabelControl();
            mainGrid = new DevExpress.XtraGrid.GridControl();
            mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            licenseTab = new DevExpress.XtraTab.XtraTabPage();
            gridFilterEdit = new TextEdit();
            matchAllCheck = new CheckEdit();
            licenseExpiryLabel = new LabelControl();
            licenseGrid = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            applyButton = new SimpleButton();
            closeButton = new SimpleButton();
            okButton = new SimpleButton();
            SuspendLayout();
            tabControl.Name = "tabControl";
            tabControl.Bounds = new System.Drawing.Rectangle(0, 0, 660, 600);
            Controls.Add(tabControl);
            generalTab.Name = "generalTab";
            tabControl.TabPages.Add(generalTab);
            licenseComboBox.Name = "licenseComboBox";
            licenseComboBox.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            generalTab.Controls.Add(licenseComboBox);
            displayNameEdit.Name = "displayNameEdit";
            displayNameEdit.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            generalTab.Controls.Add(displayNameEdit);
            browseInstallDirButton.Name = "browseInstallDirButton";
            browseInstallDirButton.Click += OnBrowseInstallDirClick;
            browseInstallDirButton.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            generalTab.Controls.Add(browseInstallDirButton);
            profileDirEdit.Name = "profileDirEdit";
            profileDirEdit.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            generalTab.Controls.Add(profileDirEdit);
            browseSecondaryDirButton.Name = "browseSecondaryDirButton";
            browseSecondaryDirButton.Click += OnBrowseSecondaryDirClick;
            browseSecondaryDirButton.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            generalTab.Controls.Add(browseSecondaryDirButton);
            ServerUrl.Name = "ServerUrl";
            ServerUrl.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            generalTab.Controls.Add(ServerUrl);
            disasterRecoveryUrlEdit.Name = "disasterRecoveryUrlEdit";
            disasterRecoveryUrlEdit.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            generalTab.Controls.Add(disasterRecoveryUrlEdit);
            siteSelector.Name = "siteSelector";
            siteSelector.Properties.Items.Add(new ImageComboBoxItem(SelectedSite.ActiveSite.ToString(), SelectedSite.ActiveSite, -1));
            siteSelector.Properties.Items.Add(new ImageComboBoxItem(SelectedSite.DRSite.ToString(), SelectedSite.DRSite, -1));
            siteSelector.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            generalTab.Controls.Add(siteSelector);
            webServiceUrlEdit.Name = "webServiceUrlEdit";
            webServiceUrlEdit.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            generalTab.Controls.Add(webServiceUrlEdit);
            hostNameEdit.Name = "hostNameEdit";
            hostNameEdit.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            generalTab.Controls.Add(hostNameEdit);
            hostNameCombo.Name = "hostNameCombo";
            hostNameCombo.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            generalTab.Controls.Add(hostNameCombo);
            clientsModeCombo.Name = "clientsModeCombo";
            clientsModeCombo.Bounds = new System.Drawing.Rectangle(12, 320, 360, 22);
            generalTab.Controls.Add(clientsModeCombo);
            adminKeyEdit.Name = "adminKeyEdit";
            adminKeyEdit.Bounds = new System.Drawing.Rectangle(12, 348, 360, 22);
            generalTab.Controls.Add(adminKeyEdit);
            userNameEdit.Name = "userNameEdit";
            userNameEdit.DoubleClick += HandleUserNameEditAction;
            userNameEdit.Bounds = new System.Drawing.Rectangle(12, 376, 360, 22);
            generalTab.Controls.Add(userNameEdit);
            passwordEdit.Name = "passwordEdit";
            passwordEdit.DoubleClick += HandlePasswordEditAction;
            passwordEdit.Bounds = new System.Drawing.Rectangle(12, 404, 360, 22);
            generalTab.Controls.Add(passwordEdit);
            urlEdit.Name = "urlEdit";
            urlEdit.DoubleClick += HandleUrlEditAction;
            urlEdit.Bounds = new System.Drawing.Rectangle(12, 432, 360, 22);
            generalTab.Controls.Add(urlEdit);
            showPasswordCheck.Name = "showPasswordCheck";
            showPasswordCheck.CheckedChanged += OnShowPasswordChanged;
            showPasswordCheck.Bounds = new System.Drawing.Rectangle(12, 460, 360, 22);
            generalTab.Controls.Add(showPasswordCheck);
            testConnectionButton.Name = "testConnectionButton";
            testConnectionButton.Click += OnTestConnectionClick;
            testConnectionButton.Bounds = new System.Drawing.Rectangle(12, 488, 360, 22);
            generalTab.Controls.Add(testConnectionButton);
            refreshButton.Name = "refreshButton";
            refreshButton.Click += OnRefreshClick;
            refreshButton.Bounds = new System.Drawing.Rectangle(12, 516, 360, 22);
            generalTab.Controls.Add(refreshButton);
            databaseTab.Name = "databaseTab";
            tabControl.TabPages.Add(databaseTab);
            dbEngineCombo.Name = "dbEngineCombo";
            // The engines the form writes into a profile (ApplyFormToProfile); an unknown engine falls back to the second.
            dbEngineCombo.Properties.Items.AddRange(new object[] { StringTable.GetString2(581588), StringTable.GetString2(581583) });
            dbEngineCombo.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            databaseTab.Controls.Add(dbEngineCombo);
            DatabaseServer.Name = "DatabaseServer";
            DatabaseServer.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            databaseTab.Controls.Add(DatabaseServer);
            DatabaseHost.Name = "DatabaseHost";
            DatabaseHost.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            databaseTab.Controls.Add(DatabaseHost);
            DatabaseName.Name = "DatabaseName";
            DatabaseName.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            databaseTab.Controls.Add(DatabaseName);
            DatabaseCatalog.Name = "DatabaseCatalog";
            DatabaseCatalog.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            databaseTab.Controls.Add(DatabaseCatalog);
            DatabaseUser.Name = "DatabaseUser";
            DatabaseUser.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            databaseTab.Controls.Add(DatabaseUser);
            DatabasePassword.Name = "DatabasePassword";
            DatabasePassword.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            databaseTab.Controls.Add(DatabasePassword);
            showSecondPasswordCheck.Name = "showSecondPasswordCheck";
            showSecondPasswordCheck.CheckedChanged += OnShowSecondPasswordChanged;
            showSecondPasswordCheck.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            databaseTab.Controls.Add(showSecondPasswordCheck);
            SourceFolder.Name = "SourceFolder";
            SourceFolder.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            databaseTab.Controls.Add(SourceFolder);
            repairOptionsCombo.Name = "repairOptionsCombo";
            repairOptionsCombo.SelectedIndexChanged += OnRepairOptionChanged;
            repairOptionsCombo.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            databaseTab.Controls.Add(repairOptionsCombo);
            repairButton.Name = "repairButton";
            repairButton.Click += RunRepair;
            repairButton.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            databaseTab.Controls.Add(repairButton);
            syncRegistrationCheck.Name = "syncRegistrationCheck";
            syncRegistrationCheck.Bounds = new System.Drawing.Rectangle(12, 320, 360, 22);
            databaseTab.Controls.Add(syncRegistrationCheck);
            forceUploadCheck.Name = "forceUploadCheck";
            forceUploadCheck.Bounds = new System.Drawing.Rectangle(12, 348, 360, 22);
            databaseTab.Controls.Add(forceUploadCheck);
            syncProductButton.Name = "syncProductButton";
            syncProductButton.Click += OnSyncProductClick;
            syncProductButton.Bounds = new System.Drawing.Rectangle(12, 376, 360, 22);
            databaseTab.Controls.Add(syncProductButton);
            runSyncButton.Name = "runSyncButton";
            runSyncButton.Click += OnRunSyncClick;
            runSyncButton.Bounds = new System.Drawing.Rectangle(12, 404, 360, 22);
            databaseTab.Controls.Add(runSyncButton);
            itemCountLabel.Name = "itemCountLabel";
            itemCountLabel.Bounds = new System.Drawing.Rectangle(12, 432, 360, 22);
            databaseTab.Controls.Add(itemCountLabel);
            advancedTab.Name = "advancedTab";
            tabControl.TabPages.Add(advancedTab);
            authComboBox.Name = "authComboBox";
            authComboBox.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            authComboBox.SelectedIndexChanged += UpdateAuthenticationButton;
            advancedTab.Controls.Add(authComboBox);
            authSettingsButton.Name = "authSettingsButton";
            authSettingsButton.Click += OpenWebServiceAuthentication;
            authSettingsButton.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            advancedTab.Controls.Add(authSettingsButton);
            authEdit1.Name = "authEdit1";
            authEdit1.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            advancedTab.Controls.Add(authEdit1);
            proxyPasswordEdit.Name = "proxyPasswordEdit";
            proxyPasswordEdit.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            advancedTab.Controls.Add(proxyPasswordEdit);
            authCheck2.Name = "authCheck2";
            authCheck2.CheckedChanged += OnShowSecretChanged;
            authCheck2.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            advancedTab.Controls.Add(authCheck2);
            portSpin.Name = "portSpin";
            portSpin.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            advancedTab.Controls.Add(portSpin);
            txtGoogleClientID.Name = "txtGoogleClientID";
            txtGoogleClientID.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            advancedTab.Controls.Add(txtGoogleClientID);
            ClientSecret.Name = "ClientSecret";
            ClientSecret.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            advancedTab.Controls.Add(ClientSecret);
            clientTenantEdit.Name = "clientTenantEdit";
            clientTenantEdit.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            advancedTab.Controls.Add(clientTenantEdit);
            profileInfoEdit.Name = "profileInfoEdit";
            profileInfoEdit.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            advancedTab.Controls.Add(profileInfoEdit);
            secretKeyEdit.Name = "secretKeyEdit";
            secretKeyEdit.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            advancedTab.Controls.Add(secretKeyEdit);
            showAuthKeyCheck.Name = "showAuthKeyCheck";
            showAuthKeyCheck.CheckedChanged += OnShowAuthKeyChanged;
            showAuthKeyCheck.Bounds = new System.Drawing.Rectangle(12, 320, 360, 22);
            advancedTab.Controls.Add(showAuthKeyCheck);
            showTokenCheck.Name = "showTokenCheck";
            showTokenCheck.CheckedChanged += OnShowTokenChanged;
            showTokenCheck.Bounds = new System.Drawing.Rectangle(12, 348, 360, 22);
            advancedTab.Controls.Add(showTokenCheck);
            showPasswordCheck2.Name = "showPasswordCheck2";
            showPasswordCheck2.Bounds = new System.Drawing.Rectangle(12, 376, 360, 22);
            advancedTab.Controls.Add(showPasswordCheck2);
            apiEnabledCheck.Name = "apiEnabledCheck";
            apiEnabledCheck.CheckedChanged += MaskPasswordBox;
            apiEnabledCheck.Bounds = new System.Drawing.Rectangle(12, 404, 360, 22);
            advancedTab.Controls.Add(apiEnabledCheck);
            apiSecretLabel.Name = "apiSecretLabel";
            apiSecretLabel.Bounds = new System.Drawing.Rectangle(12, 432, 360, 22);
            advancedTab.Controls.Add(apiSecretLabel);
            secondaryLabel.Name = "secondaryLabel";
            secondaryLabel.Bounds = new System.Drawing.Rectangle(12, 460, 360, 22);
            advancedTab.Controls.Add(secondaryLabel);
            layoutLabel.Name = "layoutLabel";
            layoutLabel.Bounds = new System.Drawing.Rectangle(12, 488, 360, 22);
            advancedTab.Controls.Add(layoutLabel);
            mainGrid.Name = "mainGrid";
            mainGrid.Bounds = new System.Drawing.Rectangle(12, 516, 600, 200);
            advancedTab.Controls.Add(mainGrid);
            mainGridView.Name = "mainGridView";
            mainGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(OnCustomRowCellEdit);
            mainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(OnCellValueChanged);
            mainGrid.MainView = mainGridView;
            licenseTab.Name = "licenseTab";
            tabControl.TabPages.Add(licenseTab);
            gridFilterEdit.Name = "gridFilterEdit";
            gridFilterEdit.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            licenseTab.Controls.Add(gridFilterEdit);
            matchAllCheck.Name = "matchAllCheck";
            matchAllCheck.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            licenseTab.Controls.Add(matchAllCheck);
            licenseExpiryLabel.Name = "licenseExpiryLabel";
            licenseExpiryLabel.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            licenseTab.Controls.Add(licenseExpiryLabel);
            licenseGrid.Name = "licenseGrid";
            licenseGrid.Bounds = new System.Drawing.Rectangle(12, 96, 600, 200);
            licenseTab.Controls.Add(licenseGrid);
            gridView.Name = "gridView";
            gridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(OnLicenseRowClick);
            gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(HandleCellCustomDraw);
            licenseGrid.MainView = gridView;
            applyButton.Name = "applyButton";
            applyButton.Click += OnApplyClick;
            applyButton.Bounds = new System.Drawing.Rectangle(12, 610, 360, 22);
            Controls.Add(applyButton);
            closeButton.Name = "closeButton";
            closeButton.Click += OnCloseClick;
            closeButton.Bounds = new System.Drawing.Rectangle(12, 638, 360, 22);
            Controls.Add(closeButton);
            // OK reads the site choice, applies the form to the profile and closes with OK.
            okButton.Name = "okButton";
            okButton.Click += OnSiteSelectionChanged;
            okButton.Bounds = new System.Drawing.Rectangle(12, 666, 360, 22);
            Controls.Add(okButton);
            // An edit of any profile field the form writes back (ApplyFormToProfile) marks the settings changed.
            foreach (BaseEdit edit in new BaseEdit[] { ServerUrl, disasterRecoveryUrlEdit, siteSelector, dbEngineCombo, DatabaseServer, DatabaseName, adminKeyEdit,
                displayNameEdit, profileDirEdit, DatabaseHost, DatabaseCatalog, DatabaseUser, DatabasePassword, passwordEdit, userNameEdit, urlEdit, txtGoogleClientID,
                ClientSecret, clientTenantEdit, profileInfoEdit, authEdit1, proxyPasswordEdit, portSpin, secretKeyEdit, clientsModeCombo, showPasswordCheck2 })
                edit.EditValueChanged += MarkChanged;
            Load += OnFormLoad;
            Load += InitializeForm;
            FormClosing += OnFormClosing;
            ClientSize = new System.Drawing.Size(680, 744);
            Name = "OptionsWebServiceFrm";
            ResumeLayout(false);
        }
    }
}

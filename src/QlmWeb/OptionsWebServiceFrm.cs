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
        #region Events

        private void ConfigureBrowseButton()
        {
            browseButtonEdit.PasswordChar = '*';
            browseButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            browseButtonEdit.Buttons[0].ImageOptions.Images = buttonImages;
            browseButtonEdit.Buttons[0].ImageOptions.ImageIndex = 0;
            browseButtonEdit.ButtonClick += OnButtonPressed;
        }

        private void InitializeForm(object sender, EventArgs e)
        {
            bool profileChanged = false;
            int index = 0;

            try
            {
                // The wait cursor is reset in finally, so an exception cannot leave it set.
                Cursor = Cursors.WaitCursor;

                profileChanged = false;
                InstanceHolder1204.cndw(this);
                InstanceHolder1214.cndy(this);
                InstanceHolder1224.cnea(this);
                InstanceHolder1234.cnec(this);
                InstanceHolder1244.cnee(this);
                InstanceHolder1254.cneg(this);
                InstanceHolder1264.cnei(this);
                InstanceHolder1274.cnek(this);
                InstanceHolder1284.cnem(this);
                InstanceHolder1294.cneo(this);
                InstanceHolder1304.cneq(this);
                InstanceHolder1314.cnes(this);

                if (aquy != null)
                {
                    if (!Holder185.bezl(aquy.ProfileFile))
                    {
                        aquy.ProfileFile = Path.Combine(TelroNex.UserDir, aquy.ProfileFile);
                    }

                    InstanceHolder1324.cneu(this, aquy);

                    // ===== Active Site =====
                    siteSelector.Properties.Items[0].Value = SelectedSite.ActiveSite;
                    siteSelector.Properties.Items[1].Value = SelectedSite.DRSite;

                    // A settings file path is derived only for a profile that has none.
                    if (string.IsNullOrEmpty(aquy.SettingsFile))
                    {
                        if (CopyProfileFiles(aquy))
                            profileChanged = true;
                    }

                    string commonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                    SourceFolder.Text = Path.Combine(commonDocuments, StringTable.GetString2(507759));
                }

                InstanceHolder1354.cnfa(this);

                index = InstanceHolder1364.cnfc(this, ProfileNameHelper.aypg(aquy), licenseComboBox);
                // When the profile is not found (-1), the first entry is selected.
                if (index == -1)
                    index = 0;
                licenseComboBox.SelectedIndex = index;

                // The handler is attached after SelectedIndex is set, so choosing the initial
                // entry does not trigger a second profile load.
                licenseComboBox.SelectedIndexChanged += LoadSelectedProfile;
                // This records whether a settings file path was created for the profile while the
                // dialog opened.
                aquf = profileChanged;
                Holder271.bfgb(InstanceHolder1374.cnfe(StaticSelfHolder098.cidy()), this, true);
            }
            catch (Exception ex)
            {
                SingletonHolder552.baqw(TelroNex.m_evtLog, ex, 30, StringTable.GetString2(507086));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion


        #region Methods

        private void ValidateLicenseKey(QlmServerUtils.WebServiceProfile profile, QLM.Internal.LicenseCheck licenseCheck, string pk)
        {
            string cl = null;

            QlmLicenseLib.ILicenseInfo license = InstanceHolder1384.cnfg(licenseCheck, string.Empty, pk, ref cl);
            adminKeyEdit.Text = pk;
            if (license != null)
            {
                // DateTime.MinValue means the key has no expiry date, so the expiry label and the
                // error marker are both cleared.
                if (InstanceHolder1394.cnfi(license) == DateTime.MinValue)
                {
                    arda.Text = string.Empty;
                    arde.SetError(adminKeyEdit, "");
                    return;
                }

                DateTime expireDate = InstanceHolder1394.cnfi(license);
                arda.Text = string.Format(StringTable.GetString2(507375), expireDate.ToString(StringTable.GetString2(507351)));

                // Only a date in the past is checked further; a future expiry clears the error and
                // keeps the label.
                if (InstanceHolder1394.cnfi(license) < DateTime.Now)
                {
                    // A key that expired less than 23 hours ago only gets a warning, and anything
                    // older gets the error text. For example, if a key expired at 10:00, at 20:00
                    // the same day it is 10 hours past and shows a warning; at 10:00 the next day
                    // it is 24 hours past and shows the error.
                    if (InstanceHolder1394.cnfi(license) > DateTime.Now.Subtract(new TimeSpan(23, 0, 0)))
                    {
                        InstanceHolder1414.cnfm(arde, adminKeyEdit, ErrorType.Warning);
                        return;
                    }

                    arde.SetError(adminKeyEdit, StringTable.GetString2(507295));
                    return;
                }

                arde.SetError(adminKeyEdit, "");
                return;
            }

            arde.SetError(adminKeyEdit, "");
        }

        private void LoadPortalLicenses(QlmServerUtils.WebServiceProfile profile)
        {
            string cl = null;
            char[] separators = new char[] { ',', ';' };
            QlmLicenseLib.ILicenseInfo license = null;

            QLM.Internal.LicenseCheck licenseCheck = new QLM.Internal.LicenseCheck();
            string key = string.Empty;
            string fallbackKey = string.Empty;
            string keyList = string.Empty;

            if (InstanceHolder0714.cnac(webUtils.m_productSettings) != null)
            {
                InstanceHolder1424.cnfo(InstanceHolder0714.cnac(webUtils.m_productSettings).PortalLicenseKey, ref key, ref fallbackKey);
                keyList = InstanceHolder0714.cnac(webUtils.m_productSettings).PortalLicenseKeys;
            }

            // The profile's own key is used only when product settings give no key.
            if (string.IsNullOrEmpty(key))
                key = aquy.PortalLicenseKey;

            ValidateLicenseKey(profile, licenseCheck, key);

            // The profile's key list is used only when product settings give no list.
            if (string.IsNullOrEmpty(keyList))
                keyList = aquy.PortalLicenseKeys;

            gridView.Columns[StringTable.GetString2(505390)].ColumnEdit = ardc;

            // ===== Load all license list key in datagrid =====
            portalLicenseKeyList.Clear();
            licenseGrid.DataSource = null;
            gridFilterEdit.Text = string.Empty;

            if (string.IsNullOrEmpty(keyList))
                return;

            // Commas and semicolons both separate keys, and empty pieces are dropped. For example,
            // "A;;B," yields two keys.
            string[] keyArray = keyList.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            if (keyArray == null || keyArray.Length == 0)
                return;

            var keys = new HashSet<string>();
            foreach (var licKey in keyArray)
            {
                // Both key and fallbackKey are written through ref on every pass, so nothing from
                // the previous item carries over when the fallback is used.
                InstanceHolder1424.cnfo(licKey, ref key, ref fallbackKey);
                if (string.IsNullOrEmpty(key))
                {
                    if (!string.IsNullOrEmpty(fallbackKey))
                        key = fallbackKey;
                }

                // This text is stripped before the duplicate check, so keys that differ only by it
                // count as one entry.
                key = key.Replace(StringTable.GetString2(505855), "");
                // The HashSet keeps the first occurrence of each key and drops later copies, so
                // the grid follows the order of the stored list.
                if (keys.Contains(key) == false)
                {
                    if (string.IsNullOrEmpty(key) == false)
                    {
                        license = InstanceHolder1384.cnfg(licenseCheck, string.Empty, key, ref cl);
                        // A key that cannot be read still gets a row, holding only the key text,
                        // so it stays visible.
                        if (license == null)
                        {
                            license = LicenseInfoFactory.ayik();
                            license.MR2SetLicenseKey(key);
                        }
                        // Licences with no expiry date are never marked Expired.
                        if (InstanceHolder1394.cnfi(license) != DateTime.MinValue)
                        {
                            if (InstanceHolder1394.cnfi(license) < DateTime.Now)
                                InstanceHolder1454.cnfu(license, QlmLicenseLib.LicenseStatus.Expired);
                        }

                        keys.Add(key);
                        portalLicenseKeyList.Add(license);
                    }
                }
            }

            licenseGrid.DataSource = portalLicenseKeyList;
            InstanceHolder1474.cnfy(this);
        }

        private void ConnectToWebService(string webServiceUrl)
        {
            string result = string.Empty;
            string key = string.Empty;
            string suffix = string.Empty;
            QlmLicenseLib.ILicenseInfo license;
            string error;

            QlmLicenseLib.QlmLicense qlmLicense = InstanceHolder1484.cnga(this);
            try
            {
                if (!QlmServerUtils.QlmApp.qlmEntEnabled)
                {
                    suffix = suffix + string.Format(StringTable.GetString2(504871));
                }

                SingletonHolder220.azri(qlmLicense, webServiceUrl, suffix, ref result, ref key);

                license = LicenseInfoFactory.ayik();
                error = string.Empty;
                // Results are shown only when the key reads successfully; otherwise the grid is
                // unbound.
                if (LicenseReader.aylq(qlmLicense, key, ref license, ref error))
                {
                    LoadResultsGrid(result);
                }
                else
                {
                    mainGrid.DataSource = null;
                }

                InstanceHolder1504.cnge(this);
            }
            catch (Exception ex)
            {
                IsEventLog.LogError(TelroNex.m_evtLog, ex, StringTable.GetString2(511628), 55, StringTable.GetString2(511493));
            }

            // This flag is reset even after a logged error, because the catch does not rethrow.
            aqug = false;
        }

        private bool CopyProfileFiles(QlmServerUtils.WebServiceProfile profile)
        {
            string fileName = null;
            bool changed = false;

            try
            {
                if (string.IsNullOrEmpty(profile.SettingsFile))
                {
                    // The settings file sits next to the profile file and uses its base name. For
                    // example, C:\p\Site.xml becomes C:\p\Site followed by the suffix string.
                    string folder = Path.GetDirectoryName(profile.ProfileFile);
                    fileName = Path.GetFileNameWithoutExtension(profile.ProfileFile);
                    profile.SettingsFile = Path.Combine(folder, fileName + StringTable.GetString2(511874));
                    // The profile counts as changed once the path is set, even if the copy below
                    // fails.
                    changed = true;

                    // An existing settings file is never overwritten; File.Copy would throw if the
                    // target existed.
                    if (!File.Exists(profile.SettingsFile))
                    {
                        try
                        {
                            // The configured template is preferred, and the copy in the install
                            // directory is used only when that template is absent.
                            if (File.Exists(StaticSelfHolder098.cidy().TemplateFile))
                            {
                                File.Copy(StaticSelfHolder098.cidy().TemplateFile, profile.SettingsFile);
                            }
                            else
                            {
                                File.Copy(Path.Combine(TelroNex.InstallDir, StringTable.GetString2(511384)), profile.SettingsFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            string message = string.Format(StringTable.GetString2(509064), StaticSelfHolder098.cidy().TemplateFile, profile.SettingsFile, ex.Message);
                            XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonHolder552.baqw(TelroNex.m_evtLog, ex, 115, StringTable.GetString2(509022));
            }

            return changed;
        }
        #endregion


        #region Grid Events

        private void ApplyGridState()
        {
            // The state object is built once and reused on later calls.
            if (aqut == null)
            {
                aqut = InstanceHolder1514.cngg(new GridControlState.ViewDescriptor[]
                    { new GridControlState.ViewDescriptor("", StringTable.GetString2(514600)) });
            }
            InstanceHolder1524.cngi(aqut, mainGridView);
        }

        private void RestoreGridLayout()
        {
            InstanceHolder1534.cngk(gridCustomization, customizationFileName);
            InstanceHolder1544.cngm(StaticSelfHolder098.cidy(), Holder272.bfgd(this));
            StaticSelfHolder099.ciea(StaticSelfHolder098.cidy());
        }

        private void LoadResultsGrid(string dataResult)
        {
            GridColumn fillColumn = null, lastColumn = null;

            Cursor = Cursors.WaitCursor;
            try
            {
                DataSet dataSet = SingletonHolder221.azrk(dataResult);
                // A result with no tables leaves the grid as it was; the finally block still
                // restores the cursor.
                if (dataSet.Tables.Count <= 0)
                    return;

                mainGrid.DataMember = StringTable.GetString2(514571);
                mainGrid.DataSource = dataSet;
                // ForceInitialize creates the columns from the new data source so the lookups
                // below can find them.
                mainGrid.ForceInitialize();

                fillColumn = mainGridView.Columns[StringTable.GetString2(513571)];
                lastColumn = mainGridView.Columns[StringTable.GetString2(519880)];
                if (fillColumn != null)
                {
                    // The fill column takes the grid width minus the last column, the left and
                    // right padding and 40 more. For example, 800 - 150 - 5 - 5 - 40 = 600.
                    int width = mainGrid.Width - lastColumn.Width;
                    Padding padding = mainGrid.Padding;
                    width = width - padding.Left;
                    padding = mainGrid.Padding;
                    fillColumn.Width = width - padding.Right - 40;
                }

                foreach (GridColumn column in mainGridView.Columns)
                {
                    // Columns of this type get the date display format from the string table.
                    if (column.ColumnType == formattedColumnType)
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = StringTable.GetString2(519877);
                    }
                }

                StaticSelfHolder444.cjep(mainGridView, 100);
                StaticSelfHolder369.ciyv(mainGridView);
                InstanceHolder1564.cngq(mainGridView);
                InstanceHolder1574.cngs(gridCustomization);
            }
            catch (Exception ex)
            {
                IsEventLog.LogError(TelroNex.m_evtLog, ex, StringTable.GetString2(519879), 50, StringTable.GetString2(519855));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}

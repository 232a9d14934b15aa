/*
 * Sends product and affiliate XML to a license server and shows the outcome in a ResultsFrm. It
 * also checks and upgrades a profile's server database after a recorded connection error, resets
 * local settings on request, and chooses the data folder. DataStore.Instance carries flags between
 * these steps: ResetLocalSettings sets IsWsConnectionError, and SynchronizeProfile acts only while
 * that flag is set, clearing and saving it after a successful upgrade. RefreshSettings runs
 * product synchronization first and then SynchronizeProfile, and only when the current profile URL
 * is an absolute, well-formed URI. The remaining members expose profile, connection and version
 * state, and build and toggle DevExpress super tooltips.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
using QlmWeb.Properties;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        // For uploading product XML.
        // To show the results of the upload, we make a call to ResultsFrm's function.
        public bool UploadProducts(WebServiceProfile wsp, string productsXml, DateTime updatedUtcDate, Control parentWnd, bool displayResults, QlmApp.EProductOverwriteOptions overwrite)
        {
            // The results form is created before the try so that server results and any exception
            // message go into the same list, which is shown once at the end.
            var frm = new ResultsFrm();
            bool err = false;

            try
            {
                string strResult = string.Empty;

                QlmLicense lic = DataConnection.GetLicenseObject(wsp);
                // Both Overwrite and OverwriteAndDiscard map to true and any other option maps to
                // false, so the server call receives only a yes/no overwrite flag.
                bool bOverwrite = ((overwrite == QlmApp.EProductOverwriteOptions.Overwrite) ||
                                   (overwrite == QlmApp.EProductOverwriteOptions.OverwriteAndDiscard));

                lic.UploadProducts(wsp.Url, productsXml, updatedUtcDate, bOverwrite, out strResult);

                string resultStr = string.Empty;
                // The out flag of ParseAllResults decides the return value. A server that
                // answers with a failed result gives false even though no exception was thrown.
                ResultDataMgr rdm = QlmLicense.ParseAllResults(strResult, string.Empty, string.Empty, out resultStr, ref err);
                frm.ResultDataMgr.MergeItems(rdm);
            }
            catch (Exception ex)
            {
                frm.ResultDataMgr.AddItem(ex.Message, ResultData.EItemType.Error);
                // Marks failure here too, so the method returns false whether the error came from
                // the parsed server result or from an exception.
                err = true;
            }

            // When displayResults is false the collected messages are dropped, and only the return
            // value reports the outcome.
            if (displayResults)
                frm.ShowDialog(parentWnd);

            return !err;
        }

        // For uploading affiliate XML.
        // To show the results of the upload, we make a call to ResultsFrm's function.
        public void UploadAffiliates(WebServiceProfile wsp, DateTime updatedUtcDate, Control parentWnd, bool displayResults)
        {
            bool isErr = false;

            var frm = new ResultsFrm();

            try
            {
                // Here the license object comes from CreateLicense, not from DataConnection as in
                // UploadProducts.
                QlmLicense lic = CreateLicense(wsp);

                string strResult;
                string resultsStr = string.Empty;
                string resultsXml = string.Empty;

                // Load the local affiliate profile
                string sAffPath = Path.Combine(TelroNex.UserDir, StringTable.GetString2(533644));
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, the loader does not resolve external entities or
                // DTDs that the file references.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(sAffPath);
                // The whole document is sent as its serialized OuterXml string. A missing or
                // malformed file throws in Load, and the catch below reports it.
                string xmlContent = xmlDoc.OuterXml;

                // The boolean result is inverted into isErr, which only picks the severity of the
                // message. The method returns nothing, so callers see the outcome only in the
                // dialog.
                isErr = !lic.UploadAffiliates(string.Empty, xmlContent, updatedUtcDate, out strResult);

                resultsStr = strResult;

                // An empty result string adds no item, so an upload that returns no message shows
                // an empty results form.
                if (resultsStr.Length > 0)
                    frm.ResultDataMgr.AddItem(resultsStr, isErr ? ResultData.EItemType.Error : ResultData.EItemType.Information);
            }
            catch (Exception ex)
            {
                // No error flag is set here, because nothing reads isErr after the catch.
                frm.ResultDataMgr.AddItem(ex.Message, ResultData.EItemType.Error);
            }

            if (displayResults)
                frm.ShowDialog(parentWnd);
        }

        internal bool IsProfileValid()
        {
            // Only absolute, well-formed URIs pass. A null or relative Url gives false, and then
            // RefreshSettings does nothing.
            return Uri.IsWellFormedUriString(CurrentWebServiceProfile.Url, UriKind.Absolute);
        }

        // Checks the license server of the profile after a connection error and shows the health results.
        private void SynchronizeProfile(WebServiceProfile wsp)
        {
            ResultsFrm frm = null;
            string xmlResults = null;
            string xmlStr = null;

            try
            {
                // Nothing happens unless a connection error was recorded earlier, for example by
                // ResetLocalSettings.
                if (!DataStore.Instance.IsWsConnectionError)
                    return;

                if (string.IsNullOrEmpty(wsp.Url))
                    return;

                // For a server matched by IsBratelorHostedServer the connection error flag is cleared
                // without any check or prompt.
                if (IsBratelorHostedServer(wsp))
                {
                    DataStore.Instance.IsWsConnectionError = false;
                    return;
                }

                // The Uri is used only for its Host in the log messages below. A malformed Url
                // throws here and lands in the outer catch, which logs it.
                var uri = new Uri(wsp.Url);

                // proxy has to be set before webservice.
                if (DataConnection == null)
                    DataConnection = new QlmDataConnection(wsp, QlmProxyData.proxyData);

                string sErr = string.Empty;

                // If the ping fails, the connection error flag stays set, so the next call tries
                // again.
                if ((DataConnection == null) || !DataConnection.GetLicenseObject().Ping(wsp.Url, out sErr, out _))
                {
                    TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(533774), uri.Host), 190, StringTable.GetString2(533511));
                    return;
                }

                string msg = string.Format(Properties.Resources.No_Valid_TLS_, wsp.Name);

                // The prompt defaults to its second button. Any answer other than OK leaves the
                // flag set and logs a warning.
                if (ShowCenteredMessage(parentForm, msg,
                    TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(533989), uri.Host), 185, StringTable.GetString2(533511));
                    return;
                }

                TelroNex.m_evtLog.WriteWarning(string.Format(StringTable.GetString2(533556), uri.Host), 10, StringTable.GetString2(533511));

                frm = new ResultsFrm();
                bool err = false;

                try
                {
                    sErr = string.Empty;

                    // NoRepair is passed as the repair option. If an error string is reported, it
                    // is shown as its own item alongside the parsed results.
                    xmlResults = DataConnection.UpgradeDatabase(wsp.Url,
                                                                         ERepairOptions.NoRepair,
                                                                         ref sErr);

                    if (sErr.Length > 0)
                        frm.ResultDataMgr.AddItem(sErr, ResultData.EItemType.Error);

                    ResultDataMgr rdm = QlmLicense.ParseAllResults(xmlResults,
                                                                          "",
                                                                          "",
                                                                          out xmlStr, ref err);
                    frm.ResultDataMgr.MergeItems(rdm);

                    // The raw XML result is also written to the event log, whatever it contains.
                    TelroNex.m_evtLog.WriteInformation(xmlResults, 180, StringTable.GetString2(533511));
                }
                catch (Exception ex)
                {
                    err = true;
                    frm.ResultDataMgr.AddItem(ex.Message, ResultData.EItemType.Error);
                }

                // The dialog is shown even on failure. The connection error flag is cleared and
                // saved only when neither ParseAllResults nor an exception reported an error.
                frm.ShowDialog(parentForm);

                if (err)
                    return;

                DataStore.Instance.IsWsConnectionError = false;
                DataStore.Instance.Save();
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(533198), 195, StringTable.GetString2(533511));
            }
        }

        private void ResetLocalSettings()
        {
            try
            {
                // Runs only when DataStore's ResetSettings flag is set. Otherwise it just logs
                // that no reset was done.
                if (DataStore.Instance.ResetSettings)
                {
                    TelroNex.m_evtLog.WriteWarning(StringTable.GetString2(533357), 5, StringTable.GetString2(539384));

                    Settings settings = DataStore.Instance.WebApp.Settings;
                    settings.Reset();
                    // UpgradeRequired is set to false after Reset and before Save, so the reset
                    // settings are stored with that flag cleared.
                    settings.UpgradeRequired = false;
                    settings.Save();

                    // Setting IsWsConnectionError makes the next SynchronizeProfile call ping the
                    // server and offer the database upgrade. SettingsWereReset records that the
                    // reset happened.
                    DataStore.Instance.IsWsConnectionError = true;
                    DataStore.Instance.SettingsWereReset = true;

                    TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(539380), 260, StringTable.GetString2(539384));
                }
                else
                {
                    TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(539243), 5, StringTable.GetString2(539384));
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(543375), 195, StringTable.GetString2(539384));
            }
        }

        public static bool IsBratelorHostedServer(WebServiceProfile wsp)
        {
            string[] domains = GetBratelorHostedDomains();

            foreach (string domain in domains)
            {
                // The URL is lowercased and checked for a substring anywhere, in host or path,
                // while the domains are compared as given. A domain containing uppercase letters
                // would therefore never match.
                if (wsp.Url.ToLower().Contains(domain))
                    return true;
            }

            return false;
        }

        private void SaveDbSettings(string dbEngine, QlmDbUtils.SqlSettings sqlSettings)
        {
            // The SQL settings are stored on the profile and persisted through profileManager,
            // then handed to the live connection's query manager.
            CurrentWebServiceProfile.SQLSettings = sqlSettings; profileManager.Save();
            DataConnection.queriesMgr.sqlSettings = sqlSettings;
        }

        public void RefreshSettings()
        {
            if (IsProfileValid())
            {
                try
                {
                    System.Version serverVer = null;
                    // The server version out value is not kept. If synchronization fails, the
                    // failure is logged and the profile check below still runs.
                    SynchronizeProductsWithServer(ProductsSynchronization.Undefined, true, out serverVer);
                }
                catch (Exception ex)
                {
                    TelroNex.m_evtLog.WriteException(ex, 310, StringTable.GetString2(541804));
                }

                SynchronizeProfile(CurrentWebServiceProfile);
            }
        }

        /// <summary>
        /// Alias for CurrentWebServiceProfile, so setting it also updates the data connection's
        /// profile.
        /// </summary>
        public WebServiceProfile WebSvcProfile
        {
            get { return CurrentWebServiceProfile; }
            set { CurrentWebServiceProfile = value; }
        }

        public WebServiceProfile CurrentWebServiceProfile
        {
            get { return webServiceProfile; }
            set
            {
                webServiceProfile = value;

                // If the user changes the profile, the data connection is updated too.
                if (DataConnection != null)
                    DataConnection.CurrentWebServiceProfile = value;
            }
        }

        public QlmDataConnection DataConnection
        {
            get { return dataConnection; }
            set { dataConnection = value; }
        }

        /// <summary>The console's product list, the one this class loads and synchronizes.</summary>
        public QlmProductMgr ProductMgr
        {
            get { return QlmApp.productMgr; }
        }

        public System.Version ServerVersion
        {
            get { return serverVersion; }
            set { serverVersion = value; }
        }

        public System.Version ServerWebServiceVersion
        {
            get { return webModificationVersion; }
            set { webModificationVersion = value; }
        }

        private DialogResult ShowCenteredMessage(Control parentWnd, string msg, string caption, MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // A new top-most, screen-centered form owns the message box, so placement comes from
            // that form rather than from parentWnd.
            Form owner = new Form();
            owner.TopMost = true;
            owner.StartPosition = FormStartPosition.CenterScreen;
            return MessageBox.Show(owner, msg, caption, button, icon, defaultButton);
        }

        private DialogResult ShowMessageBox(Control parentWnd, string msg, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            Form owner = new Form();
            owner.TopMost = true;
            owner.StartPosition = FormStartPosition.CenterScreen;
            // Delegates to ShowCenteredMessage with Button1 as the default button. That method
            // creates its own owner form again.
            return ShowCenteredMessage(owner, msg, caption, button, icon, MessageBoxDefaultButton.Button1);
        }

        private void ResetState()
        {
        }

        internal string ResolveDataFolder()
        {
            // Order of preference: QlmApp.DataPath, then the folder stored in DataStore, then a
            // default under the user directory. The default is also written back to DataStore so
            // later calls reuse it.
            string dataFolder = QlmApp.DataPath;

            if (string.IsNullOrEmpty(dataFolder))
            {
                dataFolder = DataStore.Instance.DataFolder;

                if (string.IsNullOrEmpty(dataFolder))
                {
                    string defaultFolder;
                    DataStore.Instance.DataFolder = defaultFolder = Path.Combine(TelroNex.UserDir, StringTable.GetString2(541772));
                    dataFolder = defaultFolder;
                }

                TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(542128), dataFolder), 340, StringTable.GetString2(542061));
            }
            else
            {
                TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(542020), dataFolder), 345, StringTable.GetString2(542061));
            }

            // If the path's root is missing, for example a folder on a drive that is no longer
            // attached, ResetDataFolder is tried. On success, QlmApp.DataPath replaces the folder
            // and profiles are saved.
            if (!Directory.Exists(Path.GetPathRoot(dataFolder)))
            {
                if (ResetDataFolder())
                {
                    dataFolder = QlmApp.DataPath;
                    profileManager.Save();
                }
            }

            if (!Directory.Exists(dataFolder))
            {
                try
                {
                    // Creation failures are swallowed, so the returned path may still not exist.
                    Directory.CreateDirectory(dataFolder);
                }
                catch
                {
                }
            }

            return dataFolder;
        }

        public static void DisplayHint(BaseControl control, ToolTipController toolTipController1)
        {
            // Works as a toggle: a call made while the hint is visible hides it instead of showing
            // it again.
            if (IsHintVisible(toolTipController1))
            {
                toolTipController1.HideHint();
                return;
            }

            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            args.SuperTip = control.SuperTip;
            args.ToolTipType = ToolTipType.SuperTip;
            // The control's own SuperTip is shown at the current mouse position, not anchored to
            // the control.
            toolTipController1.ShowHint(args, Cursor.Position);
        }

        public static bool IsHintVisible(ToolTipController controller)
        {
            // Reflection reads a non-public instance field, whose name comes from the string
            // table, to get the controller's tooltip window. The hint counts as visible only if
            // that window exists, is not disposed and is Visible.
            ToolTipControllerBaseWindow window = typeof(ToolTipController)
                .GetField(StringTable.GetString2(541963), BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(controller) as ToolTipControllerBaseWindow;

            if (window != null && !window.IsDisposed)
                return window.Visible;

            return false;
        }

        public static List<SoTooltipItem> BuildTooltip(string licenseInfo, string analyticsInfo)
        {
            List<SoTooltipItem> tooltipItems = new List<SoTooltipItem>();

            // The license entry is always added first, even when licenseInfo is empty. The
            // analytics entry follows only when analyticsInfo has text, so the list holds one or
            // two items.
            SoTooltipItem item = new SoTooltipItem();
            item.Title = StringTable.GetString2(541431);
            item.ItemImage = Properties.Resources.LicenseInfoImage;
            item.Description = licenseInfo;
            tooltipItems.Add(item);

            if (!string.IsNullOrEmpty(analyticsInfo))
            {
                item = new SoTooltipItem();
                item.Title = StringTable.GetString2(541394);
                item.ItemImage = Properties.Resources.AnalyticsImage;
                item.Description = analyticsInfo;
                tooltipItems.Add(item);
            }

            return tooltipItems;
        }

        public static SuperToolTip CreateTooltip(List<SoTooltipItem> tooltipItems)
        {
            SuperToolTip sTooltip = new SuperToolTip();

            // Each item adds three entries in order: title, text and separator. Two items give six
            // entries, and the last one is a separator.
            foreach (SoTooltipItem item in tooltipItems)
                CreateTooltip(sTooltip, item);

            return sTooltip;
        }

        public static void CreateTooltip(SuperToolTip sTooltip1, SoTooltipItem ti)
        {
            ToolTipTitleItem titleItem = new ToolTipTitleItem();
            titleItem.Text = ti.Title;
            // The image is set both through Appearance with UseImage enabled and through
            // ImageOptions.
            titleItem.Appearance.Image = ti.ItemImage;
            titleItem.Appearance.Options.UseImage = true;
            titleItem.ImageOptions.Image = ti.ItemImage;

            ToolTipItem textItem = new ToolTipItem();
            textItem.Text = ti.Description;

            sTooltip1.Items.Add(titleItem);
            sTooltip1.Items.Add(textItem);

            ToolTipSeparatorItem separatorItem = new ToolTipSeparatorItem();
            sTooltip1.Items.Add(separatorItem);
        }
    }
}

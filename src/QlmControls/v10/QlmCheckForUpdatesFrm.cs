/*
 * Shows the release notes for an available update as HTML in an embedded browser and lets the user
 * download the installer, then verify and launch it. A Download click goes through
 * HandleDownloadFile, which checks the URL and picks a cloud drive (chosen by URL prefix) or a
 * plain WebClient. It also builds the target path from a download folder read from the registry.
 * WebClient downloads end in webClient_DownloadFileCompleted, which retries on error and may
 * rename the file from the Content-Disposition header. Cloud downloads report through the drive's
 * progress and completion events, which are marshalled onto the UI thread. Both paths end by
 * showing the Install button, and the shared downloadedFile field carries the path to
 * Install_Click, which checks the file's trust and publisher before running it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using PelreBex;
using QlmCloudDrive;
using QlmLicenseLib;

namespace QlmControls.v10 {
    public partial class QlmCheckForUpdatesFrm : wizardPopupForm {
        private const string HTML_VERSION_MARKER = "*** HTML VERSION ***";
        private string latestVersion;
        private string latestVersionUrl;
        private string latestVersionNotes;
        /// <summary>
        /// Retries used for the current Download click; Download_Click resets it to 0 and
        /// webClient_DownloadFileCompleted compares it against maxDownloadRetries.
        /// </summary>
        private int downloadRetryCount;
        /// <summary>
        /// Cloud file metadata from the last HandleDownloadFile call; its Size is the divisor for
        /// the bar percentage in OnCloudDriveDownloadProgress.
        /// </summary>
        private QlmCloudFileInfo downloadFileInfo;
        private QlmLicenseLib.QlmLicense license;
        /// <summary>
        /// Designer container; it is the only thing released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTop;
        private QlmControls.QlmButton btnCancel;
        private System.Windows.Forms.Label lblUpdate;
        private QlmControls.QlmButton btnWebsite;
        private System.Windows.Forms.Panel pnlUpdate;
        private System.Windows.Forms.Panel pnlBottom;
        private QlmControls.QlmButton btnDownload;
        private System.Windows.Forms.Label lblSize;
        private QlmControls.QlmButton btnInstall;
        private System.Windows.Forms.Panel pnlProgress;
        private QlmControls.v10.QlmProgressBar progressBar;
        private System.Windows.Forms.WebBrowser webBrowser;

        /// <summary>
        /// Chains to the full constructor with trust verification on and an empty pinned publisher.
        /// </summary>
        public QlmCheckForUpdatesFrm(QlmLicenseLib.QlmLicense license, string latestVersion, string latestVersionUrl, string latestVersionNotes, bool exitProcessAfterInstall) : this(license, latestVersion, latestVersionUrl, latestVersionNotes, exitProcessAfterInstall, true, string.Empty) {
        }

        /// <summary>
        /// These initializers run before the seven-argument constructor body, which overwrites the
        /// first three; the remaining fields keep these starting values.
        /// </summary>
        private bool exitProcessAfterInstall = true;
        private bool verifyUpdateTrust = true;
        private string pinnedPublisher = string.Empty;
        /// <summary>
        /// Full path of the file being downloaded or last downloaded. HandleDownloadFile sets it,
        /// completion may rename it, and Install_Click verifies and runs it.
        /// </summary>
        private string downloadedFile = string.Empty;
        /// <summary>
        /// Counts retries after the first failure, so one click makes at most 4 web download
        /// attempts.
        /// </summary>
        private int maxDownloadRetries = 3;
        /// <summary>
        /// Holds a delete failure message from DeleteDownloadedFile so it can be appended to the
        /// final download error.
        /// </summary>
        private string lastDownloadError = string.Empty;
        /// <summary>
        /// HandleDownloadFile replaces this with a fresh client for each web attempt; until then it
        /// only answers the IsBusy check in DisposeDownloadWebClient.
        /// </summary>
        private System.Net.WebClient webClient = new System.Net.WebClient();

        public QlmCheckForUpdatesFrm(QlmLicenseLib.QlmLicense license, string latestVersion, string latestVersionUrl, string latestVersionNotes, bool exitProcessAfterInstall, bool verifyUpdateTrust, string pinnedPublisher) {
            this.license = license;
            this.latestVersion = latestVersion;
            this.latestVersionUrl = latestVersionUrl;
            this.latestVersionNotes = latestVersionNotes;
            this.exitProcessAfterInstall = exitProcessAfterInstall;
            this.verifyUpdateTrust = verifyUpdateTrust;
            this.pinnedPublisher = pinnedPublisher;
            // Controls must exist before the lines below touch them.
            InitializeComponent();
            webBrowser.Visible = true;
            SetBrowserHtml(webBrowser, latestVersionNotes);
            lblUpdate.Text = InstanceHolder476.bpra();
            btnDownload.Text = InstanceHolder477.bprc();
            btnInstall.Text = InstanceHolder478.bpre();
            btnWebsite.Text = InstanceHolder479.bprg();
            // Centers the Download button before any download starts; e.g. width 707 and button
            // width 160 give Left 273. HandleDownloadFile later moves it to 20 to make room for
            // the progress bar.
            btnDownload.Left = (this.Width - btnDownload.Width) / 2;
            this.InitControls(pnlTop, null, pnlUpdate, pnlProgress, lblUpdate);
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Image DownloadImage {
            get {
                return btnDownload.Iconimage;
            }
            set {
                // A null assignment is ignored, so the current icon stays.
                if (value != null) {
                    btnDownload.Iconimage = value;
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Image InstallImage {
            get {
                return btnInstall.Iconimage;
            }
            set {
                if (value != null) {
                    btnInstall.Iconimage = value;
                }
            }
        }

        /// <summary>
        /// Stopping a running download raises DownloadFileCompleted as cancelled, which deletes the
        /// partial file.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e) {
            DisposeDownloadWebClient();
            Close();
        }

        /// <summary>
        /// Does exactly what Cancel_Click does: stops any running download and closes; it opens
        /// nothing itself.
        /// </summary>
        private void Website_Click(object sender, System.EventArgs e) {
            DisposeDownloadWebClient();
            Close();
        }

        /// <summary>
        /// Only cancels a running WebClient download and ignores any exception from the cancel; the
        /// client itself is kept.
        /// </summary>
        private void DisposeDownloadWebClient() {
            if (webClient.IsBusy) {
                try {
                    webClient.CancelAsync();
                }
                catch {
                }
            }
        }

        private void UpdateForm_Load(object sender, System.EventArgs e) {
            System.Windows.Forms.Form form = this.Owner;
            if (form != null) {
                // Lines up the form's bottom-right corner with the owner's; e.g. owner Right 1200
                // and Bottom 900 with a 707×489 form give Left 493, Top 411.
                this.Left = form.Right - this.Width;
                this.Top = form.Bottom - this.Height;
            }
        }

        private void Download_Click(object sender, System.EventArgs e) {
            // Each click starts with a full set of retries and no leftover error text to append.
            downloadRetryCount = 0;
            lastDownloadError = string.Empty;
            // Passing true asks before overwriting an existing file; retries pass false so the
            // user is not asked again.
            HandleDownloadFile(true);
        }

        private void webClient_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e) {
            try {
                progressBar.Value = e.ProgressPercentage;
                if (progressBar.Value >= 100) {
                    lblSize.Text = InstanceHolder488.bpry();
                }
                else {
                    // Integer kilobytes; e.g. 350000 bytes received shows 341.
                    long progressSize = e.BytesReceived / 1024L;
                    lblSize.Text = progressSize.ToString() + StringTable.GetString2(92197) + InstanceHolder490.bpsc();
                }
            }
            catch {
            }
        }

        private void webClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
            // A cancelled transfer leaves a partial file, which is removed here.
            if (e.Cancelled) {
                DeleteDownloadedFile();
            }
            else if (e.Error != null) {
                // Retry download in case of error
                if (downloadRetryCount < maxDownloadRetries) {
                    // The partial file is deleted before retrying so the next attempt starts
                    // clean; HandleDownloadFile creates a new WebClient for it.
                    downloadRetryCount++;
                    DeleteDownloadedFile();
                    HandleDownloadFile(false);
                    return;
                }
                DeleteDownloadedFile();
                // Appends any delete failure recorded by DeleteDownloadedFile after the network
                // error.
                lastDownloadError = e.Error.Message + StringTable.GetString2(92559) + lastDownloadError;
                if (!string.IsNullOrEmpty(lastDownloadError)) {
                    MessageBox.Show(this, lastDownloadError, InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // Re-enabled so the user can try again with a new click.
                btnDownload.Enabled = true;
                return;
            }
            try {
                // The headers of the finished response may name the file differently from the URL.
                System.Net.WebHeaderCollection headers = webClient.ResponseHeaders;
                if (headers != null) {
                    string contentDisposition = headers[StringTable.GetString2(92539)];
                    string fileNameKey = StringTable.GetString2(92527);
                    if (!string.IsNullOrEmpty(contentDisposition)) {
                        if (contentDisposition.Contains(StringTable.GetString2(92433))) {
                            int start = contentDisposition.IndexOf(fileNameKey);
                            if (start != -1) {
                                // Get file name from content disposition
                                string currentDir = Path.GetDirectoryName(downloadedFile);
                                // Takes the text that begins one character after the key and stops
                                // before the header's last character. For key length k at index s
                                // in a header of length L, the length is L - s - k - 2. A negative
                                // length throws and is reported by the catch below.
                                string actualFileName = contentDisposition.Substring(start + fileNameKey.Length + 1, contentDisposition.Length - start - fileNameKey.Length - 2);
                                // Turning '/' into the separator and keeping only the last segment
                                // stops the header from placing the file outside the download
                                // folder.
                                actualFileName = Path.GetFileName(actualFileName.Replace('/', Path.DirectorySeparatorChar));
                                if (string.IsNullOrWhiteSpace(actualFileName) || actualFileName == "." || actualFileName == "..") {
                                    actualFileName = downloadedFile;
                                }
                                else {
                                    actualFileName = Path.Combine(currentDir, actualFileName);
                                }
                                if (string.Equals(actualFileName, downloadedFile, StringComparison.OrdinalIgnoreCase)) {
                                    // The header names the file that was already downloaded
                                }
                                else if (File.Exists(actualFileName)) {
                                    // Answering No keeps the file under its downloaded name.
                                    if (MessageBox.Show(this, string.Format(InstanceHolder495.bpsm(), actualFileName), InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) {
                                        actualFileName = downloadedFile;
                                    }
                                    else File.Delete(actualFileName);
                                }
                                if (!string.Equals(actualFileName, downloadedFile, StringComparison.OrdinalIgnoreCase)) {
                                    // downloadedFile is updated so Install_Click runs the renamed
                                    // file.
                                    File.Move(downloadedFile, actualFileName);
                                    downloadedFile = actualFileName;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                // A rename failure is only reported; the steps below still offer Install for
                // whatever path downloadedFile holds.
                MessageBox.Show(this, ex.Message, InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            lblSize.Text = "";
            progressBar.Value = 100;
            btnDownload.Text = InstanceHolder477.bprc();
            // Places Install at the right edge; e.g. 707 - 160 - 20 = 527.
            btnInstall.Left = this.Width - btnInstall.Width - 20;
            btnInstall.Visible = true;
            btnDownload.Enabled = true;
        }

        private void DeleteDownloadedFile() {
            try {
                // A failed delete is recorded rather than thrown, so the retry or error path keeps
                // going.
                File.Delete(downloadedFile);
            }
            catch (System.Exception ex) {
                lastDownloadError = ex.Message;
            }
        }

        private bool IsHtmlFile(string p) {
            // True only when p parses as an absolute file URI; a relative or malformed string
            // makes the Uri constructor throw.
            return new Uri(p).IsFile;
        }

        /// <summary>
        /// async void, so callers cannot await it; every failure must be caught here and shown to
        /// the user.
        /// </summary>
        private async void HandleDownloadFile(bool promptToOverwrite) {
            QlmCloudDrive.QlmCloudDrive qlmCloudDrive = null;
            try {
                // Runs before any path or network work; the button is re-enabled because a retry
                // reaches here with it disabled.
                if (IsTrustedDownloadUrl(latestVersionUrl) == false) {
                    btnDownload.Enabled = true;
                    MessageBox.Show(this, InstanceHolder498.bpss(), InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                qlmCloudDrive = GetCloudDrive(latestVersionUrl);
                if (qlmCloudDrive != null) {
                    downloadFileInfo = qlmCloudDrive.GetFileInfo(latestVersionUrl);
                    if (downloadFileInfo != null) {
                        if (string.IsNullOrEmpty(downloadFileInfo.Name)) {
                            // Falls back to the sanitized product name plus a fixed suffix when
                            // the drive gives no name.
                            downloadFileInfo.Name = GetValidFileName(license.ProductName, '_') + StringTable.GetString2(91728);
                        }
                        else {
                            downloadFileInfo.Name = GetValidFileName(downloadFileInfo.Name);
                            // Sanitizing cannot empty a non-empty name, but a name of only spaces
                            // is caught here and gets the same fallback.
                            if (string.IsNullOrEmpty(downloadFileInfo.Name) || downloadFileInfo.Name.Trim().Length == 0) {
                                downloadFileInfo.Name = GetValidFileName(license.ProductName, '_') + StringTable.GetString2(91728);
                            }
                        }
                        // If the registry gives an empty folder, Path.Combine returns the bare
                        // name, which resolves against the current directory.
                        downloadedFile = Path.Combine(getStandardDownloadFolder(), downloadFileInfo.Name);
                    }
                }
                else {
                    // Plain downloads take the last segment of the URL as the file name.
                    string fileName = Path.GetFileName(latestVersionUrl);
                    downloadedFile = Path.Combine(getStandardDownloadFolder(), fileName);
                }
                if (promptToOverwrite) {
                    if (File.Exists(downloadedFile)) {
                        if (MessageBox.Show(this, string.Format(InstanceHolder495.bpsm(), downloadedFile), InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) {
                            // Returning here leaves the Download button enabled because it has not
                            // yet been disabled.
                            return;
                        }
                    }
                }
                btnDownload.Left = 20;
                btnDownload.Enabled = false;
                lblSize.Visible = true;
                progressBar.Visible = true;
                lblSize.BackColor = Color.Transparent;
                progressBar.Minimum = 0;
                progressBar.Maximum = 100;
                if (qlmCloudDrive == null) {
                    // A new client per attempt keeps the field pointing at the transfer that
                    // Cancel should stop and whose headers completion reads.
                    webClient = new System.Net.WebClient();
                    webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                    webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                    webClient.DownloadFileAsync(new Uri(latestVersionUrl), downloadedFile);
                }
                else {
                    lblSize.Text = InstanceHolder505.bptg();
                    // This call is awaited: the caller gets control back while the cloud download
                    // is still running, and a failure reaches the catch below. Completion is
                    // reported through the drive's CompleteProgress event.
                    await HandleProgress(qlmCloudDrive, latestVersionUrl, downloadedFile);
                }
            }
            catch (System.Exception ex) {
                string msg = ex.Message;
                // The inner message is appended directly after the outer one when it is not empty.
                if (ex.InnerException != null) {
                    if (!string.IsNullOrEmpty(ex.InnerException.Message)) {
                        msg = msg + ex.InnerException.Message;
                    }
                }
                MessageBox.Show(this, msg, InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                btnDownload.Enabled = true;
            }
        }

        /// <summary>
        /// Downloads the file from a cloud drive and saves it to the given path.
        /// </summary>
        private async Task<byte[]> HandleProgress(QlmCloudDrive.QlmCloudDrive gd, string file, string downloadedFile) {
            // The whole file is buffered in memory and written in one step.
            byte[] downloadedData = await gd.ReadBytesFromUrlAsync(latestVersionUrl);
            if (downloadedData.Length > 0) {
                File.WriteAllBytes(downloadedFile, downloadedData);
            }
            else {
                lblSize.Text = InstanceHolder550.bpws();
                progressBar.Value = 0;
                btnInstall.Visible = false;
                btnDownload.Enabled = true;
            }
            // The caller awaits this but does not use the returned bytes.
            return downloadedData;
        }

        private QlmCloudDrive.QlmCloudDrive GetCloudDrive(string url) {
            string error;
            // Lower-casing makes the prefix and substring tests below case-insensitive.
            string uriLower = url.ToLower();
            if (uriLower.StartsWith(StringTable.GetString2(91211))) {
                // Client secret and id come from the license's server properties; the error output
                // is overwritten by the next call.
                string clientSecret = license.GetServerProperty(string.Empty, StringTable.GetString2(91170), StringTable.GetString2(91645), out error);
                string clientId = license.GetServerProperty(string.Empty, StringTable.GetString2(91170), StringTable.GetString2(91153), out error);
                QlmGoogleDrive drive = new QlmGoogleDrive();
                drive.Init(StringTable.GetString2(90710), clientId, clientSecret);
                // Both drives send their progress and completion to this form's handlers, which
                // marshal onto the UI thread.
                drive.DownloadProgress += new EventHandler<CloudDriveEventArgs>(this.OnCloudDriveDownloadProgress);
                drive.CompleteProgress += new EventHandler<CloudDriveEventArgs>(this.OnCloudDriveCompleteProgress);
                return drive;
            }
            // A URL that matches none of these three tests gets null, which sends
            // HandleDownloadFile down the plain WebClient path.
            if (!uriLower.StartsWith(StringTable.GetString2(90693))
                && !uriLower.StartsWith(StringTable.GetString2(90679))
                && !uriLower.Contains(StringTable.GetString2(90633))) {
                return null;
            }

            QlmOneDrive oneDrive = new QlmOneDrive(license.GetServerProperty(string.Empty, StringTable.GetString2(91170), StringTable.GetString2(97787), out error), true);
            oneDrive.DownloadProgress += new EventHandler<CloudDriveEventArgs>(this.OnCloudDriveDownloadProgress);
            oneDrive.CompleteProgress += new EventHandler<CloudDriveEventArgs>(this.OnCloudDriveCompleteProgress);
            return oneDrive;
        }

        private void OnCloudDriveCompleteProgress(object sender, CloudDriveEventArgs a) {
            // Invoke runs the update on the UI thread and waits for it. The end state matches the
            // web completion path, minus the rename step.
            progressBar.Invoke(new System.Windows.Forms.MethodInvoker(delegate () {
                lblSize.Text = InstanceHolder543.bpwe();
                progressBar.Value = 100;
                btnDownload.Text = InstanceHolder477.bprc();
                btnInstall.Left = this.Width - btnInstall.Width - 20;
                btnInstall.Visible = true;
                btnDownload.Enabled = true;
            }));
        }

        private void OnCloudDriveDownloadProgress(object sender, CloudDriveEventArgs a) {
            try {
                progressBar.Invoke(new System.Windows.Forms.MethodInvoker(delegate () {
                    // Bar value from bytes over the expected size; e.g. 512000 of 2048000 bytes
                    // gives 25. A zero Size or null downloadFileInfo throws, and the catch below
                    // traces it.
                    int progressPercentage = (int)(a.DownloadedBytes * 100L / downloadFileInfo.Size);
                    progressBar.Value = progressPercentage;
                }));
                lblSize.Invoke(new System.Windows.Forms.MethodInvoker(delegate () {
                    // Reads the bar value set by the previous Invoke, so these two Invokes must
                    // stay in this order.
                    if (progressBar.Value >= 100) {
                        lblSize.Text = InstanceHolder488.bpry();
                    }
                    else if (a.DownloadedBytes > 0) {
                        long progressSize = a.DownloadedBytes / 1024;
                        // The label uses the event's own ProgressPercentage and whole kilobytes
                        // (1536 bytes → 1).
                        string lbl = string.Format(StringTable.GetString2(77238), a.ProgressPercentage.ToString(), progressSize.ToString(), InstanceHolder490.bpsc());
                        lblSize.Text = lbl;
                    }
                    else {
                        string lbl = string.Format(StringTable.GetString2(77183), a.ProgressPercentage.ToString());
                        lblSize.Text = lbl;
                    }
                }));
            }
            catch (System.Exception exp) {
                System.Diagnostics.Trace.WriteLine(exp.Message);
            }
        }

        private string getStandardDownloadFolder() {
            // Registry.GetValue gives null when the key is missing; Convert.ToString turns that
            // into an empty string.
            return Convert.ToString(Microsoft.Win32.Registry.GetValue(StringTable.GetString2(96253), StringTable.GetString2(96027), string.Empty));
        }

        /// <summary>
        /// Shell execution lets the verb from the string table apply. The process is started and
        /// not waited on; exiting is left to Install_Click.
        /// </summary>
        private void InstallUpdateAndExit(string setup) {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = setup;
            startInfo.Verb = StringTable.GetString2(95474);
            startInfo.UseShellExecute = true;
            startInfo.RedirectStandardInput = true;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            System.Diagnostics.Process.Start(startInfo);
        }

        private bool IsTrustedDownloadUrl(string url) {
            // HandleDownloadFile calls this before each attempt, so a rejected URL never reaches
            // the drive or the WebClient.
            return IsVerifyTrust.IsSecureUpdateUrl(url);
        }

        /// <summary>
        /// Replaces each character that is invalid in a file name; e.g. "My:App" becomes "My_App".
        /// Null or empty gives empty.
        /// </summary>
        private static string GetValidFileName(string name, char replacement = '_') {
            if (string.IsNullOrEmpty(name)) {
                return string.Empty;
            }
            foreach (char c in Path.GetInvalidFileNameChars()) {
                name = name.Replace(c, replacement);
            }
            return name;
        }

        private string GetPinnedPublisher() {
            string publisher = pinnedPublisher;
            // Null is normalized so IsFileTrusted always gets a string.
            if (publisher == null) {
                publisher = string.Empty;
            }
            return publisher;
        }

        private bool VerifyDownloadedFile(string filePath, out string error) {
            PelreBex.IsVerifyTrust.VerifyFailure failure;
            string observedPublisher;
            error = string.Empty;
            // With verification turned off in the constructor, any file passes, including a
            // missing one.
            if (!verifyUpdateTrust) {
                return true;
            }
            if (IsVerifyTrust.IsFileTrusted(filePath, GetPinnedPublisher(), out failure, out observedPublisher)) {
                error = string.Empty;
                return true;
            }

            // A missing file, a publisher mismatch and any other failure each get their own
            // message; the last two include the publisher that was found.
            if (failure == PelreBex.IsVerifyTrust.VerifyFailure.FileMissing) {
                error = InstanceHolder517.bpue();
            }
            else if (failure == PelreBex.IsVerifyTrust.VerifyFailure.PublisherMismatch) {
                error = string.Format(InstanceHolder518.bpug(), observedPublisher);
            }
            else {
                error = string.Format(InstanceHolder519.bpui(), observedPublisher);
            }
            return false;
        }

        private void Install_Click(object sender, System.EventArgs e) {
            string verifyError = string.Empty;
            try {
                // Verification runs on every Install click, against the path after any rename.
                if (VerifyDownloadedFile(downloadedFile, out verifyError) == false) {
                    MessageBox.Show(this, string.Format(InstanceHolder521.bpum(), verifyError), InstanceHolder476.bpra(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                InstallUpdateAndExit(downloadedFile);
                if (exitProcessAfterInstall) {
                    // Ends the process at once with exit code 5, right after the setup process
                    // starts.
                    Environment.Exit(5);
                }
            }
            catch {
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color ForeColorControls {
            set {
                lblSize.ForeColor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BackColorButtons {
            // The same color goes to both the normal and active state of all three action buttons.
            set {
                btnDownload.Activecolor = value;
                btnDownload.Normalcolor = value;
                btnInstall.Activecolor = value;
                btnInstall.Normalcolor = value;
                btnWebsite.Activecolor = value;
                btnWebsite.Normalcolor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color FormBackColor {
            set {
                base.FormBackColor = value;
                // The Cancel button's border follows the form background.
                btnCancel.BorderColor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BackColorText {
            set {
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BorderColorButtons {
            set {
                base.BorderColorButtons = value;
                btnDownload.BorderColor = value;
                btnInstall.BorderColor = value;
                btnWebsite.BorderColor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override int ButtonBorderRadius {
            set {
                // Download and Install get 40 as the second argument and Website 20, matching
                // their designer BorderRadius values.
                btnDownload.SetButtonRadioBorder(value, 40);
                btnInstall.SetButtonRadioBorder(value, 40);
                btnWebsite.SetButtonRadioBorder(value, 20);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color ForeColorButtons {
            set {
                btnDownload.Textcolor = value;
                btnInstall.Textcolor = value;
                btnWebsite.Textcolor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color HoverBackColorButtons {
            set {
                btnDownload.OnHovercolor = value;
                btnInstall.OnHovercolor = value;
                btnWebsite.OnHovercolor = value;
                // The progress bar fill follows the button hover color.
                progressBar.BarColor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color HoverForeColorButtons {
            set {
                btnDownload.OnHoverTextColor = value;
                btnInstall.OnHoverTextColor = value;
                btnWebsite.OnHoverTextColor = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color FormLeftPanelColor {
            set {
                // Colors the strip that holds the Download and Install buttons and the progress
                // bar.
                pnlBottom.BackColor = value;
            }
        }

        private void SetBrowserHtml(System.Windows.Forms.WebBrowser browser, string htmlContent) {
            // Before the first document exists, DocumentText loads the content; later calls
            // rewrite the current document in place.
            if (browser.Document == null) {
                browser.DocumentText = htmlContent;
                return;
            }
            browser.Document.OpenNew(true);
            browser.Document.Write(htmlContent);
        }

        private void Link_Click(object sender, System.Windows.Forms.HtmlElementEventArgs e) {
            System.Windows.Forms.HtmlElement element = sender as System.Windows.Forms.HtmlElement;
            if (element != null) {
                // Opens the element's attribute, named by the string table, in the default
                // browser. ReturnValue false cancels the embedded browser's own handling of the
                // click.
                IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(element.GetAttribute(StringTable.GetString2(166333)), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
                e.ReturnValue = false;
            }
        }

        private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e) {
            // Hooks Link_Click onto each element with the tag named by the string table, once the
            // notes have loaded.
            foreach (System.Windows.Forms.HtmlElement element in webBrowser.Document.GetElementsByTagName(StringTable.GetString2(175174))) {
                element.Click += new System.Windows.Forms.HtmlElementEventHandler(Link_Click);
            }
        }

        /// <summary>
        /// Releases only the designer container before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a top bar with the title and Cancel, a bottom bar with Website, and a
        /// central panel. In that panel the browser fills the space above the Download/Install
        /// strip. The progress bar, size label and Install button start hidden until a download
        /// begins or finishes.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmCheckForUpdatesFrm));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnCancel = new QlmControls.QlmButton();
            this.lblUpdate = new System.Windows.Forms.Label();
            this.btnWebsite = new QlmControls.QlmButton();
            this.pnlUpdate = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.progressBar = new QlmControls.v10.QlmProgressBar();
            this.btnInstall = new QlmControls.QlmButton();
            this.lblSize = new System.Windows.Forms.Label();
            this.btnDownload = new QlmControls.QlmButton();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWebsite)).BeginInit();
            this.pnlUpdate.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).BeginInit();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.btnCancel);
            this.pnlTop.Controls.Add(this.lblUpdate);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = StringTable.GetString2(175510);
            this.pnlTop.Size = new System.Drawing.Size(707, 38);
            this.pnlTop.TabIndex = 95;
            // 
            // btnCancel
            // 
            this.btnCancel.Active = false;
            this.btnCancel.Activecolor = Color.Transparent;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnCancel.BorderRadius = 6;
            this.btnCancel.ButtonText = null;
            this.btnCancel.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font(StringTable.GetString2(175422), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnCancel.ForeColor = ecz.bgkz();
            this.btnCancel.Iconcolor = System.Drawing.Color.Empty;
            this.btnCancel.Iconimage = InstanceHolder537.bpvs();
            this.btnCancel.Iconimage_right = null;
            this.btnCancel.Iconimage_right_Selected = null;
            this.btnCancel.Iconimage_Selected = null;
            this.btnCancel.IconMarginLeft = 0;
            this.btnCancel.IconMarginRight = 0;
            this.btnCancel.IconRightVisible = false;
            this.btnCancel.IconRightZoom = 0D;
            this.btnCancel.IconVisible = false;
            this.btnCancel.IconZoom = 0D;
            this.btnCancel.ImageActive = InstanceHolder537.bpvs();
            this.btnCancel.Image = null;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.IsTab = false;
            this.btnCancel.Location = new System.Drawing.Point(665, 3);
            this.btnCancel.Name = StringTable.GetString2(175441);
            this.btnCancel.Normalcolor = Color.Transparent;
            this.btnCancel.OnHovercolor = System.Drawing.Color.LightSteelBlue;
            this.btnCancel.OnHoverTextColor = System.Drawing.Color.Black;
            this.btnCancel.Padding = new System.Windows.Forms.Padding(5);
            this.btnCancel.selected = false;
            this.btnCancel.Size = new System.Drawing.Size(30, 30);
            this.btnCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnCancel.TabIndex = 75;
            this.btnCancel.TabStop = false;
            this.btnCancel.Textcolor = ecz.bgkz();
            this.btnCancel.TextFont = new System.Drawing.Font(StringTable.GetString2(175422), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Zoom = 10;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // lblUpdate
            // 
            this.lblUpdate.AutoSize = true;
            this.lblUpdate.Font = new System.Drawing.Font(StringTable.GetString2(174880), 12F);
            this.lblUpdate.ForeColor = System.Drawing.Color.Black;
            this.lblUpdate.Location = new System.Drawing.Point(6, 9);
            this.lblUpdate.Name = StringTable.GetString2(174586);
            this.lblUpdate.Size = new System.Drawing.Size(130, 19);
            this.lblUpdate.TabIndex = 58;
            this.lblUpdate.Text = StringTable.GetString2(174579);
            // 
            // btnWebsite
            // 
            this.btnWebsite.Active = false;
            this.btnWebsite.Activecolor = SingletonHolder339.baam();
            this.btnWebsite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWebsite.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.btnWebsite.BackColor = SingletonHolder339.baam();
            this.btnWebsite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWebsite.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnWebsite.BorderRadius = 20;
            this.btnWebsite.ButtonText = StringTable.GetString2(174858);
            this.btnWebsite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebsite.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.btnWebsite.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWebsite.Font = new System.Drawing.Font(StringTable.GetString2(174880), 11F);
            this.btnWebsite.ForeColor = System.Drawing.Color.Black;
            this.btnWebsite.Iconcolor = Color.Transparent;
            this.btnWebsite.Iconimage = null;
            this.btnWebsite.Iconimage_right = null;
            this.btnWebsite.Iconimage_right_Selected = null;
            this.btnWebsite.Iconimage_Selected = null;
            this.btnWebsite.IconMarginLeft = 0;
            this.btnWebsite.IconMarginRight = 0;
            this.btnWebsite.IconRightVisible = true;
            this.btnWebsite.IconRightZoom = 0D;
            this.btnWebsite.IconVisible = true;
            this.btnWebsite.IconZoom = 50D;
            this.btnWebsite.Image = null;
            this.btnWebsite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWebsite.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.btnWebsite.IsTab = false;
            this.btnWebsite.Location = new System.Drawing.Point(600, 5);
            this.btnWebsite.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnWebsite.Name = StringTable.GetString2(174160);
            this.btnWebsite.Normalcolor = SingletonHolder339.baam();
            this.btnWebsite.OnHovercolor = ButtonColorProvider.bcop();
            this.btnWebsite.OnHoverTextColor = System.Drawing.Color.Black;
            this.btnWebsite.selected = false;
            this.btnWebsite.Size = new System.Drawing.Size(94, 28);
            this.btnWebsite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnWebsite.TabIndex = 56;
            this.btnWebsite.Text = StringTable.GetString2(174858);
            this.btnWebsite.Textcolor = System.Drawing.Color.Black;
            this.btnWebsite.TextFont = new System.Drawing.Font(StringTable.GetString2(174880), 11F);
            this.btnWebsite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnWebsite.UseVisualStyleBackColor = false;
            this.btnWebsite.Zoom = 0;
            this.btnWebsite.Click += new System.EventHandler(this.Website_Click);
            // 
            // pnlUpdate
            // 
            this.pnlUpdate.BackColor = System.Drawing.Color.White;
            this.pnlUpdate.Controls.Add(this.btnWebsite);
            this.pnlUpdate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUpdate.Location = new System.Drawing.Point(0, 451);
            this.pnlUpdate.Name = StringTable.GetString2(175488);
            this.pnlUpdate.Size = new System.Drawing.Size(707, 38);
            this.pnlUpdate.TabIndex = 97;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Holder547.bgbh();
            this.pnlBottom.Controls.Add(this.progressBar);
            this.pnlBottom.Controls.Add(this.btnInstall);
            this.pnlBottom.Controls.Add(this.lblSize);
            this.pnlBottom.Controls.Add(this.btnDownload);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 355);
            this.pnlBottom.Name = StringTable.GetString2(175486);
            this.pnlBottom.Size = new System.Drawing.Size(700, 58);
            this.pnlBottom.TabIndex = 100;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(250, 31);
            this.progressBar.BackColor = ecv.bgkr();
            this.progressBar.BarColor = ButtonColorProvider.bcop();
            this.progressBar.Name = StringTable.GetString2(174913);
            this.progressBar.Size = new System.Drawing.Size(235, 15);
            this.progressBar.TabIndex = 61;
            this.progressBar.Visible = false;
            // 
            // btnInstall
            // 
            this.btnInstall.Active = false;
            this.btnInstall.Activecolor = SingletonHolder339.baam();
            this.btnInstall.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.btnInstall.BackColor = SingletonHolder339.baam();
            this.btnInstall.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnInstall.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnInstall.BorderRadius = 40;
            this.btnInstall.ButtonText = StringTable.GetString2(174910);
            this.btnInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstall.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.btnInstall.FlatAppearance.BorderSize = 0;
            this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstall.Font = new System.Drawing.Font(StringTable.GetString2(174880), 11F);
            this.btnInstall.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnInstall.Iconcolor = Color.Transparent;
            this.btnInstall.Iconimage = InstanceHolder538.bpvu();
            this.btnInstall.IconVisible = true;
            this.btnInstall.Iconimage_right = null;
            this.btnInstall.Iconimage_right_Selected = null;
            this.btnInstall.Iconimage_Selected = null;
            this.btnInstall.IconMarginLeft = 0;
            this.btnInstall.IconMarginRight = 0;
            this.btnInstall.IconRightVisible = true;
            this.btnInstall.IconRightZoom = 0D;
            this.btnInstall.IconVisible = true;
            this.btnInstall.IconZoom = 0D;
            this.btnInstall.ImageActive = InstanceHolder538.bpvu();
            this.btnInstall.Image = null;
            this.btnInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInstall.IsTab = true;
            this.btnInstall.Location = new System.Drawing.Point(544, 7);
            this.btnInstall.Name = StringTable.GetString2(175470);
            this.btnInstall.Normalcolor = SingletonHolder339.baam();
            this.btnInstall.OnHovercolor = ButtonColorProvider.bcop();
            this.btnInstall.OnHoverTextColor = System.Drawing.Color.Black;
            this.btnInstall.Padding = new System.Windows.Forms.Padding(5);
            this.btnInstall.selected = false;
            this.btnInstall.Size = new System.Drawing.Size(160, 47);
            this.btnInstall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnInstall.TabIndex = 60;
            this.btnInstall.Text = StringTable.GetString2(174910);
            this.btnInstall.Textcolor = System.Drawing.Color.Gainsboro;
            this.btnInstall.TextFont = new System.Drawing.Font(StringTable.GetString2(174880), 11F);
            this.btnInstall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInstall.UseVisualStyleBackColor = false;
            this.btnInstall.Visible = false;
            this.btnInstall.Zoom = 0;
            this.btnInstall.Click += new System.EventHandler(this.Install_Click);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = Color.Transparent;
            this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSize.Font = new System.Drawing.Font(StringTable.GetString2(174880), 12F);
            this.lblSize.Location = new System.Drawing.Point(250, 5);
            this.lblSize.Name = StringTable.GetString2(175395);
            this.lblSize.Size = new System.Drawing.Size(56, 19);
            this.lblSize.TabIndex = 59;
            this.lblSize.Text = StringTable.GetString2(174928);
            this.lblSize.Visible = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Active = false;
            this.btnDownload.Activecolor = SingletonHolder339.baam();
            this.btnDownload.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.btnDownload.BackColor = SingletonHolder339.baam();
            this.btnDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDownload.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnDownload.BorderRadius = 40;
            this.btnDownload.ButtonText = StringTable.GetString2(175517);
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.btnDownload.FlatAppearance.BorderSize = 0;
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Font = new System.Drawing.Font(StringTable.GetString2(174880), 11F);
            this.btnDownload.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnDownload.Iconcolor = Color.Transparent;
            this.btnDownload.Iconimage = InstanceHolder540.bpvy();
            this.btnDownload.IconVisible = true;
            this.btnDownload.Iconimage_right = null;
            this.btnDownload.Iconimage_right_Selected = null;
            this.btnDownload.Iconimage_Selected = null;
            this.btnDownload.IconMarginLeft = 0;
            this.btnDownload.IconMarginRight = 0;
            this.btnDownload.IconRightVisible = true;
            this.btnDownload.IconRightZoom = 0D;
            this.btnDownload.IconVisible = true;
            this.btnDownload.IconZoom = 0D;
            this.btnDownload.ImageActive = InstanceHolder540.bpvy();
            this.btnDownload.Image = null;
            this.btnDownload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDownload.IsTab = true;
            this.btnDownload.Location = new System.Drawing.Point(5, 7);
            this.btnDownload.Name = StringTable.GetString2(175582);
            this.btnDownload.Normalcolor = SingletonHolder339.baam();
            this.btnDownload.OnHovercolor = ButtonColorProvider.bcop();
            this.btnDownload.OnHoverTextColor = System.Drawing.Color.Black;
            this.btnDownload.Padding = new System.Windows.Forms.Padding(5);
            this.btnDownload.selected = false;
            this.btnDownload.Size = new System.Drawing.Size(160, 47);
            this.btnDownload.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.btnDownload.TabIndex = 30;
            this.btnDownload.Text = StringTable.GetString2(175517);
            this.btnDownload.Textcolor = System.Drawing.Color.Gainsboro;
            this.btnDownload.TextFont = new System.Drawing.Font(StringTable.GetString2(174880), 11F);
            this.btnDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Zoom = 0;
            this.btnDownload.Click += new System.EventHandler(this.Download_Click);
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.webBrowser);
            this.pnlProgress.Controls.Add(this.pnlBottom);
            this.pnlProgress.Location = new System.Drawing.Point(4, 37);
            this.pnlProgress.Name = StringTable.GetString2(174168);
            this.pnlProgress.Size = new System.Drawing.Size(700, 413);
            this.pnlProgress.TabIndex = 101;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(10);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = StringTable.GetString2(173724);
            this.webBrowser.Size = new System.Drawing.Size(700, 355);
            this.webBrowser.TabIndex = 101;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // QlmCheckForUpdatesFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(707, 489);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = StringTable.GetString2(173697);
            this.ControlBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(173697);
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnWebsite)).EndInit();
            this.pnlUpdate.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInstall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).EndInit();
            this.pnlProgress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * Edits, runs and restores backup jobs through a BackupJobMgr, with every option read from and
 * written to the ApplicationMgr singleton, which forwards each property to the JSON settings
 * object and persists it through Save. LoadJobs creates the manager once from those settings and
 * binds its job list to the jobs grid. Focusing a row copies the job into the editors
 * (ShowSelectedJob), and each editor's change handler writes back into the selected job and sets
 * m_Dirty, which SaveBackups checks before writing. Two BackgroundWorkers run backups or restores
 * over a copy of the job list, taken under m_SerializationLock, and report per-job progress to the
 * status label. m_Mgr is created only by LoadJobs, so handlers that use it depend on LoadJobs
 * having run first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;

namespace QlmWeb
{
    public partial class BackupRestoreFrm : DevExpress.XtraEditors.XtraForm
    {
        #region Constants
        /// <summary>
        /// Passed as the source tag to every event log write in this form.
        /// </summary>
        private const string THIS_FILE = "BackupRestoreFrm";
        #endregion Constants
        #region Member variables
        /// <summary>
        /// The manager of all backup jobs.
        /// </summary>
        private BackupJobMgr m_Mgr = null;
        /// <summary>
        /// The web service profile manager.
        /// </summary>
        private WebServiceProfileMgr m_WebServiceProfileMgr;
        /// <summary>
        /// TRUE if the backup jobs are out of date and need to be saved.
        /// </summary>
        private bool m_Dirty = false;
        /// <summary>
        /// If TRUE, show all recent backups.
        /// </summary>
        private bool m_ShowAllRecentBackups = true;
        /// <summary>
        /// Refer to BackupOptionsFrm.cs for parameters
        /// </summary>
        private BackupJob m_DefaultBackupJob = new BackupJob(String.Empty, String.Empty);
        /// <summary>
        /// The worker thread that runs backup jobs.
        /// </summary>
        private BackgroundWorker m_Worker = new BackgroundWorker();
        /// <summary>
        /// The worker thread that runs restore jobs.
        /// </summary>
        private BackgroundWorker m_WorkerRestores = new BackgroundWorker();
        /// <summary>
        /// A lock to serialize access to the backup job manager data.
        /// </summary>
        private Object m_SerializationLock = new Object();
        #endregion Member variables

        #region Controls
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Jobs grid; its data source is m_Mgr.BackupJobs itself, so RefreshDataSource shows
        /// changes the manager or workers make to job objects.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlBackups;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBackups;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabBackup;
        private DevExpress.XtraTab.XtraTabPage tabRestore;
        /// <summary>
        /// Recent backups grid on the Restore tab; its rows are BackupSet objects, with the "Files"
        /// relation shown through gridViewFiles.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlRecentBackups;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRecentBackups;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRecentBackupsDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colTimestamp;
        private DevExpress.XtraGrid.Columns.GridColumn colSelectedRb;
        private DevExpress.XtraLayout.LayoutControl layoutControlBackup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBackup;
        private DevExpress.XtraLayout.LayoutControlItem lciBackupJobs;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn colLastBackup;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colPercentComplete;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        /// <summary>
        /// Images are picked by index only, by gvBackups_CustomDrawCell through DrawCellImage, so
        /// reordering the list changes which icon each status shows.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFiles;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colFileSize;
        private DevExpress.XtraGrid.Columns.GridColumn colFileSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colDescriptionRb;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colSourcePath;
        private DevExpress.XtraGrid.Columns.GridColumn colLastMessage;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colSyncStatus;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lciStatus;
        private DevExpress.XtraEditors.TextEdit edtBackupDescription;
        private DevExpress.XtraEditors.CheckEdit chkSkipConfirmation;
        private DevExpress.XtraEditors.CheckEdit chkSendEmail;
        private DevExpress.XtraEditors.CheckEdit chkEnabled;
        /// <summary>
        /// Label placed beside the send-email check box by lciSendEmailInfo.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl StatusMessage;
        /// <summary>
        /// Label placed beside the skip-confirmation check box by lciSkipConfirmationInfo.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblStatusMessage;
        /// <summary>
        /// Holds WebServiceProfile objects filled by LookupUrls, plus a "Default" profile that
        /// ShowSelectedJob may add.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit edtBackupUrlSchedTask;
        /// <summary>
        /// Integer run interval that pairs with the unit in edtBackupMinutes; ValidateTimeSpan
        /// checks the two together.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit seBackupRunTimeSpan;
        /// <summary>
        /// Holds the three RunUnitData items added in the Load handler, in the order Days, Hours,
        /// Minutes.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit edtBackupMinutes;
        private DevExpress.XtraEditors.SimpleButton btnBackupJob;
        private DevExpress.XtraEditors.SimpleButton btnRestoreJob;
        private DevExpress.XtraLayout.LayoutControl layoutControlJob;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupJob;
        private DevExpress.XtraLayout.LayoutControlItem lciEnabled;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lciDescription;
        private DevExpress.XtraLayout.LayoutControlItem lciWebService;
        private DevExpress.XtraLayout.LayoutControlItem lciRunTimeSpan;
        private DevExpress.XtraLayout.LayoutControlItem lciRunUnits;
        private DevExpress.XtraLayout.LayoutControlItem lciSendEmail;
        private DevExpress.XtraLayout.LayoutControlItem lciSendEmailInfo;
        private DevExpress.XtraLayout.LayoutControlItem lciSkipConfirmation;
        private DevExpress.XtraLayout.LayoutControlItem lciSkipConfirmationInfo;
        private DevExpress.XtraLayout.LayoutControlItem lciRestoreJob;
        private DevExpress.XtraLayout.LayoutControlItem lciBackupJob;
        private DevExpress.XtraLayout.LayoutControlItem lciJobDetails;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraLayout.LayoutControlItem lciTitle;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        /// <summary>
        /// Masked with the "g" date-time format; its text is stored as is in the job's
        /// RunBetweenStart.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtStartTime;
        /// <summary>
        /// Masked with the "g" date-time format; its text is stored as is in the job's StartDate.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtStartDate;
        private DevExpress.XtraLayout.LayoutControlItem lciStartDate;
        private DevExpress.XtraLayout.LayoutControlItem lciStartTime;
        #endregion Controls

        /// <summary>
        /// TRUE if the backup jobs need to be saved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            get
            {
                return m_Dirty;
            }
            set
            {
                // Clearing the flag does not undo edits to the jobs; it only makes SaveBackups
                // skip the write.
                m_Dirty = value;
            }
        }

        #region Constructors
        /// <summary>
        /// The constructor.
        /// </summary>
        public BackupRestoreFrm(WebServiceProfileMgr webServiceProfileMgr)
        {
            // Kept for LookupUrls, which fills the web service combo from this manager's profiles.
            m_WebServiceProfileMgr = webServiceProfileMgr;
            // Creates the controls and wires every designer-hooked handler, so it must precede any
            // code that touches a control.
            InitializeComponent();
            // Progress reports drive OnRunProgressChanged, and cancellation is polled by OnDoWork
            // before each job.
            m_Worker.WorkerReportsProgress = true;
            m_Worker.WorkerSupportsCancellation = true;
            // OnDoWork runs on a pool thread; ProgressChanged and RunWorkerCompleted are raised
            // through the synchronization context captured by RunWorkerAsync, which is the UI
            // thread when started from a UI handler.
            m_Worker.DoWork += new DoWorkEventHandler(OnDoWork);
            m_Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
            m_Worker.ProgressChanged += new ProgressChangedEventHandler(OnRunProgressChanged);
            // The restore worker is set up the same way, with its own three handlers, so a backup
            // run and a restore run can be in progress at once.
            m_WorkerRestores.WorkerReportsProgress = true;
            m_WorkerRestores.WorkerSupportsCancellation = true;
            m_WorkerRestores.DoWork += new DoWorkEventHandler(OnDoWorkRestore);
            m_WorkerRestores.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompletedRestore);
            m_WorkerRestores.ProgressChanged += new ProgressChangedEventHandler(OnRunProgressChangedRestore);
        }

        /// <summary>
        /// Builds the manager on first call only, then rebinds both grids on every call, so it also
        /// serves as a reload of the displayed data.
        /// </summary>
        void LoadJobs()
        {
            if (m_Mgr == null)
            {
                // The seven settings read here are the same ones btnRestoreJob_Click passes to
                // m_Mgr.Initialize before a restore.
                m_Mgr = new BackupJobMgr(  ApplicationMgr.GetInstance().BackupPath
                                         , ApplicationMgr.GetInstance().BackupAdminEmails
                                         , ApplicationMgr.GetInstance().EmailDateFormat
                                         , ApplicationMgr.GetInstance().BackupCompress
                                         , ApplicationMgr.GetInstance().BackupEnableBatchBackup
                                         , (EmailAccountProvider)ApplicationMgr.GetInstance().BackupEmailAccountProvider
                                         , ApplicationMgr.GetInstance().BackupBatchSize);
                // The same compression setting passed to the constructor;
                // barBtnBackupOptions_ItemClick updates this property whenever the option changes.
                m_Mgr.SaveCompressed = ApplicationMgr.GetInstance().BackupCompress;
            }
            // Binds the manager's own list, not a copy, so additions and removals are seen after a
            // rebind or refresh.
            gridControlBackups.DataSource = m_Mgr.BackupJobs;
            if (m_Mgr.BackupJobs.Count > 0)
            {   // Show the selected job since there is at least one job.
                // With an empty job list the editors keep whatever enabled state they had.
                ShowSelectedJob();
            }
            // Load sets (recent backups)
            List<BackupSet> recentBackups = m_Mgr.GetAllBackupSets(!m_ShowAllRecentBackups, false);
            gridControlRecentBackups.DataSource = recentBackups;
        }

        /// <summary>
        /// Starts the background backup pass over all enabled jobs and returns at once;
        /// OnRunWorkerCompleted posts the final status.
        /// </summary>
        void OnBackupNow()
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a second
            // request is refused with a warning instead.
            if (m_Worker.IsBusy)
            {
                MessageBox.Show(WebResources.ResourceManager.GetString("Warning337"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The format string has no arguments, so this is the resource text itself, shown
            // before the worker starts.
            string msg = String.Format(WebResources.ResourceManager.GetString("Form527"));
            lblStatus.Text = msg;
            m_Worker.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the background restore pass; unlike OnBackupNow it sets no status text before
        /// starting.
        /// </summary>
        void OnRestoreNow()
        {
            if (m_WorkerRestores.IsBusy)
            {
                MessageBox.Show(WebResources.ResourceManager.GetString("Warning337"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            m_WorkerRestores.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread: backs up each enabled job in list order, reports progress
        /// after each, and pauses between jobs.
        /// </summary>
        void OnDoWork(object sender1, DoWorkEventArgs e1)
        {
            BackgroundWorker worker = sender1 as BackgroundWorker;
            string warnings = String.Empty;
            int jobCount = 0;
            // Stores the automatic-backup flag and turns it off, persisting both;
            // OnRunWorkerCompleted puts the stored value back whether the run finished, was
            // cancelled or threw.
            ApplicationMgr.GetInstance().BackupAutomaticSaved = ApplicationMgr.GetInstance().BackupAutomatic;
            ApplicationMgr.GetInstance().BackupAutomatic = false;
            ApplicationMgr.GetInstance().Save();
            List<BackupJob> jobs = new List<BackupJob>();
            // The loop works on a copy so that jobs added under the same lock on the UI thread
            // cannot invalidate the enumeration mid-run.
            lock (m_SerializationLock)
            {
                jobs.AddRange(m_Mgr.BackupJobs);
            }
            // Enabled jobs are counted first because progress is a share of enabled jobs; when
            // none is enabled the division below is never reached.
            int enabledCount = 0;
            foreach (BackupJob job in jobs)
            {
                if (job.Enabled)
                {
                    enabledCount++;
                }
            }
            foreach (BackupJob job in jobs)
            {
                // Cancellation is checked only between jobs, so a job already started runs to the
                // end.
                if (worker.CancellationPending)
                {
                    e1.Cancel = true;
                    return;
                }
                if (job.Enabled)
                {
                    // The same warnings string is passed by reference through every job of the
                    // pass.
                    BackupJobNow(job, ref warnings);
                    jobCount++;
                    // Integer division happens before the conversion to double; with 3 enabled
                    // jobs the reports are 1*100/3 = 33, then 66, then 100.
                    double percent = jobCount * 100 / enabledCount;
                    // The job goes along as user state so the progress handler can name it in the
                    // status text.
                    worker.ReportProgress((int)Math.Round(percent, MidpointRounding.AwayFromZero), job);
                    // Waits BackupDelaySec seconds after every enabled job, the last one included;
                    // a setting of 0 means no pause.
                    Thread.Sleep(ApplicationMgr.GetInstance().BackupDelaySec * 1000);
                }
            }
        }

        void OnRunWorkerCompleted(object sender1, RunWorkerCompletedEventArgs e1)
        {
            // On cancellation or error the label keeps the last progress message.
            if (!e1.Cancelled && e1.Error == null)
            {   // Done!
                lblStatus.Text = String.Format(WebResources.ResourceManager.GetString("Form528"));
            }
            // Runs in every outcome, closing the pair opened in OnDoWork.
            ApplicationMgr.GetInstance().BackupAutomatic = ApplicationMgr.GetInstance().BackupAutomaticSaved;
            ApplicationMgr.GetInstance().Save();
        }

        /// <summary>
        /// Runs on the UI thread for each report from OnDoWork.
        /// </summary>
        void OnRunProgressChanged(object sender1, System.ComponentModel.ProgressChangedEventArgs e1)
        {
            try
            {
                // A null user state passes the cast and is skipped by the check below.
                BackupJob job = (BackupJob)e1.UserState;
                if (job != null)
                {
                    string msg = String.Format(WebResources.ResourceManager.GetString("Form523"), job.Name, e1.ProgressPercentage);
                    lblStatus.Text = msg;
                }
            }
            catch (Exception)
            {   // This catch clause protects against BackupRestoreFrm being closed while asynchronous code snippets (this is a callback)
                // are running in the background.
            }
            // Outside the try, so the grid redraws the job rows after every report.
            gridControlBackups.RefreshDataSource();
        }

        /// <summary>
        /// Same structure as OnDoWork, but restores the latest backup set of each enabled job and
        /// does not touch the automatic-backup flag.
        /// </summary>
        void OnDoWorkRestore(object sender1, DoWorkEventArgs e1)
        {
            BackgroundWorker worker = sender1 as BackgroundWorker;
            int jobCount = 0;
            List<BackupJob> jobs = new List<BackupJob>();
            // Copied under the lock for the same reason as in OnDoWork.
            lock (m_SerializationLock)
            {
                jobs.AddRange(m_Mgr.BackupJobs);
            }
            List<BackupResult> results = new List<BackupResult>();
            int enabledCount = 0;
            foreach (BackupJob job in jobs)
            {
                if (job.Enabled)
                {
                    enabledCount++;
                }
            }
            foreach (BackupJob job in jobs)
            {
                if (worker.CancellationPending)
                {
                    e1.Cancel = true;
                    return;
                }
                if (job.Enabled)
                {
                    RestoreLatestBackupSet(job, results);
                    jobCount++;
                    // Same integer share as the backup pass: 2 of 4 enabled jobs gives 50.
                    double percent = jobCount * 100 / enabledCount;
                    worker.ReportProgress((int)Math.Round(percent, MidpointRounding.AwayFromZero), job);
                    // Pause length comes from RestoreDelaySec, the setting the options dialog
                    // edits separately from BackupDelaySec.
                    Thread.Sleep(ApplicationMgr.GetInstance().RestoreDelaySec * 1000);
                }
            }
        }

        /// <summary>
        /// Posts the same completion text as the backup pass, but only when the run neither was
        /// cancelled nor failed.
        /// </summary>
        void OnRunWorkerCompletedRestore(object sender1, RunWorkerCompletedEventArgs e1)
        {
            if (!e1.Cancelled && e1.Error == null)
            {   // Done!
                lblStatus.Text = String.Format(WebResources.ResourceManager.GetString("Form528"));
            }
        }

        /// <summary>
        /// Same behaviour as OnRunProgressChanged, for restore reports.
        /// </summary>
        void OnRunProgressChangedRestore(object sender1, System.ComponentModel.ProgressChangedEventArgs e1)
        {
            try
            {
                BackupJob job = (BackupJob)e1.UserState;
                if (job != null)
                {
                    string msg = String.Format(WebResources.ResourceManager.GetString("Form523"), job.Name, e1.ProgressPercentage);
                    lblStatus.Text = msg;
                }
            }
            catch (Exception)
            {   // This catch clause protects against BackupRestoreFrm being closed while asynchronous code snippets (this is a callback)
                // are running in the background.
            }
            gridControlBackups.RefreshDataSource();
        }
        #endregion Constructors

        /// <summary>
        /// Restores each checked backup set to a destination picked in a dialog, one row at a time,
        /// synchronously on the UI thread.
        /// </summary>
        public void tsbtnRestore_Click(object sender, EventArgs e)
        {
            // Works only while the Restore tab is showing; otherwise warns and does nothing.
            if (!tabRestore.Visible)
            {
                MessageBox.Show(WebResources.ResourceManager.GetString("Warning344"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Data row handles run from 0 to DataRowCount - 1 in the grid's current sort order, so
            // every data row is visited.
            for (int I = 0; I < gridViewRecentBackups.DataRowCount; I++)
            {
                // The Selected cell is unboxed, so it must hold a bool; this loop has no try, so
                // an exception leaves the handler and stops the remaining rows.
                bool isSelected = (bool)gridViewRecentBackups.GetRowCellValue(I, "Selected");
                string selectedBackupDescription = (string)gridViewRecentBackups.GetRowCellValue(I, "Description");
                if (!isSelected)
                {
                    continue;
                }
                // One destination dialog per checked row; any answer but Yes skips that row and
                // moves to the next.
                RestoreDestinationFrm frm = new RestoreDestinationFrm(TelroNex.PRODUCT_NAME, String.Empty);
                if (frm.ShowDialog(this) != DialogResult.Yes)
                {
                    continue;
                }
                WebServiceProfile webServiceProfile = frm.GetWebServiceProfile();
                BackupSet selectedBackup = (BackupSet)gridViewRecentBackups.GetRow(I);
                if (selectedBackup == null)
                {
                    continue;
                }
                BackupJob job = selectedBackup.BackupJob;
                if (webServiceProfile == null)
                {
                    continue;
                }
                // A new results dialog per row, shown modally by AddResult, so three checked rows
                // give three dialogs in turn.
                ResultsFrm resultsFrm = new ResultsFrm();
                List<BackupResult> results = new List<BackupResult>();
                // Unlike the disaster recovery path this passes false as the third argument and
                // the profile from the dialog.
                m_Mgr.RestoreBackup(job, webServiceProfile, false, selectedBackup, m_Mgr.TableBackupTimeout, m_Mgr.BatchSize, results);
                AddResult(resultsFrm, results);
            }
        }

        /// <summary>
        /// Restores each checked backup set to the web service profile stored in its own job, after
        /// a per-row confirmation.
        /// </summary>
        public void barBtnRestoreToDR_ItemClick(object sender, EventArgs e)
        {
            if (!tabRestore.Visible)
            {
                MessageBox.Show(WebResources.ResourceManager.GetString("Warning344"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            for (int I = 0; I < gridViewRecentBackups.DataRowCount; I++)
            {
                // Each row has its own try, so a failure is reported and the loop goes on to the
                // next row.
                try
                {
                    bool isSelected = (bool)gridViewRecentBackups.GetRowCellValue(I, "Selected");
                    // A Timestamp cell that is not a DateTime throws here and is reported by the
                    // catch below.
                    DateTime timestamp = (DateTime)gridViewRecentBackups.GetRowCellValue(I, "Timestamp");
                    if (!isSelected)
                    {
                        continue;
                    }
                    BackupSet selectedBackup = (BackupSet)gridViewRecentBackups.GetRow(I);
                    if (selectedBackup == null)
                    {   // Nothing selected.
                        continue;
                    }
                    BackupJob job = selectedBackup.BackupJob;
                    // The destination comes from the job, not from a dialog.
                    WebServiceProfile webServiceProfile = job.WebSvcProfile;
                    // Rows whose job has no profile or an empty Url are skipped without a message.
                    if (webServiceProfile == null || String.IsNullOrEmpty(webServiceProfile.Url))
                    {   // A disaster recovery service is not defined.
                        continue;
                    }
                    string msg = String.Format(WebResources.ResourceManager.GetString("Warning629"), job.Name, webServiceProfile.Url);
                    if (MessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        continue;
                    }
                    ResultsFrm resultsFrm = new ResultsFrm();
                    List<BackupResult> results = new List<BackupResult>();
                    // The wait cursor is set per row and put back by the finally block, including
                    // when the user answers No.
                    Cursor = Cursors.WaitCursor;
                    // Same restore call as the plain restore, but with true as the third argument.
                    m_Mgr.RestoreBackup(job, webServiceProfile, true, selectedBackup, m_Mgr.TableBackupTimeout, m_Mgr.BatchSize, results);
                    AddResult(resultsFrm, results);
                }
                catch (Exception exc1)
                {
                    MessageBox.Show(this, exc1.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Reloads everything: LoadJobs binds the recent backups with false as the second argument,
        /// then this replaces that list with one fetched with true.
        /// </summary>
        public void barBtnBackupRefresh_ItemClick(object sender, EventArgs e)
        {
            LoadJobs();
            List<BackupSet> refreshedBackupList = m_Mgr.GetAllBackupSets(!m_ShowAllRecentBackups, true);
            gridControlRecentBackups.DataSource = refreshedBackupList;
            gridControlRecentBackups.RefreshDataSource();
            // Setting null first and then the same list makes the grid bind afresh instead of
            // receiving an unchanged reference.
            gridControlBackups.DataSource = null;
            gridControlBackups.DataSource = m_Mgr.BackupJobs;
            gridControlBackups.RefreshDataSource();
        }

        /// <summary>
        /// Shows the options dialog seeded from the current settings and, on OK, writes the changed
        /// values back and saves them in one call.
        /// </summary>
        public void barBtnBackupOptions_ItemClick(object sender, EventArgs e)
        {
            BackupOptionsFrm frm = new BackupOptionsFrm(m_DefaultBackupJob);
            frm.ShowAllRecentBackups = m_ShowAllRecentBackups;
            frm.BackupAutomatic = ApplicationMgr.GetInstance().BackupAutomatic;
            frm.BackupCompress = ApplicationMgr.GetInstance().BackupCompress;
            frm.BackupEncryptionKey = ApplicationMgr.GetInstance().BackupEncryptionKey;
            frm.BackupRetentionDays = ApplicationMgr.GetInstance().BackupRetentionDays;
            frm.BackupMinFileSizeBytes = ApplicationMgr.GetInstance().BackupMinFileSizeBytes;
            frm.BackupMaxFileSizeBytes = ApplicationMgr.GetInstance().BackupMaxFileSizeBytes;
            frm.BackupSilent = ApplicationMgr.GetInstance().BackupSilent;
            frm.RestoreDelaySec = ApplicationMgr.GetInstance().RestoreDelaySec;
            frm.BackupDelaySec = ApplicationMgr.GetInstance().BackupDelaySec;
            // Any result but OK leaves every setting unchanged.
            if (frm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // Held only in this form, not in the settings, and used the next time LoadJobs or the
            // refresh command fetches backup sets.
            m_ShowAllRecentBackups = frm.ShowAllRecentBackups;
            // Apply the changes.
            ApplicationMgr.GetInstance().BackupAutomatic = frm.BackupAutomatic;
            ApplicationMgr.GetInstance().BackupRetentionDays = frm.BackupRetentionDays;
            ApplicationMgr.GetInstance().BackupMinFileSizeBytes = frm.BackupMinFileSizeBytes;
            ApplicationMgr.GetInstance().BackupMaxFileSizeBytes = frm.BackupMaxFileSizeBytes;
            ApplicationMgr.GetInstance().BackupDelaySec = frm.BackupDelaySec;
            ApplicationMgr.GetInstance().RestoreDelaySec = frm.RestoreDelaySec;
            string encryptionKey;
            // The compression setting goes both to the persisted settings and to the live
            // manager, so running jobs use it without a reload. The others go only to the
            // settings.
            ApplicationMgr.GetInstance().BackupEncryptionKey = encryptionKey = frm.BackupEncryptionKey;
            bool compress;
            ApplicationMgr.GetInstance().BackupCompress = compress = frm.BackupCompress;
            m_Mgr.SaveCompressed = compress;
            bool silent;
            ApplicationMgr.GetInstance().BackupSilent = silent = frm.BackupSilent;
            // One write covers every value set above.
            ApplicationMgr.GetInstance().Save();
        }

        /// <summary>
        /// Forces a save even when no edit has set the dirty flag.
        /// </summary>
        public void batBtnSave_ItemClick(object sender, EventArgs e)
        {
            m_Dirty = true;
            SaveBackups();
        }

        public void barBtnCompareAll_ItemClick(object sender, EventArgs e)
        {
            // Starts the same background restore pass as OnRestoreNow.
            OnRestoreNow();
        }

        public void barBtnBackupAll_ItemClick(object sender, EventArgs e)
        {
            // Starts the background backup pass over all enabled jobs.
            OnBackupNow();
        }

        void gvBackups_RowClick(object sender, RowClickEventArgs e)
        {
        }

        /// <summary>
        /// Adds a job through the manager, rebinds the grid and focuses the new row, which through
        /// FocusedRowChanged loads it into the editors.
        /// </summary>
        public void barBtnCreateBackup_ItemClick(object sender, EventArgs e)
        {
            if (!tabBackup.Visible)
            {
                MessageBox.Show(WebResources.ResourceManager.GetString("Warning335"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            BackupJob newJob;
            lock (m_SerializationLock)
            {
                // The add happens under the lock the workers take when copying the list.
                newJob = m_Mgr.AddBackupJob();
                m_Dirty = true;
            }
            gridControlBackups.DataSource = null;
            gridControlBackups.DataSource = m_Mgr.BackupJobs;
            // Searches the Description column for the new job's name; with duplicate names the
            // first match is focused.
            int rowHandle = FindRowHandle("Description", newJob.Name);
            // FindRowHandle returns Int32.MinValue when the column is missing, which is also the
            // grid's invalid row handle for no match.
            if (rowHandle == Int32.MinValue)
            {
                return;
            }
            gvBackups.FocusedRowHandle = rowHandle;
        }

        /// <summary>
        /// Deletes the first selected job after confirmation; with several rows selected only the
        /// first is removed.
        /// </summary>
        public void barBtnDeleteBackup_ItemClick(object sender, EventArgs e)
        {
            if (!tabBackup.Visible)
            {
                MessageBox.Show(WebResources.ResourceManager.GetString("Warning335"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            string msg = String.Format(WebResources.ResourceManager.GetString("Warning336"), job.Name);
            if (MessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            m_Mgr.RemoveBackupJob(job);
            m_Dirty = true;
            gridControlBackups.RefreshDataSource();
            // When jobs remain the editors show the now-selected one; when the list is empty they
            // are cleared and disabled.
            if (m_Mgr.BackupJobs.Count > 0)
            {
                ShowSelectedJob();
                return;
            }
            ResetControls();
            SetControlsEnabled(false);
        }

        /// <summary>
        /// Fills the unit combo once, disables the editors until a job is selected, loads the
        /// profile combo, restores the grid layout and shows the last backup.
        /// </summary>
        void BackupRestoreFrm_Load(object sender, EventArgs e)
        {
            // The check keeps a repeated Load from adding the three units twice; Days is index 0,
            // which ValidateTimeSpan relies on.
            if (edtBackupMinutes.Properties.Items.Count == 0)
            {
                RunUnitData item = new RunUnitData();
                item.name = WebResources.ResourceManager.GetString("Days");
                item.runUnits = BackupJob.RunUnits.Days;
                edtBackupMinutes.Properties.Items.Add(item);
                item = new RunUnitData();
                item.name = WebResources.ResourceManager.GetString("Hours");
                item.runUnits = BackupJob.RunUnits.Hours;
                edtBackupMinutes.Properties.Items.Add(item);
                item = new RunUnitData();
                item.name = WebResources.ResourceManager.GetString("Minutes");
                item.runUnits = BackupJob.RunUnits.Minutes;
                edtBackupMinutes.Properties.Items.Add(item);
            }
            SetControlsEnabled(false);
            // With false the combo is filled only when it is still empty.
            LookupUrls(false);
            RestoreLayout();
            ShowLastBackupStatus();
            // Cleared last because setting control values during load can raise change handlers
            // that set the flag.
            m_Dirty = false;
        }

        /// <summary>
        /// Reads the grid layout from &lt;UserDir&gt;\Layouts\BackupJobsLayout.xml, or from the
        /// older &lt;UserDir&gt;\Settings\Layouts folder, which it then copies to the new path so
        /// the first branch finds it next time.
        /// </summary>
        void RestoreLayout()
        {
            string layoutFile = "BackupJobsLayout.xml";
            try
            {
                string path = Path.Combine(TelroNex.UserDir, "Layouts\\") + layoutFile;
                if (File.Exists(path))
                {
                    gvBackups.RestoreLayoutFromXml(path);
                }
                else
                {
                    string oldPath = Path.Combine(Path.Combine(TelroNex.UserDir, "Settings"), "Layouts\\") + layoutFile;
                    if (File.Exists(oldPath))
                    {
                        gvBackups.RestoreLayoutFromXml(oldPath);
                        // File.Copy throws if the Layouts folder does not exist or the file is
                        // already there; the empty catch keeps the layout already restored.
                        File.Copy(oldPath, path);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes to the path RestoreLayout checks first; there is no try here, so a failure
        /// reaches the calling Deactivate or FormClosing handler.
        /// </summary>
        void SaveLayout()
        {
            string layoutFile = "BackupJobsLayout.xml";
            string path = Path.Combine(TelroNex.UserDir, "Layouts\\") + layoutFile;
            gvBackups.SaveLayoutToXml(path);
        }

        /// <summary>
        /// Rebuilds the web service combo from the profile manager and re-selects the object that
        /// was selected before; with reload false a filled combo is left as it is.
        /// </summary>
        void LookupUrls(bool reload)
        {
            if (edtBackupUrlSchedTask.Properties.Items.Count > 0)
            {
                if (!reload)
                {
                    return;
                }
            }
            // The previous selection is kept before Clear empties the items.
            WebServiceProfile selected = null;
            if (edtBackupUrlSchedTask.SelectedItem != null)
            {
                selected = (WebServiceProfile)edtBackupUrlSchedTask.SelectedItem;
            }
            edtBackupUrlSchedTask.Properties.Items.Clear();
            foreach (WebServiceProfile webServiceProfile in m_WebServiceProfileMgr.WebServiceProfiles)
            {
                edtBackupUrlSchedTask.Properties.Items.Add(webServiceProfile);
            }
            if (selected != null)
            {
                edtBackupUrlSchedTask.SelectedItem = selected;
            }
        }

        /// <summary>
        /// Every loss of activation saves pending job edits and the grid layout.
        /// </summary>
        void BackupRestoreFrm_Deactivate(object sender, EventArgs e)
        {
            SaveBackups();
            SaveLayout();
        }

        /// <summary>
        /// The dirty flag is cleared only when the manager reports a successful save, so a failed
        /// save is tried again at the next trigger.
        /// </summary>
        public void SaveBackups()
        {
            if (m_Dirty)
            {
                if (m_Mgr.Save())
                {
                    m_Dirty = false;
                }
            }
        }

        /// <summary>
        /// Copies the focused job into the editors. Setting the controls raises their change
        /// handlers, which write the same values back and set m_Dirty, so the flag is put back at
        /// the end.
        /// </summary>
        void ShowSelectedJob()
        {
            // Kept so the change handlers fired by the assignments below do not leave the form
            // marked dirty.
            bool dirty = m_Dirty;
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            // Enabling first lets the editors accept the values that follow.
            SetControlsEnabled(true);
            edtBackupDescription.Text = job.Name;
            chkEnabled.Checked = job.Enabled;
            chkSendEmail.Checked = job.SendEmail;
            chkSkipConfirmation.Checked = job.SkipConfirmation;
            seBackupRunTimeSpan.Value = job.RunEvery;
            edtStartDate.Text = job.StartDate;
            edtStartTime.Text = job.RunBetweenStart;
            if (job.WebSvcProfile != null)
            {
                // Matches by the item text against the profile's Name; when nothing matches the
                // combo keeps its previous selection.
                int index = FindComboIndex(job.WebSvcProfile.Name, edtBackupUrlSchedTask);
                if (index != -1)
                {
                    edtBackupUrlSchedTask.SelectedIndex = index;
                }
            }
            else
            {
                // A job without a profile gets a "Default" entry, added as a new empty profile
                // when the combo has none; selecting it raises SelectedIndexChanged, which stores
                // that profile in the job.
                int index = FindComboIndex("Default", edtBackupUrlSchedTask);
                if (index == -1)
                {
                    WebServiceProfile webServiceProfile = new WebServiceProfile();
                    webServiceProfile.Name = "Default";
                    index = edtBackupUrlSchedTask.Properties.Items.Add(webServiceProfile);
                }
                edtBackupUrlSchedTask.SelectedIndex = index;
            }
            // The unit is matched by enum value, not by its localized text; if none matches the
            // previous unit stays selected.
            foreach (RunUnitData item in edtBackupMinutes.Properties.Items)
            {
                if (item.runUnits != job.RunTimeUnit)
                {
                    continue;
                }
                edtBackupMinutes.SelectedItem = item;
                break;
            }
            m_Dirty = dirty;
        }

        /// <summary>
        /// Returns the row of the first entry in the selection array, or null when nothing is
        /// selected; every editor handler relies on the null for "no job".
        /// </summary>
        BackupJob GetSelectedBackupJob()
        {
            int[] selectedRows = gvBackups.GetSelectedRows();
            if (selectedRows == null || (selectedRows.Length == 0))
            {
                return null;
            }
            return (BackupJob)gvBackups.GetRow(selectedRows[0]);
        }

        /// <summary>
        /// Restores the selected job's latest backup set synchronously on the UI thread, after
        /// refreshing the manager and job from current settings and, unless the job skips
        /// confirmation, asking when primary and disaster recovery URLs match.
        /// </summary>
        void btnRestoreJob_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Re-applies the same seven settings LoadJobs uses, so a change made in the
                // options dialog reaches the manager before this restore.
                m_Mgr.Initialize(  ApplicationMgr.GetInstance().BackupPath
                                      , ApplicationMgr.GetInstance().BackupAdminEmails
                                      , ApplicationMgr.GetInstance().EmailDateFormat
                                      , ApplicationMgr.GetInstance().BackupCompress
                                      , ApplicationMgr.GetInstance().BackupEnableBatchBackup
                                      , (EmailAccountProvider)ApplicationMgr.GetInstance().BackupEmailAccountProvider
                                      , ApplicationMgr.GetInstance().BackupBatchSize);
                BackupJob job = GetSelectedBackupJob();
                if (job == null)
                {   // Nothing selected.
                    return;
                }
                job.Initialize(ApplicationMgr.GetInstance().BackupPath
                                 , ApplicationMgr.GetInstance().BackupCompress
                                 , ApplicationMgr.GetInstance().BackupEnableBatchBackup);
                // Sets "Processing ..." and repaints at once, since the UI thread is busy until
                // the restore returns.
                ShowJobStatus(job);
                ResultsFrm resultsFrm = new ResultsFrm();
                List<BackupResult> results = new List<BackupResult>();
                // Read from the combo only for the confirmation check; the restore itself works
                // from the job, whose profile the combo handler keeps in step.
                WebServiceProfile webServiceProfile = (WebServiceProfile)edtBackupUrlSchedTask.SelectedItem;
                if (webServiceProfile == null)
                {
                    MessageBox.Show(this, WebResources.ResourceManager.GetString("Warning630"), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!job.SkipConfirmation)
                {
                    // Case-insensitive comparison; when both URLs are null String.Compare also
                    // returns 0, so the question is asked.
                    if (String.Compare(webServiceProfile.DisasterRecoveryUrl, webServiceProfile.Url, true) == 0)
                    {
                        string msg = String.Format(WebResources.ResourceManager.GetString("Warning631"));
                        // Button2, No, is the default answer.
                        if (MessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                // On success a message names the job's URL, empty when the job has no profile; on
                // failure the collected results are shown.
                if (RestoreLatestBackupSet(job, results))
                {
                    // The null-conditional read gives an empty placeholder when the job has no
                    // profile.
                    string msg = String.Format(WebResources.ResourceManager.GetString("Form569"), job.WebSvcProfile?.Url);
                    MessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    AddResult(resultsFrm, results);
                }
                SaveBackups();
                gridControlBackups.RefreshDataSource();
            }
            catch (Exception exc1)
            {
                MessageBox.Show(this, exc1.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after the early returns inside the try as well, so the label and cursor are
                // always put back.
                ShowJobStatus(null);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Backs up the selected job synchronously on the UI thread, unlike the background pass,
        /// and refreshes the grid only when the backup reports success.
        /// </summary>
        void btnBackupJob_Click(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            string warnings = String.Empty;
            if (BackupJobNow(job, ref warnings))
            {
                gridControlBackups.RefreshDataSource();
            }
        }

        /// <summary>
        /// Like the other editor handlers, writes the control's value into the selected job and
        /// marks the form dirty; ShowSelectedJob triggers these handlers too and restores the flag
        /// afterwards.
        /// </summary>
        void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            job.Enabled = chkEnabled.Checked;
            m_Dirty = true;
        }

        void chkSendEmail_CheckedChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            job.SendEmail = chkSendEmail.Checked;
            m_Dirty = true;
        }

        void chkSkipConfirmation_CheckedChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            job.SkipConfirmation = chkSkipConfirmation.Checked;
            m_Dirty = true;
        }

        void edtStartDate_EditValueChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            // Stored as the masked text, not as a parsed date.
            job.StartDate = edtStartDate.Text;
            m_Dirty = true;
        }

        void edtStartTime_EditValueChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            job.RunBetweenStart = edtStartTime.Text;
            m_Dirty = true;
        }

        /// <summary>
        /// Showing the Backup tab reloads jobs; hiding it saves pending edits.
        /// </summary>
        void tabBackup_VisibleChanged(object sender, EventArgs e)
        {
            if (tabBackup.Visible)
            {
                LoadJobs();
                return;
            }
            SaveBackups();
        }

        /// <summary>
        /// Shows and logs either the last backup's description and time in the current culture's
        /// short "g" format, or a no-backup message; errors are logged, not shown.
        /// </summary>
        void ShowLastBackupStatus()
        {
            string description = null;
            DateTime timestamp = default(DateTime);
            try
            {
                // While m_Mgr is still null the no-backup message is shown.
                if (m_Mgr != null && GetLastBackup(ref description, ref timestamp))
                {
                    string msg = String.Format("Last backup: {0} at {1}", description, timestamp.ToString("g"));
                    lblStatus.Text = msg;
                    TelroNex.m_evtLog.WriteInformation(msg, 15, THIS_FILE);
                    return;
                }
                string noBackupMsg = "No backup has been performed yet.";
                TelroNex.m_evtLog.WriteInformation(noBackupMsg, 10, THIS_FILE);
                lblStatus.Text = noBackupMsg;
            }
            catch (Exception exc1)
            {
                TelroNex.m_evtLog.WriteException(exc1, 20, THIS_FILE);
            }
        }

        /// <summary>
        /// Shows "Processing &lt;name&gt;..." for a job or "Ready" for null.
        /// </summary>
        void ShowJobStatus(BackupJob job)
        {
            try
            {
                if (job != null)
                {
                    string msg = String.Format("Processing {0}...", job.Name);
                    lblStatus.Text = msg;
                }
                else
                {
                    lblStatus.Text = "Ready";
                }
                // Forces an immediate repaint, since callers go on to run long work on the UI
                // thread.
                lblStatus.Refresh();
            }
            catch (Exception exc1)
            {
                TelroNex.m_evtLog.WriteException(exc1, 20, THIS_FILE);
            }
        }

        void edtBackupDescription_EditValueChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            job.Name = edtBackupDescription.Text;
            m_Dirty = true;
        }

        /// <summary>
        /// Wired to SelectedIndexChanged in the designer; a null selection stores a null profile in
        /// the job.
        /// </summary>
        void edtBackupUrlSchedTask_EditValueChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            job.WebSvcProfile = (WebServiceProfile)edtBackupUrlSchedTask.SelectedItem;
            m_Dirty = true;
        }

        void edtBackupRunTimeSpan_EditValueChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            // The spin editor holds whole numbers only (IsFloatValue is false), so the conversion
            // does not change the value.
            job.RunEvery = Convert.ToInt32(seBackupRunTimeSpan.Value);
            m_Dirty = true;
        }

        void edtBackupRunUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            BackupJob job = GetSelectedBackupJob();
            if (job == null)
            {   // Nothing selected.
                return;
            }
            RunUnitData item = (RunUnitData)edtBackupMinutes.SelectedItem;
            // The unit comes from the selected item, not from its localized text.
            job.RunTimeUnit = item.runUnits;
            m_Dirty = true;
        }

        /// <summary>
        /// Switches the seven job editors and both action buttons together; edtStartDate and
        /// edtStartTime are not part of this set.
        /// </summary>
        void SetControlsEnabled(bool enable)
        {
            chkEnabled.Enabled = enable;
            edtBackupDescription.Enabled = enable;
            edtBackupUrlSchedTask.Enabled = enable;
            seBackupRunTimeSpan.Enabled = enable;
            edtBackupMinutes.Enabled = enable;
            chkSendEmail.Enabled = enable;
            chkSkipConfirmation.Enabled = enable;
            btnRestoreJob.Enabled = enable;
            btnBackupJob.Enabled = enable;
        }

        /// <summary>
        /// Clearing these controls raises their change handlers, which return early because no job
        /// is selected once the last one is gone.
        /// </summary>
        void ResetControls()
        {
            chkEnabled.Checked = false;
            edtBackupDescription.Text = String.Empty;
            edtBackupUrlSchedTask.Text = String.Empty;
            // These two are disabled rather than unchecked.
            chkSendEmail.Enabled = false;
            chkSkipConfirmation.Enabled = false;
        }

        /// <summary>
        /// Paints the two image columns itself; any exception is logged and the cell is then drawn
        /// normally because Handled stays false.
        /// </summary>
        void gvBackups_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (e.Column == colStatusImage)
                {
                    // Maps the status to an image: Succeeded is 1, Failed is 0, PartiallySucceeded
                    // is 2 and None is 3. Any other value keeps image 0. The indexes refer to the
                    // order of imageList1.
                    BackupLogger.BackupStatus status = (BackupLogger.BackupStatus)e.CellValue;
                    // The tooltip belongs to the column, so it shows the status of the cell drawn
                    // last.
                    e.Column.ToolTip = status.ToString();
                    int imageIndex = 0;
                    if (status == BackupLogger.BackupStatus.Succeeded)
                    {
                        imageIndex = 1;
                    }
                    else if (status == BackupLogger.BackupStatus.Failed)
                    {
                        imageIndex = 0;
                    }
                    else if (status == BackupLogger.BackupStatus.PartiallySucceeded)
                    {
                        imageIndex = 2;
                    }
                    else if (status == BackupLogger.BackupStatus.NeverRun)
                    {
                        imageIndex = 3;
                    }
                    DrawCellImage(e, imageIndex);
                    return;
                }
                if (e.Column != colSyncStatus)
                {
                    return;
                }
                // Both cells are unboxed, so the sync status must be a BackupJob.ESyncStatus and
                // PercentComplete an int.
                BackupJob.ESyncStatus syncStatus = (BackupJob.ESyncStatus)e.CellValue;
                int percentComplete = (int)gvBackups.GetRowCellValue(e.RowHandle, gvBackups.Columns["PercentComplete"]);
                int syncImageIndex;
                if (syncStatus == BackupJob.ESyncStatus.InSync)
                {
                    // In sync with PercentComplete at -1 draws image 6, the same as an unknown
                    // status; otherwise image 0.
                    syncImageIndex = (percentComplete == -1) ? 6 : 0;
                }
                else if (syncStatus == BackupJob.ESyncStatus.PrimaryExceedsDR_Warning)
                {
                    // Warnings use images 7 and 8, errors 4 and 5, each pair split by which side
                    // exceeds the other.
                    syncImageIndex = 7;
                }
                else if (syncStatus == BackupJob.ESyncStatus.PrimaryExceedsDR_Error)
                {
                    syncImageIndex = 4;
                }
                else if (syncStatus == BackupJob.ESyncStatus.DRExceedsPrimary_Warning)
                {
                    syncImageIndex = 8;
                }
                else if (syncStatus == BackupJob.ESyncStatus.DRExceedsPrimary_Error)
                {
                    syncImageIndex = 5;
                }
                else
                {
                    syncImageIndex = 6;
                }
                DrawCellImage(e, syncImageIndex);
            }
            catch (Exception exc1)
            {
                TelroNex.m_evtLog.WriteException(exc1, 25, THIS_FILE);
            }
        }

        /// <summary>
        /// Centers the image in the cell: a cell at X 100 and 50 wide with a 16-pixel image puts it
        /// at 100 + 25 - 8 = 117.
        /// </summary>
        void DrawCellImage(RowCellCustomDrawEventArgs e, int imageIndex)
        {
            GridCellInfo cellInfo = (GridCellInfo)e.Cell;
            Rectangle bounds = cellInfo.Bounds;
            Size imageSize = imageList1.ImageSize;
            Point location = new Point(bounds.Location.X + bounds.Width / 2 - imageSize.Width / 2
                                     , bounds.Location.Y + bounds.Height / 2 - imageSize.Height / 2);
            e.Graphics.DrawImage(imageList1.Images[imageIndex], location);
            // Marks the cell as painted so the grid skips its default drawing of the value.
            e.Handled = true;
        }

        /// <summary>
        /// Becoming visible points the manager at the current backup folder setting and forces a
        /// rebuild of the profile combo; hiding saves pending edits. m_Mgr must already exist when
        /// the form is shown.
        /// </summary>
        void BackupRestoreFrm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                m_Mgr.BackupFolder = ApplicationMgr.GetInstance().BackupPath;
                LookupUrls(true);
                return;
            }
            SaveBackups();
        }

        /// <summary>
        /// Loads a backup set's file list only when its row is expanded, before the "Files" detail
        /// view appears; a failure is logged and the row still expands.
        /// </summary>
        void gridViewRecentBackups_MasterRowExpanding(object sender, MasterRowCanExpandEventArgs e)
        {
            try
            {
                BackupSet backupSet = (BackupSet)gridViewRecentBackups.GetRow(e.RowHandle);
                if (backupSet != null)
                {
                    backupSet.LoadFiles();
                }
            }
            catch (Exception exc1)
            {
                TelroNex.m_evtLog.WriteException(exc1, 5, THIS_FILE);
            }
        }

        /// <summary>
        /// Re-reads the first selected row so its Selected check box reflects the edit.
        /// </summary>
        void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            int[] selectedRows = gridViewRecentBackups.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return;
            }
            gridViewRecentBackups.RefreshRow(selectedRows[0]);
        }

        /// <summary>
        /// Returns Int32.MinValue when the column does not exist; otherwise whatever
        /// LocateByDisplayText returns, starting from handle Int32.MinValue.
        /// </summary>
        int FindRowHandle(string field, string value)
        {
            int rowHandle = Int32.MinValue;
            GridColumn column = gvBackups.Columns[field];
            if (column != null)
            {
                rowHandle = gvBackups.LocateByDisplayText(rowHandle, column, value);
            }
            return rowHandle;
        }

        /// <summary>
        /// Reloads the editors only when the focused handle actually changes.
        /// </summary>
        private void gvBackups_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (e.PrevFocusedRowHandle != e.FocusedRowHandle)
            {
                ShowSelectedJob();
            }
        }

        /// <summary>
        /// Returns the index of the first item whose text equals the entry under a
        /// culture-sensitive, case-sensitive comparison, or -1 when none does.
        /// </summary>
        int FindComboIndex(string entry, DevExpress.XtraEditors.ComboBoxEdit edit)
        {
            int I = 0;
            foreach (object item in edit.Properties.Items)
            {
                // Convert.ToString turns a null item into an empty string, so null items never
                // match a non-empty entry.
                if (String.Compare(Convert.ToString(item), entry, false) == 0)
                {
                    return I;
                }
                I++;
            }
            return -1;
        }

        /// <summary>
        /// Given a backup result, return a result data item type.
        /// </summary>
        /// <returns>A result data item type.</returns>
        ResultData.EItemType ReturnResultType(BackupResult result)
        {
            if (result.ResultType == BackupResult.BackupResultType.Information)
            {
                return ResultData.EItemType.Information;
            }
            else if (result.ResultType == BackupResult.BackupResultType.Warning)
            {
                return ResultData.EItemType.Warning;
            }
            else if (result.ResultType == BackupResult.BackupResultType.Error)
            {
                return ResultData.EItemType.Error;
            }
            else
            {   // Default.
                // Any result type other than the three above is shown as information.
                return ResultData.EItemType.Information;
            }
        }

        /// <summary>
        /// Add results to the results frame and show it.
        /// </summary>
        /// <param name="frm">Results frame</param>
        /// <param name="results">Results</param>
        void AddResult(ResultsFrm frm, List<BackupResult> results)
        {
            // Results are added in list order; an empty list still opens an empty dialog.
            foreach (BackupResult result in results)
            {
                ResultData.EItemType itemType = ReturnResultType(result);
                frm.ResultDataMgr.AddItem(result.Message, itemType);
            }
            // Modal, so the caller's loop waits until the dialog is closed.
            frm.ShowDialog(this);
        }

        public void BackupRestoreFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the grid layout is written here; job edits are saved by the Deactivate and
            // VisibleChanged handlers.
            SaveLayout();
        }

        void seBackupRunTimeSpan_Leave(object sender, EventArgs e)
        {
            // All three schedule editors run the same check when focus leaves them.
            ValidateTimeSpan();
        }

        void edtBackupMinutes_Leave(object sender, EventArgs e)
        {
            ValidateTimeSpan();
        }

        void edtBackupUrlSchedTask_Leave(object sender, EventArgs e)
        {
            ValidateTimeSpan();
        }

        /// <summary>
        /// Checks the chosen profile, unit and interval with
        /// BackupJobMgr.ValidateHostedBackupFrequency and, when rejected, shows its message and
        /// resets the schedule to 1 Days; errors are swallowed.
        /// </summary>
        bool ValidateTimeSpan()
        {
            string msg = null;
            bool valid = false;
            try
            {
                WebServiceProfile webServiceProfile = (WebServiceProfile)edtBackupUrlSchedTask.SelectedItem;
                string units = edtBackupMinutes.Text;
                // With no unit chosen there is nothing to check.
                if (String.IsNullOrEmpty(units))
                {
                    return true;
                }
                BackupJob.RunUnits runUnits = ((RunUnitData)edtBackupMinutes.SelectedItem).runUnits;
                int timeSpan = Convert.ToInt32(seBackupRunTimeSpan.Value);
                if (!BackupJobMgr.ValidateHostedBackupFrequency(webServiceProfile, runUnits, timeSpan, out msg))
                {
                    MessageBox.Show(msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // These assignments raise the change handlers, which write 1 and Days into the
                    // selected job and mark the form dirty.
                    seBackupRunTimeSpan.Value = 1;
                    edtBackupMinutes.SelectedIndex = 0; // Days, the first unit added on load
                }
            }
            catch
            {
            }
            return valid;
        }

        /// <summary>
        /// Disposes the designer's component container, which owns imageList1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupRestoreFrm));
            this.gridViewFiles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFileSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlRecentBackups = new DevExpress.XtraGrid.GridControl();
            this.gridViewRecentBackups = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelectedRb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDescriptionRb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridViewRecentBackupsDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDetailMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlBackups = new DevExpress.XtraGrid.GridControl();
            this.gvBackups = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastBackup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPercentComplete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourcePath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSyncStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabBackup = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlBackup = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlJob = new DevExpress.XtraLayout.LayoutControl();
            this.edtStartTime = new DevExpress.XtraEditors.TextEdit();
            this.edtStartDate = new DevExpress.XtraEditors.TextEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.btnBackupJob = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestoreJob = new DevExpress.XtraEditors.SimpleButton();
            this.edtBackupMinutes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStatusMessage = new DevExpress.XtraEditors.LabelControl();
            this.StatusMessage = new DevExpress.XtraEditors.LabelControl();
            this.seBackupRunTimeSpan = new DevExpress.XtraEditors.SpinEdit();
            this.chkEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.edtBackupUrlSchedTask = new DevExpress.XtraEditors.ComboBoxEdit();
            this.edtBackupDescription = new DevExpress.XtraEditors.TextEdit();
            this.chkSkipConfirmation = new DevExpress.XtraEditors.CheckEdit();
            this.chkSendEmail = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupJob = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciEnabled = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciWebService = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRunTimeSpan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRunUnits = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSendEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSendEmailInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSkipConfirmation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSkipConfirmationInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRestoreJob = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBackupJob = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciStartDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStartTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupBackup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBackupJobs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciJobDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.tabRestore = new DevExpress.XtraTab.XtraTabPage();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRecentBackups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRecentBackups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRecentBackupsDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBackups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBackups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBackup)).BeginInit();
            this.layoutControlBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlJob)).BeginInit();
            this.layoutControlJob.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBackupRunTimeSpan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupUrlSchedTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSkipConfirmation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWebService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRunTimeSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRunUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSendEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSendEmailInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkipConfirmation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkipConfirmationInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRestoreJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBackupJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBackupJobs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciJobDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.tabRestore.SuspendLayout();
            this.SuspendLayout();
            //
            // gridViewFiles
            //
            this.gridViewFiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFileSelected,
            this.colFileName,
            this.colFileSize});
            this.gridViewFiles.GridControl = this.gridControlRecentBackups;
            this.gridViewFiles.Name = "gridViewFiles";
            //
            // colFileSelected
            //
            this.colFileSelected.Caption = "Selected";
            this.colFileSelected.FieldName = "Selected";
            this.colFileSelected.Name = "colFileSelected";
            this.colFileSelected.Visible = true;
            this.colFileSelected.VisibleIndex = 0;
            //
            // colFileName
            //
            this.colFileName.Caption = "File";
            this.colFileName.FieldName = "FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 1;
            this.colFileName.Width = 456;
            //
            // colFileSize
            //
            this.colFileSize.Caption = "Size";
            this.colFileSize.DisplayFormat.FormatString = "n0";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "Size";
            this.colFileSize.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.Visible = true;
            this.colFileSize.VisibleIndex = 2;
            this.colFileSize.Width = 239;
            //
            // gridControlRecentBackups
            //
            this.gridControlRecentBackups.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridViewFiles;
            gridLevelNode1.RelationName = "Files";
            this.gridControlRecentBackups.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlRecentBackups.Location = new System.Drawing.Point(0, 0);
            this.gridControlRecentBackups.MainView = this.gridViewRecentBackups;
            this.gridControlRecentBackups.Name = "gridControlRecentBackups";
            this.gridControlRecentBackups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlRecentBackups.Size = new System.Drawing.Size(1134, 530);
            this.gridControlRecentBackups.TabIndex = 1;
            this.gridControlRecentBackups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRecentBackups,
            this.gridViewRecentBackupsDetail,
            this.gridViewFiles});
            //
            // gridViewRecentBackups
            //
            this.gridViewRecentBackups.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelectedRb,
            this.colDescriptionRb,
            this.colTimestamp,
            this.colMessage});
            this.gridViewRecentBackups.GridControl = this.gridControlRecentBackups;
            this.gridViewRecentBackups.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Message", null, "")});
            this.gridViewRecentBackups.LevelIndent = 1;
            this.gridViewRecentBackups.Name = "gridViewRecentBackups";
            this.gridViewRecentBackups.OptionsSelection.MultiSelect = true;
            this.gridViewRecentBackups.OptionsView.ShowFooter = true;
            this.gridViewRecentBackups.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTimestamp, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDescriptionRb, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewRecentBackups.MasterRowExpanding += new DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventHandler(this.gridViewRecentBackups_MasterRowExpanding);
            //
            // colSelectedRb
            //
            this.colSelectedRb.Caption = "Selected";
            this.colSelectedRb.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelectedRb.FieldName = "Selected";
            this.colSelectedRb.Name = "colSelectedRb";
            this.colSelectedRb.Visible = true;
            this.colSelectedRb.VisibleIndex = 0;
            this.colSelectedRb.Width = 51;
            //
            // repositoryItemCheckEdit1
            //
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Select";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            //
            // colDescriptionRb
            //
            this.colDescriptionRb.Caption = "Description";
            this.colDescriptionRb.FieldName = "Description";
            this.colDescriptionRb.Name = "colDescriptionRb";
            this.colDescriptionRb.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colDescriptionRb.Visible = true;
            this.colDescriptionRb.VisibleIndex = 1;
            this.colDescriptionRb.Width = 110;
            //
            // colTimestamp
            //
            this.colTimestamp.Caption = "Date";
            this.colTimestamp.DisplayFormat.FormatString = "f";
            this.colTimestamp.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTimestamp.FieldName = "Timestamp";
            this.colTimestamp.Name = "colTimestamp";
            this.colTimestamp.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colTimestamp.Visible = true;
            this.colTimestamp.VisibleIndex = 2;
            this.colTimestamp.Width = 117;
            //
            // colMessage
            //
            this.colMessage.Caption = "Message";
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 3;
            this.colMessage.Width = 417;
            //
            // gridViewRecentBackupsDetail
            //
            this.gridViewRecentBackupsDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDetailMessage});
            this.gridViewRecentBackupsDetail.GridControl = this.gridControlRecentBackups;
            this.gridViewRecentBackupsDetail.Name = "gridViewRecentBackupsDetail";
            //
            // colDetailMessage
            //
            this.colDetailMessage.Caption = "Description";
            this.colDetailMessage.FieldName = "Message";
            this.colDetailMessage.Name = "colDetailMessage";
            this.colDetailMessage.Visible = true;
            this.colDetailMessage.VisibleIndex = 0;
            //
            // gridControlBackups
            //
            this.gridControlBackups.Location = new System.Drawing.Point(12, 28);
            this.gridControlBackups.MainView = this.gvBackups;
            this.gridControlBackups.Name = "gridControlBackups";
            this.gridControlBackups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2});
            this.gridControlBackups.ShowOnlyPredefinedDetails = true;
            this.gridControlBackups.Size = new System.Drawing.Size(583, 473);
            this.gridControlBackups.TabIndex = 0;
            this.gridControlBackups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBackups});
            //
            // gvBackups
            //
            this.gvBackups.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colEnabled,
            this.colLastBackup,
            this.colStatus,
            this.colPercentComplete,
            this.colStatusImage,
            this.colSourcePath,
            this.colLastMessage,
            this.colSyncStatus});
            this.gvBackups.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvBackups.GridControl = this.gridControlBackups;
            this.gvBackups.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Description", null, "")});
            this.gvBackups.Name = "gvBackups";
            this.gvBackups.OptionsSelection.MultiSelect = true;
            this.gvBackups.OptionsView.ShowGroupPanel = false;
            this.gvBackups.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDescription, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvBackups.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvBackups_RowClick);
            this.gvBackups.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvBackups_CustomDrawCell);
            this.gvBackups.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvBackups_FocusedRowChanged);
            //
            // colDescription
            //
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 0;
            this.colDescription.Width = 107;
            //
            // colEnabled
            //
            this.colEnabled.Caption = "Enabled";
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Visible = true;
            this.colEnabled.VisibleIndex = 1;
            this.colEnabled.Width = 47;
            //
            // colLastBackup
            //
            this.colLastBackup.Caption = "Last Backup";
            this.colLastBackup.DisplayFormat.FormatString = "g";
            this.colLastBackup.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastBackup.FieldName = "LastBackup";
            this.colLastBackup.Name = "colLastBackup";
            this.colLastBackup.Visible = true;
            this.colLastBackup.VisibleIndex = 2;
            this.colLastBackup.Width = 100;
            //
            // colStatus
            //
            this.colStatus.Caption = "Status";
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Width = 100;
            //
            // colPercentComplete
            //
            this.colPercentComplete.Caption = "% Complete";
            this.colPercentComplete.FieldName = "PercentComplete";
            this.colPercentComplete.Name = "colPercentComplete";
            this.colPercentComplete.Visible = true;
            this.colPercentComplete.VisibleIndex = 3;
            this.colPercentComplete.Width = 76;
            //
            // colStatusImage
            //
            this.colStatusImage.Caption = "Status";
            this.colStatusImage.FieldName = "StatusImage";
            this.colStatusImage.Name = "colStatusImage";
            this.colStatusImage.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colStatusImage.Visible = true;
            this.colStatusImage.VisibleIndex = 4;
            this.colStatusImage.Width = 50;
            //
            // colSourcePath
            //
            this.colSourcePath.Caption = "Source";
            this.colSourcePath.FieldName = "SourcePath";
            this.colSourcePath.Name = "colSourcePath";
            this.colSourcePath.Visible = true;
            this.colSourcePath.VisibleIndex = 5;
            this.colSourcePath.Width = 100;
            //
            // colLastMessage
            //
            this.colLastMessage.Caption = "Message";
            this.colLastMessage.FieldName = "Message";
            this.colLastMessage.Name = "colLastMessage";
            this.colLastMessage.Visible = true;
            this.colLastMessage.VisibleIndex = 6;
            this.colLastMessage.Width = 100;
            //
            // colSyncStatus
            //
            this.colSyncStatus.Caption = "Sync";
            this.colSyncStatus.FieldName = "SyncStatus";
            this.colSyncStatus.Name = "colSyncStatus";
            this.colSyncStatus.Visible = true;
            this.colSyncStatus.VisibleIndex = 7;
            //
            // repositoryItemPictureEdit1
            //
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            //
            // repositoryItemPictureEdit2
            //
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            //
            // xtraTabControl1
            //
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabBackup;
            this.xtraTabControl1.Size = new System.Drawing.Size(1136, 555);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabBackup,
            this.tabRestore});
            //
            // tabBackup
            //
            this.tabBackup.Controls.Add(this.layoutControlBackup);
            this.tabBackup.Name = "tabBackup";
            this.tabBackup.Size = new System.Drawing.Size(1134, 530);
            this.tabBackup.Text = "Backup";
            this.tabBackup.VisibleChanged += new System.EventHandler(this.tabBackup_VisibleChanged);
            //
            // layoutControlBackup
            //
            this.layoutControlBackup.Controls.Add(this.layoutControlJob);
            this.layoutControlBackup.Controls.Add(this.lblStatus);
            this.layoutControlBackup.Controls.Add(this.gridControlBackups);
            this.layoutControlBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlBackup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlBackup.Name = "layoutControlBackup";
            this.layoutControlBackup.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-95, 436, 548, 411);
            this.layoutControlBackup.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControlBackup.Root = this.layoutControlGroupBackup;
            this.layoutControlBackup.Size = new System.Drawing.Size(1134, 530);
            this.layoutControlBackup.TabIndex = 0;
            this.layoutControlBackup.Text = "layoutControlBackup";
            //
            // layoutControlJob
            //
            this.layoutControlJob.Controls.Add(this.edtStartTime);
            this.layoutControlJob.Controls.Add(this.edtStartDate);
            this.layoutControlJob.Controls.Add(this.lblTitle);
            this.layoutControlJob.Controls.Add(this.btnBackupJob);
            this.layoutControlJob.Controls.Add(this.btnRestoreJob);
            this.layoutControlJob.Controls.Add(this.edtBackupMinutes);
            this.layoutControlJob.Controls.Add(this.lblStatusMessage);
            this.layoutControlJob.Controls.Add(this.StatusMessage);
            this.layoutControlJob.Controls.Add(this.seBackupRunTimeSpan);
            this.layoutControlJob.Controls.Add(this.chkEnabled);
            this.layoutControlJob.Controls.Add(this.edtBackupUrlSchedTask);
            this.layoutControlJob.Controls.Add(this.edtBackupDescription);
            this.layoutControlJob.Controls.Add(this.chkSkipConfirmation);
            this.layoutControlJob.Controls.Add(this.chkSendEmail);
            this.layoutControlJob.Location = new System.Drawing.Point(609, 12);
            this.layoutControlJob.Name = "layoutControlJob";
            this.layoutControlJob.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-2852, 186, 635, 455);
            this.layoutControlJob.Root = this.layoutControlGroupJob;
            this.layoutControlJob.Size = new System.Drawing.Size(513, 489);
            this.layoutControlJob.TabIndex = 5;
            this.layoutControlJob.Text = "layoutControlJob";
            //
            // edtStartTime
            //
            this.edtStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtStartTime.Location = new System.Drawing.Point(329, 180);
            this.edtStartTime.Name = "edtStartTime";
            this.edtStartTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtStartTime.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.DateTimeMaskManager));
            this.edtStartTime.Properties.MaskSettings.Set("mask", "g");
            this.edtStartTime.Size = new System.Drawing.Size(172, 20);
            this.edtStartTime.StyleController = this.layoutControlJob;
            this.edtStartTime.TabIndex = 10;
            this.edtStartTime.EditValueChanged += new System.EventHandler(this.edtStartTime_EditValueChanged);
            //
            // edtStartDate
            //
            this.edtStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtStartDate.Location = new System.Drawing.Point(159, 180);
            this.edtStartDate.Name = "edtStartDate";
            this.edtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.DateTimeMaskManager));
            this.edtStartDate.Properties.MaskSettings.Set("mask", "g");
            this.edtStartDate.Size = new System.Drawing.Size(141, 20);
            this.edtStartDate.StyleController = this.layoutControlJob;
            this.edtStartDate.TabIndex = 9;
            this.edtStartDate.EditValueChanged += new System.EventHandler(this.edtStartDate_EditValueChanged);
            //
            // lblTitle
            //
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(150, 25);
            this.lblTitle.StyleController = this.layoutControlJob;
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Backup Job";
            //
            // btnBackupJob
            //
            this.btnBackupJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBackupJob.Location = new System.Drawing.Point(177, 323);
            this.btnBackupJob.Name = "btnBackupJob";
            this.btnBackupJob.Size = new System.Drawing.Size(324, 22);
            this.btnBackupJob.StyleController = this.layoutControlJob;
            this.btnBackupJob.TabIndex = 9;
            this.btnBackupJob.Text = "Back Up Now";
            this.btnBackupJob.Click += new System.EventHandler(this.btnBackupJob_Click);
            //
            // btnRestoreJob
            //
            this.btnRestoreJob.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreJob.Location = new System.Drawing.Point(12, 323);
            this.btnRestoreJob.Name = "btnRestoreJob";
            this.btnRestoreJob.Size = new System.Drawing.Size(161, 22);
            this.btnRestoreJob.StyleController = this.layoutControlJob;
            this.btnRestoreJob.TabIndex = 8;
            this.btnRestoreJob.Text = "Restore";
            this.btnRestoreJob.Click += new System.EventHandler(this.btnRestoreJob_Click);
            //
            // edtBackupMinutes
            //
            this.edtBackupMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtBackupMinutes.Location = new System.Drawing.Point(304, 152);
            this.edtBackupMinutes.Name = "edtBackupMinutes";
            this.edtBackupMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtBackupMinutes.Properties.ImmediatePopup = true;
            this.edtBackupMinutes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.edtBackupMinutes.Size = new System.Drawing.Size(197, 20);
            this.edtBackupMinutes.StyleController = this.layoutControlJob;
            this.edtBackupMinutes.TabIndex = 5;
            this.edtBackupMinutes.SelectedIndexChanged += new System.EventHandler(this.edtBackupRunUnits_SelectedIndexChanged);
            this.edtBackupMinutes.Leave += new System.EventHandler(this.edtBackupMinutes_Leave);
            //
            // lblStatusMessage
            //
            this.lblStatusMessage.Appearance.Options.UseTextOptions = true;
            this.lblStatusMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblStatusMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblStatusMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStatusMessage.Location = new System.Drawing.Point(183, 239);
            this.lblStatusMessage.Name = "lblStatusMessage";
            this.lblStatusMessage.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblStatusMessage.Size = new System.Drawing.Size(318, 70);
            this.lblStatusMessage.StyleController = this.layoutControlJob;
            this.lblStatusMessage.TabIndex = 1;
            this.lblStatusMessage.Text = resources.GetString("lblStatusMessage.Text");
            //
            // StatusMessage
            //
            this.StatusMessage.Appearance.Options.UseTextOptions = true;
            this.StatusMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.StatusMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.StatusMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.StatusMessage.Location = new System.Drawing.Point(183, 204);
            this.StatusMessage.Name = "StatusMessage";
            this.StatusMessage.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.StatusMessage.Size = new System.Drawing.Size(318, 31);
            this.StatusMessage.StyleController = this.layoutControlJob;
            this.StatusMessage.TabIndex = 1;
            this.StatusMessage.Text = "All Backup Jobs:";
            //
            // seBackupRunTimeSpan
            //
            this.seBackupRunTimeSpan.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seBackupRunTimeSpan.Location = new System.Drawing.Point(159, 152);
            this.seBackupRunTimeSpan.Name = "seBackupRunTimeSpan";
            this.seBackupRunTimeSpan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seBackupRunTimeSpan.Properties.IsFloatValue = false;
            this.seBackupRunTimeSpan.Properties.Mask.EditMask = "d";
            this.seBackupRunTimeSpan.Size = new System.Drawing.Size(141, 20);
            this.seBackupRunTimeSpan.StyleController = this.layoutControlJob;
            this.seBackupRunTimeSpan.TabIndex = 4;
            this.seBackupRunTimeSpan.EditValueChanged += new System.EventHandler(this.edtBackupRunTimeSpan_EditValueChanged);
            this.seBackupRunTimeSpan.Leave += new System.EventHandler(this.seBackupRunTimeSpan_Leave);
            //
            // chkEnabled
            //
            this.chkEnabled.Location = new System.Drawing.Point(159, 56);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Properties.Caption = "";
            this.chkEnabled.Size = new System.Drawing.Size(342, 20);
            this.chkEnabled.StyleController = this.layoutControlJob;
            this.chkEnabled.TabIndex = 0;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            //
            // edtBackupUrlSchedTask
            //
            this.edtBackupUrlSchedTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtBackupUrlSchedTask.Location = new System.Drawing.Point(159, 120);
            this.edtBackupUrlSchedTask.Name = "edtBackupUrlSchedTask";
            this.edtBackupUrlSchedTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtBackupUrlSchedTask.Properties.ImmediatePopup = true;
            this.edtBackupUrlSchedTask.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.edtBackupUrlSchedTask.Size = new System.Drawing.Size(342, 20);
            this.edtBackupUrlSchedTask.StyleController = this.layoutControlJob;
            this.edtBackupUrlSchedTask.TabIndex = 3;
            this.edtBackupUrlSchedTask.SelectedIndexChanged += new System.EventHandler(this.edtBackupUrlSchedTask_EditValueChanged);
            this.edtBackupUrlSchedTask.Leave += new System.EventHandler(this.edtBackupUrlSchedTask_Leave);
            //
            // edtBackupDescription
            //
            this.edtBackupDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtBackupDescription.Location = new System.Drawing.Point(159, 88);
            this.edtBackupDescription.Name = "edtBackupDescription";
            this.edtBackupDescription.Size = new System.Drawing.Size(342, 20);
            this.edtBackupDescription.StyleController = this.layoutControlJob;
            this.edtBackupDescription.TabIndex = 2;
            this.edtBackupDescription.EditValueChanged += new System.EventHandler(this.edtBackupDescription_EditValueChanged);
            //
            // chkSkipConfirmation
            //
            this.chkSkipConfirmation.Location = new System.Drawing.Point(159, 243);
            this.chkSkipConfirmation.Name = "chkSkipConfirmation";
            this.chkSkipConfirmation.Properties.Caption = "";
            this.chkSkipConfirmation.Size = new System.Drawing.Size(20, 20);
            this.chkSkipConfirmation.StyleController = this.layoutControlJob;
            this.chkSkipConfirmation.TabIndex = 7;
            this.chkSkipConfirmation.CheckedChanged += new System.EventHandler(this.chkSkipConfirmation_CheckedChanged);
            //
            // chkSendEmail
            //
            this.chkSendEmail.Location = new System.Drawing.Point(159, 208);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.Properties.Caption = "";
            this.chkSendEmail.Size = new System.Drawing.Size(20, 20);
            this.chkSendEmail.StyleController = this.layoutControlJob;
            this.chkSendEmail.TabIndex = 6;
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.chkSendEmail_CheckedChanged);
            //
            // layoutControlGroupJob
            //
            this.layoutControlGroupJob.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupJob.GroupBordersVisible = false;
            this.layoutControlGroupJob.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciEnabled,
            this.emptySpaceItem1,
            this.lciDescription,
            this.lciWebService,
            this.lciRunTimeSpan,
            this.lciRunUnits,
            this.lciSendEmail,
            this.lciSendEmailInfo,
            this.lciSkipConfirmation,
            this.lciSkipConfirmationInfo,
            this.lciRestoreJob,
            this.lciBackupJob,
            this.lciTitle,
            this.simpleSeparator1,
            this.lciStartDate,
            this.lciStartTime});
            this.layoutControlGroupJob.Name = "Root";
            this.layoutControlGroupJob.Size = new System.Drawing.Size(513, 489);
            this.layoutControlGroupJob.TextVisible = false;
            //
            // lciEnabled
            //
            this.lciEnabled.Control = this.chkEnabled;
            this.lciEnabled.Location = new System.Drawing.Point(0, 40);
            this.lciEnabled.Name = "lciEnabled";
            this.lciEnabled.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciEnabled.Size = new System.Drawing.Size(493, 32);
            this.lciEnabled.Text = "Enabled:";
            this.lciEnabled.TextSize = new System.Drawing.Size(135, 13);
            //
            // emptySpaceItem1
            //
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 341);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(493, 128);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            //
            // lciDescription
            //
            this.lciDescription.Control = this.edtBackupDescription;
            this.lciDescription.Location = new System.Drawing.Point(0, 72);
            this.lciDescription.Name = "lciDescription";
            this.lciDescription.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciDescription.Size = new System.Drawing.Size(493, 32);
            this.lciDescription.Text = "Description:";
            this.lciDescription.TextSize = new System.Drawing.Size(135, 13);
            //
            // lciWebService
            //
            this.lciWebService.Control = this.edtBackupUrlSchedTask;
            this.lciWebService.Location = new System.Drawing.Point(0, 104);
            this.lciWebService.Name = "lciWebService";
            this.lciWebService.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciWebService.Size = new System.Drawing.Size(493, 32);
            this.lciWebService.Text = "Web Service:";
            this.lciWebService.TextSize = new System.Drawing.Size(135, 13);
            //
            // lciRunTimeSpan
            //
            this.lciRunTimeSpan.Control = this.seBackupRunTimeSpan;
            this.lciRunTimeSpan.Location = new System.Drawing.Point(0, 136);
            this.lciRunTimeSpan.Name = "lciRunTimeSpan";
            this.lciRunTimeSpan.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciRunTimeSpan.Size = new System.Drawing.Size(292, 32);
            this.lciRunTimeSpan.Text = "Run every:";
            this.lciRunTimeSpan.TextSize = new System.Drawing.Size(135, 13);
            //
            // lciRunUnits
            //
            this.lciRunUnits.Control = this.edtBackupMinutes;
            this.lciRunUnits.Location = new System.Drawing.Point(292, 136);
            this.lciRunUnits.Name = "lciRunUnits";
            this.lciRunUnits.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciRunUnits.Size = new System.Drawing.Size(201, 32);
            this.lciRunUnits.Text = "Units:";
            this.lciRunUnits.TextSize = new System.Drawing.Size(0, 0);
            this.lciRunUnits.TextVisible = false;
            //
            // lciSendEmail
            //
            this.lciSendEmail.Control = this.chkSendEmail;
            this.lciSendEmail.Location = new System.Drawing.Point(0, 192);
            this.lciSendEmail.MaxSize = new System.Drawing.Size(171, 32);
            this.lciSendEmail.MinSize = new System.Drawing.Size(171, 32);
            this.lciSendEmail.Name = "lciSendEmail";
            this.lciSendEmail.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciSendEmail.Size = new System.Drawing.Size(171, 35);
            this.lciSendEmail.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSendEmail.Text = "Send email:";
            this.lciSendEmail.TextSize = new System.Drawing.Size(135, 13);
            //
            // lciSendEmailInfo
            //
            this.lciSendEmailInfo.Control = this.StatusMessage;
            this.lciSendEmailInfo.Location = new System.Drawing.Point(171, 192);
            this.lciSendEmailInfo.Name = "lciSendEmailInfo";
            this.lciSendEmailInfo.Size = new System.Drawing.Size(322, 35);
            this.lciSendEmailInfo.Text = "lciSendEmailInfo";
            this.lciSendEmailInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lciSendEmailInfo.TextVisible = false;
            //
            // lciSkipConfirmation
            //
            this.lciSkipConfirmation.Control = this.chkSkipConfirmation;
            this.lciSkipConfirmation.Location = new System.Drawing.Point(0, 227);
            this.lciSkipConfirmation.MaxSize = new System.Drawing.Size(171, 32);
            this.lciSkipConfirmation.MinSize = new System.Drawing.Size(171, 32);
            this.lciSkipConfirmation.Name = "lciSkipConfirmation";
            this.lciSkipConfirmation.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lciSkipConfirmation.Size = new System.Drawing.Size(171, 74);
            this.lciSkipConfirmation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciSkipConfirmation.Text = "Skip confirmation:";
            this.lciSkipConfirmation.TextSize = new System.Drawing.Size(135, 13);
            //
            // lciSkipConfirmationInfo
            //
            this.lciSkipConfirmationInfo.Control = this.lblStatusMessage;
            this.lciSkipConfirmationInfo.Location = new System.Drawing.Point(171, 227);
            this.lciSkipConfirmationInfo.Name = "lciSkipConfirmationInfo";
            this.lciSkipConfirmationInfo.Size = new System.Drawing.Size(322, 74);
            this.lciSkipConfirmationInfo.Text = "lciSkipConfirmationInfo";
            this.lciSkipConfirmationInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lciSkipConfirmationInfo.TextVisible = false;
            //
            // lciRestoreJob
            //
            this.lciRestoreJob.Control = this.btnRestoreJob;
            this.lciRestoreJob.Location = new System.Drawing.Point(0, 301);
            this.lciRestoreJob.Name = "lciRestoreJob";
            this.lciRestoreJob.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 12, 6);
            this.lciRestoreJob.Size = new System.Drawing.Size(165, 40);
            this.lciRestoreJob.Text = "lciRestoreJob";
            this.lciRestoreJob.TextSize = new System.Drawing.Size(0, 0);
            this.lciRestoreJob.TextVisible = false;
            //
            // lciBackupJob
            //
            this.lciBackupJob.Control = this.btnBackupJob;
            this.lciBackupJob.Location = new System.Drawing.Point(165, 301);
            this.lciBackupJob.Name = "lciBackupJob";
            this.lciBackupJob.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 12, 6);
            this.lciBackupJob.Size = new System.Drawing.Size(328, 40);
            this.lciBackupJob.Text = "lciBackupJob";
            this.lciBackupJob.TextSize = new System.Drawing.Size(0, 0);
            this.lciBackupJob.TextVisible = false;
            //
            // lciTitle
            //
            this.lciTitle.Control = this.lblTitle;
            this.lciTitle.Location = new System.Drawing.Point(0, 0);
            this.lciTitle.Name = "lciTitle";
            this.lciTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 12);
            this.lciTitle.Size = new System.Drawing.Size(493, 39);
            this.lciTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lciTitle.TextVisible = false;
            //
            // simpleSeparator1
            //
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 39);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(493, 1);
            //
            // lciStartDate
            //
            this.lciStartDate.Control = this.edtStartDate;
            this.lciStartDate.Location = new System.Drawing.Point(0, 168);
            this.lciStartDate.Name = "lciStartDate";
            this.lciStartDate.Size = new System.Drawing.Size(292, 24);
            this.lciStartDate.Text = "Start:";
            this.lciStartDate.TextSize = new System.Drawing.Size(135, 13);
            //
            // lciStartTime
            //
            this.lciStartTime.Control = this.edtStartTime;
            this.lciStartTime.Location = new System.Drawing.Point(292, 168);
            this.lciStartTime.MaxSize = new System.Drawing.Size(0, 24);
            this.lciStartTime.MinSize = new System.Drawing.Size(201, 24);
            this.lciStartTime.Name = "lciStartTime";
            this.lciStartTime.Size = new System.Drawing.Size(201, 24);
            this.lciStartTime.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciStartTime.Text = "at";
            this.lciStartTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciStartTime.TextSize = new System.Drawing.Size(25, 13);
            this.lciStartTime.TextToControlDistance = 0;
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(12, 505);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(31, 13);
            this.lblStatus.StyleController = this.layoutControlBackup;
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "";
            //
            // layoutControlGroupBackup
            //
            this.layoutControlGroupBackup.CustomizationFormText = "Root";
            this.layoutControlGroupBackup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupBackup.GroupBordersVisible = false;
            this.layoutControlGroupBackup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBackupJobs,
            this.lciStatus,
            this.lciJobDetails,
            this.splitterItem1});
            this.layoutControlGroupBackup.Name = "Root";
            this.layoutControlGroupBackup.Size = new System.Drawing.Size(1134, 530);
            this.layoutControlGroupBackup.TextVisible = false;
            //
            // lciBackupJobs
            //
            this.lciBackupJobs.Control = this.gridControlBackups;
            this.lciBackupJobs.CustomizationFormText = "Backup Jobs:";
            this.lciBackupJobs.Location = new System.Drawing.Point(0, 0);
            this.lciBackupJobs.Name = "lciBackupJobs";
            this.lciBackupJobs.Size = new System.Drawing.Size(587, 493);
            this.lciBackupJobs.Text = "Backup Jobs:";
            this.lciBackupJobs.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciBackupJobs.TextSize = new System.Drawing.Size(91, 13);
            //
            // lciStatus
            //
            this.lciStatus.Control = this.lblStatus;
            this.lciStatus.CustomizationFormText = "lciStatus";
            this.lciStatus.Location = new System.Drawing.Point(0, 493);
            this.lciStatus.Name = "lciStatus";
            this.lciStatus.Size = new System.Drawing.Size(1114, 17);
            this.lciStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lciStatus.TextVisible = false;
            //
            // lciJobDetails
            //
            this.lciJobDetails.Control = this.layoutControlJob;
            this.lciJobDetails.Location = new System.Drawing.Point(597, 0);
            this.lciJobDetails.Name = "lciJobDetails";
            this.lciJobDetails.Size = new System.Drawing.Size(517, 493);
            this.lciJobDetails.TextSize = new System.Drawing.Size(0, 0);
            this.lciJobDetails.TextVisible = false;
            //
            // splitterItem1
            //
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(587, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(10, 493);
            //
            // tabRestore
            //
            this.tabRestore.Controls.Add(this.gridControlRecentBackups);
            this.tabRestore.Name = "tabRestore";
            this.tabRestore.Size = new System.Drawing.Size(1134, 530);
            this.tabRestore.Text = "Restore";
            //
            // gridColumn1
            //
            this.gridColumn1.Caption = "Name";
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            //
            // imageList1
            //
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cancel.png");
            this.imageList1.Images.SetKeyName(1, "check.png");
            this.imageList1.Images.SetKeyName(2, "Information.png");
            this.imageList1.Images.SetKeyName(3, "Warning.png");
            this.imageList1.Images.SetKeyName(4, "dcheckhs.png");
            this.imageList1.Images.SetKeyName(5, "exclamationmarkcolor.png");
            this.imageList1.Images.SetKeyName(6, "redexclamationmark.png");
            this.imageList1.Images.SetKeyName(7, "player_power.bmp");
            this.imageList1.Images.SetKeyName(8, "icon0002.ico");
            //
            // BackupRestoreFrm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1136, 555);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "BackupRestoreFrm";
            this.Text = "BackupRestoreFrm";
            this.Deactivate += new System.EventHandler(this.BackupRestoreFrm_Deactivate);
            this.Load += new System.EventHandler(this.BackupRestoreFrm_Load);
            this.VisibleChanged += new System.EventHandler(this.BackupRestoreFrm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlRecentBackups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRecentBackups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRecentBackupsDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBackups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBackups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabBackup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBackup)).EndInit();
            this.layoutControlBackup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlJob)).EndInit();
            this.layoutControlJob.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seBackupRunTimeSpan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupUrlSchedTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSkipConfirmation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciWebService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRunTimeSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRunUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSendEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSendEmailInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkipConfirmation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSkipConfirmationInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRestoreJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBackupJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBackupJobs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciJobDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.tabRestore.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// A combo item pairing a run unit with its localized name; ToString returns the name, so
        /// the combo displays it while code reads runUnits.
        /// </summary>
        public class RunUnitData
        {
            public BackupJob.RunUnits runUnits;
            public string name;
            public override string ToString() { return name; }
        }
    }

#region ApplicationMgr
    /// <summary>
    /// The console's backup and restore options, kept in the QlmWeb section of its JSON settings
    /// (QlmWebJsonConfig) and written by Save.
    /// </summary>
    internal sealed class ApplicationMgr
    {
        /// <summary>
        /// Created eagerly when the class is first used, so GetInstance always returns this one
        /// object.
        /// </summary>
        private static readonly ApplicationMgr instance = new ApplicationMgr();

        public static ApplicationMgr GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Calls QlmWebJsonConfig.Current on every property access; this class keeps no copy of its
        /// own.
        /// </summary>
        private static QlmUtils.QlmWebJsonSettings Json
        {
            get { return QlmWebJsonConfig.Current(Program.qlmPath); }
        }

        /// <summary>
        /// Each property reads from or writes into the object Current returns; nothing is written
        /// to disk until Save is called.
        /// </summary>
        public string BackupPath { get { return Json.BackupFolder; } set { Json.BackupFolder = value; } }
        public bool BackupCompress { get { return Json.BackupSaveCompressed; } set { Json.BackupSaveCompressed = value; } }
        public int BackupDelaySec { get { return Json.DelayBetweenBackups; } set { Json.DelayBetweenBackups = value; } }
        public int RestoreDelaySec { get { return Json.RestoreDelaySec; } set { Json.RestoreDelaySec = value; } }
        public bool BackupAutomatic { get { return Json.BackupAutomatic; } set { Json.BackupAutomatic = value; } }
        public bool BackupAutomaticSaved { get { return Json.BackupAutomaticSaved; } set { Json.BackupAutomaticSaved = value; } }
        public bool BackupSilent { get { return Json.BackupSilent; } set { Json.BackupSilent = value; } }
        public string BackupEncryptionKey { get { return Json.BackupEncryptionKey; } set { Json.BackupEncryptionKey = value; } }
        public int BackupRetentionDays { get { return Json.BackupRetentionDays; } set { Json.BackupRetentionDays = value; } }
        public int BackupCoefficientDays { get { return Json.BackupCoefficientDays; } set { Json.BackupCoefficientDays = value; } }
        public int BackupEmailAccountProvider { get { return Json.BackupEmailAccountProvider; } set { Json.BackupEmailAccountProvider = value; } }
        public long BackupMinFileSizeBytes { get { return Json.BackupMinFileSizeBytes; } set { Json.BackupMinFileSizeBytes = value; } }
        public long BackupMaxFileSizeBytes { get { return Json.BackupMaxFileSizeBytes; } set { Json.BackupMaxFileSizeBytes = value; } }
        public string BackupAdminEmails { get { return Json.BackupAdminEmails; } set { Json.BackupAdminEmails = value; } }
        public string EmailDateFormat { get { return Json.EmailDateFormat; } set { Json.EmailDateFormat = value; } }
        public bool BackupEnableBatchBackup { get { return Json.BackupEnableBatchBackup; } set { Json.BackupEnableBatchBackup = value; } }
        public int BackupBatchSize { get { return Json.BackupBatchSize; } set { Json.BackupBatchSize = value; } }

        /// <summary>
        /// Writes the settings for Program.qlmPath; callers such as OnDoWork and the options
        /// handler call it after changing values.
        /// </summary>
        public void Save()
        {
            QlmWebJsonConfig.Save(Program.qlmPath);
        }
    }
#endregion
}

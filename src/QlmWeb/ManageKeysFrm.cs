using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraPrinting;
using PelreBex;
using Microsoft.Win32;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using FontStyle = System.Drawing.FontStyle;
using QlmWeb.MasterDetail;

namespace QlmWeb;

public partial class ManageKeysFrm : FluentDesignForm
{
	private const string FormKeyName = "ManageKeysFrm";

	private bool ActivateOnline;

	private bool ActivateOffline;

	private bool m_bModified;
	private bool m_bUpdating;

	private IsQuery currentQuery;

	private IsQuery pendingQuery;

	private StatusBarItems statusBarItems;

	private string statusText = string.Empty;

	private string[] keyColumnNames = new string[7] { "ACCEPTED", "BANNED", "FDRECOVERY", "PENDING", "REJECTED", "SAMPLE", "Y" };

	private string m_sSelectedColorTheme = "Red Mirror v2";

	private QlmWebUtils webUtils;

	private LayoutView LayoutKeysView;

	private GridView gridView;

	private BaseView activeView;

	private Type DataTypeRef;

	private MasterDetailHelper detailHelper;

	private const string CommonFieldsLabel = "<Common Fields>";

	private ActivationAttemptsFrm activationAttemptsForm;

	private IllegalComputersFrm2 illegalComputersForm;

	private Form ownerForm;

	private string lastAlertedDatabase = string.Empty;

	private const string PortalUrl = "https://portal.example/demo/PortalNetCore/Portal";

	private IContainer components;

	private Panel panelHost;

	private GridControl gridControl;

	private GridView detailGridView;

	private ToolTipController toolTipController;

	private PrintingSystem printingSystem;

	private PrintableComponentLink printLink;

	private GridView detailGridView2;

	private LayoutControl layoutControl;

	private ComboBoxEdit FieldSelector;

	private SimpleButton searchButton;

	private TextEdit KeyTextBox;

	private ComboBoxEdit BundleComboBox;

	private ComboBoxEdit OrganizationComboBox;

	private LayoutControlGroup rootGroup;

	private LayoutControlItem mainItem;

	private CheckEdit CaseSensitive;

	private DropDownButton dropDownButton;

	private PopupMenu popupMenu;

	private BarButtonItem addButtonItem;

	private BarButtonItem editButtonItem;

	private BarButtonItem deleteButtonItem;

	private BarManager barManager;

	private BarDockControl barDockTop;

	private BarDockControl barDockBottom;

	private BarDockControl barDockLeft;

	private BarDockControl barDockRight;

	private BarCheckItem showHiddenCheck;

	private SplitterItem splitterItem;

	private ImageList lightImages;

	private ImageList darkImages;

	private LayoutControlItem gridItem;

	private LayoutControlItem searchItem;

	private LayoutControlItem keyLayoutItem;

	private LayoutControlItem computerIdLayoutItem;

	private LayoutControlItem computerKeyLayoutItem;

	private LayoutControlItem buttonItem;

	private LayoutControlItem checkItem;

	private EmptySpaceItem spaceItem;

	private RepositoryItemDateEdit dateEditRepository;

	private CheckEdit firstCheck;

	private CheckEdit secondCheck;

	private CheckEdit showDisabledCheck;

	private LayoutControlItem firstItem;

	private LayoutControlItem secondItem;

	private LayoutControlItem thirdItem;

	private SeparatorControl separator;

	private LayoutControlItem separatorItem;

	private AccordionControl navigationAccordion;

	private LayoutControlItem accordionItem;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public string ColorTheme
	{
		get
		{
			return m_sSelectedColorTheme;
		}
		set
		{
			m_sSelectedColorTheme = value;
		}
	}

	public ManageKeysFrm(Form _parent, QlmWebUtils webUtils, StatusBarItems statusBarItems)
	{
		ownerForm = _parent;
		this.webUtils = webUtils;
		DateTime dateValue = default(DateTime);
		DataTypeRef = dateValue.GetType();
		this.statusBarItems = statusBarItems;
		LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
		InitializeComponent();
		// The console's mail senders (TelroNex.smtpSender, soGraphMail, soGmail) come from the settings here.
		LoadMailSettings();
	}

	/// <summary>
	/// The helper is created lazily, and only when the main view is a LayoutView with at least one
	/// row. Otherwise this returns null, and it keeps doing so until a later call meets those
	/// conditions.
	/// </summary>
	private MasterDetailHelper EnsureDetailHelper()
	{
		if (detailHelper == null)
		{
			if (gridControl.MainView.RowCount > 0)
			{
				BaseView baseView = gridControl.MainView;
				if (baseView is LayoutView)
				{
					LayoutView layoutView = baseView as LayoutView;
					detailHelper = new MasterDetailHelper(this, webUtils.DataConnection, layoutView, ViewType.Grid);
					detailHelper.CreateDetail();
				}
			}
		}
		return detailHelper;
	}

	public MasterDetailHelper DetailHelper
	{
		get
		{
			return detailHelper;
		}
	}

	public void Initialize(bool swappingSites)
	{
		string searchResult = null;
		string searchMessage = null;
		// The progress value is read from the status bar and raised by 5 at each step. Starting
		// from 0, it ends at 30 after six steps. Two steps follow each other with no work between
		// them.
		int num = (int)statusBarItems.statusBarProgress.EditValue;
		// Without a query app, a database list or a live connection, nothing below can run. The
		// form is left as it is, and the progress bar is not moved.
		if (webUtils.DataConnection == null || webUtils.CurrentWebServiceProfile == null || !webUtils.ConnectionOk)
		{
			return;
		}
		if (QlmApp.IsDemoLicenseServer(webUtils.CurrentWebServiceProfile.Url))
		{
			// Warns once for each demo URL. lastAlertedDatabase stores the URL last warned about,
			// so reinitializing against the same demo server does not show the box again.
			if (string.Compare(webUtils.CurrentWebServiceProfile.Url, lastAlertedDatabase, true) != 0)
			{
				string msgText = string.Format(WebResources.DemoServerWarning, webUtils.CurrentWebServiceProfile.Url);
				XtraMessageBox.Show(this, msgText, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				lastAlertedDatabase = webUtils.CurrentWebServiceProfile.Url;
			}
		}
		num += 5;
		statusBarItems.statusBarProgress.EditValue = num;
		statusBarItems.statusBarProgress.Refresh();
		string message = string.Empty;
		// The key fields are loaded even when an error message comes back. The message is shown,
		// and whatever string was returned still goes to FillKeyList.
		string keyFields = webUtils.DataConnection.GetLicensesFieldList(webUtils.CurrentWebServiceProfile, ref message);
		if (message.Length > 0)
		{
			XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		num += 5;
		statusBarItems.statusBarProgress.EditValue = num;
		statusBarItems.statusBarProgress.Refresh();
		FillKeyList(keyFields);
		num += 5;
		statusBarItems.statusBarProgress.EditValue = num;
		statusBarItems.statusBarProgress.Refresh();
		// The selector items come from FillKeyList just above. This index lookup therefore needs
		// the list filled first, or the saved SearchField finds no match.
		OrganizationComboBox.SelectedIndex = FindComboItemIndex(Properties.Settings.Default.SearchField, OrganizationComboBox);
		BundleComboBox.Text = Properties.Settings.Default.SearchBundle;
		string queriesFile = Properties.Settings.Default.QueriesFile;
		TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(582430), queriesFile), 260, StringTable.GetString2(581720));
		// A relative or stale path is retried under the user directory. The setting is updated
		// only when the file is found there. Otherwise a warning is logged, and the same path is
		// still passed to Load.
		if (!File.Exists(queriesFile))
		{
			queriesFile = Path.Combine(TelroNex.UserDir, queriesFile);
			TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(582430), queriesFile), 265, StringTable.GetString2(581720));
			if (File.Exists(queriesFile))
			{
				Properties.Settings.Default.QueriesFile = queriesFile;
			}
			else
			{
				TelroNex.m_evtLog.WriteWarning(StringTable.GetString2(581699), 270, StringTable.GetString2(581720));
			}
		}
		// A queries file named by the database list results overrides the path from settings.
		if (webUtils.CurrentWebServiceProfile != null && !string.IsNullOrEmpty(webUtils.CurrentWebServiceProfile.QueriesFile))
		{
			queriesFile = webUtils.CurrentWebServiceProfile.QueriesFile;
		}
		webUtils.DataConnection.queriesMgr.LoadQueries(queriesFile);
		// On a site swap, false is passed to InitializeGrid, unlike a first load.
		InitializeGrid(!swappingSites);
		FieldSelector.SelectedIndex = FindComboItemIndex(StringTable.GetString2(582140), FieldSelector);
		num += 5;
		statusBarItems.statusBarProgress.EditValue = num;
		statusBarItems.statusBarProgress.Refresh();
		num += 5;
		statusBarItems.statusBarProgress.EditValue = num;
		statusBarItems.statusBarProgress.Refresh();
		SetupColumns();
		// The search runs only when a query is already selected. On first load currentQuery is
		// null unless it was set before this call.
		if (currentQuery != null)
		{
			RefreshKeys();
		}
		UpdateButtons();
		num += 5;
		statusBarItems.statusBarProgress.EditValue = num;
		statusBarItems.statusBarProgress.Refresh();
		// Runs after the query, the grid and column setup, so the saved layout is applied to the
		// columns that now exist.
		ApplyViewLayout(Properties.Settings.Default.ManageKeysView);
		UpdateStatusBar(this, EventArgs.Empty);
	}

	private void CheckServiceAndStartup()
	{
		try
		{
			// Any failure here is swallowed: a missing service, no rights to query it, or a failed
			// dialog. So startup is never blocked by this check.
			ServiceController val = new ServiceController("QlmPortalMIConfigurator");
			if (Properties.Settings.Default.CheckServiceOnStartup && !Properties.Settings.Default.HideServiceWarning)
			{
				if (val.Status != ServiceControllerStatus.Running)
				{
					SoXtraMessageBox messageBox = new SoXtraMessageBox(true);
					messageBox.ShowMessage(this, DrameTix.DialogSizer.Fit((int)Properties.Settings.Default.DialogScale, new Size(380, 220)), WebResources.ServiceNotRunningMessage, TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
					if (messageBox.DoNotShowAgain)
					{
						Properties.Settings.Default.HideServiceWarning = true;
						Properties.Settings.Default.Save();
					}
				}
				string text = val.StartType == ServiceStartMode.Automatic ? "auto" : val.StartType.ToString();
				// An empty start mode is treated the same as "auto".
				if (string.IsNullOrEmpty(text) || string.Compare(text, "auto", true) == 0)
				{
					SoXtraMessageBox startModeBox = new SoXtraMessageBox(true);
					startModeBox.ShowMessage(this, DrameTix.DialogSizer.Fit((int)Properties.Settings.Default.DialogScale, new Size(380, 300)), WebResources.ServiceStartModeMessage, TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.OK);
					if (startModeBox.DoNotShowAgain)
					{
						// The "don't show again" choice in either dialog sets the same
						// HideServiceWarning flag. That turns off both warnings on later startups.
						Properties.Settings.Default.HideServiceWarning = true;
						Properties.Settings.Default.Save();
					}
				}
			}
		}
		catch
		{
		}
		try
		{
			if (Properties.Settings.Default.LaunchAtStartup)
			{
				string path = Path.Combine(Application.StartupPath, "PanelStudioTest.exe");
				string startup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "PanelStudioTest.exe");
				string destFileName = Path.Combine(PelreBex.TelroNex.InstallDir, "QlmDesktop.exe");
				// Shortcut errors are ignored, so a failure to refresh the startup entry has no
				// effect on the rest of the form.
				ShortcutHelper.Update(path, startup, destFileName, "PanelStudioTest.exe", true, true, true);
			}
		}
		catch
		{
		}
	}

	private void LoadMailSettings()
	{
		try
		{
			// Each secret is decrypted on its own. A failed decryption is logged and leaves that
			// secret empty, so the other mail settings are still built.
			string text = string.Empty;
			try
			{
				text = PelreBex.IsCrypt.Decrypt(Properties.Settings.Default.SmtpPassword, PelreBex.TelroNex.ISGUIDE);
			}
			catch (global::System.Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error during decryption of password on ManageConfigurationFiles", 390, "ManageKeysFrm");
			}
			PelreBex.TelroNex.smtpSender = new PelreBex.SmtpSender(Properties.Settings.Default.SmtpUserId, Properties.Settings.Default.SmtpFrom, Properties.Settings.Default.SmtpHost, Properties.Settings.Default.SmtpPort, Properties.Settings.Default.SmtpSslEnabled, Properties.Settings.Default.SmtpUserId, text, true);
			string text2;
			try
			{
				text2 = PelreBex.IsCrypt.Decrypt(Properties.Settings.Default.GraphMailAccessSecret, PelreBex.TelroNex.ISGUIDE);
			}
			catch (global::System.Exception ex2)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex2, "Error during decryption of password on ManageConfigurationFiles", 395, "ManageKeysFrm");
				text2 = string.Empty;
			}
			PelreBex.TelroNex.soGraphMail = new PelreBex.SoGraphMail(Properties.Settings.Default.GraphMailApplicationId, Properties.Settings.Default.GraphMailDirectoryId, text2, Properties.Settings.Default.GraphMailEmailSender, (ImagesEmbedding)Properties.Settings.Default.GraphMailImages);
			string text3;
			try
			{
				text3 = PelreBex.IsCrypt.Decrypt(Properties.Settings.Default.GmailAccessSecret, PelreBex.TelroNex.ISGUIDE);
			}
			catch (global::System.Exception ex3)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex3, "Error during decryption of password on ManageConfigurationFiles", 395, "ManageKeysFrm");
				text3 = string.Empty;
			}
			PelreBex.TelroNex.soGmail = new PelreBex.SoGmailApi(Properties.Settings.Default.gmailApiClientID, text3, Properties.Settings.Default.GmailCredentialUserEmail, false, (ImagesEmbedding)Properties.Settings.Default.GmailImages);
		}
		catch (global::System.Exception ex4)
		{
			PelreBex.TelroNex.m_evtLog.WriteException(ex4, "Error initializing  TelroNex SmtpSettings", 400, "ManageKeysFrm");
		}
	}

	/// <summary>
	/// An empty result leaves the existing items untouched. Any parse error is swallowed, which can
	/// leave the selector cleared or only partly filled.
	/// </summary>
	private void FillKeyList(string dataResult)
	{
		ComboItem comboItem = null;
		try
		{
			if (dataResult.Length <= 0)
			{
				return;
			}
			DataSet dataSet = QlmXmlUtils.LoadDataSetFromXml(dataResult, true);
			if (dataSet.Tables.Count > 0)
			{
				this.OrganizationComboBox.Properties.Items.Clear();
				DataColumnCollection columns = dataSet.Tables[0].Columns;
				foreach (DataColumn item in columns)
				{
					ComboItem comboItem2 = new ComboItem();
					comboItem2.DisplayName = GetColumnCaption(item.ColumnName);
					comboItem2.ItemType = item.DataType;
					this.OrganizationComboBox.Properties.Items.Add(comboItem2);
				}
				// The "<Common Fields>" entry is always added last, with a null ItemType. Callers
				// can use that null to tell it apart from a real column.
				comboItem = new ComboItem();
				comboItem.DisplayName = "<Common Fields>";
				comboItem.ItemType = null;
				this.OrganizationComboBox.Properties.Items.Add(comboItem);
			}
		}
		catch
		{
		}
	}

	public void Search(ref string statusMsg)
	{
		// The first pass runs with both activation flags false. Only when it returns 0 rows is it
		// run again with ActivateOffline set. The flag is then reset, so later searches start
		// clean.
		ActivateOnline = false;
		ActivateOffline = false;
		if (RefreshKeys() == 0)
		{
			ActivateOffline = true;
			RefreshKeys();
			ActivateOffline = false;
		}
		statusMsg = WebResources.SearchCompleted;
		// The query name is appended only when ShowQueryName is on and a query is selected.
		// Otherwise the message is just SearchCompleted.
		if (Properties.Settings.Default.ShowQueryName)
		{
			if (currentQuery != null)
			{
				statusMsg = string.Concat(statusMsg, StringTable.GetString2(525024), currentQuery.Name);
			}
		}
	}

	/// <summary>
	/// The field chosen in the search-field combo; its item type decides how the value is
	/// formatted in SQL.
	/// </summary>
	private string GetSearchField()
	{
		return OrganizationComboBox.Text;
	}

	private string GetSearchValue()
	{
		return KeyTextBox.Text.Trim();
	}

	/// <summary>
	/// The operator chosen beside the search box (the same combo the key search passes to
	/// FormatSql as its operator); "=" when none is chosen.
	/// </summary>
	private string GetSearchOperator()
	{
		return string.IsNullOrEmpty(BundleComboBox.Text) ? "=" : BundleComboBox.Text;
	}

	/// <summary>
	/// Builds the selected query's SQL and the search filter for the key list.
	/// </summary>
	private void BuildKeysQuery(global::QlmUIUtils.QlmDataConnection dataConnection, string searchText, string searchColumn, bool searchHistoricalData, bool searchActivationLog, string customerFilter, ref string query, ref string filter)
	{
		query = currentQuery != null ? dataConnection.queriesMgr.ParseSql(currentQuery.Sql) : string.Empty;
		filter = string.Empty;
		if (!string.IsNullOrEmpty(searchText) && !string.IsNullOrEmpty(searchColumn))
		{
			string dataType = QlmServerUtils.DbUtils.SqlStrType;
			if (OrganizationComboBox.SelectedItem is ComboItem item && item.ItemType == typeof(DateTime))
			{
				dataType = QlmServerUtils.DbUtils.SqlDateType;
			}
			filter = dataConnection.queriesMgr.FormatSql(dataType, searchColumn, GetSearchOperator(), searchText);
		}
		if (!string.IsNullOrEmpty(customerFilter))
		{
			filter = filter.Length == 0 ? customerFilter : string.Concat(filter, " AND ", customerFilter);
		}
	}

	/// <summary>
	/// Runs the query, narrowed by the filter, on the server: true with the rows as a DataSet XML,
	/// false with the server's message.
	/// </summary>
	private bool ExecuteKeysQuery(string query, string filter, bool searchHistoricalData, bool searchActivationLog, ref string dataSet, ref string message)
	{
		string sql = query ?? string.Empty;
		if (!string.IsNullOrEmpty(filter))
		{
			sql = sql.Length == 0 ? filter : string.Concat("(", sql, ") AND (", filter, ")");
		}
		string table = currentQuery != null ? currentQuery.Table : string.Empty;
		bool ok = webUtils.DataConnection.ExecuteQuery(table, sql, searchHistoricalData, searchActivationLog, false, out string rows, out string result);
		dataSet = rows;
		message = result;
		return ok;
	}

	/// <summary>
	/// The selected query with the search box's filter, run on the server (see ExecuteKeysQuery).
	/// </summary>
	private bool QueryLicenseKeys(bool searchHistoricalData, bool searchActivationLog, ref string dataSet, ref string message)
	{
		string query = null;
		string filter = null;
		BuildKeysQuery(webUtils.DataConnection, GetSearchValue(), GetSearchField(), searchHistoricalData, searchActivationLog, string.Empty, ref query, ref filter);
		return ExecuteKeysQuery(query, filter, searchHistoricalData, searchActivationLog, ref dataSet, ref message);
	}

	/// <summary>
	/// Runs the query on the server and shows the keys it returns. Returns the number of rows
	/// loaded, or -1 when nothing could be loaded.
	/// </summary>
	private int LoadKeys(string query, string filter, bool searchHistoricalData, bool mergeData)
	{
		string dataSet = null;
		string result = null;
		ExecuteKeysQuery(query, filter, searchHistoricalData, ActivateOffline, ref dataSet, ref result);
		int rows = ProcessSearchResults(dataSet, result, searchHistoricalData, mergeData);
		UpdateButtons();
		return rows;
	}

	private int RefreshKeys()
	{
		string query = null;
		string filter = null;
		BuildKeysQuery(webUtils.DataConnection, GetSearchValue(), GetSearchField(), ActivateOnline, ActivateOffline, string.Empty, ref query, ref filter);
		return LoadKeys(query, filter, ActivateOnline, false);
	}

	/// <summary>
	/// A column's caption: its field name without the table it is qualified with
	/// ("LicenseKeys.Comment" -> "Comment").
	/// </summary>
	private static string GetColumnCaption(string fieldName)
	{
		if (string.IsNullOrEmpty(fieldName))
		{
			return string.Empty;
		}
		return fieldName.Substring(fieldName.LastIndexOf('.') + 1);
	}

	/// <summary>
	/// The search box is matched exactly when the search operator is an equality.
	/// </summary>
	private bool SearchExactMatch => GetSearchOperator() == "=";

	/// <summary>
	/// The filter on customers added to the key searches; empty (no such filter) unless set.
	/// </summary>
	private string CustomerFilter { get; set; } = string.Empty;

	/// <summary>
	/// Runs the selected query narrowed to the keys whose field holds the value (exactly, or as a
	/// part of it), as ExecuteKeysQuery does.
	/// </summary>
	private bool SearchLicenseKeys(string searchField, string searchValue, bool searchHistoricalData, bool searchActivationLog, bool exactMatch, out string dataSet, out string message)
	{
		string query = currentQuery != null ? webUtils.DataConnection.queriesMgr.ParseSql(currentQuery.Sql) : string.Empty;
		string filter = string.Empty;
		if (!string.IsNullOrEmpty(searchField) && !string.IsNullOrEmpty(searchValue))
		{
			filter = webUtils.DataConnection.queriesMgr.FormatSql(QlmServerUtils.DbUtils.SqlStrType, searchField, exactMatch ? "=" : "LIKE", exactMatch ? searchValue : string.Concat("%", searchValue, "%"));
		}
		dataSet = null;
		message = null;
		return ExecuteKeysQuery(query, filter, searchHistoricalData, searchActivationLog, ref dataSet, ref message);
	}

	/// <summary>
	/// A search value must be given before a filter is added to the current query.
	/// </summary>
	private bool InputControlValidation()
	{
		return !string.IsNullOrEmpty(GetSearchValue());
	}

	/// <summary>
	/// Saves the queries to the profile's queries file and uploads that file to the server at the
	/// given address.
	/// </summary>
	private void UpdateQueriesOnServer(string url)
	{
		string queriesFile = webUtils.CurrentWebServiceProfile != null && !string.IsNullOrEmpty(webUtils.CurrentWebServiceProfile.QueriesFile) ? webUtils.CurrentWebServiceProfile.QueriesFile : Properties.Settings.Default.QueriesFile;
		if (!webUtils.DataConnection.queriesMgr.SaveQueries(queriesFile))
		{
			return;
		}
		QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();
		qlmLicense.UploadQueries(url, File.ReadAllText(queriesFile), out string response);
		ILicenseInfo licenseInfo = new LicenseInfo();
		string error = string.Empty;
		if (!qlmLicense.ParseResults(response, ref licenseInfo, ref error))
		{
			XtraMessageBox.Show(this, error, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	/// <summary>
	/// The form's active view is the grid's main view again (before a saved layout is applied).
	/// </summary>
	private void ResetView()
	{
		activeView = gridControl.MainView;
		gridView = activeView as GridView;
	}

	/// <summary>
	/// The status bar's caption of a query that has no name yet: its SQL.
	/// </summary>
	private static string GetQueryCaption(string sql)
	{
		return sql ?? string.Empty;
	}

	/// <summary>
	/// A key row's licences and activations, read as LicenseInfo reads a licence row: the
	/// activations are the licences allowed less those still available.
	/// </summary>
	private static void GetKeyActivationInfo(DataRow dr, ref int numLicenses, ref int numActivations, ref bool isActivated, ref bool isDisabled, ref string details)
	{
		QlmLicenseLib.LicenseInfo info = new QlmLicenseLib.LicenseInfo();
		info.Initialize(dr);
		numLicenses = info.NumLicenses;
		numActivations = info.NumLicenses - info.AvailableLicenses;
		isActivated = info.ActivationDate != DateTime.MinValue;
		isDisabled = info.RevokedLicense;
		details = info.ComputerID;
	}

	/// <summary>
	/// The licence counts, flags and key of a row of the key list (the licence table's columns).
	/// </summary>
	private static void GetKeyInfo(BaseView view, int rowHandle, ref int numLicenses, ref int availableLicenses, ref bool genericLicense, ref bool disabledLicense, ref string activationKey, ref string info)
	{
		numLicenses = GetRowCellInt(view, rowHandle, "NumLicenses", -1);
		availableLicenses = GetRowCellInt(view, rowHandle, "AvailableLicenses", 1);
		object generic = (view as ColumnView)?.GetRowCellValue(rowHandle, "GenericLicense");
		genericLicense = generic is bool g && g;
		object disabled = (view as ColumnView)?.GetRowCellValue(rowHandle, "Disabled");
		disabledLicense = disabled is bool d && d;
		activationKey = GetRowCellText(view, rowHandle, "ActivationKey");
		info = GetRowCellText(view, rowHandle, "ComputerID");
	}

	/// <summary>
	/// Deletes a key on the server (from the history table when searching historical data);
	/// the server's message and whether it succeeded come back.
	/// </summary>
	private void DataHandlerForDelete(string product, string activationKey, int licenseID, bool historyTable, ref string message, ref bool success)
	{
		webUtils.DataConnection.GetLicenseObject().DeleteLicense(string.Empty, activationKey, string.Empty, string.Empty, false, historyTable, out string response);
		bool hasErrors = false;
		QlmApp.ParseResults(response, string.Empty, false, out message, out string data, ref hasErrors);
		success = !hasErrors;
	}

	/// <summary>
	/// Deletes one activation of a key (a computer) from the server's history.
	/// </summary>
	private void DataManagerHistoryLicenseDelete(string activationKey, string computerKey, string computerID, ref string message, ref bool success)
	{
		webUtils.DataConnection.GetLicenseObject().DeleteLicenseFromHistory(string.Empty, activationKey, computerID, out string response);
		bool hasErrors = false;
		QlmApp.ParseResults(response, string.Empty, false, out message, out string data, ref hasErrors);
		success = !hasErrors;
	}

	/// <summary>
	/// The point moved, where needed, into the working area of the screen the control is on.
	/// </summary>
	private static Point ConstrainedPoint(Control control, Point point)
	{
		Rectangle area = Screen.FromControl(control).WorkingArea;
		return new Point(Math.Max(area.Left, Math.Min(point.X, area.Right - 1)), Math.Max(area.Top, Math.Min(point.Y, area.Bottom - 1)));
	}

	/// <summary>
	/// The text of the given view when the combo lists it, else of the combo's first view.
	/// </summary>
	private string comboBoxViewsControl(string viewText, ComboBoxEdit comboBox)
	{
		if (FindComboItemIndex(viewText, comboBox) == -1 && comboBox.Properties.Items.Count > 0)
		{
			return Convert.ToString(comboBox.Properties.Items[0]);
		}
		return viewText;
	}

	/// <summary>
	/// Lays the search row out again after its items were shown or hidden.
	/// </summary>
	private void UpdateSearchLayout()
	{
		layoutControl.Refresh();
	}

	/// <summary>
	/// Focuses the row of the key list that holds the given key.
	/// </summary>
	private void SelectKey(string activationKey)
	{
		if (activeView is ColumnView view && !string.IsNullOrEmpty(activationKey))
		{
			for (int rowHandle = 0; rowHandle < view.RowCount; rowHandle++)
			{
				if (string.Equals(GetRowCellText(view, rowHandle, "ActivationKey"), activationKey, StringComparison.Ordinal))
				{
					view.FocusedRowHandle = rowHandle;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Stores a key's new e-mail address on the server, as UpdateLicenseInfo stores its bundle and
	/// organization (a licenseArguments attribute; quotes in the value are doubled).
	/// </summary>
	private static bool UpdateLicenseEmail(QlmLicense license, string activationKey, string email, out string response)
	{
		string licenseArguments = string.Format("<licenseArguments Email=\"'{0}'\" />", System.Security.SecurityElement.Escape((email ?? string.Empty).Replace("'", "''")));
		return license.UpdateLicenseInfo(string.Empty, activationKey, licenseArguments, out response);
	}

	/// <summary>
	/// Puts the e-mail dialog where it was last closed (the placement EmailSelectedRows saves),
	/// kept on the screen; the first time it keeps its own placement.
	/// </summary>
	private static void RestoreEmailFormPlacement(Form form)
	{
		Properties.Settings settings = Properties.Settings.Default;
		if (settings.EmailFormSize.Width <= 0 || settings.EmailFormSize.Height <= 0)
		{
			return;
		}
		form.StartPosition = FormStartPosition.Manual;
		form.Size = settings.EmailFormSize;
		form.Location = ConstrainedPoint(form, settings.EmailFormLocation);
		if ((FormWindowState)settings.EmailFormWindowState == FormWindowState.Maximized)
		{
			form.WindowState = FormWindowState.Maximized;
		}
	}

	/// <summary>
	/// The encryption key of a key's product: the protected application makes its deactivation
	/// codes with it.
	/// </summary>
	private static string GetProductEncryptionKey(int productID, int majorVersion, int minorVersion)
	{
		QlmProduct product = QlmApp.productMgr?.FindProduct(productID, majorVersion, minorVersion);
		return product != null ? product.EncryptionKey : string.Empty;
	}

	/// <summary>
	/// The name of the console's vendor: the current profile's vendor in the data connection's
	/// vendors; empty when it is not known.
	/// </summary>
	private string VendorName
	{
		get
		{
			QlmVendor vendor = webUtils.CurrentWebServiceProfile != null && webUtils.DataConnection.vendorsMgr != null ? webUtils.DataConnection.vendorsMgr.FindVendorByID(webUtils.CurrentWebServiceProfile.VendorID) : null;
			return vendor != null ? vendor.VendorName : string.Empty;
		}
	}

	/// <summary>
	/// The key commands follow the selection of the key list's view.
	/// </summary>
	private void UpdateSelection(BaseView view)
	{
		bool hasSelection = view is ColumnView columnView && columnView.GetSelectedRows().Length > 0;
		editButtonItem.Enabled = hasSelection;
		deleteButtonItem.Enabled = hasSelection;
	}

	/// <summary>
	/// Runs a query's SQL on the server and shows the keys it returns (the key list's refresh);
	/// false when there is no query or nothing could be loaded. The key status names the caller
	/// passes are not part of the request.
	/// </summary>
	private bool RunQuery(IsQuery query, string[] keyStatusNames)
	{
		if (query == null)
		{
			return false;
		}
		return LoadKeys(webUtils.DataConnection.queriesMgr.ParseSql(query.Sql), string.Empty, ActivateOnline, false) >= 0;
	}

	/// <summary>
	/// The key list shows at least one key.
	/// </summary>
	private bool HasKeys()
	{
		return activeView != null && activeView.RowCount > 0;
	}

	/// <summary>
	/// Shows a short notice over the key list.
	/// </summary>
	private void ShowInfoPanel(string caption, string message, bool information)
	{
		XtraMessageBox.Show(this, message, caption, MessageBoxButtons.OK, information ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
	}

	/// <summary>
	/// Adds a new key to the comma-separated list of keys; true when there was one.
	/// </summary>
	private static bool AppendKey(ref string keys, string key)
	{
		if (!string.IsNullOrEmpty(key))
		{
			keys = string.IsNullOrEmpty(keys) ? key : string.Concat(keys, ",", key);
		}
		return true;
	}

	/// <summary>
	/// Shows the keys a given SQL statement selects (used by the main form's dashboard links).
	/// </summary>
	public void ShowKeys(string sql)
	{
		LoadKeys(sql, string.Empty, ActivateOnline, false);
	}

	private void InitializeGrid(bool firstLoad)
	{
		gridView = gridControl.MainView as GridView;
		activeView = gridControl.MainView;
		if (firstLoad && gridView != null)
		{
			gridView.OptionsBehavior.Editable = false;
		}
	}

	private void SetupColumns()
	{
		if (gridView != null && gridView.Columns.Count > 0)
		{
			gridView.BestFitColumns();
		}
	}

	private void UpdateButtons()
	{
		bool hasRows = activeView != null && activeView.RowCount > 0;
		editButtonItem.Enabled = hasRows;
		deleteButtonItem.Enabled = hasRows;
	}

	/// <summary>
	/// Reads a cell of the given view as text; an empty string when the view has no such cell.
	/// </summary>
	private static string GetRowCellText(BaseView view, int rowHandle, string fieldName)
	{
		return Convert.ToString((view as ColumnView)?.GetRowCellValue(rowHandle, fieldName));
	}

	private static int GetRowCellInt(BaseView view, int rowHandle, string fieldName, int defaultValue)
	{
		object value = (view as ColumnView)?.GetRowCellValue(rowHandle, fieldName);
		return value == null || value is DBNull ? defaultValue : Convert.ToInt32(value);
	}

	private static DateTime GetRowCellDate(BaseView view, int rowHandle, string fieldName)
	{
		object value = (view as ColumnView)?.GetRowCellValue(rowHandle, fieldName);
		return value == null || value is DBNull ? DateTime.MinValue : Convert.ToDateTime(value);
	}
}

using QlmLicenseLib;
using QlmServerUtils;
using QlmWeb;
using QLM.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;


namespace DrameTix
{
	public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        private const string FormKeyName = "AnalyticsFrm";

        const string InstallsKey = "Analytics-Installs";
        const string LastAccessedKey = "Analytics-LastAccessed";
        const string UsageKey = "Analytics-Usage";
        private const string InstalledDate = "InstalledDate";
        const int ReportVersion = 2;
        private List<SearchItem> PeriodPresets = new List<SearchItem>();

        SearchItem SelectedPeriod;
        SearchItem SelectedTrialPeriod;
        DateTime StartDate = DateTime.MinValue;
        DateTime EndDate = DateTime.MinValue;
        /// <summary>
        /// The value -1 marks that no index has been selected yet.
        /// </summary>
        int selectedIndex = -1;
        string _trialFilterSearchText = string.Empty;
        QlmWeb.StatusBarItems statusBarItems;
        QlmServerUtils.WebServiceProfile ServiceProfile;
        Type lastDropdownDateType;
        QlmLicenseLib.QlmAnalytics analytics;
        QlmMainFrm mainForm;
        /// <summary>
        /// Created when the form is constructed, so this object is never null, unlike analytics,
        /// which starts unassigned.
        /// </summary>
        QlmLicenseLib.QlmTrialAnalytics trialAnalytics = new QlmLicenseLib.QlmTrialAnalytics();

        System.Data.DataSet ReportDataSet = null;
        int _selectedHubSpotPanelIndex = 0;
        bool hasUpdated;
        /// <summary>
        /// The initial capacity of 10 is only a sizing hint; the table grows as more settings are
        /// added.
        /// </summary>
        Hashtable settingsTable = new Hashtable(10);
        string captionText = StringTable.GetString2(36419);
        string tileNamePrefix = StringTable.GetString2(34866);
        Font smallFont = new Font(StringTable.GetString2(33527), 10f, FontStyle.Regular);
        Font mediumFont = new Font(StringTable.GetString2(33527), 12f, FontStyle.Regular);
        Font largeBoldFont = new Font(StringTable.GetString2(33527), 14f, FontStyle.Bold);
        string editionTitle = StringTable.GetString2(33466);
        string endDateText = StringTable.GetString2(33783);
        string startDateText = StringTable.GetString2(33744);
        bool isHelhubWithRestrictedAccess;
        IContainer components;
        private LayoutControl MainLayout;
        private LayoutControlGroup rootGroup;
        private ChartControl UsageChart;
        private ChartControl chartControl3;
        private LayoutControlGroup chartGroup;
        private LayoutControlItem layoutControlItem76;
        private XtraTabControl ResultTabs;
        private XtraTabPage installsTab;
        private XtraTabPage usageTab;
        private GridControl grdLicenses;
        private GridView PageGrid;
        private LayoutControlItem lastAccessItem;
        private GridControl usageGrid;
        private GridView usageView;
        private GridColumn gridColumn2;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private GridColumn gridColumn9;
        private GridColumn gridColumn10;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridColumn gridColumn14;
        private GridColumn gridColumn15;
        private GridColumn gridColumn16;
        private GridColumn gridColumn17;
        private GridColumn gridColumn18;
        private GridColumn gridColumn19;
        private LayoutControlGroup layoutControlGroup17;
        private LayoutControlGroup usageGroup;
        private HyperLinkEdit _edtAllTimeInstalls;
        private HyperLinkEdit productLinkTwo;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem11;
        private HyperLinkEdit _edtAllTimeLastAccessed;
        private HyperLinkEdit _edtDailyLastAccessed;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem21;
        private HyperLinkEdit _edtAllTimeUsage;
        private LayoutControlItem layoutControlItem25;
        private HyperLinkEdit _edtWeeklyUsage;
        private LayoutControlItem layoutControlItem27;
        private HyperLinkEdit _edtDailyUsage;
        private HyperLinkEdit _edtMonthlyUsage;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlItem layoutControlItem16;
        private PrintingSystem printingSystem;
        private PrintableComponentLink printLink;
        private GridColumn gridColumn1;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn20;
        private GridColumn gridColumn21;
        private GridColumn gridColumn22;
        private GridColumn gridColumn23;
        private DevExpress.Utils.ToolTipController toolTipController;
        private TileControl tileControl;
        private TileGroup tileGroup;
        private TileItem tileItemOne;
        private TileItem tileItemTwo;
        private GridColumn gridColumn24;
        private GridColumn gridColumn25;
        private GridColumn gridColumn26;
        private XtraTabPage lastAccessTab;
        private ChartControl chart;
        private XtraTabPage detailsTab;
        private LayoutControl layoutControl14;
        private LayoutControlGroup layoutControlGroup21;
        private LayoutControlItem layoutControlItem91;
        private LayoutControl layoutControl9;
        private LayoutControlGroup layoutControlGroup19;
        private LayoutControlItem layoutControlItem77;
        private LayoutControl layoutControl11;
        private LayoutControlGroup layoutControlGroup20;
        private LayoutControlItem layoutControlItem82;
        private SplitterItem splitterItem4;
        private SplitterItem splitterItem6;
        private GridColumn gridColumn27;
        private TileItem tileCustomersAll;
        private TileItem tileCustomersActive;
        private TileItem tileInstallsTotal;
        private TileItem tileItem36;
        private TileItem tileItemSeven;
        private XtraTabPage summaryTab;
        private ChartControl InstallsChart;
        private ChartControl chartLicensesActivePeriods;
        private LayoutControl layoutControl10;
        private LayoutControlGroup layoutControlGroup22;
        private LayoutControlItem layoutControlItem79;
        private LayoutControlItem layoutControlItem85;
        private LayoutControl layoutControl12;
        private LayoutControlGroup layoutControlGroup23;
        private LayoutControlItem layoutControlItem88;
        private XtraTabPage trendsTab;
        private ChartControl regionChart;
        private ChartControl chartLicenseSellsByProduct;
        private LayoutControlItem layoutControlItem93;
        private GridColumn gridColumn32;
        private ChartControl chartTrialsByDays;
        private LayoutControlItem layoutControlItem94;
        private SplitterItem splitterItem10;
        private XtraTabPage regionsTab;
        private LayoutControl layoutControl17;
        private ChartControl productChart;
        private ChartControl regionsChartTwo;
        private ChartControl editionChart;
        private LayoutControlGroup layoutControlGroup26;
        private LayoutControlItem layoutControlItem109;
        private LayoutControlItem layoutControlItem110;
        private LayoutControlItem layoutControlItem111;
        private SplitterItem splitterItem14;
        private SplitterItem splitterItem15;
        private GridColumn firstColumn;
        private GridColumn secondColumn;
        private GridColumn thirdColumn;
        private GridColumn colAlive;
        private GridColumn colExpireDate;
        private ChartControl trendChart;
        private LayoutControlItem layoutControlItem114;
        private LayoutControl layoutControl18;
        private LayoutControlGroup layoutControlGroup27;
        private LayoutControlItem layoutControlItem28;
        private SplitterItem splitterItem16;
        private SplitterItem splitterItem17;
        private EmptySpaceItem emptySpaceItem5;
        private RepositoryItemDateEdit dateEditor;
        private XtraTabControl analyticsTabs;
        private XtraTabPage filterTabOne;
        private XtraTabPage filterTabTwo;
        private XtraTabPage filterTabThree;
        private ChartControl BreakdownChart;
        private LayoutControlItem layoutControlItem115;
        private CheckedComboBoxEdit ProductFilter;
        private LayoutControlItem layoutControlItem117;
        private ComboBoxEdit periodCombo;
        private LayoutControlItem layoutControlItem118;
        private SimpleButton btnExportReport;
        private LayoutControlItem layoutControlItem119;
        private EmptySpaceItem emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem8;
        private EmptySpaceItem emptySpaceItem10;
        private TileGroup tileGroup3;
        private TileItem tileItem1;
        private TileItem tileItem2;
        private TileItem tileItem3;
        private TileItem tileItem4;
        private XtraTabPage xtraTabPage3;
        private TileControl tileControl2;
        private ChartControl actionChartOne;
        private ChartControl actionChartTwo;
        private ChartControl chartControl4;
        private LayoutControl layoutControl1;
        private CheckedComboBoxEdit productCheckedCombo;
        private ComboBoxEdit VersionCombo;
        private LayoutControlGroup layoutControlGroup15;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem45;
        private LayoutControlItem layoutControlItem46;
        private LayoutControlItem layoutControlItem47;
        private LayoutControlItem layoutControlItem48;
        private TileItem tileActivatedOrders;
        private TileItem tileProductCount;
        private TileItem tileWindowsCount;
        private TileGroup tileGroup6;
        private TileGroup tileGroup7;
        private EmptySpaceItem emptySpaceItem9;
        private XtraTabControl xtraTabControl4;
        private XtraTabPage xtraTabPage16;
        private XtraTabPage xtraTabPage17;
        private LayoutControlItem layoutControlItem121;
        private LayoutControl layoutControl4;
        private LayoutControlGroup layoutControlGroup28;
        private LayoutControlItem layoutControlItem123;
        private EmptySpaceItem emptySpaceItem11;
        private EmptySpaceItem emptySpaceItem12;
        private GridControl detailGrid;
        private GridView DetailGrid;
        private RepositoryItemDateEdit repositoryItemDateEdit2;
        private LayoutControlItem layoutControlItem126;
        private HyperLinkEdit _edAbandonedCarts;
        private HyperLinkEdit _edTotalCustomers;
        private HyperLinkEdit _edRegionReport;
        private HyperLinkEdit _edTopCustomers;
        private LayoutControlItem layoutControlItem128;
        private LayoutControlItem layoutControlItem130;
        private LayoutControlItem layoutControlItem132;
        private LayoutControlItem layoutControlItem134;
        private SplitterItem splitterItem18;
        private LayoutControl layoutControl19;
        private LayoutControlGroup layoutControlGroup29;
        private ChartControl activationChart;
        private LayoutControlItem layoutControlItem135;
        private EmptySpaceItem emptySpaceItem13;
        private ChartControl chartOrderRegions;
        private LayoutControlItem layoutControlItem136;
        private ChartControl LicensesChart;
        private LayoutControlItem layoutControlItem140;
        private SplitterItem splitterItem19;
        private RadioGroup periodRadioGroup;

        public AnalyticsFrm(QlmMainFrm mainFrm, QlmServerUtils.WebServiceProfile wsp, QlmWeb.StatusBarItems statusBarItems)
        {
            // The profile, status bar items, main form and date type are assigned before
            // InitializeComponent, so they are already set if any handler fires while the designer
            // code runs.
            ServiceProfile = wsp;
            this.statusBarItems = statusBarItems;
            mainForm = mainFrm;
            lastDropdownDateType = typeof(DateTime);
            InitializeComponent();

            // Items are added after InitializeComponent because the editors do not exist before
            // it. The order of the Add calls fixes each item's index, so code that selects by
            // index depends on this order.
            periodCombo.Properties.Items.Add(StringTable.GetString2(32939));
            periodCombo.Properties.Items.Add(StringTable.GetString2(33192));
            periodCombo.Properties.Items.Add(StringTable.GetString2(33573));
            periodCombo.Properties.Items.Add(StringTable.GetString2(33553));
            periodCombo.Properties.Items.Add(StringTable.GetString2(38740));
            periodCombo.Properties.Items.Add(StringTable.GetString2(38721));
            periodCombo.Properties.Items.Add(StringTable.GetString2(39782));
            periodCombo.Properties.Items.Add(StringTable.GetString2(38449));

            // The same order rule applies here: each entry's position in the list is its index.
            VersionCombo.Properties.Items.Add(StringTable.GetString2(38449));
            VersionCombo.Properties.Items.Add(StringTable.GetString2(38802));
            VersionCombo.Properties.Items.Add(StringTable.GetString2(38839));
            VersionCombo.Properties.Items.Add(StringTable.GetString2(38821));
            VersionCombo.Properties.Items.Add(StringTable.GetString2(38721));
            VersionCombo.Properties.Items.Add(StringTable.GetString2(38740));
            VersionCombo.Properties.Items.Add(StringTable.GetString2(39782));

            // The ten entries are added in this fixed order, and the order of the Add calls gives
            // each its index.
            ProductFilter.Properties.Items.Add(StringTable.GetString2(38535));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(38781));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(38757));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(33621));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(33586));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(33186));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(33160));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(38508));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(38478));
            ProductFilter.Properties.Items.Add(StringTable.GetString2(33742));

            // Supplies a default report option string when none is stored. This only changes the
            // value in memory; it is persisted only if settings are saved elsewhere.
            if (string.IsNullOrEmpty(Properties.Settings.Default.AnalyticsReportOptions))
            {
                Properties.Settings.Default.AnalyticsReportOptions = StringTable.GetString2(38718);
            }

            FormAppearance.Apply(this);
            LicenseCheck licenseCheck = new LicenseCheck();
            // The restriction flag is read once at construction, so a change in licence state
            // takes effect only for a newly created form.
            isHelhubWithRestrictedAccess = licenseCheck.IsRestricted;
            // The subscription is to a static event, so the event holds a reference to this form
            // for as long as the handler stays attached.
            WebServiceProfileMgr.OnWebServiceProfileUpdated += new WebServiceProfileMgr.WebServiceProfileUpdatedEventHandler(OnWebServiceProfileUpdated);
        }

        /// <summary>
        /// Reacts only to updates for the profile this form shows, matched by exact, case-sensitive
        /// name. A visible form refreshes at once. A hidden one only sets hasUpdated, so the change
        /// is handled the next time products are populated.
        /// </summary>
        private void OnWebServiceProfileUpdated(QlmServerUtils.WebServiceProfile profile)
        {
            // ServiceProfile and profile must both be non-null, or reading Name throws.
            if (ServiceProfile.Name == profile.Name)
            {
                if (Visible)
                {
                    Refresh();
                    return;
                }
                hasUpdated = true;
            }
        }

        private void PopulateProducts()
        {
            // After a profile update, the previously checked product text is cleared before the
            // list is rebuilt, so no selection survives from the old product set.
            if (hasUpdated)
            {
                actionFilter.Text = string.Empty;
            }
            actionFilter.Properties.Items.Clear();
            // Cast throws InvalidCastException if the product manager holds any item that is not a
            // QlmProduct. An empty product list leaves the combo empty.
            foreach (QlmProduct product in QlmApp.productMgr.Products.Cast<QlmProduct>())
            {
                actionFilter.Properties.Items.Add(product);
            }
        }

        /// <summary>
        /// Appends the preset date ranges to PeriodPresets without clearing it first, so a second
        /// call adds a duplicate set. The third argument depends on the kind: -1 for All, -2 for
        /// Custom, a day count for LastDays (7, 15, 30, 60, 90, 180, 365), 0 for Today and 1 for
        /// Yesterday.
        /// </summary>
        private void LoadSeries()
        {
            SearchItem item = new SearchItem(StringTable.GetString2(38388), "", -1, StringTable.GetString2(38339), SearchItem.SearchKindType.All);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(48667), "", -2, StringTable.GetString2(38339), SearchItem.SearchKindType.Custom);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(48706), "", 7, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(44436), "", 15, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(48845), "", 30, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            // The 30-day entry becomes the default selection. Moving this line changes which
            // preset is preselected.
            SelectedPeriod = item;
            item = new SearchItem(StringTable.GetString2(44098), "", 60, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(48646), "", 90, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(44141), "", 180, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(49139), "", 365, StringTable.GetString2(38339), SearchItem.SearchKindType.LastDays);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(48690), "", 0, StringTable.GetString2(38339), SearchItem.SearchKindType.Today);
            PeriodPresets.Add(item);
            item = new SearchItem(StringTable.GetString2(48878), "", 1, StringTable.GetString2(38339), SearchItem.SearchKindType.Yesterday);
            PeriodPresets.Add(item);
        }

        /// <summary>
        /// Hidden from designer serialization so the designer never writes a profile value into
        /// InitializeComponent. The profile comes only from the constructor or this setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmServerUtils.WebServiceProfile WebService
        {
            get { return ServiceProfile; }
            set
            {
                bool changed = false;
                // The comparison ignores case. A profile with the same name in different case
                // replaces the current one and keeps the form open. A different name closes the
                // form. The new value is stored before Close runs, so any close handler sees the
                // new profile. Both the current and the new profile must be non-null.
                if (string.Compare(ServiceProfile.Name, value.Name, true) != 0)
                {
                    changed = true;
                }
                ServiceProfile = value;
                if (changed)
                {
                    Close();
                }
            }
        }

        private void ConfigureChart(ChartControl chart, string series)
        {
        }

        /// <summary>
        /// Builds a date filter that compares fieldName against the current moment using
        /// sql_operator. A new queries manager is created on every call, so the query set is
        /// reloaded each time and nothing is cached between filters. The steps must stay in this
        /// order: Initialize sets the provider and the profile's date format, LoadQueries must run
        /// before GetQuery can return anything, and the loaded query then replaces the date format
        /// taken from the profile.
        /// </summary>
        private string BuildDateFilter(string fieldName, string sql_operator)
        {
            IsQueriesMgr queriesMgr = new IsQueriesMgr();
            queriesMgr.InitializeSqlSettings(ServiceProfile.DbEngine, ServiceProfile.SQLSettings.sqlDateTimeFormat);
            queriesMgr.LoadQueries(StringTable.GetString2(49059));
            // This overwrites the format passed to Initialize, so the query file's format, not the
            // profile's, governs how the formatted query reads dates.
            queriesMgr.sqlSettings.sqlDateTimeFormat = queriesMgr.GetQuery(StringTable.GetString2(49042)).Sql;
            // DateTime.Now is local machine time, not UTC. A server that stores UTC values will be
            // offset by the machine's time zone.
            DateTime now = DateTime.Now;
            // The current time is formatted to text here, so the filter holds a fixed moment. A
            // query built once and reused later still compares against the time it was built.
            return queriesMgr.FormatSql(StringTable.GetString2(49018), fieldName, sql_operator, now.ToString(StringTable.GetString2(49002)));
        }
    }
}

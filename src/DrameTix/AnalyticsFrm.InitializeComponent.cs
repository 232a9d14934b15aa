/*
 * Builds the form's nested tabs, layouts, charts, grids and tiles, and attaches their event
 * handlers.
 */
namespace DrameTix
{
    public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram breakdownDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series breakdownSeries = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView breakdownSeriesView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesView breakdownTemplateView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.XYDiagram secondaryDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series secondarySeries = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView secondarySeriesView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesView secondaryTemplateView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.XYDiagram usageDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series usageSeries = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView usageSeriesView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesView usageTemplateView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.XYDiagram lastAccessDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series lastAccessSeries = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView lastAccessSeriesView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesView lastAccessTemplateView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.XYDiagram chartDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series chartSeries = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView chartSeriesView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesView chartTemplateView = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraEditors.TileItemElement customersAllElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement customersActiveElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileOneElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileTwoElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement installsTotalElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement activatedOrdersElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement productCountElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement windowsCountElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement actionOneElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement actionTwoElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement actionThreeElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement actionFourElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileSixElement = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileSevenElement = new DevExpress.XtraEditors.TileItemElement();
            System.ComponentModel.ComponentResourceManager resources = new QlmControls.PlaceholderComponentResourceManager(typeof(AnalyticsFrm));
            this.MainLayout = new DevExpress.XtraLayout.LayoutControl();
            this.breakdownZoomInLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.breakdownZoomOutLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.breakdownOpenLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.breakdownLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.secondaryZoomInLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.secondaryZoomOutLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.primaryZoomOutLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.BreakdownChart = new DevExpress.XtraCharts.ChartControl();
            this.primaryZoomInLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.trendOpenLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.trendLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.usageOpenLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.productLinkTwo = new DevExpress.XtraEditors.HyperLinkEdit();
            this.SecondaryChart = new DevExpress.XtraCharts.ChartControl();
            this.UsageChart = new DevExpress.XtraCharts.ChartControl();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chartGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.primaryGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.usageChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.productLinkTwoItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.usageOpenLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.primaryZoomInItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.primaryZoomOutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.usageGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.secondaryChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.trendLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.trendOpenLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.secondaryZoomOutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.secondaryZoomInItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.breakdownChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.breakdownLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.breakdownOpenLinkItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.breakdownZoomOutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.breakdownZoomInItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.usageSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.chartSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.pageGridControl = new DevExpress.XtraGrid.GridControl();
            this.PageGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.column0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.column10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hiddenColumnOne = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hiddenColumnTwo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hiddenColumnThree = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hiddenColumnFour = new DevExpress.XtraGrid.Columns.GridColumn();
            this.firstColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.secondColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thirdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fourthColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fifthColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ResultTabs = new DevExpress.XtraTab.XtraTabControl();
            this.installsTab = new DevExpress.XtraTab.XtraTabPage();
            this.filterTabThree = new DevExpress.XtraTab.XtraTabPage();
            this.filterLayout = new DevExpress.XtraLayout.LayoutControl();
            this.filterChartRight = new DevExpress.XtraCharts.ChartControl();
            this.activationChart = new DevExpress.XtraCharts.ChartControl();
            this.filterGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.activationChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterChartRightItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterSpacer = new DevExpress.XtraLayout.EmptySpaceItem();
            this.usageTab = new DevExpress.XtraTab.XtraTabPage();
            this.usageGrid = new DevExpress.XtraGrid.GridControl();
            this.usageView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lastAccessTab = new DevExpress.XtraTab.XtraTabPage();
            this.lastAccessLayout = new DevExpress.XtraLayout.LayoutControl();
            this.lastAccessChart = new DevExpress.XtraCharts.ChartControl();
            this.chart = new DevExpress.XtraCharts.ChartControl();
            this.lastAccessGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lastAccessSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.lastAccessChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.summaryTab = new DevExpress.XtraTab.XtraTabPage();
            this.summaryLayout = new DevExpress.XtraLayout.LayoutControl();
            this.trendChart = new DevExpress.XtraCharts.ChartControl();
            this.summaryChartThree = new DevExpress.XtraCharts.ChartControl();
            this.summaryChartTwo = new DevExpress.XtraCharts.ChartControl();
            this.InstallsChart = new DevExpress.XtraCharts.ChartControl();
            this.summaryGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.installsChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.summaryChartTwoItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.summaryChartThreeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.summarySplitterMiddle = new DevExpress.XtraLayout.SplitterItem();
            this.trendChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.summarySplitterTop = new DevExpress.XtraLayout.SplitterItem();
            this.summarySplitterBottom = new DevExpress.XtraLayout.SplitterItem();
            this.trendsTab = new DevExpress.XtraTab.XtraTabPage();
            this.trendsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.LicensesChart = new DevExpress.XtraCharts.ChartControl();
            this.regionChart = new DevExpress.XtraCharts.ChartControl();
            this.trendsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.regionChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.licensesChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.trendsSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.regionsTab = new DevExpress.XtraTab.XtraTabPage();
            this.regionsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.productChart = new DevExpress.XtraCharts.ChartControl();
            this.regionsChartTwo = new DevExpress.XtraCharts.ChartControl();
            this.editionChart = new DevExpress.XtraCharts.ChartControl();
            this.regionsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.editionChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.regionsChartTwoItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.productChartItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.regionsSplitterVertical = new DevExpress.XtraLayout.SplitterItem();
            this.regionsSplitterHorizontal = new DevExpress.XtraLayout.SplitterItem();
            this.detailsTab = new DevExpress.XtraTab.XtraTabPage();
            this.detailsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.detailsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pageGridItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.breakdownChartItemTwo = new DevExpress.XtraLayout.LayoutControlItem();
            this.tilesLayout = new DevExpress.XtraLayout.LayoutControl();
            this.tileControl = new DevExpress.XtraEditors.TileControl();
            this.tileGroup = new DevExpress.XtraEditors.TileGroup();
            this.tileCustomersAll = new DevExpress.XtraEditors.TileItem();
            this.tileCustomersActive = new DevExpress.XtraEditors.TileItem();
            this.tileGroupTwo = new DevExpress.XtraEditors.TileGroup();
            this.tileItemOne = new DevExpress.XtraEditors.TileItem();
            this.tileItemTwo = new DevExpress.XtraEditors.TileItem();
            this.tileInstallsTotal = new DevExpress.XtraEditors.TileItem();
            this.tileGroupThree = new DevExpress.XtraEditors.TileGroup();
            this.tileActivatedOrders = new DevExpress.XtraEditors.TileItem();
            this.tileProductCount = new DevExpress.XtraEditors.TileItem();
            this.tileWindowsCount = new DevExpress.XtraEditors.TileItem();
            this.tilesGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tileControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionTileGroup = new DevExpress.XtraEditors.TileGroup();
            this.actionTileOne = new DevExpress.XtraEditors.TileItem();
            this.actionTileTwo = new DevExpress.XtraEditors.TileItem();
            this.actionTileThree = new DevExpress.XtraEditors.TileItem();
            this.actionTileFour = new DevExpress.XtraEditors.TileItem();
            this.printingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.printLink = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.analyticsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.periodCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.infoButton = new DevExpress.XtraEditors.SimpleButton();
            this.infoButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ProductFilter = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.analyticsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.resultTabsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.filterSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.productFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.periodComboItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.rightSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bottomSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tileItemSix = new DevExpress.XtraEditors.TileItem();
            this.tileItemSeven = new DevExpress.XtraEditors.TileItem();
            this.analyticsTabs = new DevExpress.XtraTab.XtraTabControl();
            this.filterTabOne = new DevExpress.XtraTab.XtraTabPage();
            this.filterTabTwo = new DevExpress.XtraTab.XtraTabPage();
            this.actionsTab = new DevExpress.XtraTab.XtraTabPage();
            this.actionsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.actionsTabs = new DevExpress.XtraTab.XtraTabControl();
            this.actionChartsTab = new DevExpress.XtraTab.XtraTabPage();
            this.actionChartsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.actionTileControl = new DevExpress.XtraEditors.TileControl();
            this.actionChartTwo = new DevExpress.XtraCharts.ChartControl();
            this.actionChartOne = new DevExpress.XtraCharts.ChartControl();
            this.actionChartThree = new DevExpress.XtraCharts.ChartControl();
            this.actionChartsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.actionTileItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionChartTwoItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionChartOneItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionChartThreeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionDetailsTab = new DevExpress.XtraTab.XtraTabPage();
            this.periodRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.detailGrid = new DevExpress.XtraGrid.GridControl();
            this.DetailGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.detailDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.actionFilter = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.VersionCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.actionsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.versionComboItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionFilterItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionsRightSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.actionsTabsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.actionsBottomSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.actionsMiddleSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.unusedSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.MainLayout)).BeginInit();
            this.MainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomInLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomOutLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownOpenLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomInLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomOutLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomOutLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakdownChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownTemplateView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomInLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendOpenLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageOpenLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productLinkTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondaryChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondarySeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondarySeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryTemplateView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsageChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(usageDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(usageSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(usageSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(usageTemplateView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productLinkTwoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageOpenLinkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomInItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomOutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendLinkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendOpenLinkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomOutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomInItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownLinkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownOpenLinkItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomOutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomInItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultTabs)).BeginInit();
            this.ResultTabs.SuspendLayout();
            this.installsTab.SuspendLayout();
            this.filterTabThree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterLayout)).BeginInit();
            this.filterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filterChartRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterChartRightItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterSpacer)).BeginInit();
            this.usageTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.usageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageView)).BeginInit();
            this.lastAccessTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessLayout)).BeginInit();
            this.lastAccessLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessTemplateView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chartDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chartSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chartSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chartTemplateView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessChartItem)).BeginInit();
            this.summaryTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryLayout)).BeginInit();
            this.summaryLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trendChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallsChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installsChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartTwoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartThreeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summarySplitterMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summarySplitterTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.summarySplitterBottom)).BeginInit();
            this.trendsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trendsLayout)).BeginInit();
            this.trendsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LicensesChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensesChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendsSplitter)).BeginInit();
            this.regionsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.regionsLayout)).BeginInit();
            this.regionsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsChartTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editionChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editionChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsChartTwoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productChartItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsSplitterVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsSplitterHorizontal)).BeginInit();
            this.detailsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayout)).BeginInit();
            this.detailsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageGridItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownChartItemTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tilesLayout)).BeginInit();
            this.tilesLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tilesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsLayout)).BeginInit();
            this.analyticsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultTabsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodComboItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsTabs)).BeginInit();
            this.analyticsTabs.SuspendLayout();
            this.filterTabOne.SuspendLayout();
            this.filterTabTwo.SuspendLayout();
            this.actionsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionsLayout)).BeginInit();
            this.actionsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionsTabs)).BeginInit();
            this.actionsTabs.SuspendLayout();
            this.actionChartsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartsLayout)).BeginInit();
            this.actionChartsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionTileItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartTwoItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartOneItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartThreeItem)).BeginInit();
            this.actionDetailsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDateEditor.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VersionCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionComboItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFilterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsRightSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsTabsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsBottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMiddleSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unusedSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // MainLayout
            // 
            this.MainLayout.Controls.Add(this.breakdownZoomInLink);
            this.MainLayout.Controls.Add(this.breakdownZoomOutLink);
            this.MainLayout.Controls.Add(this.breakdownOpenLink);
            this.MainLayout.Controls.Add(this.breakdownLink);
            this.MainLayout.Controls.Add(this.secondaryZoomInLink);
            this.MainLayout.Controls.Add(this.secondaryZoomOutLink);
            this.MainLayout.Controls.Add(this.primaryZoomOutLink);
            this.MainLayout.Controls.Add(this.BreakdownChart);
            this.MainLayout.Controls.Add(this.primaryZoomInLink);
            this.MainLayout.Controls.Add(this.trendOpenLink);
            this.MainLayout.Controls.Add(this.trendLink);
            this.MainLayout.Controls.Add(this.usageOpenLink);
            this.MainLayout.Controls.Add(this.productLinkTwo);
            this.MainLayout.Controls.Add(this.SecondaryChart);
            this.MainLayout.Controls.Add(this.UsageChart);
            this.MainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainLayout.Location = new System.Drawing.Point(0, 0);
            this.MainLayout.Name = StringTable.GetString2(155948);
            this.MainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2652, 577, 797, 787);
            this.MainLayout.Root = this.rootGroup;
            this.MainLayout.Size = new System.Drawing.Size(1174, 510);
            this.MainLayout.TabIndex = 3;
            this.MainLayout.Text = StringTable.GetString2(166219);
            // 
            // breakdownZoomInLink
            // 
            this.breakdownZoomInLink.EditValue = StringTable.GetString2(175449);
            this.breakdownZoomInLink.Location = new System.Drawing.Point(883, 12);
            this.breakdownZoomInLink.Name = StringTable.GetString2(163484);
            this.breakdownZoomInLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.breakdownZoomInLink.Properties.Appearance.Options.UseBackColor = true;
            this.breakdownZoomInLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.breakdownZoomInLink.Size = new System.Drawing.Size(50, 18);
            this.breakdownZoomInLink.StyleController = this.MainLayout;
            this.breakdownZoomInLink.TabIndex = 26;
            this.breakdownZoomInLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnBreakdownZoomIn);
            // 
            // breakdownZoomOutLink
            // 
            this.breakdownZoomOutLink.EditValue = StringTable.GetString2(192717);
            this.breakdownZoomOutLink.Location = new System.Drawing.Point(937, 12);
            this.breakdownZoomOutLink.Name = StringTable.GetString2(161793);
            this.breakdownZoomOutLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.breakdownZoomOutLink.Properties.Appearance.Options.UseBackColor = true;
            this.breakdownZoomOutLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.breakdownZoomOutLink.Size = new System.Drawing.Size(52, 18);
            this.breakdownZoomOutLink.StyleController = this.MainLayout;
            this.breakdownZoomOutLink.TabIndex = 25;
            this.breakdownZoomOutLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnBreakdownZoomOut);
            // 
            // breakdownOpenLink
            // 
            this.breakdownOpenLink.EditValue = StringTable.GetString2(131391);
            this.breakdownOpenLink.Location = new System.Drawing.Point(993, 12);
            this.breakdownOpenLink.Name = StringTable.GetString2(162245);
            this.breakdownOpenLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.breakdownOpenLink.Properties.Appearance.Options.UseBackColor = true;
            this.breakdownOpenLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.breakdownOpenLink.Size = new System.Drawing.Size(169, 18);
            this.breakdownOpenLink.StyleController = this.MainLayout;
            this.breakdownOpenLink.TabIndex = 24;
            this.breakdownOpenLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnBreakdownLinkOpen);
            // 
            // breakdownLink
            // 
            this.breakdownLink.EditValue = StringTable.GetString2(138920);
            this.breakdownLink.Location = new System.Drawing.Point(826, 12);
            this.breakdownLink.Name = StringTable.GetString2(161446);
            this.breakdownLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.breakdownLink.Properties.Appearance.Options.UseBackColor = true;
            this.breakdownLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.breakdownLink.Size = new System.Drawing.Size(53, 18);
            this.breakdownLink.StyleController = this.MainLayout;
            this.breakdownLink.TabIndex = 23;
            this.breakdownLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnBreakdownLinkClick);
            // 
            // secondaryZoomInLink
            // 
            this.secondaryZoomInLink.EditValue = StringTable.GetString2(175449);
            this.secondaryZoomInLink.Location = new System.Drawing.Point(472, 12);
            this.secondaryZoomInLink.Name = StringTable.GetString2(161311);
            this.secondaryZoomInLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.secondaryZoomInLink.Properties.Appearance.Options.UseBackColor = true;
            this.secondaryZoomInLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.secondaryZoomInLink.Size = new System.Drawing.Size(50, 18);
            this.secondaryZoomInLink.StyleController = this.MainLayout;
            this.secondaryZoomInLink.TabIndex = 22;
            this.secondaryZoomInLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ZoomInSecondaryChart);
            // 
            // secondaryZoomOutLink
            // 
            this.secondaryZoomOutLink.EditValue = StringTable.GetString2(192717);
            this.secondaryZoomOutLink.Location = new System.Drawing.Point(526, 12);
            this.secondaryZoomOutLink.Name = StringTable.GetString2(161694);
            this.secondaryZoomOutLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.secondaryZoomOutLink.Properties.Appearance.Options.UseBackColor = true;
            this.secondaryZoomOutLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.secondaryZoomOutLink.Size = new System.Drawing.Size(50, 18);
            this.secondaryZoomOutLink.StyleController = this.MainLayout;
            this.secondaryZoomOutLink.TabIndex = 21;
            this.secondaryZoomOutLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ZoomOutSecondaryChart);
            // 
            // primaryZoomOutLink
            // 
            this.primaryZoomOutLink.EditValue = StringTable.GetString2(192717);
            this.primaryZoomOutLink.Location = new System.Drawing.Point(178, 12);
            this.primaryZoomOutLink.Name = StringTable.GetString2(192623);
            this.primaryZoomOutLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.primaryZoomOutLink.Properties.Appearance.Options.UseBackColor = true;
            this.primaryZoomOutLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.primaryZoomOutLink.Size = new System.Drawing.Size(79, 18);
            this.primaryZoomOutLink.StyleController = this.MainLayout;
            this.primaryZoomOutLink.TabIndex = 20;
            this.primaryZoomOutLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ZoomOutPrimaryChart);
            // 
            // BreakdownChart
            // 
            breakdownDiagram.AxisX.VisibleInPanesSerializable = StringTable.GetString2(168370);
            breakdownDiagram.AxisY.VisibleInPanesSerializable = StringTable.GetString2(168370);
            breakdownDiagram.EnableAxisXScrolling = true;
            breakdownDiagram.EnableAxisXZooming = true;
            this.BreakdownChart.Diagram = breakdownDiagram;
            this.BreakdownChart.Legend.LegendID = -1;
            this.BreakdownChart.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBox;
            this.BreakdownChart.Legend.Name = StringTable.GetString2(167997);
            this.BreakdownChart.Location = new System.Drawing.Point(826, 34);
            this.BreakdownChart.Name = StringTable.GetString2(134898);
            breakdownSeries.Name = StringTable.GetString2(168394);
            breakdownSeries.SeriesID = 0;
            breakdownSeries.View = breakdownSeriesView;
            this.BreakdownChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] { breakdownSeries };
            this.BreakdownChart.SeriesTemplate.View = breakdownTemplateView;
            this.BreakdownChart.Size = new System.Drawing.Size(336, 464);
            this.BreakdownChart.TabIndex = 10;
            // 
            // primaryZoomInLink
            // 
            this.primaryZoomInLink.EditValue = StringTable.GetString2(175449);
            this.primaryZoomInLink.Location = new System.Drawing.Point(95, 12);
            this.primaryZoomInLink.Name = StringTable.GetString2(133081);
            this.primaryZoomInLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.primaryZoomInLink.Properties.Appearance.Options.UseBackColor = true;
            this.primaryZoomInLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.primaryZoomInLink.Size = new System.Drawing.Size(79, 18);
            this.primaryZoomInLink.StyleController = this.MainLayout;
            this.primaryZoomInLink.TabIndex = 19;
            this.primaryZoomInLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.ZoomInPrimaryChart);
            // 
            // trendOpenLink
            // 
            this.trendOpenLink.EditValue = StringTable.GetString2(131391);
            this.trendOpenLink.Location = new System.Drawing.Point(580, 12);
            this.trendOpenLink.Name = StringTable.GetString2(131356);
            this.trendOpenLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.trendOpenLink.Properties.Appearance.Options.UseBackColor = true;
            this.trendOpenLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trendOpenLink.Size = new System.Drawing.Size(232, 18);
            this.trendOpenLink.StyleController = this.MainLayout;
            this.trendOpenLink.TabIndex = 18;
            this.trendOpenLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnTrendLinkOpen);
            // 
            // trendLink
            // 
            this.trendLink.EditValue = StringTable.GetString2(138920);
            this.trendLink.Location = new System.Drawing.Point(418, 12);
            this.trendLink.Name = StringTable.GetString2(139162);
            this.trendLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.trendLink.Properties.Appearance.Options.UseBackColor = true;
            this.trendLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trendLink.Size = new System.Drawing.Size(50, 18);
            this.trendLink.StyleController = this.MainLayout;
            this.trendLink.TabIndex = 17;
            this.trendLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnTrendLinkClick);
            // 
            // usageOpenLink
            // 
            this.usageOpenLink.EditValue = StringTable.GetString2(131391);
            this.usageOpenLink.Location = new System.Drawing.Point(261, 12);
            this.usageOpenLink.Name = StringTable.GetString2(139041);
            this.usageOpenLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.usageOpenLink.Properties.Appearance.Options.UseBackColor = true;
            this.usageOpenLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.usageOpenLink.Size = new System.Drawing.Size(143, 18);
            this.usageOpenLink.StyleController = this.MainLayout;
            this.usageOpenLink.TabIndex = 16;
            this.usageOpenLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnUsageLinkOpen);
            // 
            // productLinkTwo
            // 
            this.productLinkTwo.EditValue = StringTable.GetString2(138920);
            this.productLinkTwo.Location = new System.Drawing.Point(12, 12);
            this.productLinkTwo.Name = StringTable.GetString2(138403);
            this.productLinkTwo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.productLinkTwo.Properties.Appearance.Options.UseBackColor = true;
            this.productLinkTwo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.productLinkTwo.Size = new System.Drawing.Size(79, 18);
            this.productLinkTwo.StyleController = this.MainLayout;
            this.productLinkTwo.TabIndex = 15;
            this.productLinkTwo.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnUsageLinkClick);
            // 
            // SecondaryChart
            // 
            secondaryDiagram.AxisX.VisibleInPanesSerializable = StringTable.GetString2(168370);
            secondaryDiagram.AxisY.VisibleInPanesSerializable = StringTable.GetString2(168370);
            secondaryDiagram.EnableAxisXScrolling = true;
            secondaryDiagram.EnableAxisXZooming = true;
            this.SecondaryChart.Diagram = secondaryDiagram;
            this.SecondaryChart.Legend.LegendID = -1;
            this.SecondaryChart.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBox;
            this.SecondaryChart.Legend.Name = StringTable.GetString2(167997);
            this.SecondaryChart.Location = new System.Drawing.Point(418, 34);
            this.SecondaryChart.Name = StringTable.GetString2(168446);
            secondarySeries.Name = StringTable.GetString2(168394);
            secondarySeries.SeriesID = 0;
            secondarySeries.View = secondarySeriesView;
            this.SecondaryChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] { secondarySeries };
            this.SecondaryChart.SeriesTemplate.View = secondaryTemplateView;
            this.SecondaryChart.Size = new System.Drawing.Size(394, 464);
            this.SecondaryChart.TabIndex = 7;
            this.SecondaryChart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // UsageChart
            // 
            usageDiagram.AxisX.VisibleInPanesSerializable = StringTable.GetString2(168370);
            usageDiagram.AxisY.MinorCount = 1;
            usageDiagram.AxisY.VisibleInPanesSerializable = StringTable.GetString2(168370);
            usageDiagram.EnableAxisXScrolling = true;
            usageDiagram.EnableAxisXZooming = true;
            this.UsageChart.Diagram = usageDiagram;
            this.UsageChart.Legend.LegendID = -1;
            this.UsageChart.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBox;
            this.UsageChart.Legend.Name = StringTable.GetString2(167997);
            this.UsageChart.Location = new System.Drawing.Point(12, 34);
            this.UsageChart.Name = StringTable.GetString2(168343);
            usageSeries.Name = StringTable.GetString2(168394);
            usageSeries.SeriesID = 0;
            usageSeries.View = usageSeriesView;
            this.UsageChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] { usageSeries };
            this.UsageChart.SeriesTemplate.View = usageTemplateView;
            this.UsageChart.Size = new System.Drawing.Size(392, 464);
            this.UsageChart.TabIndex = 5;
            this.UsageChart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = StringTable.GetString2(169965);
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.chartGroup });
            this.rootGroup.Name = StringTable.GetString2(169965);
            this.rootGroup.Size = new System.Drawing.Size(1174, 510);
            // 
            // chartGroup
            // 
            this.chartGroup.CustomizationFormText = StringTable.GetString2(168297);
            this.chartGroup.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.chartGroup.GroupBordersVisible = false;
            this.chartGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.primaryGroup, this.usageGroup, this.chartSplitter });
            this.chartGroup.Location = new System.Drawing.Point(0, 0);
            this.chartGroup.Name = StringTable.GetString2(168297);
            this.chartGroup.Size = new System.Drawing.Size(1154, 490);
            // 
            // primaryGroup
            // 
            this.primaryGroup.CustomizationFormText = StringTable.GetString2(168217);
            this.primaryGroup.GroupBordersVisible = false;
            this.primaryGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.usageChartItem, this.productLinkTwoItem, this.usageOpenLinkItem, this.primaryZoomInItem, this.primaryZoomOutItem });
            this.primaryGroup.Location = new System.Drawing.Point(0, 0);
            this.primaryGroup.Name = StringTable.GetString2(168217);
            this.primaryGroup.Size = new System.Drawing.Size(396, 490);
            // 
            // usageChartItem
            // 
            this.usageChartItem.Control = this.UsageChart;
            this.usageChartItem.CustomizationFormText = StringTable.GetString2(175752);
            this.usageChartItem.Location = new System.Drawing.Point(0, 22);
            this.usageChartItem.Name = StringTable.GetString2(175745);
            this.usageChartItem.Size = new System.Drawing.Size(396, 468);
            this.usageChartItem.Text = StringTable.GetString2(175700);
            this.usageChartItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.usageChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.usageChartItem.TextVisible = false;
            // 
            // productLinkTwoItem
            // 
            this.productLinkTwoItem.Control = this.productLinkTwo;
            this.productLinkTwoItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.productLinkTwoItem.CustomizationFormText = StringTable.GetString2(175650);
            this.productLinkTwoItem.Location = new System.Drawing.Point(0, 0);
            this.productLinkTwoItem.Name = StringTable.GetString2(175638);
            this.productLinkTwoItem.Size = new System.Drawing.Size(83, 22);
            this.productLinkTwoItem.Text = StringTable.GetString2(175650);
            this.productLinkTwoItem.TextSize = new System.Drawing.Size(0, 0);
            this.productLinkTwoItem.TextVisible = false;
            // 
            // usageOpenLinkItem
            // 
            this.usageOpenLinkItem.Control = this.usageOpenLink;
            this.usageOpenLinkItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.usageOpenLinkItem.CustomizationFormText = StringTable.GetString2(175985);
            this.usageOpenLinkItem.Location = new System.Drawing.Point(249, 0);
            this.usageOpenLinkItem.Name = StringTable.GetString2(175982);
            this.usageOpenLinkItem.Size = new System.Drawing.Size(147, 22);
            this.usageOpenLinkItem.Text = StringTable.GetString2(175985);
            this.usageOpenLinkItem.TextSize = new System.Drawing.Size(0, 0);
            this.usageOpenLinkItem.TextVisible = false;
            // 
            // primaryZoomInItem
            // 
            this.primaryZoomInItem.Control = this.primaryZoomInLink;
            this.primaryZoomInItem.CustomizationFormText = StringTable.GetString2(175449);
            this.primaryZoomInItem.Location = new System.Drawing.Point(83, 0);
            this.primaryZoomInItem.Name = StringTable.GetString2(149333);
            this.primaryZoomInItem.Size = new System.Drawing.Size(83, 22);
            this.primaryZoomInItem.Text = StringTable.GetString2(175449);
            this.primaryZoomInItem.TextSize = new System.Drawing.Size(0, 0);
            this.primaryZoomInItem.TextVisible = false;
            // 
            // primaryZoomOutItem
            // 
            this.primaryZoomOutItem.Control = this.primaryZoomOutLink;
            this.primaryZoomOutItem.CustomizationFormText = StringTable.GetString2(148657);
            this.primaryZoomOutItem.Location = new System.Drawing.Point(166, 0);
            this.primaryZoomOutItem.Name = StringTable.GetString2(148657);
            this.primaryZoomOutItem.Size = new System.Drawing.Size(83, 22);
            this.primaryZoomOutItem.TextSize = new System.Drawing.Size(0, 0);
            this.primaryZoomOutItem.TextVisible = false;
            // 
            // usageGroup
            // 
            this.usageGroup.CustomizationFormText = StringTable.GetString2(148771);
            this.usageGroup.GroupBordersVisible = false;
            this.usageGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.secondaryChartItem, this.trendLinkItem, this.trendOpenLinkItem, this.secondaryZoomOutItem, this.secondaryZoomInItem, this.breakdownChartItem, this.breakdownLinkItem, this.breakdownOpenLinkItem, this.breakdownZoomOutItem, this.breakdownZoomInItem, this.usageSplitter });
            this.usageGroup.Location = new System.Drawing.Point(406, 0);
            this.usageGroup.Name = StringTable.GetString2(148771);
            this.usageGroup.Size = new System.Drawing.Size(748, 490);
            // 
            // secondaryChartItem
            // 
            this.secondaryChartItem.Control = this.SecondaryChart;
            this.secondaryChartItem.CustomizationFormText = StringTable.GetString2(148159);
            this.secondaryChartItem.Location = new System.Drawing.Point(0, 22);
            this.secondaryChartItem.Name = StringTable.GetString2(152598);
            this.secondaryChartItem.Size = new System.Drawing.Size(398, 468);
            this.secondaryChartItem.Text = StringTable.GetString2(148159);
            this.secondaryChartItem.TextLocation = DevExpress.Utils.Locations.Right;
            this.secondaryChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.secondaryChartItem.TextVisible = false;
            // 
            // trendLinkItem
            // 
            this.trendLinkItem.Control = this.trendLink;
            this.trendLinkItem.CustomizationFormText = StringTable.GetString2(138920);
            this.trendLinkItem.Location = new System.Drawing.Point(0, 0);
            this.trendLinkItem.Name = StringTable.GetString2(152879);
            this.trendLinkItem.Size = new System.Drawing.Size(54, 22);
            this.trendLinkItem.Text = StringTable.GetString2(138920);
            this.trendLinkItem.TextSize = new System.Drawing.Size(0, 0);
            this.trendLinkItem.TextVisible = false;
            // 
            // trendOpenLinkItem
            // 
            this.trendOpenLinkItem.Control = this.trendOpenLink;
            this.trendOpenLinkItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.trendOpenLinkItem.CustomizationFormText = StringTable.GetString2(131391);
            this.trendOpenLinkItem.Location = new System.Drawing.Point(162, 0);
            this.trendOpenLinkItem.Name = StringTable.GetString2(152474);
            this.trendOpenLinkItem.Size = new System.Drawing.Size(236, 22);
            this.trendOpenLinkItem.Text = StringTable.GetString2(131391);
            this.trendOpenLinkItem.TextSize = new System.Drawing.Size(0, 0);
            this.trendOpenLinkItem.TextVisible = false;
            // 
            // secondaryZoomOutItem
            // 
            this.secondaryZoomOutItem.Control = this.secondaryZoomOutLink;
            this.secondaryZoomOutItem.CustomizationFormText = StringTable.GetString2(152002);
            this.secondaryZoomOutItem.Location = new System.Drawing.Point(108, 0);
            this.secondaryZoomOutItem.Name = StringTable.GetString2(151907);
            this.secondaryZoomOutItem.Size = new System.Drawing.Size(54, 22);
            this.secondaryZoomOutItem.Text = StringTable.GetString2(192717);
            this.secondaryZoomOutItem.TextSize = new System.Drawing.Size(0, 0);
            this.secondaryZoomOutItem.TextVisible = false;
            // 
            // secondaryZoomInItem
            // 
            this.secondaryZoomInItem.Control = this.secondaryZoomInLink;
            this.secondaryZoomInItem.CustomizationFormText = StringTable.GetString2(159483);
            this.secondaryZoomInItem.Location = new System.Drawing.Point(54, 0);
            this.secondaryZoomInItem.Name = StringTable.GetString2(159483);
            this.secondaryZoomInItem.Size = new System.Drawing.Size(54, 22);
            this.secondaryZoomInItem.TextSize = new System.Drawing.Size(0, 0);
            this.secondaryZoomInItem.TextVisible = false;
            // 
            // breakdownChartItem
            // 
            this.breakdownChartItem.Control = this.BreakdownChart;
            this.breakdownChartItem.Location = new System.Drawing.Point(408, 22);
            this.breakdownChartItem.Name = StringTable.GetString2(158802);
            this.breakdownChartItem.Size = new System.Drawing.Size(340, 468);
            this.breakdownChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.breakdownChartItem.TextVisible = false;
            // 
            // breakdownLinkItem
            // 
            this.breakdownLinkItem.Control = this.breakdownLink;
            this.breakdownLinkItem.CustomizationFormText = StringTable.GetString2(138920);
            this.breakdownLinkItem.Location = new System.Drawing.Point(408, 0);
            this.breakdownLinkItem.Name = StringTable.GetString2(159095);
            this.breakdownLinkItem.Size = new System.Drawing.Size(57, 22);
            this.breakdownLinkItem.Text = StringTable.GetString2(138920);
            this.breakdownLinkItem.TextSize = new System.Drawing.Size(0, 0);
            this.breakdownLinkItem.TextVisible = false;
            // 
            // breakdownOpenLinkItem
            // 
            this.breakdownOpenLinkItem.Control = this.breakdownOpenLink;
            this.breakdownOpenLinkItem.Location = new System.Drawing.Point(575, 0);
            this.breakdownOpenLinkItem.Name = StringTable.GetString2(157587);
            this.breakdownOpenLinkItem.Size = new System.Drawing.Size(173, 22);
            this.breakdownOpenLinkItem.Text = StringTable.GetString2(131391);
            this.breakdownOpenLinkItem.TextSize = new System.Drawing.Size(0, 0);
            this.breakdownOpenLinkItem.TextVisible = false;
            // 
            // breakdownZoomOutItem
            // 
            this.breakdownZoomOutItem.Control = this.breakdownZoomOutLink;
            this.breakdownZoomOutItem.Location = new System.Drawing.Point(519, 0);
            this.breakdownZoomOutItem.Name = StringTable.GetString2(156848);
            this.breakdownZoomOutItem.Size = new System.Drawing.Size(56, 22);
            this.breakdownZoomOutItem.Text = StringTable.GetString2(192717);
            this.breakdownZoomOutItem.TextSize = new System.Drawing.Size(0, 0);
            this.breakdownZoomOutItem.TextVisible = false;
            // 
            // breakdownZoomInItem
            // 
            this.breakdownZoomInItem.Control = this.breakdownZoomInLink;
            this.breakdownZoomInItem.Location = new System.Drawing.Point(465, 0);
            this.breakdownZoomInItem.Name = StringTable.GetString2(230354);
            this.breakdownZoomInItem.Size = new System.Drawing.Size(54, 22);
            this.breakdownZoomInItem.Text = StringTable.GetString2(175449);
            this.breakdownZoomInItem.TextSize = new System.Drawing.Size(0, 0);
            this.breakdownZoomInItem.TextVisible = false;
            // 
            // usageSplitter
            // 
            this.usageSplitter.AllowHotTrack = true;
            this.usageSplitter.Location = new System.Drawing.Point(398, 0);
            this.usageSplitter.Name = StringTable.GetString2(231401);
            this.usageSplitter.Size = new System.Drawing.Size(10, 490);
            // 
            // chartSplitter
            // 
            this.chartSplitter.AllowHotTrack = true;
            this.chartSplitter.Location = new System.Drawing.Point(396, 0);
            this.chartSplitter.Name = StringTable.GetString2(231310);
            this.chartSplitter.Size = new System.Drawing.Size(10, 490);
            // 
            // pageGridControl
            // 
            this.pageGridControl.Location = new System.Drawing.Point(12, 12);
            this.pageGridControl.MainView = this.PageGrid;
            this.pageGridControl.Name = StringTable.GetString2(160576);
            this.pageGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.dateEditor });
            this.pageGridControl.Size = new System.Drawing.Size(1150, 486);
            this.pageGridControl.TabIndex = 14;
            this.pageGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.PageGrid });
            // 
            // PageGrid
            // 
            this.PageGrid.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.PageGrid.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.PageGrid.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.White;
            this.PageGrid.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.PageGrid.Appearance.FocusedRow.Options.UseBackColor = true;
            this.PageGrid.Appearance.FocusedRow.Options.UseForeColor = true;
            this.PageGrid.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.PageGrid.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.PageGrid.Appearance.SelectedRow.Options.UseBackColor = true;
            this.PageGrid.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.column0,
            this.column1,
            this.column2,
            this.column3,
            this.column4,
            this.column5,
            this.column6,
            this.column7,
            this.column8,
            this.column10,
            this.column11,
            this.column12,
            this.column13,
            this.column14,
            this.column9,
            this.column23,
            this.hiddenColumnOne,
            this.column15,
            this.column16,
            this.column17,
            this.column18,
            this.column19,
            this.column20,
            this.column22,
            this.column21,
            this.hiddenColumnTwo,
            this.hiddenColumnThree,
            this.hiddenColumnFour,
            this.firstColumn,
            this.secondColumn,
            this.thirdColumn,
            this.fourthColumn,
            this.fifthColumn});
            this.PageGrid.GridControl = this.pageGridControl;
            this.PageGrid.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, StringTable.GetString2(180603), null, StringTable.GetString2(180597))});
            this.PageGrid.Name = StringTable.GetString2(161210);
            this.PageGrid.OptionsFind.AlwaysVisible = true;
            this.PageGrid.OptionsView.ColumnAutoWidth = false;
            this.PageGrid.OptionsView.ShowAutoFilterRow = true;
            this.PageGrid.OptionsView.ShowFooter = true;
            this.PageGrid.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.column6, DevExpress.Data.ColumnSortOrder.Descending)});
            this.PageGrid.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawDateCell);
            this.PageGrid.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.DrawGroupRow);
            // 
            // column0
            // 
            this.column0.Caption = StringTable.GetString2(161587);
            this.column0.FieldName = StringTable.GetString2(161553);
            this.column0.Name = StringTable.GetString2(160979);
            this.column0.OptionsColumn.ReadOnly = true;
            this.column0.Visible = true;
            this.column0.VisibleIndex = 0;
            // 
            // column1
            // 
            this.column1.Caption = StringTable.GetString2(230200);
            this.column1.FieldName = StringTable.GetString2(230200);
            this.column1.Name = StringTable.GetString2(236888);
            this.column1.OptionsColumn.ReadOnly = true;
            this.column1.Visible = true;
            this.column1.VisibleIndex = 1;
            // 
            // column2
            // 
            this.column2.Caption = StringTable.GetString2(160941);
            this.column2.FieldName = StringTable.GetString2(160941);
            this.column2.Name = StringTable.GetString2(160843);
            this.column2.OptionsColumn.ReadOnly = true;
            this.column2.Visible = true;
            this.column2.VisibleIndex = 2;
            // 
            // column3
            // 
            this.column3.Caption = StringTable.GetString2(160361);
            this.column3.FieldName = StringTable.GetString2(160361);
            this.column3.Name = StringTable.GetString2(160320);
            this.column3.OptionsColumn.ReadOnly = true;
            this.column3.Visible = true;
            this.column3.VisibleIndex = 3;
            // 
            // column4
            // 
            this.column4.Caption = StringTable.GetString2(236195);
            this.column4.FieldName = StringTable.GetString2(236174);
            this.column4.Name = StringTable.GetString2(236487);
            this.column4.OptionsColumn.ReadOnly = true;
            this.column4.Visible = true;
            this.column4.VisibleIndex = 4;
            // 
            // column5
            // 
            this.column5.Caption = StringTable.GetString2(231205);
            this.column5.DisplayFormat.FormatString = StringTable.GetString2(174841);
            this.column5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column5.FieldName = StringTable.GetString2(161115);
            this.column5.Name = StringTable.GetString2(160479);
            this.column5.OptionsColumn.ReadOnly = true;
            this.column5.Visible = true;
            this.column5.VisibleIndex = 5;
            // 
            // column6
            // 
            this.column6.Caption = StringTable.GetString2(175382);
            this.column6.DisplayFormat.FormatString = StringTable.GetString2(174841);
            this.column6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column6.FieldName = StringTable.GetString2(174847);
            this.column6.Name = StringTable.GetString2(174801);
            this.column6.OptionsColumn.ReadOnly = true;
            this.column6.Visible = true;
            this.column6.VisibleIndex = 6;
            this.column6.Width = 78;
            // 
            // column7
            // 
            this.column7.Caption = StringTable.GetString2(174779);
            this.column7.DisplayFormat.FormatString = StringTable.GetString2(174841);
            this.column7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column7.FieldName = StringTable.GetString2(172792);
            this.column7.Name = StringTable.GetString2(172715);
            this.column7.OptionsColumn.ReadOnly = true;
            this.column7.Visible = true;
            this.column7.VisibleIndex = 7;
            this.column7.Width = 81;
            // 
            // column8
            // 
            this.column8.Caption = StringTable.GetString2(172626);
            this.column8.ColumnEdit = this.dateEditor;
            this.column8.DisplayFormat.FormatString = StringTable.GetString2(172601);
            this.column8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column8.FieldName = StringTable.GetString2(172585);
            this.column8.Name = StringTable.GetString2(172556);
            this.column8.OptionsColumn.ReadOnly = true;
            this.column8.Visible = true;
            this.column8.VisibleIndex = 8;
            // 
            // dateEditor
            // 
            this.dateEditor.AutoHeight = false;
            this.dateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditor.DisplayFormat.FormatString = StringTable.GetString2(172601);
            this.dateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditor.EditFormat.FormatString = StringTable.GetString2(172601);
            this.dateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEditor.Mask.EditMask = StringTable.GetString2(172601);
            this.dateEditor.Mask.UseMaskAsDisplayFormat = true;
            this.dateEditor.Name = StringTable.GetString2(179063);
            this.dateEditor.ConvertEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.ConvertDateEditValue);
            // 
            // column10
            // 
            this.column10.Caption = StringTable.GetString2(178986);
            this.column10.DisplayFormat.FormatString = StringTable.GetString2(174841);
            this.column10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column10.FieldName = StringTable.GetString2(178946);
            this.column10.Name = StringTable.GetString2(178319);
            this.column10.OptionsColumn.ReadOnly = true;
            this.column10.Visible = true;
            this.column10.VisibleIndex = 10;
            // 
            // column11
            // 
            this.column11.Caption = StringTable.GetString2(178293);
            this.column11.DisplayFormat.FormatString = StringTable.GetString2(174841);
            this.column11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column11.FieldName = StringTable.GetString2(178246);
            this.column11.Name = StringTable.GetString2(178196);
            this.column11.OptionsColumn.ReadOnly = true;
            this.column11.Visible = true;
            this.column11.VisibleIndex = 11;
            this.column11.Width = 69;
            // 
            // column12
            // 
            this.column12.Caption = StringTable.GetString2(178182);
            this.column12.FieldName = StringTable.GetString2(178659);
            this.column12.Name = StringTable.GetString2(178613);
            this.column12.OptionsColumn.ReadOnly = true;
            this.column12.Visible = true;
            this.column12.VisibleIndex = 12;
            // 
            // column13
            // 
            this.column13.Caption = StringTable.GetString2(178569);
            this.column13.FieldName = StringTable.GetString2(178542);
            this.column13.Name = StringTable.GetString2(178524);
            this.column13.OptionsColumn.ReadOnly = true;
            this.column13.Visible = true;
            this.column13.VisibleIndex = 13;
            // 
            // column14
            // 
            this.column14.Caption = StringTable.GetString2(178471);
            this.column14.FieldName = StringTable.GetString2(178439);
            this.column14.Name = StringTable.GetString2(178084);
            this.column14.OptionsColumn.ReadOnly = true;
            this.column14.Visible = true;
            this.column14.VisibleIndex = 14;
            // 
            // column9
            // 
            this.column9.Caption = StringTable.GetString2(177961);
            this.column9.DisplayFormat.FormatString = StringTable.GetString2(174841);
            this.column9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.column9.FieldName = StringTable.GetString2(177490);
            this.column9.Name = StringTable.GetString2(177412);
            this.column9.OptionsColumn.ReadOnly = true;
            this.column9.Visible = true;
            this.column9.VisibleIndex = 9;
            // 
            // column23
            // 
            this.column23.Caption = StringTable.GetString2(169428);
            this.column23.FieldName = StringTable.GetString2(236289);
            this.column23.Name = StringTable.GetString2(235724);
            this.column23.OptionsColumn.AllowEdit = false;
            this.column23.OptionsColumn.ReadOnly = true;
            this.column23.Visible = true;
            this.column23.VisibleIndex = 23;
            // 
            // hiddenColumnOne
            // 
            this.hiddenColumnOne.Caption = StringTable.GetString2(235633);
            this.hiddenColumnOne.FieldName = StringTable.GetString2(235633);
            this.hiddenColumnOne.Name = StringTable.GetString2(236031);
            this.hiddenColumnOne.OptionsColumn.AllowEdit = false;
            this.hiddenColumnOne.OptionsColumn.ReadOnly = true;
            this.hiddenColumnOne.Width = 69;
            // 
            // column15
            // 
            this.column15.Caption = StringTable.GetString2(235984);
            this.column15.FieldName = StringTable.GetString2(235984);
            this.column15.Name = StringTable.GetString2(235905);
            this.column15.OptionsColumn.ReadOnly = true;
            this.column15.Visible = true;
            this.column15.VisibleIndex = 15;
            this.column15.Width = 73;
            // 
            // column16
            // 
            this.column16.Caption = StringTable.GetString2(235245);
            this.column16.FieldName = StringTable.GetString2(235161);
            this.column16.Name = StringTable.GetString2(235476);
            this.column16.OptionsColumn.ReadOnly = true;
            this.column16.Visible = true;
            this.column16.VisibleIndex = 16;
            this.column16.Width = 88;
            // 
            // column17
            // 
            this.column17.Caption = StringTable.GetString2(235276);
            this.column17.FieldName = StringTable.GetString2(233999);
            this.column17.Name = StringTable.GetString2(234395);
            this.column17.OptionsColumn.ReadOnly = true;
            this.column17.Visible = true;
            this.column17.VisibleIndex = 17;
            // 
            // column18
            // 
            this.column18.Caption = StringTable.GetString2(234315);
            this.column18.FieldName = StringTable.GetString2(233687);
            this.column18.Name = StringTable.GetString2(233639);
            this.column18.OptionsColumn.ReadOnly = true;
            this.column18.Visible = true;
            this.column18.VisibleIndex = 18;
            this.column18.Width = 69;
            // 
            // column19
            // 
            this.column19.Caption = StringTable.GetString2(240919);
            this.column19.FieldName = StringTable.GetString2(238683);
            this.column19.Name = StringTable.GetString2(238596);
            this.column19.OptionsColumn.ReadOnly = true;
            this.column19.Visible = true;
            this.column19.VisibleIndex = 19;
            this.column19.Width = 69;
            // 
            // column20
            // 
            this.column20.Caption = StringTable.GetString2(239046);
            this.column20.FieldName = StringTable.GetString2(239046);
            this.column20.Name = StringTable.GetString2(238972);
            this.column20.OptionsColumn.ReadOnly = true;
            this.column20.Visible = true;
            this.column20.VisibleIndex = 20;
            this.column20.Width = 69;
            // 
            // column22
            // 
            this.column22.Caption = StringTable.GetString2(238417);
            this.column22.FieldName = StringTable.GetString2(238371);
            this.column22.Name = StringTable.GetString2(237787);
            this.column22.OptionsColumn.AllowEdit = false;
            this.column22.OptionsColumn.ReadOnly = true;
            this.column22.Visible = true;
            this.column22.VisibleIndex = 22;
            // 
            // column21
            // 
            this.column21.Caption = StringTable.GetString2(237714);
            this.column21.FieldName = StringTable.GetString2(180603);
            this.column21.Name = StringTable.GetString2(245478);
            this.column21.OptionsColumn.ReadOnly = true;
            this.column21.Visible = true;
            this.column21.VisibleIndex = 21;
            this.column21.Width = 91;
            // 
            // hiddenColumnTwo
            // 
            this.hiddenColumnTwo.Caption = StringTable.GetString2(245354);
            this.hiddenColumnTwo.FieldName = StringTable.GetString2(245747);
            this.hiddenColumnTwo.Name = StringTable.GetString2(245713);
            this.hiddenColumnTwo.OptionsColumn.ReadOnly = true;
            // 
            // hiddenColumnThree
            // 
            this.hiddenColumnThree.Caption = StringTable.GetString2(245609);
            this.hiddenColumnThree.FieldName = StringTable.GetString2(245580);
            this.hiddenColumnThree.Name = StringTable.GetString2(245539);
            this.hiddenColumnThree.OptionsColumn.ReadOnly = true;
            // 
            // hiddenColumnFour
            // 
            this.hiddenColumnFour.Caption = StringTable.GetString2(242008);
            this.hiddenColumnFour.FieldName = StringTable.GetString2(241933);
            this.hiddenColumnFour.Name = StringTable.GetString2(249499);
            this.hiddenColumnFour.OptionsColumn.ReadOnly = true;
            // 
            // firstColumn
            // 
            this.firstColumn.Caption = StringTable.GetString2(249344);
            this.firstColumn.FieldName = StringTable.GetString2(247516);
            this.firstColumn.Name = StringTable.GetString2(247449);
            this.firstColumn.OptionsColumn.ReadOnly = true;
            this.firstColumn.Visible = true;
            this.firstColumn.VisibleIndex = 24;
            // 
            // secondColumn
            // 
            this.secondColumn.Caption = StringTable.GetString2(136665);
            this.secondColumn.FieldName = StringTable.GetString2(135379);
            this.secondColumn.Name = StringTable.GetString2(135314);
            this.secondColumn.OptionsColumn.ReadOnly = true;
            this.secondColumn.Visible = true;
            this.secondColumn.VisibleIndex = 25;
            // 
            // thirdColumn
            // 
            this.thirdColumn.Caption = StringTable.GetString2(143099);
            this.thirdColumn.FieldName = StringTable.GetString2(143057);
            this.thirdColumn.Name = StringTable.GetString2(143015);
            this.thirdColumn.OptionsColumn.ReadOnly = true;
            this.thirdColumn.Visible = true;
            this.thirdColumn.VisibleIndex = 26;
            // 
            // fourthColumn
            // 
            this.fourthColumn.Caption = StringTable.GetString2(187170);
            this.fourthColumn.FieldName = StringTable.GetString2(142916);
            this.fourthColumn.Name = StringTable.GetString2(142859);
            this.fourthColumn.OptionsColumn.ReadOnly = true;
            this.fourthColumn.Visible = true;
            this.fourthColumn.VisibleIndex = 27;
            // 
            // fifthColumn
            // 
            this.fifthColumn.Caption = StringTable.GetString2(141546);
            this.fifthColumn.FieldName = StringTable.GetString2(139647);
            this.fifthColumn.Name = StringTable.GetString2(147098);
            this.fifthColumn.OptionsColumn.ReadOnly = true;
            this.fifthColumn.Visible = true;
            this.fifthColumn.VisibleIndex = 28;
            // 
            // ResultTabs
            // 
            this.ResultTabs.Location = new System.Drawing.Point(12, 46);
            this.ResultTabs.Name = StringTable.GetString2(147054);
            this.ResultTabs.SelectedTabPage = this.installsTab;
            this.ResultTabs.Size = new System.Drawing.Size(1176, 535);
            this.ResultTabs.TabIndex = 5;
            this.ResultTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.filterTabThree,
            this.installsTab,
            this.usageTab,
            this.lastAccessTab,
            this.summaryTab,
            this.trendsTab,
            this.regionsTab,
            this.detailsTab});
            // 
            // installsTab
            // 
            this.installsTab.Controls.Add(this.MainLayout);
            this.installsTab.Name = StringTable.GetString2(146990);
            this.installsTab.Size = new System.Drawing.Size(1174, 510);
            this.installsTab.Text = StringTable.GetString2(175752);
            // 
            // filterTabThree
            // 
            this.filterTabThree.Controls.Add(this.filterLayout);
            this.filterTabThree.Name = StringTable.GetString2(147419);
            this.filterTabThree.Size = new System.Drawing.Size(1174, 510);
            this.filterTabThree.Text = StringTable.GetString2(147313);
            // 
            // filterLayout
            // 
            this.filterLayout.Controls.Add(this.filterChartRight);
            this.filterLayout.Controls.Add(this.activationChart);
            this.filterLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterLayout.Location = new System.Drawing.Point(0, 0);
            this.filterLayout.Name = StringTable.GetString2(146659);
            this.filterLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1853, 475, 650, 400);
            this.filterLayout.Root = this.filterGroup;
            this.filterLayout.Size = new System.Drawing.Size(1174, 510);
            this.filterLayout.TabIndex = 8;
            this.filterLayout.Text = StringTable.GetString2(166219);
            // 
            // filterChartRight
            // 
            this.filterChartRight.Legend.LegendID = -1;
            this.filterChartRight.Legend.Name = StringTable.GetString2(167997);
            this.filterChartRight.Location = new System.Drawing.Point(596, 12);
            this.filterChartRight.Name = StringTable.GetString2(146484);
            this.filterChartRight.Size = new System.Drawing.Size(566, 486);
            this.filterChartRight.TabIndex = 9;
            // 
            // activationChart
            // 
            this.activationChart.Legend.LegendID = -1;
            this.activationChart.Legend.Name = StringTable.GetString2(167997);
            this.activationChart.Location = new System.Drawing.Point(12, 12);
            this.activationChart.Name = StringTable.GetString2(146800);
            this.activationChart.Size = new System.Drawing.Size(565, 486);
            this.activationChart.TabIndex = 7;
            // 
            // filterGroup
            // 
            this.filterGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.filterGroup.GroupBordersVisible = false;
            this.filterGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.activationChartItem, this.filterChartRightItem, this.filterSpacer });
            this.filterGroup.Name = StringTable.GetString2(169965);
            this.filterGroup.Size = new System.Drawing.Size(1174, 510);
            this.filterGroup.TextVisible = false;
            // 
            // activationChartItem
            // 
            this.activationChartItem.Control = this.activationChart;
            this.activationChartItem.Location = new System.Drawing.Point(0, 0);
            this.activationChartItem.Name = StringTable.GetString2(151066);
            this.activationChartItem.Size = new System.Drawing.Size(569, 490);
            this.activationChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.activationChartItem.TextVisible = false;
            // 
            // filterChartRightItem
            // 
            this.filterChartRightItem.Control = this.filterChartRight;
            this.filterChartRightItem.Location = new System.Drawing.Point(584, 0);
            this.filterChartRightItem.Name = StringTable.GetString2(149498);
            this.filterChartRightItem.Size = new System.Drawing.Size(570, 490);
            this.filterChartRightItem.TextSize = new System.Drawing.Size(0, 0);
            this.filterChartRightItem.TextVisible = false;
            // 
            // filterSpacer
            // 
            this.filterSpacer.AllowHotTrack = false;
            this.filterSpacer.Location = new System.Drawing.Point(569, 0);
            this.filterSpacer.Name = StringTable.GetString2(149381);
            this.filterSpacer.Size = new System.Drawing.Size(15, 490);
            this.filterSpacer.TextSize = new System.Drawing.Size(0, 0);
            // 
            // usageTab
            // 
            this.usageTab.Controls.Add(this.usageGrid);
            this.usageTab.Name = StringTable.GetString2(187215);
            this.usageTab.PageVisible = false;
            this.usageTab.Size = new System.Drawing.Size(1174, 510);
            this.usageTab.Text = StringTable.GetString2(187170);
            this.usageTab.Enter += new System.EventHandler(this.OnPlaceholderEvent);
            // 
            // usageGrid
            // 
            this.usageGrid.Location = new System.Drawing.Point(99, 60);
            this.usageGrid.MainView = this.usageView;
            this.usageGrid.Name = StringTable.GetString2(186580);
            this.usageGrid.Size = new System.Drawing.Size(1073, 501);
            this.usageGrid.TabIndex = 11;
            this.usageGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.usageView });
            // 
            // usageView
            // 
            this.usageView.GridControl = this.usageGrid;
            this.usageView.Name = StringTable.GetString2(186554);
            // 
            // lastAccessTab
            // 
            this.lastAccessTab.Controls.Add(this.lastAccessLayout);
            this.lastAccessTab.Name = StringTable.GetString2(186463);
            this.lastAccessTab.Size = new System.Drawing.Size(1174, 510);
            this.lastAccessTab.Text = StringTable.GetString2(166674);
            // 
            // lastAccessLayout
            // 
            this.lastAccessLayout.Controls.Add(this.lastAccessChart);
            this.lastAccessLayout.Controls.Add(this.chart);
            this.lastAccessLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lastAccessLayout.Location = new System.Drawing.Point(0, 0);
            this.lastAccessLayout.Name = StringTable.GetString2(186439);
            this.lastAccessLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2026, 447, 450, 400);
            this.lastAccessLayout.Root = this.lastAccessGroup;
            this.lastAccessLayout.Size = new System.Drawing.Size(1174, 510);
            this.lastAccessLayout.TabIndex = 9;
            this.lastAccessLayout.Text = StringTable.GetString2(186401);
            // 
            // lastAccessChart
            // 
            lastAccessDiagram.AxisX.VisibleInPanesSerializable = StringTable.GetString2(168370);
            lastAccessDiagram.AxisY.MinorCount = 1;
            lastAccessDiagram.AxisY.VisibleInPanesSerializable = StringTable.GetString2(168370);
            lastAccessDiagram.EnableAxisXScrolling = true;
            lastAccessDiagram.EnableAxisXZooming = true;
            this.lastAccessChart.Diagram = lastAccessDiagram;
            this.lastAccessChart.Legend.LegendID = -1;
            this.lastAccessChart.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBox;
            this.lastAccessChart.Legend.Name = StringTable.GetString2(167997);
            this.lastAccessChart.Location = new System.Drawing.Point(594, 12);
            this.lastAccessChart.Name = StringTable.GetString2(186387);
            lastAccessSeries.Name = StringTable.GetString2(168394);
            lastAccessSeries.SeriesID = 0;
            lastAccessSeries.View = lastAccessSeriesView;
            this.lastAccessChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] { lastAccessSeries };
            this.lastAccessChart.SeriesTemplate.View = lastAccessTemplateView;
            this.lastAccessChart.Size = new System.Drawing.Size(568, 486);
            this.lastAccessChart.TabIndex = 8;
            this.lastAccessChart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // chart
            // 
            chartDiagram.AxisX.VisibleInPanesSerializable = StringTable.GetString2(168370);
            chartDiagram.AxisY.MinorCount = 1;
            chartDiagram.AxisY.VisibleInPanesSerializable = StringTable.GetString2(168370);
            chartDiagram.EnableAxisXScrolling = true;
            chartDiagram.EnableAxisXZooming = true;
            this.chart.Diagram = chartDiagram;
            this.chart.Legend.LegendID = -1;
            this.chart.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBox;
            this.chart.Legend.Name = StringTable.GetString2(167997);
            this.chart.Location = new System.Drawing.Point(12, 12);
            this.chart.Name = StringTable.GetString2(186750);
            chartSeries.Name = StringTable.GetString2(168394);
            chartSeries.SeriesID = 0;
            chartSeries.View = chartSeriesView;
            this.chart.SeriesSerializable = new DevExpress.XtraCharts.Series[] { chartSeries };
            this.chart.SeriesTemplate.View = chartTemplateView;
            this.chart.Size = new System.Drawing.Size(568, 486);
            this.chart.TabIndex = 6;
            this.chart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // lastAccessGroup
            // 
            this.lastAccessGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lastAccessGroup.GroupBordersVisible = false;
            this.lastAccessGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.chartItem, this.lastAccessSplitter, this.lastAccessChartItem });
            this.lastAccessGroup.Name = StringTable.GetString2(169965);
            this.lastAccessGroup.Size = new System.Drawing.Size(1174, 510);
            this.lastAccessGroup.TextVisible = false;
            // 
            // chartItem
            // 
            this.chartItem.Control = this.chart;
            this.chartItem.Location = new System.Drawing.Point(0, 0);
            this.chartItem.Name = StringTable.GetString2(184356);
            this.chartItem.Size = new System.Drawing.Size(572, 490);
            this.chartItem.TextSize = new System.Drawing.Size(0, 0);
            this.chartItem.TextVisible = false;
            // 
            // lastAccessSplitter
            // 
            this.lastAccessSplitter.AllowHotTrack = true;
            this.lastAccessSplitter.Location = new System.Drawing.Point(572, 0);
            this.lastAccessSplitter.Name = StringTable.GetString2(184761);
            this.lastAccessSplitter.Size = new System.Drawing.Size(10, 490);
            // 
            // lastAccessChartItem
            // 
            this.lastAccessChartItem.Control = this.lastAccessChart;
            this.lastAccessChartItem.Location = new System.Drawing.Point(582, 0);
            this.lastAccessChartItem.Name = StringTable.GetString2(184735);
            this.lastAccessChartItem.Size = new System.Drawing.Size(572, 490);
            this.lastAccessChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.lastAccessChartItem.TextVisible = false;
            // 
            // summaryTab
            // 
            this.summaryTab.Controls.Add(this.summaryLayout);
            this.summaryTab.Name = StringTable.GetString2(184629);
            this.summaryTab.Size = new System.Drawing.Size(1174, 510);
            this.summaryTab.Text = StringTable.GetString2(192234);
            // 
            // summaryLayout
            // 
            this.summaryLayout.Controls.Add(this.trendChart);
            this.summaryLayout.Controls.Add(this.summaryChartThree);
            this.summaryLayout.Controls.Add(this.summaryChartTwo);
            this.summaryLayout.Controls.Add(this.InstallsChart);
            this.summaryLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryLayout.Location = new System.Drawing.Point(0, 0);
            this.summaryLayout.Name = StringTable.GetString2(192106);
            this.summaryLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1623, 490, 450, 400);
            this.summaryLayout.Root = this.summaryGroup;
            this.summaryLayout.Size = new System.Drawing.Size(1174, 510);
            this.summaryLayout.TabIndex = 5;
            this.summaryLayout.Text = StringTable.GetString2(186401);
            // 
            // trendChart
            // 
            this.trendChart.Legend.LegendID = -1;
            this.trendChart.Legend.Name = StringTable.GetString2(167997);
            this.trendChart.Location = new System.Drawing.Point(594, 263);
            this.trendChart.Name = StringTable.GetString2(192001);
            this.trendChart.Size = new System.Drawing.Size(568, 235);
            this.trendChart.TabIndex = 6;
            // 
            // summaryChartThree
            // 
            this.summaryChartThree.Legend.LegendID = -1;
            this.summaryChartThree.Legend.Name = StringTable.GetString2(167997);
            this.summaryChartThree.Location = new System.Drawing.Point(12, 263);
            this.summaryChartThree.Name = StringTable.GetString2(192363);
            this.summaryChartThree.Size = new System.Drawing.Size(568, 235);
            this.summaryChartThree.TabIndex = 6;
            // 
            // summaryChartTwo
            // 
            this.summaryChartTwo.Legend.LegendID = -1;
            this.summaryChartTwo.Legend.Name = StringTable.GetString2(167997);
            this.summaryChartTwo.Location = new System.Drawing.Point(594, 12);
            this.summaryChartTwo.Name = StringTable.GetString2(191699);
            this.summaryChartTwo.Size = new System.Drawing.Size(568, 237);
            this.summaryChartTwo.TabIndex = 4;
            this.summaryChartTwo.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // InstallsChart
            // 
            this.InstallsChart.Legend.LegendID = -1;
            this.InstallsChart.Legend.Name = StringTable.GetString2(167997);
            this.InstallsChart.Location = new System.Drawing.Point(12, 12);
            this.InstallsChart.Name = StringTable.GetString2(191535);
            this.InstallsChart.Size = new System.Drawing.Size(568, 237);
            this.InstallsChart.TabIndex = 3;
            this.InstallsChart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // summaryGroup
            // 
            this.summaryGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.summaryGroup.GroupBordersVisible = false;
            this.summaryGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.installsChartItem, this.summaryChartTwoItem, this.summaryChartThreeItem, this.summarySplitterMiddle, this.trendChartItem, this.summarySplitterTop, this.summarySplitterBottom });
            this.summaryGroup.Name = StringTable.GetString2(169965);
            this.summaryGroup.Size = new System.Drawing.Size(1174, 510);
            this.summaryGroup.TextVisible = false;
            // 
            // installsChartItem
            // 
            this.installsChartItem.Control = this.InstallsChart;
            this.installsChartItem.Location = new System.Drawing.Point(0, 0);
            this.installsChartItem.Name = StringTable.GetString2(196544);
            this.installsChartItem.Size = new System.Drawing.Size(572, 241);
            this.installsChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.installsChartItem.TextVisible = false;
            // 
            // summaryChartTwoItem
            // 
            this.summaryChartTwoItem.Control = this.summaryChartTwo;
            this.summaryChartTwoItem.Location = new System.Drawing.Point(582, 0);
            this.summaryChartTwoItem.Name = StringTable.GetString2(196405);
            this.summaryChartTwoItem.Size = new System.Drawing.Size(572, 241);
            this.summaryChartTwoItem.TextSize = new System.Drawing.Size(0, 0);
            this.summaryChartTwoItem.TextVisible = false;
            // 
            // summaryChartThreeItem
            // 
            this.summaryChartThreeItem.Control = this.summaryChartThree;
            this.summaryChartThreeItem.Location = new System.Drawing.Point(0, 251);
            this.summaryChartThreeItem.Name = StringTable.GetString2(195813);
            this.summaryChartThreeItem.Size = new System.Drawing.Size(572, 239);
            this.summaryChartThreeItem.TextSize = new System.Drawing.Size(0, 0);
            this.summaryChartThreeItem.TextVisible = false;
            // 
            // summarySplitterMiddle
            // 
            this.summarySplitterMiddle.AllowHotTrack = true;
            this.summarySplitterMiddle.Location = new System.Drawing.Point(0, 241);
            this.summarySplitterMiddle.Name = StringTable.GetString2(195784);
            this.summarySplitterMiddle.Size = new System.Drawing.Size(1154, 10);
            // 
            // trendChartItem
            // 
            this.trendChartItem.Control = this.trendChart;
            this.trendChartItem.Location = new System.Drawing.Point(582, 251);
            this.trendChartItem.Name = StringTable.GetString2(195696);
            this.trendChartItem.Size = new System.Drawing.Size(572, 239);
            this.trendChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.trendChartItem.TextVisible = false;
            // 
            // summarySplitterTop
            // 
            this.summarySplitterTop.AllowHotTrack = true;
            this.summarySplitterTop.Location = new System.Drawing.Point(572, 0);
            this.summarySplitterTop.Name = StringTable.GetString2(247377);
            this.summarySplitterTop.Size = new System.Drawing.Size(10, 241);
            // 
            // summarySplitterBottom
            // 
            this.summarySplitterBottom.AllowHotTrack = true;
            this.summarySplitterBottom.Location = new System.Drawing.Point(572, 251);
            this.summarySplitterBottom.Name = StringTable.GetString2(247311);
            this.summarySplitterBottom.Size = new System.Drawing.Size(10, 239);
            // 
            // trendsTab
            // 
            this.trendsTab.Controls.Add(this.trendsLayout);
            this.trendsTab.Name = StringTable.GetString2(247707);
            this.trendsTab.Size = new System.Drawing.Size(1174, 510);
            this.trendsTab.Text = StringTable.GetString2(247693);
            // 
            // trendsLayout
            // 
            this.trendsLayout.Controls.Add(this.LicensesChart);
            this.trendsLayout.Controls.Add(this.regionChart);
            this.trendsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trendsLayout.Location = new System.Drawing.Point(0, 0);
            this.trendsLayout.Name = StringTable.GetString2(246996);
            this.trendsLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1723, 438, 702, 391);
            this.trendsLayout.OptionsView.UseDefaultDragAndDropRendering = false;
            this.trendsLayout.Root = this.trendsGroup;
            this.trendsLayout.Size = new System.Drawing.Size(1174, 510);
            this.trendsLayout.TabIndex = 8;
            this.trendsLayout.Text = StringTable.GetString2(166219);
            // 
            // LicensesChart
            // 
            this.LicensesChart.Legend.LegendID = -1;
            this.LicensesChart.Legend.Name = StringTable.GetString2(167997);
            this.LicensesChart.Location = new System.Drawing.Point(12, 12);
            this.LicensesChart.Name = StringTable.GetString2(247165);
            this.LicensesChart.Size = new System.Drawing.Size(573, 486);
            this.LicensesChart.TabIndex = 10;
            // 
            // regionChart
            // 
            this.regionChart.Legend.LegendID = -1;
            this.regionChart.Legend.Name = StringTable.GetString2(167997);
            this.regionChart.Location = new System.Drawing.Point(599, 12);
            this.regionChart.Name = StringTable.GetString2(253720);
            this.regionChart.Size = new System.Drawing.Size(563, 486);
            this.regionChart.TabIndex = 3;
            this.regionChart.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.DrawCrosshairText);
            // 
            // trendsGroup
            // 
            this.trendsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.trendsGroup.GroupBordersVisible = false;
            this.trendsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.regionChartItem, this.licensesChartItem, this.trendsSplitter });
            this.trendsGroup.Name = StringTable.GetString2(169965);
            this.trendsGroup.Size = new System.Drawing.Size(1174, 510);
            this.trendsGroup.TextVisible = false;
            // 
            // regionChartItem
            // 
            this.regionChartItem.Control = this.regionChart;
            this.regionChartItem.CustomizationFormText = StringTable.GetString2(253388);
            this.regionChartItem.Location = new System.Drawing.Point(587, 0);
            this.regionChartItem.Name = StringTable.GetString2(251304);
            this.regionChartItem.Size = new System.Drawing.Size(567, 490);
            this.regionChartItem.Text = StringTable.GetString2(253388);
            this.regionChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.regionChartItem.TextVisible = false;
            // 
            // licensesChartItem
            // 
            this.licensesChartItem.Control = this.LicensesChart;
            this.licensesChartItem.CustomizationFormText = StringTable.GetString2(251184);
            this.licensesChartItem.Location = new System.Drawing.Point(0, 0);
            this.licensesChartItem.Name = StringTable.GetString2(251150);
            this.licensesChartItem.Size = new System.Drawing.Size(577, 490);
            this.licensesChartItem.Text = StringTable.GetString2(251184);
            this.licensesChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.licensesChartItem.TextVisible = false;
            // 
            // trendsSplitter
            // 
            this.trendsSplitter.AllowHotTrack = true;
            this.trendsSplitter.Location = new System.Drawing.Point(577, 0);
            this.trendsSplitter.Name = StringTable.GetString2(250627);
            this.trendsSplitter.Size = new System.Drawing.Size(10, 490);
            // 
            // regionsTab
            // 
            this.regionsTab.Controls.Add(this.regionsLayout);
            this.regionsTab.Name = StringTable.GetString2(250097);
            this.regionsTab.Size = new System.Drawing.Size(1174, 510);
            this.regionsTab.Text = StringTable.GetString2(250083);
            // 
            // regionsLayout
            // 
            this.regionsLayout.Controls.Add(this.productChart);
            this.regionsLayout.Controls.Add(this.regionsChartTwo);
            this.regionsLayout.Controls.Add(this.editionChart);
            this.regionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regionsLayout.Location = new System.Drawing.Point(0, 0);
            this.regionsLayout.Name = StringTable.GetString2(250019);
            this.regionsLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1717, 418, 450, 400);
            this.regionsLayout.Root = this.regionsGroup;
            this.regionsLayout.Size = new System.Drawing.Size(1174, 510);
            this.regionsLayout.TabIndex = 0;
            this.regionsLayout.Text = StringTable.GetString2(166219);
            // 
            // productChart
            // 
            this.productChart.Legend.LegendID = -1;
            this.productChart.Legend.Name = StringTable.GetString2(167997);
            this.productChart.Location = new System.Drawing.Point(12, 306);
            this.productChart.Name = StringTable.GetString2(249893);
            this.productChart.Size = new System.Drawing.Size(1150, 192);
            this.productChart.TabIndex = 4;
            // 
            // regionsChartTwo
            // 
            this.regionsChartTwo.Legend.LegendID = -1;
            this.regionsChartTwo.Legend.Name = StringTable.GetString2(167997);
            this.regionsChartTwo.Location = new System.Drawing.Point(594, 12);
            this.regionsChartTwo.Name = StringTable.GetString2(198787);
            this.regionsChartTwo.Size = new System.Drawing.Size(568, 280);
            this.regionsChartTwo.TabIndex = 4;
            // 
            // editionChart
            // 
            this.editionChart.Legend.LegendID = -1;
            this.editionChart.Legend.Name = StringTable.GetString2(167997);
            this.editionChart.Location = new System.Drawing.Point(12, 12);
            this.editionChart.Name = StringTable.GetString2(203839);
            this.editionChart.Size = new System.Drawing.Size(568, 280);
            this.editionChart.TabIndex = 4;
            // 
            // regionsGroup
            // 
            this.regionsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.regionsGroup.GroupBordersVisible = false;
            this.regionsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.editionChartItem, this.regionsChartTwoItem, this.productChartItem, this.regionsSplitterVertical, this.regionsSplitterHorizontal });
            this.regionsGroup.Name = StringTable.GetString2(169965);
            this.regionsGroup.Size = new System.Drawing.Size(1174, 510);
            this.regionsGroup.TextVisible = false;
            // 
            // editionChartItem
            // 
            this.editionChartItem.Control = this.editionChart;
            this.editionChartItem.Location = new System.Drawing.Point(0, 0);
            this.editionChartItem.Name = StringTable.GetString2(204199);
            this.editionChartItem.Size = new System.Drawing.Size(572, 284);
            this.editionChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.editionChartItem.TextVisible = false;
            // 
            // regionsChartTwoItem
            // 
            this.regionsChartTwoItem.Control = this.regionsChartTwo;
            this.regionsChartTwoItem.Location = new System.Drawing.Point(582, 0);
            this.regionsChartTwoItem.Name = StringTable.GetString2(201698);
            this.regionsChartTwoItem.Size = new System.Drawing.Size(572, 284);
            this.regionsChartTwoItem.TextSize = new System.Drawing.Size(0, 0);
            this.regionsChartTwoItem.TextVisible = false;
            // 
            // productChartItem
            // 
            this.productChartItem.Control = this.productChart;
            this.productChartItem.Location = new System.Drawing.Point(0, 294);
            this.productChartItem.Name = StringTable.GetString2(201649);
            this.productChartItem.Size = new System.Drawing.Size(1154, 196);
            this.productChartItem.TextSize = new System.Drawing.Size(0, 0);
            this.productChartItem.TextVisible = false;
            // 
            // regionsSplitterVertical
            // 
            this.regionsSplitterVertical.AllowHotTrack = true;
            this.regionsSplitterVertical.Location = new System.Drawing.Point(572, 0);
            this.regionsSplitterVertical.Name = StringTable.GetString2(201596);
            this.regionsSplitterVertical.Size = new System.Drawing.Size(10, 284);
            // 
            // regionsSplitterHorizontal
            // 
            this.regionsSplitterHorizontal.AllowHotTrack = true;
            this.regionsSplitterHorizontal.Location = new System.Drawing.Point(0, 284);
            this.regionsSplitterHorizontal.Name = StringTable.GetString2(201526);
            this.regionsSplitterHorizontal.Size = new System.Drawing.Size(1154, 10);
            // 
            // detailsTab
            // 
            this.detailsTab.Controls.Add(this.detailsLayout);
            this.detailsTab.Name = StringTable.GetString2(201155);
            this.detailsTab.Size = new System.Drawing.Size(1174, 510);
            this.detailsTab.Text = StringTable.GetString2(176804);
            // 
            // detailsLayout
            // 
            this.detailsLayout.Controls.Add(this.pageGridControl);
            this.detailsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsLayout.Location = new System.Drawing.Point(0, 0);
            this.detailsLayout.Name = StringTable.GetString2(207263);
            this.detailsLayout.Root = this.detailsGroup;
            this.detailsLayout.Size = new System.Drawing.Size(1174, 510);
            this.detailsLayout.TabIndex = 15;
            this.detailsLayout.Text = StringTable.GetString2(169514);
            // 
            // detailsGroup
            // 
            this.detailsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.detailsGroup.GroupBordersVisible = false;
            this.detailsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.pageGridItem });
            this.detailsGroup.Name = StringTable.GetString2(207142);
            this.detailsGroup.Size = new System.Drawing.Size(1174, 510);
            this.detailsGroup.TextVisible = false;
            // 
            // pageGridItem
            // 
            this.pageGridItem.Control = this.pageGridControl;
            this.pageGridItem.Location = new System.Drawing.Point(0, 0);
            this.pageGridItem.Name = StringTable.GetString2(206510);
            this.pageGridItem.Size = new System.Drawing.Size(1154, 490);
            this.pageGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.pageGridItem.TextVisible = false;
            // 
            // breakdownChartItemTwo
            // 
            this.breakdownChartItemTwo.Control = this.BreakdownChart;
            this.breakdownChartItemTwo.Location = new System.Drawing.Point(551, 0);
            this.breakdownChartItemTwo.Name = StringTable.GetString2(206412);
            this.breakdownChartItemTwo.Size = new System.Drawing.Size(603, 509);
            this.breakdownChartItemTwo.TextSize = new System.Drawing.Size(0, 0);
            this.breakdownChartItemTwo.TextVisible = false;
            // 
            // tilesLayout
            // 
            this.tilesLayout.Controls.Add(this.tileControl);
            this.tilesLayout.Location = new System.Drawing.Point(0, 0);
            this.tilesLayout.Name = StringTable.GetString2(206048);
            this.tilesLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1256, 804, 450, 400);
            this.tilesLayout.Root = this.tilesGroup;
            this.tilesLayout.Size = new System.Drawing.Size(1200, 594);
            this.tilesLayout.TabIndex = 5;
            this.tilesLayout.Text = StringTable.GetString2(205971);
            // 
            // tileControl
            // 
            this.tileControl.AppearanceGroupHighlighting.HoveredMaskColor = System.Drawing.Color.Empty;
            this.tileControl.AppearanceGroupHighlighting.SelectedMaskColor = System.Drawing.Color.Empty;
            this.tileControl.AppearanceItem.Normal.Options.UseTextOptions = true;
            this.tileControl.AppearanceItem.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tileControl.AppearanceItem.Normal.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tileControl.AppearanceItem.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.tileControl.Groups.Add(this.tileGroup);
            this.tileControl.Groups.Add(this.tileGroupTwo);
            this.tileControl.Groups.Add(this.tileGroupThree);
            this.tileControl.Location = new System.Drawing.Point(12, 12);
            this.tileControl.Margin = new System.Windows.Forms.Padding(0);
            this.tileControl.MaxId = 50;
            this.tileControl.Name = StringTable.GetString2(195679);
            this.tileControl.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tileControl.Padding = new System.Windows.Forms.Padding(20);
            this.tileControl.RowCount = 3;
            this.tileControl.Size = new System.Drawing.Size(1176, 570);
            this.tileControl.TabIndex = 1;
            this.tileControl.Text = StringTable.GetString2(195679);
            // 
            // tileGroup
            // 
            this.tileGroup.Items.Add(this.tileCustomersAll);
            this.tileGroup.Items.Add(this.tileCustomersActive);
            this.tileGroup.Name = StringTable.GetString2(196090);
            this.tileGroup.Text = null;
            // 
            // tileCustomersAll
            // 
            customersAllElement.ImageOptions.Image = global::DrameTix.Properties.Resources.CustomersTileImage;
            customersAllElement.Text = StringTable.GetString2(195998);
            this.tileCustomersAll.Elements.Add(customersAllElement);
            this.tileCustomersAll.Id = 32;
            this.tileCustomersAll.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileCustomersAll.Name = StringTable.GetString2(195966);
            this.tileCustomersAll.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.OpenLicensesTile);
            // 
            // tileCustomersActive
            // 
            this.tileCustomersActive.AppearanceItem.Normal.BackColor = System.Drawing.Color.SeaGreen;
            this.tileCustomersActive.AppearanceItem.Normal.Options.UseBackColor = true;
            customersActiveElement.ImageOptions.Image = global::DrameTix.Properties.Resources.ActiveCustomersTileImage;
            customersActiveElement.Text = StringTable.GetString2(195926);
            this.tileCustomersActive.Elements.Add(customersActiveElement);
            this.tileCustomersActive.Id = 33;
            this.tileCustomersActive.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileCustomersActive.Name = StringTable.GetString2(195848);
            this.tileCustomersActive.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.IgnoreTileClick);
            // 
            // tileGroupTwo
            // 
            this.tileGroupTwo.Items.Add(this.tileItemOne);
            this.tileGroupTwo.Items.Add(this.tileItemTwo);
            this.tileGroupTwo.Items.Add(this.tileInstallsTotal);
            this.tileGroupTwo.Name = StringTable.GetString2(195276);
            // 
            // tileItemOne
            // 
            this.tileItemOne.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(68, 75, 95);
            this.tileItemOne.AppearanceItem.Normal.Options.UseBackColor = true;
            tileOneElement.ImageOptions.Image = global::DrameTix.Properties.Resources.SummaryTileImage;
            tileOneElement.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomLeft;
            tileOneElement.Text = StringTable.GetString2(195203);
            this.tileItemOne.Elements.Add(tileOneElement);
            this.tileItemOne.Id = 2;
            this.tileItemOne.Name = StringTable.GetString2(195491);
            this.tileItemOne.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.OpenSummaryTile);
            // 
            // tileItemTwo
            // 
            this.tileItemTwo.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(126, 18, 43);
            this.tileItemTwo.AppearanceItem.Normal.Options.UseBackColor = true;
            tileTwoElement.ImageOptions.Image = global::DrameTix.Properties.Resources.RenewalsTileImage;
            tileTwoElement.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomLeft;
            tileTwoElement.Text = StringTable.GetString2(195428);
            this.tileItemTwo.Elements.Add(tileTwoElement);
            this.tileItemTwo.Id = 27;
            this.tileItemTwo.Name = StringTable.GetString2(195381);
            this.tileItemTwo.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.OpenUpcomingRenewals);
            // 
            // tileInstallsTotal
            // 
            this.tileInstallsTotal.AppearanceItem.Normal.BackColor = System.Drawing.Color.DarkOrange;
            this.tileInstallsTotal.AppearanceItem.Normal.Options.UseBackColor = true;
            installsTotalElement.ImageOptions.Image = global::DrameTix.Properties.Resources.InstallsTileImage;
            installsTotalElement.Text = StringTable.GetString2(194753);
            this.tileInstallsTotal.Elements.Add(installsTotalElement);
            this.tileInstallsTotal.Id = 34;
            this.tileInstallsTotal.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileInstallsTotal.Name = StringTable.GetString2(194684);
            this.tileInstallsTotal.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.OpenRenewalsOverview);
            // 
            // tileGroupThree
            // 
            this.tileGroupThree.Items.Add(this.tileActivatedOrders);
            this.tileGroupThree.Items.Add(this.tileProductCount);
            this.tileGroupThree.Items.Add(this.tileWindowsCount);
            this.tileGroupThree.Name = StringTable.GetString2(194631);
            // 
            // tileActivatedOrders
            // 
            activatedOrdersElement.ImageOptions.Image = global::DrameTix.Properties.Resources.OrdersTileImage;
            activatedOrdersElement.Text = StringTable.GetString2(194563);
            this.tileActivatedOrders.Elements.Add(activatedOrdersElement);
            this.tileActivatedOrders.Id = 47;
            this.tileActivatedOrders.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileActivatedOrders.Name = StringTable.GetString2(194992);
            // 
            // tileProductCount
            // 
            this.tileProductCount.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(209, 159, 4);
            this.tileProductCount.AppearanceItem.Normal.Options.UseBackColor = true;
            productCountElement.ImageOptions.Image = global::DrameTix.Properties.Resources.ProductsTileImage;
            productCountElement.Text = StringTable.GetString2(193326);
            this.tileProductCount.Elements.Add(productCountElement);
            this.tileProductCount.Id = 48;
            this.tileProductCount.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileProductCount.Name = StringTable.GetString2(138749);
            // 
            // tileWindowsCount
            // 
            this.tileWindowsCount.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(102, 82, 162);
            this.tileWindowsCount.AppearanceItem.Normal.Options.UseBackColor = true;
            windowsCountElement.ImageOptions.Image = global::DrameTix.Properties.Resources.WindowsTileImage;
            windowsCountElement.Text = StringTable.GetString2(138691);
            this.tileWindowsCount.Elements.Add(windowsCountElement);
            this.tileWindowsCount.Id = 49;
            this.tileWindowsCount.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.tileWindowsCount.Name = StringTable.GetString2(138618);
            // 
            // tilesGroup
            // 
            this.tilesGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.tilesGroup.GroupBordersVisible = false;
            this.tilesGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.tileControlItem });
            this.tilesGroup.Name = StringTable.GetString2(169965);
            this.tilesGroup.Size = new System.Drawing.Size(1200, 594);
            this.tilesGroup.TextVisible = false;
            // 
            // tileControlItem
            // 
            this.tileControlItem.Control = this.tileControl;
            this.tileControlItem.Location = new System.Drawing.Point(0, 0);
            this.tileControlItem.Name = StringTable.GetString2(138598);
            this.tileControlItem.Size = new System.Drawing.Size(1180, 574);
            this.tileControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.tileControlItem.TextVisible = false;
            // 
            // actionTileGroup
            // 
            this.actionTileGroup.Items.Add(this.actionTileOne);
            this.actionTileGroup.Items.Add(this.actionTileTwo);
            this.actionTileGroup.Items.Add(this.actionTileThree);
            this.actionTileGroup.Items.Add(this.actionTileFour);
            this.actionTileGroup.Name = StringTable.GetString2(138547);
            this.actionTileGroup.Text = StringTable.GetString2(137963);
            // 
            // actionTileOne
            // 
            actionOneElement.Text = StringTable.GetString2(137881);
            this.actionTileOne.Elements.Add(actionOneElement);
            this.actionTileOne.Id = 41;
            this.actionTileOne.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.actionTileOne.Name = StringTable.GetString2(137813);
            // 
            // actionTileTwo
            // 
            this.actionTileTwo.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(102, 82, 162);
            this.actionTileTwo.AppearanceItem.Normal.Options.UseBackColor = true;
            actionTwoElement.Text = StringTable.GetString2(138213);
            this.actionTileTwo.Elements.Add(actionTwoElement);
            this.actionTileTwo.Id = 42;
            this.actionTileTwo.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.actionTileTwo.Name = StringTable.GetString2(138105);
            // 
            // actionTileThree
            // 
            this.actionTileThree.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(68, 75, 95);
            this.actionTileThree.AppearanceItem.Normal.Options.UseBackColor = true;
            actionThreeElement.Text = StringTable.GetString2(137490);
            this.actionTileThree.Elements.Add(actionThreeElement);
            this.actionTileThree.Id = 43;
            this.actionTileThree.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.actionTileThree.Name = StringTable.GetString2(136750);
            // 
            // actionTileFour
            // 
            this.actionTileFour.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(126, 18, 43);
            this.actionTileFour.AppearanceItem.Normal.Options.UseBackColor = true;
            actionFourElement.Text = StringTable.GetString2(137128);
            this.actionTileFour.Elements.Add(actionFourElement);
            this.actionTileFour.Id = 44;
            this.actionTileFour.ItemSize = DevExpress.XtraEditors.TileItemSize.Medium;
            this.actionTileFour.Name = StringTable.GetString2(137017);
            // 
            // printingSystem
            // 
            this.printingSystem.Links.AddRange(new object[] { this.printLink });
            // 
            // printLink
            // 
            this.printLink.Component = this.pageGridControl;
            this.printLink.PrintingSystemBase = this.printingSystem;
            // 
            // toolTipController
            // 
            this.toolTipController.AllowHtmlText = true;
            this.toolTipController.Appearance.BackColor = System.Drawing.Color.DimGray;
            this.toolTipController.Appearance.ForeColor = System.Drawing.Color.White;
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.AppearanceTitle.BackColor = System.Drawing.Color.DimGray;
            this.toolTipController.AppearanceTitle.ForeColor = System.Drawing.Color.White;
            this.toolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.Rounded = true;
            this.toolTipController.ShowBeak = true;
            this.toolTipController.ToolTipStyle = DevExpress.Utils.ToolTipStyle.Windows7;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // analyticsLayout
            // 
            this.analyticsLayout.BackColor = System.Drawing.Color.Transparent;
            this.analyticsLayout.Controls.Add(this.periodCombo);
            this.analyticsLayout.Controls.Add(this.infoButton);
            this.analyticsLayout.Controls.Add(this.ProductFilter);
            this.analyticsLayout.Controls.Add(this.ResultTabs);
            this.analyticsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analyticsLayout.Location = new System.Drawing.Point(0, 0);
            this.analyticsLayout.Name = StringTable.GetString2(136253);
            this.analyticsLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2574, 541, 516, 503);
            this.analyticsLayout.Root = this.analyticsGroup;
            this.analyticsLayout.Size = new System.Drawing.Size(1200, 593);
            this.analyticsLayout.TabIndex = 6;
            this.analyticsLayout.Text = StringTable.GetString2(169514);
            // 
            // periodCombo
            // 
            this.periodCombo.Location = new System.Drawing.Point(484, 12);
            this.periodCombo.Name = StringTable.GetString2(169497);
            this.periodCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.periodCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.periodCombo.Size = new System.Drawing.Size(106, 20);
            this.periodCombo.StyleController = this.analyticsLayout;
            this.periodCombo.TabIndex = 35;
            // 
            // ProductFilter
            // 
            this.ProductFilter.EditValue = "";
            this.ProductFilter.Location = new System.Drawing.Point(107, 12);
            this.ProductFilter.Name = StringTable.GetString2(169479);
            this.ProductFilter.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.ProductFilter.Properties.AllowMultiSelect = true;
            this.ProductFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ProductFilter.Properties.SeparatorChar = ';';
            this.ProductFilter.Size = new System.Drawing.Size(268, 20);
            this.ProductFilter.StyleController = this.analyticsLayout;
            this.ProductFilter.TabIndex = 34;
            // 
            // analyticsGroup
            // 
            this.analyticsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.analyticsGroup.GroupBordersVisible = false;
            this.analyticsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.resultTabsItem, this.filterSpace, this.productFilterItem, this.periodComboItem, this.infoButtonItem, this.rightSpace, this.bottomSpace });
            this.analyticsGroup.Name = StringTable.GetString2(169965);
            this.analyticsGroup.Size = new System.Drawing.Size(1200, 593);
            this.analyticsGroup.TextVisible = false;
            // 
            // resultTabsItem
            // 
            this.resultTabsItem.Control = this.ResultTabs;
            this.resultTabsItem.Location = new System.Drawing.Point(0, 34);
            this.resultTabsItem.Name = StringTable.GetString2(169934);
            this.resultTabsItem.Size = new System.Drawing.Size(1180, 539);
            this.resultTabsItem.TextSize = new System.Drawing.Size(0, 0);
            this.resultTabsItem.TextVisible = false;
            // 
            // filterSpace
            // 
            this.filterSpace.AllowHotTrack = false;
            this.filterSpace.Location = new System.Drawing.Point(367, 0);
            this.filterSpace.Name = StringTable.GetString2(169004);
            this.filterSpace.Size = new System.Drawing.Size(10, 24);
            this.filterSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // productFilterItem
            // 
            this.productFilterItem.Control = this.ProductFilter;
            this.productFilterItem.Location = new System.Drawing.Point(0, 0);
            this.productFilterItem.Name = StringTable.GetString2(168975);
            this.productFilterItem.Size = new System.Drawing.Size(367, 24);
            this.productFilterItem.Text = StringTable.GetString2(169428);
            this.productFilterItem.TextSize = new System.Drawing.Size(83, 13);
            // 
            // periodComboItem
            // 
            this.periodComboItem.Control = this.periodCombo;
            this.periodComboItem.Location = new System.Drawing.Point(377, 0);
            this.periodComboItem.Name = StringTable.GetString2(168567);
            this.periodComboItem.Size = new System.Drawing.Size(205, 24);
            this.periodComboItem.Text = StringTable.GetString2(168494);
            this.periodComboItem.TextSize = new System.Drawing.Size(83, 13);
            // 
            // infoButton
            // 
            this.infoButton.Location = new System.Drawing.Point(0, 0);
            this.infoButton.Name = StringTable.GetString2(168959);
            this.infoButton.Size = new System.Drawing.Size(100, 22);
            this.infoButton.StyleController = this.analyticsLayout;
            this.infoButton.TabIndex = 36;
            this.infoButton.Text = StringTable.GetString2(168924);
            this.infoButton.Click += new System.EventHandler(this.ShowInfoDialog);
            // 
            // infoButtonItem
            // 
            this.infoButtonItem.Control = this.infoButton;
            this.infoButtonItem.Location = new System.Drawing.Point(582, 0);
            this.infoButtonItem.Name = StringTable.GetString2(168895);
            this.infoButtonItem.Size = new System.Drawing.Size(110, 24);
            this.infoButtonItem.TextVisible = false;
            this.infoButtonItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // rightSpace
            // 
            this.rightSpace.AllowHotTrack = false;
            this.rightSpace.Location = new System.Drawing.Point(832, 0);
            this.rightSpace.Name = StringTable.GetString2(168839);
            this.rightSpace.Size = new System.Drawing.Size(348, 24);
            this.rightSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bottomSpace
            // 
            this.bottomSpace.AllowHotTrack = false;
            this.bottomSpace.Location = new System.Drawing.Point(0, 24);
            this.bottomSpace.Name = StringTable.GetString2(168803);
            this.bottomSpace.Size = new System.Drawing.Size(1180, 10);
            this.bottomSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tileItemSix
            // 
            this.tileItemSix.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(126, 18, 43);
            this.tileItemSix.AppearanceItem.Normal.Options.UseBackColor = true;
            tileSixElement.ImageOptions.Image = global::DrameTix.Properties.Resources.AlertTileImage;
            tileSixElement.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomRight;
            tileSixElement.Text = StringTable.GetString2(168051);
            this.tileItemSix.Elements.Add(tileSixElement);
            this.tileItemSix.Id = 27;
            this.tileItemSix.Name = StringTable.GetString2(168022);
            // 
            // tileItemSeven
            // 
            this.tileItemSeven.AppearanceItem.Normal.BackColor = System.Drawing.Color.FromArgb(126, 18, 43);
            this.tileItemSeven.AppearanceItem.Normal.Options.UseBackColor = true;
            tileSevenElement.ImageOptions.Image = global::DrameTix.Properties.Resources.AlertTileImage;
            tileSevenElement.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomRight;
            tileSevenElement.Text = StringTable.GetString2(168051);
            this.tileItemSeven.Elements.Add(tileSevenElement);
            this.tileItemSeven.Id = 27;
            this.tileItemSeven.Name = StringTable.GetString2(166454);
            // 
            // analyticsTabs
            // 
            this.analyticsTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analyticsTabs.Location = new System.Drawing.Point(0, 0);
            this.analyticsTabs.Name = StringTable.GetString2(166904);
            this.analyticsTabs.SelectedTabPage = this.filterTabOne;
            this.analyticsTabs.Size = new System.Drawing.Size(1202, 637);
            this.analyticsTabs.TabIndex = 7;
            this.analyticsTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.filterTabOne,
            this.filterTabTwo,
            this.actionsTab});
            this.analyticsTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
            // 
            // filterTabOne
            // 
            this.filterTabOne.Controls.Add(this.tilesLayout);
            this.filterTabOne.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(166888))));
            this.filterTabOne.Name = StringTable.GetString2(166839);
            this.filterTabOne.Size = new System.Drawing.Size(1200, 593);
            this.filterTabOne.Text = StringTable.GetString2(166803);
            // 
            // filterTabTwo
            // 
            this.filterTabTwo.Controls.Add(this.analyticsLayout);
            this.filterTabTwo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(166790))));
            this.filterTabTwo.Name = StringTable.GetString2(166696);
            this.filterTabTwo.Size = new System.Drawing.Size(1200, 593);
            this.filterTabTwo.Text = StringTable.GetString2(166674);
            // 
            // actionsTab
            // 
            this.actionsTab.Controls.Add(this.actionsLayout);
            this.actionsTab.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(166134))));
            this.actionsTab.Name = StringTable.GetString2(166055);
            this.actionsTab.Size = new System.Drawing.Size(1200, 593);
            this.actionsTab.Text = StringTable.GetString2(166342);
            // 
            // actionsLayout
            // 
            this.actionsLayout.Controls.Add(this.actionsTabs);
            this.actionsLayout.Controls.Add(this.actionFilter);
            this.actionsLayout.Controls.Add(this.VersionCombo);
            this.actionsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionsLayout.Location = new System.Drawing.Point(0, 0);
            this.actionsLayout.Name = StringTable.GetString2(166322);
            this.actionsLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1461, 456, 650, 400);
            this.actionsLayout.Root = this.actionsGroup;
            this.actionsLayout.Size = new System.Drawing.Size(1200, 593);
            this.actionsLayout.TabIndex = 13;
            this.actionsLayout.Text = StringTable.GetString2(166219);
            // 
            // actionsTabs
            // 
            this.actionsTabs.Location = new System.Drawing.Point(12, 46);
            this.actionsTabs.Name = StringTable.GetString2(166184);
            this.actionsTabs.SelectedTabPage = this.actionChartsTab;
            this.actionsTabs.Size = new System.Drawing.Size(1176, 535);
            this.actionsTabs.TabIndex = 14;
            this.actionsTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.actionChartsTab,
            this.actionDetailsTab});
            // 
            // actionChartsTab
            // 
            this.actionChartsTab.Controls.Add(this.actionChartsLayout);
            this.actionChartsTab.Name = StringTable.GetString2(166168);
            this.actionChartsTab.Size = new System.Drawing.Size(1174, 510);
            this.actionChartsTab.Text = StringTable.GetString2(165623);
            // 
            // actionChartsLayout
            // 
            this.actionChartsLayout.Controls.Add(this.actionTileControl);
            this.actionChartsLayout.Controls.Add(this.actionChartTwo);
            this.actionChartsLayout.Controls.Add(this.actionChartOne);
            this.actionChartsLayout.Controls.Add(this.actionChartThree);
            this.actionChartsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionChartsLayout.Location = new System.Drawing.Point(0, 0);
            this.actionChartsLayout.Name = StringTable.GetString2(165449);
            this.actionChartsLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1448, 443, 650, 400);
            this.actionChartsLayout.Root = this.actionChartsGroup;
            this.actionChartsLayout.Size = new System.Drawing.Size(1174, 510);
            this.actionChartsLayout.TabIndex = 1;
            this.actionChartsLayout.Text = StringTable.GetString2(166219);
            // 
            // actionTileControl
            // 
            this.actionTileControl.Groups.Add(this.actionTileGroup);
            this.actionTileControl.Location = new System.Drawing.Point(12, 12);
            this.actionTileControl.Name = StringTable.GetString2(164670);
            this.actionTileControl.Size = new System.Drawing.Size(1150, 237);
            this.actionTileControl.TabIndex = 0;
            this.actionTileControl.Text = StringTable.GetString2(164616);
            // 
            // actionChartTwo
            // 
            this.actionChartTwo.Legend.LegendID = -1;
            this.actionChartTwo.Location = new System.Drawing.Point(396, 253);
            this.actionChartTwo.Name = StringTable.GetString2(171420);
            this.actionChartTwo.Size = new System.Drawing.Size(381, 245);
            this.actionChartTwo.TabIndex = 10;
            // 
            // actionChartOne
            // 
            this.actionChartOne.Legend.LegendID = -1;
            this.actionChartOne.Location = new System.Drawing.Point(781, 253);
            this.actionChartOne.Name = StringTable.GetString2(171380);
            this.actionChartOne.Size = new System.Drawing.Size(381, 245);
            this.actionChartOne.TabIndex = 11;
            // 
            // actionChartThree
            // 
            this.actionChartThree.Legend.LegendID = -1;
            this.actionChartThree.Location = new System.Drawing.Point(12, 253);
            this.actionChartThree.Name = StringTable.GetString2(169548);
            this.actionChartThree.Size = new System.Drawing.Size(380, 245);
            this.actionChartThree.TabIndex = 9;
            // 
            // actionChartsGroup
            // 
            this.actionChartsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.actionChartsGroup.GroupBordersVisible = false;
            this.actionChartsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.actionTileItem, this.actionChartTwoItem, this.actionChartOneItem, this.actionChartThreeItem });
            this.actionChartsGroup.Name = StringTable.GetString2(169965);
            this.actionChartsGroup.Size = new System.Drawing.Size(1174, 510);
            this.actionChartsGroup.TextVisible = false;
            // 
            // actionTileItem
            // 
            this.actionTileItem.Control = this.actionTileControl;
            this.actionTileItem.CustomizationFormText = StringTable.GetString2(183035);
            this.actionTileItem.Location = new System.Drawing.Point(0, 0);
            this.actionTileItem.Name = StringTable.GetString2(183035);
            this.actionTileItem.Size = new System.Drawing.Size(1154, 241);
            this.actionTileItem.TextSize = new System.Drawing.Size(0, 0);
            this.actionTileItem.TextVisible = false;
            // 
            // actionChartTwoItem
            // 
            this.actionChartTwoItem.Control = this.actionChartTwo;
            this.actionChartTwoItem.CustomizationFormText = StringTable.GetString2(184094);
            this.actionChartTwoItem.Location = new System.Drawing.Point(384, 241);
            this.actionChartTwoItem.Name = StringTable.GetString2(187732);
            this.actionChartTwoItem.Size = new System.Drawing.Size(385, 249);
            this.actionChartTwoItem.Text = StringTable.GetString2(187049);
            this.actionChartTwoItem.TextSize = new System.Drawing.Size(0, 0);
            this.actionChartTwoItem.TextVisible = false;
            // 
            // actionChartOneItem
            // 
            this.actionChartOneItem.Control = this.actionChartOne;
            this.actionChartOneItem.CustomizationFormText = StringTable.GetString2(180483);
            this.actionChartOneItem.Location = new System.Drawing.Point(769, 241);
            this.actionChartOneItem.Name = StringTable.GetString2(188297);
            this.actionChartOneItem.Size = new System.Drawing.Size(385, 249);
            this.actionChartOneItem.Text = StringTable.GetString2(187544);
            this.actionChartOneItem.TextSize = new System.Drawing.Size(0, 0);
            this.actionChartOneItem.TextVisible = false;
            // 
            // actionChartThreeItem
            // 
            this.actionChartThreeItem.Control = this.actionChartThree;
            this.actionChartThreeItem.CustomizationFormText = StringTable.GetString2(184175);
            this.actionChartThreeItem.Location = new System.Drawing.Point(0, 241);
            this.actionChartThreeItem.Name = StringTable.GetString2(188089);
            this.actionChartThreeItem.Size = new System.Drawing.Size(384, 249);
            this.actionChartThreeItem.Text = StringTable.GetString2(187906);
            this.actionChartThreeItem.TextSize = new System.Drawing.Size(0, 0);
            this.actionChartThreeItem.TextVisible = false;
            // 
            // actionDetailsTab
            // 
            this.actionDetailsTab.Controls.Add(this.periodRadioGroup);
            this.actionDetailsTab.Controls.Add(this.detailGrid);
            this.actionDetailsTab.Name = StringTable.GetString2(188355);
            this.actionDetailsTab.Size = new System.Drawing.Size(1174, 510);
            this.actionDetailsTab.Text = StringTable.GetString2(176804);
            // 
            // periodRadioGroup
            // 
            this.periodRadioGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.periodRadioGroup.Location = new System.Drawing.Point(0, 0);
            this.periodRadioGroup.Name = StringTable.GetString2(183004);
            this.periodRadioGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Center;
            this.periodRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(182939), true, StringTable.GetString2(182895)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(182868), true, StringTable.GetString2(182746)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(182730), true, StringTable.GetString2(182680)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, StringTable.GetString2(182625), true, StringTable.GetString2(180643))});
            this.periodRadioGroup.Size = new System.Drawing.Size(1174, 34);
            this.periodRadioGroup.TabIndex = 16;
            this.periodRadioGroup.SelectedIndexChanged += new System.EventHandler(this.OnRefreshClick2);
            // 
            // detailGrid
            // 
            this.detailGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailGrid.Location = new System.Drawing.Point(0, 40);
            this.detailGrid.MainView = this.DetailGrid;
            this.detailGrid.Name = StringTable.GetString2(187476);
            this.detailGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.detailDateEditor });
            this.detailGrid.Size = new System.Drawing.Size(1174, 470);
            this.detailGrid.TabIndex = 15;
            this.detailGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.DetailGrid });
            // 
            // DetailGrid
            // 
            this.DetailGrid.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.DetailGrid.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.DetailGrid.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.White;
            this.DetailGrid.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.DetailGrid.Appearance.FocusedRow.Options.UseBackColor = true;
            this.DetailGrid.Appearance.FocusedRow.Options.UseForeColor = true;
            this.DetailGrid.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.DetailGrid.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.DetailGrid.Appearance.SelectedRow.Options.UseBackColor = true;
            this.DetailGrid.GridControl = this.detailGrid;
            this.DetailGrid.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, StringTable.GetString2(180603), null, StringTable.GetString2(180597))});
            this.DetailGrid.Name = StringTable.GetString2(180559);
            this.DetailGrid.OptionsFind.AlwaysVisible = true;
            this.DetailGrid.OptionsView.ColumnAutoWidth = false;
            this.DetailGrid.OptionsView.ShowAutoFilterRow = true;
            this.DetailGrid.OptionsView.ShowFooter = true;
            // 
            // detailDateEditor
            // 
            this.detailDateEditor.AutoHeight = false;
            this.detailDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.detailDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.detailDateEditor.DisplayFormat.FormatString = StringTable.GetString2(172601);
            this.detailDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.detailDateEditor.EditFormat.FormatString = StringTable.GetString2(172601);
            this.detailDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.detailDateEditor.Mask.UseMaskAsDisplayFormat = true;
            this.detailDateEditor.MaskSettings.Set(StringTable.GetString2(187414), StringTable.GetString2(172601));
            this.detailDateEditor.Name = StringTable.GetString2(187865);
            // 
            // actionFilter
            // 
            this.actionFilter.Location = new System.Drawing.Point(361, 12);
            this.actionFilter.Name = StringTable.GetString2(186935);
            this.actionFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.actionFilter.Size = new System.Drawing.Size(359, 20);
            this.actionFilter.StyleController = this.actionsLayout;
            this.actionFilter.TabIndex = 13;
            // 
            // VersionCombo
            // 
            this.VersionCombo.Location = new System.Drawing.Point(78, 12);
            this.VersionCombo.Name = StringTable.GetString2(256455);
            this.VersionCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.VersionCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.VersionCombo.Size = new System.Drawing.Size(203, 20);
            this.VersionCombo.StyleController = this.actionsLayout;
            this.VersionCombo.TabIndex = 12;
            // 
            // actionsGroup
            // 
            this.actionsGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.actionsGroup.GroupBordersVisible = false;
            this.actionsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.versionComboItem, this.actionFilterItem, this.actionsRightSpace, this.actionsTabsItem, this.actionsBottomSpace, this.actionsMiddleSpace });
            this.actionsGroup.Name = StringTable.GetString2(169965);
            this.actionsGroup.Size = new System.Drawing.Size(1200, 593);
            this.actionsGroup.TextVisible = false;
            // 
            // versionComboItem
            // 
            this.versionComboItem.Control = this.VersionCombo;
            this.versionComboItem.Location = new System.Drawing.Point(0, 0);
            this.versionComboItem.Name = StringTable.GetString2(254063);
            this.versionComboItem.Size = new System.Drawing.Size(273, 24);
            this.versionComboItem.Text = StringTable.GetString2(231205);
            this.versionComboItem.TextSize = new System.Drawing.Size(54, 13);
            // 
            // actionFilterItem
            // 
            this.actionFilterItem.Control = this.actionFilter;
            this.actionFilterItem.Location = new System.Drawing.Point(283, 0);
            this.actionFilterItem.Name = StringTable.GetString2(260805);
            this.actionFilterItem.Size = new System.Drawing.Size(429, 24);
            this.actionFilterItem.Text = StringTable.GetString2(260746);
            this.actionFilterItem.TextSize = new System.Drawing.Size(54, 13);
            // 
            // actionsRightSpace
            // 
            this.actionsRightSpace.AllowHotTrack = false;
            this.actionsRightSpace.Location = new System.Drawing.Point(712, 0);
            this.actionsRightSpace.Name = StringTable.GetString2(258929);
            this.actionsRightSpace.Size = new System.Drawing.Size(468, 24);
            this.actionsRightSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // actionsTabsItem
            // 
            this.actionsTabsItem.Control = this.actionsTabs;
            this.actionsTabsItem.Location = new System.Drawing.Point(0, 34);
            this.actionsTabsItem.Name = StringTable.GetString2(258879);
            this.actionsTabsItem.Size = new System.Drawing.Size(1180, 539);
            this.actionsTabsItem.TextSize = new System.Drawing.Size(0, 0);
            this.actionsTabsItem.TextVisible = false;
            // 
            // actionsBottomSpace
            // 
            this.actionsBottomSpace.AllowHotTrack = false;
            this.actionsBottomSpace.Location = new System.Drawing.Point(0, 24);
            this.actionsBottomSpace.Name = StringTable.GetString2(200047);
            this.actionsBottomSpace.Size = new System.Drawing.Size(1180, 10);
            this.actionsBottomSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // actionsMiddleSpace
            // 
            this.actionsMiddleSpace.AllowHotTrack = false;
            this.actionsMiddleSpace.Location = new System.Drawing.Point(273, 0);
            this.actionsMiddleSpace.Name = StringTable.GetString2(199960);
            this.actionsMiddleSpace.Size = new System.Drawing.Size(10, 24);
            this.actionsMiddleSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // unusedSpace
            // 
            this.unusedSpace.AllowHotTrack = false;
            this.unusedSpace.Location = new System.Drawing.Point(470, 0);
            this.unusedSpace.Name = StringTable.GetString2(199302);
            this.unusedSpace.Size = new System.Drawing.Size(710, 24);
            this.unusedSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AnalyticsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1202, 637);
            this.Controls.Add(this.analyticsTabs);
            this.Name = StringTable.GetString2(199226);
            this.Text = StringTable.GetString2(199226);
            this.Load += new System.EventHandler(this.OnLoadAnalytics);
            this.Activated += new System.EventHandler(this.HandleFormActivated);
            ((System.ComponentModel.ISupportInitialize)(this.MainLayout)).EndInit();
            this.MainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomInLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomOutLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownOpenLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomInLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomOutLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomOutLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(breakdownTemplateView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BreakdownChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomInLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendOpenLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageOpenLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productLinkTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondarySeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondarySeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryTemplateView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecondaryChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(usageDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(usageSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(usageSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(usageTemplateView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsageChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productLinkTwoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageOpenLinkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomInItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primaryZoomOutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendLinkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendOpenLinkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomOutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondaryZoomInItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownLinkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownOpenLinkItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomOutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownZoomInItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultTabs)).EndInit();
            this.ResultTabs.ResumeLayout(false);
            this.installsTab.ResumeLayout(false);
            this.filterTabThree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterLayout)).EndInit();
            this.filterLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filterChartRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activationChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterChartRightItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterSpacer)).EndInit();
            this.usageTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.usageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usageView)).EndInit();
            this.lastAccessTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessLayout)).EndInit();
            this.lastAccessLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lastAccessDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lastAccessTemplateView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartTemplateView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastAccessChartItem)).EndInit();
            this.summaryTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.summaryLayout)).EndInit();
            this.summaryLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallsChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installsChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartTwoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summaryChartThreeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summarySplitterMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summarySplitterTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.summarySplitterBottom)).EndInit();
            this.trendsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trendsLayout)).EndInit();
            this.trendsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LicensesChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensesChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trendsSplitter)).EndInit();
            this.regionsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.regionsLayout)).EndInit();
            this.regionsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsChartTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editionChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editionChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsChartTwoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productChartItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsSplitterVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regionsSplitterHorizontal)).EndInit();
            this.detailsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayout)).EndInit();
            this.detailsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageGridItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakdownChartItemTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tilesLayout)).EndInit();
            this.tilesLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tilesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsLayout)).EndInit();
            this.analyticsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.periodCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProductFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultTabsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodComboItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.analyticsTabs)).EndInit();
            this.analyticsTabs.ResumeLayout(false);
            this.filterTabOne.ResumeLayout(false);
            this.filterTabTwo.ResumeLayout(false);
            this.actionsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionsLayout)).EndInit();
            this.actionsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionsTabs)).EndInit();
            this.actionsTabs.ResumeLayout(false);
            this.actionChartsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionChartsLayout)).EndInit();
            this.actionChartsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.actionChartTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionTileItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartTwoItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartOneItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionChartThreeItem)).EndInit();
            this.actionDetailsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.periodRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VersionCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.versionComboItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionFilterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsRightSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsTabsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsBottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsMiddleSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unusedSpace)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

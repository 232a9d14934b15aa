/*
 * Sets up a DevExpress search window whose dock panels hold result grids and whose layout holds
 * the filter editors, each paired with a Like/Equal match-type combo. The constructor styles the
 * main grid, fills every match combo and selects the choice stored in application settings, wires
 * a BackgroundWorker's work, progress and completion handlers, and hides the grid and progress
 * layout items until they are needed. Hovering a dock panel raises the shared ToolTipController's
 * event, which BuildToolTip answers from the stored filter strings. SetFieldsEnabled switches the
 * text and lookup editors on or off as a group, and OpenHelpLink opens the help page through the
 * shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using QlmUIUtils;
using QlmServerUtils;


namespace QlmWeb
{
    public partial class GlobalSearchFrm : XtraForm
    {
        /// <summary>
        /// Passed as the source name to every event-log call in this form so entries can be traced
        /// to it.
        /// </summary>
        const string THIS_FILE = "GlobalSearchFrm";

        // Data connection
        QlmDataConnection dataConnection;

        QlmServerUtils.IsQueriesMgr queriesManager;

        /// <summary>
        /// Created with the form, unlike the data connection, which arrives through the
        /// constructor.
        /// </summary>
        QlmLicenseModelMgr licenseModelManager = new QlmLicenseModelMgr();

        bool isSearching;
        double progressValue;

        string statusText = string.Empty;

        DataSet primaryResults;
        DataSet licenseResults;
        DataSet detailData;

        Type columnValueType;
        string hintText = string.Empty;

        /// <summary>
        /// The filter strings feed BuildToolTip: each panel's tooltip shows only when its governing
        /// string is non-empty.
        /// </summary>
        string nameFilter;
        string codeFilter;
        string emailFilter;
        string companyFilter;
        string licenseFilter;
        string keywordFilter;

        List<MiniLicenseInfo> licenseInfos = new List<MiniLicenseInfo>();

        /// <summary>
        /// Created at field initialization, but its handlers and its progress and cancellation
        /// options are set only in the constructor.
        /// </summary>
        BackgroundWorker backgroundWorker = new BackgroundWorker();

        private IContainer components;
        private ToolTipController toolTipController;
        private GalleryDropDown galleryDropDown;
        private DockManager dockManager;
        private DockPanel mainDockPanel;
        private ControlContainer mainContainer;
        private GridControl mainGrid;
        private GridView mainGridView;
        private DockPanel filterDockPanel;
        private ControlContainer filterContainer;
        private GridControl filterGrid;
        private GridView filterGridView;
        private GridColumn nameColumn;
        private GridColumn codeColumn;
        private GridColumn typeColumn;
        private GridColumn statusColumn;
        private GridColumn dateColumn;
        private GridColumn ownerColumn;
        private RepositoryItemPopupContainerEdit popupContainerRepositoryItem;
        private RepositoryItemComboBox repositoryItemCombo;
        private DockPanel topDockPanel;
        private ControlContainer resultContainer;
        private LayoutControl layoutControl;
        private ProgressBarControl progressBar;
        private SimpleButton searchButton;
        private LabelControl statusLabel;
        private TextEdit companyEdit;
        private CheckEdit enableNameFilter;
        private CheckEdit enableCodeFilter;
        private TextEdit fullNameEdit;
        private TextEdit computerNameEdit;
        private CheckEdit enableSerialFilter;
        private TextEdit companyEdit2;
        private CheckEdit companyCheck;
        private TextEdit installIdEdit;
        private CheckEdit installIdCheck;
        private GridLookUpEdit customerLookup;
        private GridView lookupGridView;
        private GridColumn lookupNameColumn;
        private GridColumn lookupCodeColumn;
        private GridColumn lookupTypeColumn;
        private GridColumn lookupStatusColumn;
        private TextEdit activationKeyEdit;
        private TextEdit addressEdit;
        private CheckEdit emailCheck;
        private CheckEdit addressCheck;
        private CheckEdit enableProductFilter;
        private LabelControl hintLabel;
        private SimpleButton clearButton;
        private PictureBox logoPictureBox;
        private LayoutControlGroup rootLayoutGroup;
        private LayoutControlItem logoLayoutItem;
        private LayoutControlItem hintLayoutItem;
        private LayoutControlItem clearLayoutItem;
        private LayoutControlItem productCheckLayoutItem;
        private LayoutControlItem customerLookupLayoutItem;
        private LayoutControlItem companyCheckLayoutItem;
        private LayoutControlItem companyEdit2LayoutItem;
        private LayoutControlItem nameFilterLayoutItem;
        private LayoutControlItem companyEditLayoutItem;
        private LayoutControlItem gridLayoutItem;
        private LayoutControlItem addressCheckLayoutItem;
        private LayoutControlItem addressEditLayoutItem;
        private LayoutControlItem statusLayoutItem;
        private LayoutControlItem progressLayoutItem;
        private LayoutControlItem codeFilterLayoutItem;
        private LayoutControlItem fullNameLayoutItem;
        private LayoutControlItem emailCheckLayoutItem;
        private LayoutControlItem activationKeyLayoutItem;
        private LayoutControlItem serialFilterLayoutItem;
        private LayoutControlItem computerNameLayoutItem;
        private LayoutControlItem installIdCheckLayoutItem;
        private LayoutControlItem installIdLayoutItem;
        private DockPanel leftDockPanel;
        private DockPanel rightDockPanel;
        private ControlContainer rightContainer;
        private DockPanel bottomDockPanel;
        private DockPanel hintDockPanel;
        private ControlContainer hintContainer;
        private GridControl hintGrid;
        private GridView hintGridView;
        private GridView detailGridView;
        private GridControl detailGrid;
        private GridView detailGridViewMain;
        private HyperLinkEdit websiteLink;
        private HyperLinkEdit supportLink;
        private LayoutControlItem supportLinkLayoutItem;
        private LayoutControlItem websiteLinkLayoutItem;
        private TextEdit noteEdit;
        private CheckEdit noteCheck;
        private TextEdit commentEdit;
        private CheckEdit urlCheck;
        private LayoutControlItem urlCheckLayoutItem;
        private LayoutControlItem commentLayoutItem;
        private LayoutControlItem noteCheckLayoutItem;
        private LayoutControlItem noteLayoutItem;
        private LayoutControlItem ownerMatchLayoutItem;
        private ComboBoxEdit nameMatchCombo;
        private ComboBoxEdit commentMatchCombo;
        private ComboBoxEdit emailMatchCombo;
        private ComboBoxEdit addressMatchCombo;
        private ComboBoxEdit keywordMatchCombo;
        private ComboBoxEdit noteMatchCombo;
        private ComboBoxEdit keywordMatchCombo2;
        private ComboBoxEdit tagMatchCombo;
        private ComboBoxEdit companyMatchCombo;
        private ComboBoxEdit ownerMatchCombo;
        private LayoutControlItem companyMatchLayoutItem;
        private LayoutControlItem tagMatchLayoutItem;
        private LayoutControlItem keywordMatch2LayoutItem;
        private LayoutControlItem commentMatchLayoutItem;
        private LayoutControlItem keywordMatchLayoutItem;
        private LayoutControlItem addressMatchLayoutItem;
        private LayoutControlItem emailMatchLayoutItem;
        private LayoutControlItem noteMatchLayoutItem;
        private LayoutControlItem nameMatchLayoutItem;
        private LayoutControlItem extraLayoutItem;

        public GlobalSearchFrm(QlmDataConnection dataConnection)
        {
            // Runs outside the try block, so a designer failure propagates to the caller, while
            // anything after it is only logged.
            InitializeComponent();

            try
            {

                // The numeric arguments on these log calls differ per call and are passed through
                // as given.
                PelreBex.TelroNex.m_evtLog.WriteInformation("GlobalSearchFrm: initializing", 15, THIS_FILE);

                mainGridView.Appearance.SelectedRow.BackColor = Color.LightBlue;
                mainGridView.Appearance.SelectedRow.ForeColor = Color.Black;
                // Giving HideSelectionRow the same colors as SelectedRow keeps selected rows
                // looking identical when the grid loses focus.
                mainGridView.Appearance.HideSelectionRow.BackColor = Color.LightBlue;
                mainGridView.Appearance.HideSelectionRow.ForeColor = Color.Black;
                mainGridView.Appearance.SelectedRow.Font = new Font("Tahoma", 11F, FontStyle.Bold);
                mainGridView.Appearance.SelectedRow.Options.UseFont = true;
                mainGridView.Appearance.SelectedRow.Options.UseForeColor = true;
                // With the focused-row appearance off, the focused row does not override the bold
                // light-blue selected style, which matters because MultiSelect allows several
                // selected rows at once.
                mainGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
                mainGridView.OptionsView.ColumnAutoWidth = true;
                mainGridView.OptionsBehavior.Editable = false;
                mainGridView.OptionsSelection.MultiSelect = true;

                // Stored before the lookup is bound and the search fields are set up, since those
                // steps read the connection.
                this.dataConnection = dataConnection;

                columnValueType = typeof(DateTime);

                customerLookup.Properties.DataSource = dataConnection;
                // Match combos are filled and their saved choices applied before
                // InitializeSearchFields runs.
                ApplyDefaultMatchTypes();
                InitializeSearchFields();

                // Progress reporting and cancellation must be enabled before RunWorkerAsync, or
                // ReportProgress and CancelAsync throw InvalidOperationException.
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.WorkerSupportsCancellation = true;
                backgroundWorker.DoWork += new DoWorkEventHandler(OnDoWork);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
                backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged_BackgroundWorker);

                // The results grid and progress bar start hidden, so the form first shows only the
                // filter editors.
                gridLayoutItem.Visibility = LayoutVisibility.Never;
                progressLayoutItem.Visibility = LayoutVisibility.Never;

                toolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(BuildToolTip);
                // Assigning the controller to the dock manager makes hovering a dock panel raise
                // GetActiveObjectInfo, which is routed to BuildToolTip.
                dockManager.ToolTipController = toolTipController;

                PelreBex.TelroNex.m_evtLog.WriteInformation("GlobalSearchFrm: initialized", 20, THIS_FILE);
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed, so the form can still be shown with part
                // of its setup skipped.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error in GlobalSearchFrm module, inside GlobalSearchFrm", 25, THIS_FILE);
            }
        }

        #region Tooltips
        /// <summary>
        /// Picks the hovered dock panel and builds a tooltip from the matching filter text; if no
        /// branch sets e.Info it stays unset and no tooltip appears, as for the top, left and
        /// bottom panels.
        /// </summary>
        private void BuildToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == mainDockPanel)
            {
                // Only nameFilter gates this branch: with a name of "Smith" and empty code and
                // email, all three sections still show, two of them blank.
                if (string.IsNullOrEmpty(nameFilter) == false)
                {
                    List<TooltipData> tooltipDatas = new List<TooltipData>();

                    tooltipDatas.Add(new TooltipData("Name", nameFilter));
                    tooltipDatas.Add(new TooltipData("Code", codeFilter));
                    tooltipDatas.Add(new TooltipData("Email", emailFilter));

                    SuperToolTip tip = CreateSuperToolTip(tooltipDatas);

                    e.Info = new ToolTipControlInfo(mainDockPanel, "Result");
                    e.Info.SuperTip = tip;
                }
            }
            else
            {
                if (e.SelectedControl == filterDockPanel)
                {
                    if (string.IsNullOrEmpty(licenseFilter) == false)
                    {
                        List<TooltipData> tooltipDatas = new List<TooltipData>();

                        tooltipDatas.Add(new TooltipData("License", licenseFilter));

                        SuperToolTip tip = CreateSuperToolTip(tooltipDatas);

                        e.Info = new ToolTipControlInfo(filterDockPanel, "Result");
                        e.Info.SuperTip = tip;
                    }
                }
                else if (e.SelectedControl == hintDockPanel)
                {
                    if (string.IsNullOrEmpty(keywordFilter) == false)
                    {
                        List<TooltipData> tooltipDatas = new List<TooltipData>();

                        tooltipDatas.Add(new TooltipData("Keyword", keywordFilter));

                        SuperToolTip tip = CreateSuperToolTip(tooltipDatas);

                        e.Info = new ToolTipControlInfo(hintDockPanel, "Result");
                        e.Info.SuperTip = tip;
                    }
                }
                else if (e.SelectedControl == rightDockPanel)
                {
                    if (string.IsNullOrEmpty(companyFilter) == false)
                    {
                        List<TooltipData> tooltipDatas = new List<TooltipData>();

                        tooltipDatas.Add(new TooltipData("Company", companyFilter));

                        SuperToolTip tip = CreateSuperToolTip(tooltipDatas);

                        e.Info = new ToolTipControlInfo(rightDockPanel, "Result");
                        e.Info.SuperTip = tip;
                    }
                }
            }
        }

        /// <summary>
        /// Each entry adds a bold title, a separator, the filter text and another separator, so two
        /// entries give eight items; an empty list yields a tooltip with no items.
        /// </summary>
        SuperToolTip CreateSuperToolTip(List<TooltipData> tooltipDatas)
        {
            int maxWidthPerLine = 800;

            SuperToolTip stP = new SuperToolTip();
            stP.MaxWidth = maxWidthPerLine;
            ToolTipItem ttItem;

            foreach (TooltipData tooltipData in tooltipDatas)
            {
                ttItem = new ToolTipItem();
                ttItem.Text = tooltipData.Filter;
                // HTML text is allowed, so angle brackets in a filter value are read as markup
                // rather than shown literally.
                ttItem.AllowHtmlText = DefaultBoolean.True;

                // The same 800-pixel limit is set on the tooltip and on each item so long filter
                // text wraps at one width.
                ttItem.MaxWidth = maxWidthPerLine;

                stP.Items.AddTitle("<b>" + tooltipData.Title + "</b>");
                stP.Items.AddSeparator();
                stP.Items.Add(ttItem);
                stP.Items.AddSeparator();
            }

            return stP;

        }

        /// <summary>
        /// Casts the stored integer to MatchType and selects the first item with that value; if
        /// none matches, the current selection is left as it was.
        /// </summary>
        private void PopulateMatchTypes(DevExpress.XtraEditors.ComboBoxEdit mt, int _mt)
        {
            MatchTypeInfo.MatchType matchTypeToSelect = (MatchTypeInfo.MatchType)_mt;

            // The loop casts every item to MatchTypeInfo, so each combo must hold only
            // MatchTypeInfo entries or the cast throws.
            foreach (MatchTypeInfo matchType in mt.Properties.Items)
            {
                if (matchType.MatchTypeValue == matchTypeToSelect)
                {
                    mt.SelectedItem = matchType;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the chosen match type, falling back to Equals when nothing is selected, such as
        /// when a saved setting matched no item.
        /// </summary>
        private MatchTypeInfo.MatchType GetSelectedMatchType(DevExpress.XtraEditors.ComboBoxEdit mt)
        {
            if (mt.SelectedItem != null)
            {
                MatchTypeInfo mti = (MatchTypeInfo)mt.SelectedItem;
                return mti.MatchTypeValue;
            }

            return MatchTypeInfo.MatchType.Equals;
        }
        /// <summary>
        /// Two MatchTypeInfo objects are shared by all ten combos, with Like always first;
        /// selection compares MatchTypeValue rather than object identity, so the sharing does not
        /// affect which item is picked.
        /// </summary>
        private void ApplyDefaultMatchTypes()
        {
            MatchTypeInfo matchType2 = new MatchTypeInfo("Like", MatchTypeInfo.MatchType.Like);
            MatchTypeInfo matchType = new MatchTypeInfo("Equal", MatchTypeInfo.MatchType.Equals);

            ownerMatchCombo.Properties.Items.Add(matchType2);
            ownerMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(ownerMatchCombo, Properties.Settings.Default.OwnerMatchType);

            companyMatchCombo.Properties.Items.Add(matchType2);
            companyMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(companyMatchCombo, Properties.Settings.Default.CompanyMatchType);

            tagMatchCombo.Properties.Items.Add(matchType2);
            tagMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(tagMatchCombo, Properties.Settings.Default.TagMatchType);

            keywordMatchCombo2.Properties.Items.Add(matchType2);
            keywordMatchCombo2.Properties.Items.Add(matchType);
            PopulateMatchTypes(keywordMatchCombo2, Properties.Settings.Default.Keyword2MatchType);

            noteMatchCombo.Properties.Items.Add(matchType2);
            noteMatchCombo.Properties.Items.Add(matchType);
            // The note combo takes its initial value from the SerialMatchType setting.
            PopulateMatchTypes(noteMatchCombo, Properties.Settings.Default.SerialMatchType);

            nameMatchCombo.Properties.Items.Add(matchType2);
            nameMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(nameMatchCombo, Properties.Settings.Default.NameMatchType);

            keywordMatchCombo.Properties.Items.Add(matchType2);
            keywordMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(keywordMatchCombo, Properties.Settings.Default.KeywordMatchType);

            addressMatchCombo.Properties.Items.Add(matchType2);
            addressMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(addressMatchCombo, Properties.Settings.Default.AddressMatchType);

            emailMatchCombo.Properties.Items.Add(matchType2);
            emailMatchCombo.Properties.Items.Add(matchType);
            PopulateMatchTypes(emailMatchCombo, Properties.Settings.Default.EmailMatchType);

            commentMatchCombo.Properties.Items.Add(matchType2);
            commentMatchCombo.Properties.Items.Add(matchType);
            // The comment combo takes its initial value from the CodeMatchType setting.
            PopulateMatchTypes(commentMatchCombo, Properties.Settings.Default.CodeMatchType);
        }

        /// <summary>
        /// Toggles the lookup and the nine text editors together; the check boxes, match combos and
        /// buttons keep their state.
        /// </summary>
        private void SetFieldsEnabled(bool enable)
        {
            customerLookup.Enabled = enable;
            fullNameEdit.Enabled = enable;
            companyEdit.Enabled = enable;
            addressEdit.Enabled = enable;
            activationKeyEdit.Enabled = enable;
            installIdEdit.Enabled = enable;
            companyEdit2.Enabled = enable;
            computerNameEdit.Enabled = enable;
            commentEdit.Enabled = enable;
            noteEdit.Enabled = enable;
        }

        /// <summary>
        /// Opens the help page in the default browser and returns without waiting for it.
        /// </summary>
        private void OpenHelpLink(object sender, EventArgs e)
        {
            // UseShellExecute must be true for a URL to open through the shell; without it
            // Process.Start would try to run the address as an executable and fail.
            Process.Start(new ProcessStartInfo(@"https://docs.vendor.example/GlobalSearch.htm")
            {
                Arguments = "",
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Normal
            });
        }
        #endregion
    }
}

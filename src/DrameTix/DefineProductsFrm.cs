/*
 * Implements a product maintenance form: it lists products in a combo box, lists vendors in a
 * second combo box, and loads the chosen product into the editing controls. The constructor
 * registers LoadProducts on QlmProductMgr's static OnProductsUpdated event and fills two grid
 * editor repositories with fixed enum choices. Setting VendorsMgr rebuilds the vendor list and
 * selects the vendor of the current product. PopulateProducts refills the product combo from the
 * shared product manager, keeping only valid products of the profile's vendor and limited by
 * bestCost, and may prune deleted products. It then reselects an item and calls OnProductCommand,
 * which clears the fields and loads the selected product, so that call must come after the list is
 * rebuilt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using QlmLicenseLib;
using QlmServerUtils;

using Newtonsoft.Json;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraRichEdit.Layout.Engine;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace DrameTix
{
    public partial class DefineProductsFrm : QlmWeb.QlmForm
    {
        #region fields
        private const string webViewVersionNotes = "*** HTML VERSION ***";
        /// <summary>
        /// Not read by any method in this file.
        /// </summary>
        private const string formName = "ProductsFrm";
        /// <summary>
        /// Reset to 0 on each PopulateProducts run, then raised to the highest ID among products
        /// actually added to the combo; for IDs 3, 7 and 5 it ends at 7. Skipped, capped or removed
        /// products never count.
        /// </summary>
        private int largestProdId = 0;
        private string filterText = string.Empty;
        /// <summary>
        /// Public field behind the VendorsMgr property; assigning the field directly bypasses the
        /// setter and so does not reload the vendor combo.
        /// </summary>
        public QlmServerUtils.QlmVendorsMgr vendorsMgr = null;
        private bool adminPage = false;
        private bool latestVersionPage = false;
        private QlmWeb.QlmWebUtils m_webUtils;
        private Bitmap m_downImage = null;
        private Bitmap m_enterpriseOnlyDownImage = null;
        private Type m_variableTab = null;
        private bool downloadChecked = false;
        private bool allowEdit = false;
        private System.Threading.Tasks.Task loadTask = null;
        /// <summary>
        /// When PopulateProducts is called with loadFirstItem false and this is set, its index from
        /// FindProductIndex becomes the combo's selection after the rebuild.
        /// </summary>
        private QlmServerUtils.QlmProduct _origProduct = null;
        /// <summary>
        /// Item cap for the product combo: -1 means no cap. Otherwise a valid product is added only
        /// while the combo holds fewer than this many items; with bestCost 2 and three valid
        /// products, the third is left out.
        /// </summary>
        private int bestCost = -1;
        private bool productPricingVisible = true;
        private bool isDirty;
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.Utils.ToolTipController toolTipController;
        private System.Windows.Forms.TextBox productCodeEdit;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.Label titleLabel;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private System.Windows.Forms.ComboBox vendorComboBox;
        private System.Windows.Forms.Label vendorCaptionLabel;
        private System.Windows.Forms.PictureBox productIconPicture;
        private System.Windows.Forms.Label statusLabel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage generalTab;
        private DevExpress.XtraTab.XtraTabPage licenseTab;
        private DevExpress.XtraTab.XtraTabPage pricingTab;
        private DevExpress.XtraTab.XtraTabPage propertiesTab;
        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.TextEdit nameEdit;
        private DevExpress.XtraEditors.DateEdit releaseDateEdit;
        private DevExpress.XtraEditors.TextEdit versionEdit;
        private DevExpress.XtraEditors.TextEdit buildNumberEdit;
        private DevExpress.XtraGrid.GridControl featureGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView featureMainView;
        private DevExpress.XtraGrid.Columns.GridColumn idColumn;
        private DevExpress.XtraGrid.Columns.GridColumn codeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn versionColumn;
        private DevExpress.XtraEditors.LabelControl infoLabel;
        private DevExpress.XtraEditors.LabelControl nameLabel;
        private DevExpress.XtraEditors.LabelControl versionLabel;
        private DevExpress.XtraEditors.LabelControl noteLabel;
        private DevExpress.XtraEditors.MemoEdit descriptionMemo;
        private DevExpress.XtraEditors.TextEdit priceEdit;
        private DevExpress.XtraEditors.TextEdit currencyEdit;
        private DevExpress.XtraEditors.LabelControl priceCaptionLabel;
        private DevExpress.XtraEditors.SimpleButton editPriceButton;
        private DevExpress.XtraEditors.LabelControl currencyLabel;
        private DevExpress.XtraEditors.LabelControl discountLabel;
        private DevExpress.XtraEditors.SimpleButton discountButton;
        private DevExpress.XtraEditors.CheckEdit enabledCheck;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.GroupControl detailsGroup;
        private DevExpress.XtraEditors.ComboBoxEdit cboxProducts;
        private DevExpress.XtraEditors.TextEdit majorVersionEdit;
        private DevExpress.XtraEditors.TextEdit minorVersionEdit;
        private DevExpress.XtraLayout.LayoutControl mainLayout;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem mainLayoutItem;
        private DevExpress.XtraLayout.SplitterItem mainSplitter;
        private DevExpress.XtraTab.XtraTabPage notesTab;
        private DevExpress.XtraEditors.MemoEdit notesMemo;
        private DevExpress.XtraEditors.LabelControl notesLabel;
        private DevExpress.XtraEditors.PictureEdit propertyPicture1;
        private DevExpress.XtraEditors.PictureEdit propertyPicture2;
        private DevExpress.XtraEditors.PictureEdit propertyPicture3;
        private DevExpress.XtraEditors.PictureEdit propertyPicture4;
        private DevExpress.XtraEditors.PictureEdit propertyPicture5;
        private DevExpress.XtraEditors.PictureEdit propertyPicture6;
        private DevExpress.XtraEditors.PictureEdit propertyPicture7;
        private DevExpress.XtraEditors.PictureEdit propertyPicture8;
        private DevExpress.XtraEditors.PictureEdit propertyPicture9;
        private DevExpress.XtraEditors.PictureEdit propertyPicture10;
        private DevExpress.XtraEditors.GroupControl pricingGroup;
        private DevExpress.XtraEditors.PictureEdit pricePicture;
        private DevExpress.XtraEditors.PictureEdit discountPicture;
        private DevExpress.XtraEditors.TextEdit maskFirstEdit;
        private DevExpress.XtraEditors.TextEdit maskSecondEdit;
        private DevExpress.XtraEditors.CheckEdit maskSecondCheck;
        private DevExpress.XtraEditors.LabelControl propertyCaptionLabel;
        private DevExpress.XtraEditors.SimpleButton propertyAddButton;
        private DevExpress.XtraEditors.SimpleButton propertyEditButton;
        private DevExpress.XtraEditors.SimpleButton propertyDeleteButton;
        private DevExpress.XtraEditors.LabelControl propertyLabel1;
        private DevExpress.XtraEditors.LabelControl propertyLabel2;
        private DevExpress.XtraLayout.LayoutControlItem propertiesLayoutItem;
        private DevExpress.XtraTab.XtraTabPage limitsTabPage;
        private DevExpress.XtraLayout.LayoutControl limitsLayout;
        private DevExpress.XtraGrid.GridControl limitsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView featureGridView;
        private DevExpress.XtraGrid.Columns.GridColumn limitIdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn limitValueColumn;
        private DevExpress.XtraGrid.Columns.GridColumn limitEnabledColumn;
        private DevExpress.XtraGrid.Columns.GridColumn limitOrderColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEditRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit limitSpinRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit limitTextRepository;
        private DevExpress.XtraLayout.LayoutControlGroup limitsLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem limitsGridItem;
        private DevExpress.XtraEditors.MemoEdit descriptionEditor;
        private DevExpress.XtraLayout.LayoutControlItem limitsMemoItem;
        private DevExpress.XtraEditors.SimpleButton limitAddButton;
        private DevExpress.XtraEditors.SimpleButton limitDeleteButton;
        private DevExpress.XtraLayout.LayoutControlItem limitAddItem;
        private DevExpress.XtraLayout.LayoutControlItem limitDeleteItem;
        private DevExpress.XtraGrid.Columns.GridColumn limitNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn limitUnitColumn;
        private DevExpress.XtraGrid.Columns.GridColumn limitDefaultColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox limitTypeRepository;
        private System.Windows.Forms.LinkLabel helpLinkLabel;
        private DevExpress.XtraLayout.LayoutControl notesLayout;
        private DevExpress.XtraLayout.LayoutControlGroup notesLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem countLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem notesItem2;
        private DevExpress.XtraLayout.EmptySpaceItem notesSpacer1;
        private DevExpress.XtraLayout.EmptySpaceItem notesSpacer2;
        private DevExpress.XtraLayout.LayoutControlItem notesItem3;
        private DevExpress.XtraLayout.LayoutControlItem notesItem4;
        private DevExpress.XtraLayout.EmptySpaceItem notesSpacer3;
        private DevExpress.XtraTab.XtraTabPage latestVersionTab;
        private DevExpress.XtraEditors.PictureEdit notesPicture;
        private DevExpress.XtraEditors.TextEdit codeEdit;
        private DevExpress.XtraEditors.LabelControl helpLabel;
        private DevExpress.XtraEditors.PictureEdit notesIconPicture;
        private DevExpress.XtraLayout.LayoutControlItem notesDateItem;
        private DevExpress.XtraLayout.EmptySpaceItem notesSpacer4;
        private DevExpress.XtraLayout.EmptySpaceItem notesSpacer5;
        private DevExpress.XtraEditors.LabelControl htmlLabel;
        private DevExpress.XtraLayout.LayoutControl htmlLayout;
        private DevExpress.XtraEditors.PictureEdit htmlPicture1;
        private DevExpress.XtraEditors.PictureEdit htmlPicture2;
        private DevExpress.XtraEditors.PictureEdit htmlPicture3;
        private DevExpress.XtraEditors.TextEdit htmlEdit1;
        private DevExpress.XtraEditors.TextEdit htmlEdit2;
        private DevExpress.XtraLayout.LayoutControlGroup htmlLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem1;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem2;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem3;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem4;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem5;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem6;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem7;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem8;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem9;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem10;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem11;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem12;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem13;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem14;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem15;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem16;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem17;
        private DevExpress.XtraLayout.LayoutControlItem htmlItem18;
        private DevExpress.XtraLayout.EmptySpaceItem htmlSpacer1;
        private DevExpress.XtraLayout.EmptySpaceItem htmlSpacer2;
        private DevExpress.XtraLayout.EmptySpaceItem htmlSpacer3;
        private DevExpress.XtraEditors.CheckEdit htmlCheck;
        private DevExpress.XtraEditors.PictureEdit htmlPicture4;
        private DevExpress.XtraEditors.LabelControl channelLabel;
        private DevExpress.XtraEditors.CheckEdit publishCheck;
        private DevExpress.XtraEditors.RadioGroup channelRadio;
        private Microsoft.Web.WebView2.WinForms.WebView2 htmlLatestVersionNotes;
        private DevExpress.XtraEditors.PanelControl htmlPanel;
        private DevExpress.XtraEditors.LabelControl channelCaptionLabel;
        private DevExpress.XtraEditors.ComboBoxEdit channelComboBox;
        private DevExpress.XtraEditors.GroupControl releaseGroup;
        private DevExpress.XtraEditors.GroupControl downloadGroup;
        private DevExpress.XtraEditors.GroupControl expiryGroup;
        private DevExpress.XtraEditors.LabelControl downloadLabel;
        private DevExpress.XtraEditors.PictureEdit downloadPicture;
        private DevExpress.XtraEditors.TextEdit downloadUrlEdit;
        private DevExpress.XtraEditors.LabelControl expiryLabel;
        private DevExpress.XtraEditors.PictureEdit expiryPicture;
        private DevExpress.XtraEditors.TextEdit expiryDateEdit;
        private DevExpress.XtraTab.XtraTabPage mediaTab;
        private DevExpress.XtraEditors.GroupControl screenshotsGroup;
        private DevExpress.XtraEditors.PictureEdit screenshotPicture1;
        private DevExpress.XtraEditors.PictureEdit screenshotPicture2;
        private DevExpress.XtraEditors.PictureEdit screenshotPicture3;
        private DevExpress.XtraEditors.PictureEdit screenshotPicture4;
        private DevExpress.XtraEditors.CheckEdit screenshotCheck;
        private DevExpress.XtraEditors.SimpleButton screenshotAddButton;
        private DevExpress.XtraEditors.SimpleButton screenshotEditButton;
        private DevExpress.XtraEditors.SimpleButton screenshotDeleteButton;
        private DevExpress.XtraEditors.GroupControl actionsGroup;
        private DevExpress.XtraEditors.SimpleButton actionAddButton;
        private DevExpress.XtraGrid.GridControl actionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView actionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn actionNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn actionTypeColumn;
        private DevExpress.XtraEditors.PictureEdit actionPicture1;
        private DevExpress.XtraEditors.PictureEdit actionPicture2;
        private DevExpress.XtraEditors.CheckEdit actionCheck;
        private DevExpress.XtraEditors.SimpleButton actionUpButton;
        private DevExpress.XtraEditors.SimpleButton actionEditButton;
        private DevExpress.XtraEditors.SimpleButton actionDeleteButton;
        private DevExpress.XtraGrid.Columns.GridColumn actionOrderColumn;
        private DevExpress.XtraEditors.SimpleButton triggerAddButton;
        private DevExpress.XtraGrid.GridControl secondaryGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView secondaryGridView;
        private DevExpress.XtraGrid.Columns.GridColumn triggerNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn triggerTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn triggerValueColumn;
        private DevExpress.XtraGrid.Columns.GridColumn triggerOrderColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox enforceRepository;
        #endregion

        #region constructor
        /// <summary>
        /// Because OnProductsUpdated is a static event, every form instance that is constructed
        /// adds its own LoadProducts handler, and each handler stays attached until something
        /// removes it.
        /// </summary>
        public DefineProductsFrm(QlmWeb.QlmWebUtils webUtils)
        {
            m_webUtils = webUtils;
            QlmServerUtils.QlmProductMgr.OnProductsUpdated += new QlmServerUtils.QlmProductMgr.ProductsUpdatedEventHandler(LoadProducts);
            // enforceRepository and limitTypeRepository are declared without initializers, so they
            // are null until InitializeComponent assigns them; the Items.Add calls below must come
            // after this line.
            InitializeComponent();

            // Items are added in this order, so DuringActivation is listed before None in the
            // enforcement dropdown.
            enforceRepository.Items.Add(QlmLicenseLib.EProductPropertyEnforce.DuringActivation);
            enforceRepository.Items.Add(QlmLicenseLib.EProductPropertyEnforce.None);

            // Only these three data types are offered to the limit type editor.
            limitTypeRepository.Items.Add(QlmLicenseLib.EProductPropertyDataType.ipAddress);
            limitTypeRepository.Items.Add(QlmLicenseLib.EProductPropertyDataType.ipSubnet);
            limitTypeRepository.Items.Add(QlmLicenseLib.EProductPropertyDataType.CSV);
        }
        #endregion

        #region properties
        /// <summary>
        /// Hidden stops the designer from serializing this property, so it is never set from
        /// designer-generated code and must be assigned at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmServerUtils.QlmVendorsMgr VendorsMgr
        {
            get { return vendorsMgr; }
            set
            {
                // The field is stored before LoadVendorChoices runs because that method reads
                // vendorsMgr; assigning the same manager again still rebuilds the list.
                vendorsMgr = value;
                LoadVendorChoices();
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// populates vendors combo box
        /// </summary>
        private void LoadVendorChoices()
        {
            // Guards the list rebuild when the combo has not been created. The selection step
            // further down still runs, and if the combo is null the resulting exception is
            // swallowed by the empty catch.
            if (vendorComboBox != null)
            {
                // Clearing first keeps repeated calls, one per VendorsMgr assignment, from
                // duplicating entries.
                vendorComboBox.Items.Clear();

                // add all vendors
                if (vendorsMgr != null)
                {
                    // Each vendor object is added as is, so the combo shows whatever its ToString
                    // returns, and SelectedItem below must be a vendor object from this same
                    // collection to match.
                    foreach (var vendor in vendorsMgr.Vendors)
                    {
                        vendorComboBox.Items.Add(vendor);
                    }
                }
            }

            // auto-select the vendor of the current product
            try
            {
                // Any exception from GetSelectedProduct, FindVendor or the combo assignments ends
                // the method silently, leaving the combo without a selection.
                QlmServerUtils.QlmProduct prod = GetSelectedProduct();
                if (prod != null)
                {
                    // A VendorID that is null, empty or equal to Guid.Empty's string form
                    // (ignoring case) is treated as having no vendor and falls through to the text
                    // assignment below.
                    if (!string.IsNullOrEmpty(prod.VendorID)
                        && !(prod.VendorID.Equals(Guid.Empty.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // Whatever FindVendor returns is assigned as the selection;
                        // SetModified(false) follows so that this programmatic selection is not
                        // counted as an edit, and the return skips the fallback text.
                        var prodVendor = FindVendor(prod.VendorID);
                        this.vendorComboBox.SelectedItem = prodVendor;
                        SetModified(false);
                        return;
                    }

                    // For a product without a vendor the combo's text is set to the empty GUID
                    // string instead of selecting an item.
                    vendorComboBox.Text = Guid.Empty.ToString();
                }
            }
            catch { }
        }
        #endregion

        #region Populate Products List

        /// <summary>
        /// Loads the products into the combo box and selects
        /// either the first product or the previously selected one.
        /// </summary>
        protected bool PopulateProducts(bool loadFirstItem)
        {
            // Everything, including the vendor check, the list rebuild and the final product load,
            // is inside this try, so any failure yields false rather than an exception to the
            // caller.
            try
            {
                // foundVendor becomes true only when the current profile has a non-empty VendorID
                // containing neither Guid.Empty's string nor QlmVendor.DefaultGuid. These are
                // substring tests, so an ID that merely includes either value also turns the
                // filter off.
                var foundVendor = false;
                var vendorGuid = string.Empty;
                if (m_webUtils.CurrentWebServiceProfile != null)
                {
                    if (m_webUtils.CurrentWebServiceProfile.VendorID != null)
                    {
                        vendorGuid = m_webUtils.CurrentWebServiceProfile.VendorID;
                        if (!string.IsNullOrEmpty(vendorGuid))
                        {
                            if (!(vendorGuid.Contains(Guid.Empty.ToString())))
                            {
                                if (!(vendorGuid.Contains(QlmServerUtils.QlmVendor.DefaultGuid)))
                                {
                                    foundVendor = true;
                                }
                            }
                        }
                    }
                }

                // The combo is emptied before refilling, so products already listed are not
                // duplicated across calls.
                cboxProducts.Properties.Items.Clear();

                largestProdId = 0;

                // Holding the collection in a local lets the loop read items.Count for the
                // bestCost cap as items are added.
                var items = cboxProducts.Properties.Items;
                // BeginUpdate batches the additions; EndUpdate is in a finally so the update lock
                // is released even if the loop throws.
                items.BeginUpdate();
                try
                {
                    // The source is the application-wide product manager, so every form reading it
                    // sees the same set, and removals made here affect it for everyone.
                    foreach (var product in QlmServerUtils.QlmApp.productMgr.Products.Values.AsEnumerable())
                    {
                        // With no vendor filter every product passes; otherwise only products
                        // whose VendorID equals the profile's VendorID, ignoring case, go on to
                        // the checks below.
                        if (foundVendor == false
                            || (vendorGuid.Equals(product.VendorID, StringComparison.CurrentCultureIgnoreCase))) // same vendor as current user
                        {
                            // Only products with Valid status can be listed; they are added while
                            // the bestCost cap allows.
                            if (product.Status == QlmServerUtils.QlmProduct.EProductStatus.Valid)
                            {
                                if (bestCost == -1 || items.Count < bestCost)
                                {
                                    items.Add(product);

                                    if (product.ID > largestProdId)
                                        largestProdId = product.ID;

                                    // continue keeps a listed product away from the removal checks
                                    // below, so it is never removed in the same pass.
                                    continue;
                                }
                            }

                            // remove ONLY old deleted products
                            if (!(QlmServerUtils.QlmApp.qlmEntEnabled))
                            {
                                if (!(QlmServerUtils.QlmApp.qlmProEnabled))
                                {
                                    if (!(QlmServerUtils.QlmApp.qlmDocProtectionEnabled))
                                    {
                                        if (product.Status == QlmServerUtils.QlmProduct.EProductStatus.Deleted)
                                        {
                                            // The product is removed from the shared manager
                                            // itself, not just left out of the combo.
                                            QlmServerUtils.QlmApp.productMgr.RemoveProduct(product);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    items.EndUpdate();
                }

                // When loadFirstItem is true the index from GetFirstProductIndex is used;
                // otherwise the earlier product, if one is recorded, is looked up again in the
                // rebuilt list.
                if (loadFirstItem)
                {
                    // select first item
                    cboxProducts.SelectedIndex = GetFirstProductIndex();
                }
                else
                {
                    if (_origProduct != null)
                    {
                        var origProdIndex = FindProductIndex(_origProduct);
                        cboxProducts.SelectedIndex = origProdIndex;
                    }
                }
                // Called directly rather than left to a selection-change event, so the detail
                // fields reload even when the selected index did not change, for example when the
                // same index is reselected after a rebuild.
                OnProductCommand(cboxProducts, EventArgs.Empty);
                return true;
            }
            catch (Exception catchEx)
            {
                // The exception is logged with code 15 and not rethrown; the combo keeps whatever
                // items were added before the failure.
                PelreBex.TelroNex.m_evtLog.WriteException(catchEx, 15, "PopulateProducts failed");
                return false;
            }
        }
        #endregion

        #region ProductsFrm Event Handlers

        /// <summary>
        /// Also serves as the combo's selection handler. ClearFields runs first, then the product
        /// from GetSelectedProduct goes to LoadProduct, so fields that LoadProduct does not set
        /// stay cleared rather than showing the previous product.
        /// </summary>
        private void OnProductCommand(object sender, EventArgs e)
        {
            ClearFields();
            QlmServerUtils.QlmProduct product = GetSelectedProduct();
            LoadProduct(product);
        }
        #endregion
    }
}

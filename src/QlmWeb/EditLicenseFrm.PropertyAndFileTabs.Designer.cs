using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace QlmWeb;

public partial class EditLicenseFrm : DevExpress.XtraEditors.XtraForm
{
  private void InitializeComponentPart4()
  {
    var componentDesigner1 = new ComponentResourceManager(typeof(EditLicenseFrm));
    var superToolTip116 = new SuperToolTip();
    var toolTipTitleItem225 = new ToolTipTitleItem();
    var toolTipItem225 = new ToolTipItem();
    var toolTipSeparatorItem60 = new ToolTipSeparatorItem();
    var toolTipTitleItem226 = new ToolTipTitleItem();
    var superToolTip117 = new SuperToolTip();
    var toolTipTitleItem227 = new ToolTipTitleItem();
    var toolTipItem226 = new ToolTipItem();
    var toolTipSeparatorItem61 = new ToolTipSeparatorItem();
    var toolTipTitleItem228 = new ToolTipTitleItem();
    var superToolTip118 = new SuperToolTip();
    var toolTipTitleItem229 = new ToolTipTitleItem();
    var toolTipItem227 = new ToolTipItem();
    var toolTipSeparatorItem62 = new ToolTipSeparatorItem();
    var toolTipTitleItem230 = new ToolTipTitleItem();
    var superToolTip119 = new SuperToolTip();
    var toolTipTitleItem231 = new ToolTipTitleItem();
    var toolTipItem228 = new ToolTipItem();
    var toolTipSeparatorItem63 = new ToolTipSeparatorItem();
    var toolTipTitleItem232 = new ToolTipTitleItem();
    //
    // gridProductProperties
    // 
    gridProductProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
    {
        this.repositoryItemCheckEdit3,
        this.repositoryItemSpinEdit1,
        this.repositoryItemPassword,
        this.repositoryItemProductPropIPAddress,
        this.repositoryItemProductPropIPSubnet,
        this.repositoryItemProductPropCSV,
        this.repositoryItemPropertyDataType,
        this.repositoryItemDateEdit1});
    gridProductProperties.Size = new Size(798, 428);
    gridProductProperties.TabIndex = 0;
    gridProductProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
    {
        this.gridViewProductProperties});
    // 
    // gridViewProductProperties
    // 
    this.gridViewProductProperties.Appearance.HeaderPanel.Options.UseTextOptions = true;
    this.gridViewProductProperties.Appearance.HeaderPanel.TextOptions.Trimming = Trimming.None;
    this.gridViewProductProperties.Appearance.Row.TextOptions.Trimming = Trimming.None;
    this.gridViewProductProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
    {
        this.gridColumnPropertyCategory,
        this.gridColumnPropertyName,
        this.gridColumnPropertyType,
        this.gridColumnPropertyDefaultValue,
        this.gridColumnPropertyHelp,
        this.gridColumnPropertyID,
        this.gridColumnPropertyValue,
        this.gridColumnPropertyExpiryDate});
    this.gridViewProductProperties.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
    this.gridViewProductProperties.GridControl = gridProductProperties;
    this.gridViewProductProperties.Name = "gridViewProductProperties";
    this.gridViewProductProperties.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
    this.gridViewProductProperties.OptionsBehavior.AutoExpandAllGroups = true;
    this.gridViewProductProperties.OptionsDetail.ShowDetailTabs = false;
    this.gridViewProductProperties.OptionsSelection.MultiSelect = true;
    this.gridViewProductProperties.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
    this.gridViewProductProperties.OptionsView.RowAutoHeight = true;
    this.gridViewProductProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[]
    {
        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnPropertyName, DevExpress.Data.ColumnSortOrder.Ascending),
    });
    this.gridViewProductProperties.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gridViewProductProperties_CustomDrawCell);
    this.gridViewProductProperties.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(gridViewProductProperties_CustomDrawGroupRow);
    this.gridViewProductProperties.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(gridViewProductProperties_CustomRowCellEdit);
    this.gridViewProductProperties.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gridViewProductProperties_SelectionChanged);
    this.gridViewProductProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(gridViewProductProperties_ShowingEditor);
    //
    // gridColumnPropertyCategory
    // 
    this.gridColumnPropertyCategory.Caption = "Category";
    this.gridColumnPropertyCategory.FieldName = "Category";
    this.gridColumnPropertyCategory.Name = "gridColumnPropertyCategory";
    this.gridColumnPropertyCategory.Visible = true;
    this.gridColumnPropertyCategory.VisibleIndex = 0;
    this.gridColumnPropertyCategory.Width = 94;
    // 
    // gridColumnPropertyName
    // 
    this.gridColumnPropertyName.Caption = "Name";
    this.gridColumnPropertyName.FieldName = "Name";
    this.gridColumnPropertyName.Name = "gridColumnPropertyName";
    this.gridColumnPropertyName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
    this.gridColumnPropertyName.Visible = true;
    this.gridColumnPropertyName.VisibleIndex = 1;
    this.gridColumnPropertyName.Width = 134;
    // 
    // gridColumnPropertyType
    // 
    this.gridColumnPropertyType.Caption = "Type";
    this.gridColumnPropertyType.ColumnEdit = this.repositoryItemPropertyDataType;
    this.gridColumnPropertyType.FieldName = "Type";
    this.gridColumnPropertyType.Name = "gridColumnPropertyType";
    this.gridColumnPropertyType.Width = 92;
    // 
    // repositoryItemPropertyDataType
    // 
    this.repositoryItemPropertyDataType.AutoHeight = false;
    this.repositoryItemPropertyDataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
    {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.repositoryItemPropertyDataType.Items.AddRange(new object[]
    {
        "bool",
        "int",
        "string"});
    this.repositoryItemPropertyDataType.Name = "repositoryItemPropertyDataType";
    this.repositoryItemPropertyDataType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    // 
    // gridColumnPropertyDefaultValue
    // 
    this.gridColumnPropertyDefaultValue.Caption = "Default Value";
    this.gridColumnPropertyDefaultValue.FieldName = "DefaultValue";
    this.gridColumnPropertyDefaultValue.Name = "gridColumnPropertyDefaultValue";
    this.gridColumnPropertyDefaultValue.Width = 234;
    // 
    // gridColumnPropertyHelp
    // 
    this.gridColumnPropertyHelp.Caption = "Help";
    this.gridColumnPropertyHelp.FieldName = "Help";
    this.gridColumnPropertyHelp.Name = "gridColumnPropertyHelp";
    this.gridColumnPropertyHelp.Width = 196;
    // 
    // gridColumnPropertyID
    // 
    this.gridColumnPropertyID.Caption = "ID";
    this.gridColumnPropertyID.FieldName = "ID";
    this.gridColumnPropertyID.Name = "gridColumnPropertyID";
    // 
    // gridColumnPropertyValue
    // 
    this.gridColumnPropertyValue.Caption = "Value";
    this.gridColumnPropertyValue.FieldName = "PropValue";
    this.gridColumnPropertyValue.Name = "gridColumnPropertyValue";
    this.gridColumnPropertyValue.Visible = true;
    this.gridColumnPropertyValue.VisibleIndex = 2;
    // 
    // gridColumnPropertyExpiryDate
    // 
    this.gridColumnPropertyExpiryDate.Caption = "Expiry Date";
    this.gridColumnPropertyExpiryDate.ColumnEdit = this.repositoryItemDateEdit1;
    this.gridColumnPropertyExpiryDate.DisplayFormat.FormatString = "G";
    this.gridColumnPropertyExpiryDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
    this.gridColumnPropertyExpiryDate.FieldName = "ExpiryDate";
    this.gridColumnPropertyExpiryDate.Name = "gridColumnPropertyExpiryDate";
    this.gridColumnPropertyExpiryDate.Visible = true;
    this.gridColumnPropertyExpiryDate.VisibleIndex = 3;
    // 
    // repositoryItemDateEdit1
    // 
    this.repositoryItemDateEdit1.AutoHeight = false;
    this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { 
                  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
    // 
    // repositoryItemCheckEdit3
    // 
    this.repositoryItemCheckEdit3.AllowFocused = false;
    this.repositoryItemCheckEdit3.AutoHeight = false;
    this.repositoryItemCheckEdit3.Caption = "";
    this.repositoryItemCheckEdit3.FullFocusRect = true;
    this.repositoryItemCheckEdit3.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
    this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
    this.repositoryItemCheckEdit3.ValueChecked = "true";
    this.repositoryItemCheckEdit3.ValueUnchecked = "false";
    // 
    // repositoryItemSpinEdit1
    // 
    this.repositoryItemSpinEdit1.AutoHeight = false;
    this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});

    this.repositoryItemSpinEdit1.MaskSettings.Set("mask", "N0");
    this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
    // 
    // repositoryItemProductPropIPAddress
    // 
    this.repositoryItemProductPropIPAddress.Mask.EditMask = "([0-9]{1,3}\\.){3}[0-9]{1,3}";
    this.repositoryItemProductPropIPAddress.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
    this.repositoryItemProductPropIPAddress.Name = "repositoryItemProductPropIPAddress";
    // 
    // repositoryItemProductPropIPSubnet
    // 
    this.repositoryItemProductPropIPSubnet.Mask.EditMask = "\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\/\\d{1,2}";
    this.repositoryItemProductPropIPSubnet.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
    this.repositoryItemProductPropIPSubnet.Name = "repositoryItemProductPropIPSubnet";
    // 
    // repositoryItemProductPropCSV
    // 
    this.repositoryItemProductPropCSV.Mask.EditMask = "[^,]+(,[^,]+)*";
    this.repositoryItemProductPropCSV.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
    this.repositoryItemProductPropCSV.Name = "repositoryItemProductPropCSV";
    // 
    // repositoryItemPassword
    // 
    this.repositoryItemPassword.AutoHeight = false;
    this.repositoryItemPassword.Name = "repositoryItemPassword";
    this.repositoryItemPassword.PasswordChar = '*';
    // 
    // layoutControlGroup2
    // 
    this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
    this.layoutControlGroup2.GroupBordersVisible = false;
    this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemDescription,
            this.layoutControlItem2,
            this.splitterItem1});
    this.layoutControlGroup2.Name = "Root";
    this.layoutControlGroup2.Size = new System.Drawing.Size(822, 494);
    this.layoutControlGroup2.TextVisible = false;
    // 
    // layoutControlItem1
    // 
    this.layoutControlItem1.Control = gridProductProperties;
    this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
    this.layoutControlItem1.Name = "layoutControlItem1";
    this.layoutControlItem1.Size = new System.Drawing.Size(802, 432);
    this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
    this.layoutControlItem1.TextSize = new Size(0, 0);
    this.layoutControlItem1.TextVisible = false;
    // 
    // layoutControlItemDescription
    // 
    this.layoutControlItemDescription.AppearanceItemCaption.BorderColor = System.Drawing.Color.Gray;
    this.layoutControlItemDescription.AppearanceItemCaption.Options.UseBorderColor = true;
    this.layoutControlItemDescription.Control = textEditProductPropertiesDescription;
    this.layoutControlItemDescription.Location = new System.Drawing.Point(0, 442);
    this.layoutControlItemDescription.Name = "layoutControlItemDescription";
    this.layoutControlItemDescription.Size = new System.Drawing.Size(612, 32);
    this.layoutControlItemDescription.Text = "Description";
    this.layoutControlItemDescription.TextLocation = DevExpress.Utils.Locations.Top;
    this.layoutControlItemDescription.TextSize = new Size(0, 0);
    this.layoutControlItemDescription.TextVisible = false;
    // 
    // layoutControlItem2
    // 
    this.layoutControlItem2.Control = btnRefreshProductProperties;
    this.layoutControlItem2.Location = new System.Drawing.Point(612, 442);
    this.layoutControlItem2.Name = "layoutControlItem2";
    this.layoutControlItem2.Size = new System.Drawing.Size(190, 32);
    this.layoutControlItem2.TextSize = new Size(0, 0);
    this.layoutControlItem2.TextVisible = false;
    // 
    // splitterItem1
    // 
    this.splitterItem1.AllowHotTrack = true;
    this.splitterItem1.Location = new System.Drawing.Point(0, 432);
    this.splitterItem1.Name = "splitterItem1";
    this.splitterItem1.Size = new System.Drawing.Size(802, 10);
    // 
    // xtraTabPageLicenseFile
    // 
    this.xtraTabPageLicenseFile.Controls.Add(this.groupControl4);
    this.xtraTabPageLicenseFile.Name = "xtraTabPageLicenseFile";
    this.xtraTabPageLicenseFile.Size = new Size(822, 494);
    this.xtraTabPageLicenseFile.Text = "License Files";
    // 
    // groupControl4
    // 
    this.groupControl4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.groupControl4.Controls.Add(this.pictureEdit7);
    this.groupControl4.Controls.Add(this.btnCreateProductPropertiesFile);
    this.groupControl4.Controls.Add(this.pictureEdit10);
    this.groupControl4.Controls.Add(this.btnCreateLicenseFile);
    this.groupControl4.Controls.Add(this.pictureEdit13);
    this.groupControl4.Controls.Add(this.pictureEdit8);
    this.groupControl4.Controls.Add(this.label22);
    this.groupControl4.Controls.Add(this.btnBrowseLicenseFile);
    this.groupControl4.Controls.Add(this.txtLicenseFile);
    this.groupControl4.Controls.Add(this.labelControl9);
    this.groupControl4.Location = new System.Drawing.Point(12, 14);
    this.groupControl4.Name = "groupControl4";
    this.groupControl4.Size = new Size(803, 223);
    this.groupControl4.TabIndex = 83;
    this.groupControl4.Text = "License File Generation";

    this.pictureEdit7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.pictureEdit7.EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
    this.pictureEdit7.Location = new System.Drawing.Point(1367, 125);
    this.pictureEdit7.Name = "pictureEdit7";
    this.pictureEdit7.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
    this.pictureEdit7.Properties.Appearance.Options.UseBackColor = true;
    this.pictureEdit7.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.pictureEdit7.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
    this.pictureEdit7.Properties.ShowMenu = false;
    this.pictureEdit7.Size = new Size(20, 20);
    superToolTip116.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
    toolTipTitleItem225.ImageOptions.Image = global::QlmWeb.Properties.Resources.ImageResource113;
    toolTipTitleItem225.Text = "Legacy Key";
    toolTipItem225.LeftIndent = 6;
    toolTipItem225.Text = "License key from a legacy system. This is typically used to migrate from a legacy system to " +
        "QLM.";
    toolTipTitleItem226.LeftIndent = 6;
    toolTipTitleItem226.Text = "Applies To: QLM Pro, Enterprise";
    superToolTip116.Items.Add(toolTipTitleItem225);
    superToolTip116.Items.Add(toolTipItem225);
    superToolTip116.Items.Add(toolTipSeparatorItem60);
    superToolTip116.Items.Add(toolTipTitleItem226);
    this.pictureEdit7.SuperTip = superToolTip116;
    this.pictureEdit7.TabIndex = 11;
    this.pictureEdit7.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;

    this.btnCreateProductPropertiesFile.ImageOptions.Image = ((System.Drawing.Image)(componentDesigner1.GetObject("btnCreateProductPropertiesFile.ImageOptions.Image")));
    this.btnCreateProductPropertiesFile.Location = new System.Drawing.Point(532, 148);
    this.btnCreateProductPropertiesFile.Name = "btnCreateProductPropertiesFile";
    this.btnCreateProductPropertiesFile.Size = new System.Drawing.Size(193, 45);
    this.btnCreateProductPropertiesFile.TabIndex = 82;
    this.btnCreateProductPropertiesFile.Text = "&Create Product Properties File";
    this.btnCreateProductPropertiesFile.Click += new System.EventHandler(this.btnCreateProductPropertiesFile_Click);
    // 
    // pictureEdit10
    // 
    this.pictureEdit10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.pictureEdit10.EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
    this.pictureEdit10.Location = new System.Drawing.Point(1367, 96);
    this.pictureEdit10.Name = "pictureEdit10";
    this.pictureEdit10.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
    this.pictureEdit10.Properties.Appearance.Options.UseBackColor = true;
    this.pictureEdit10.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.pictureEdit10.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
    this.pictureEdit10.Properties.ShowMenu = false;
    this.pictureEdit10.Size = new Size(20, 20);
    superToolTip117.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
    toolTipTitleItem227.ImageOptions.Image = global::QlmWeb.Properties.Resources.ImageResource113;
    toolTipTitleItem227.Text = "Floating License Location";
    toolTipItem226.LeftIndent = 6;
    toolTipItem226.Text = "Location of the floating license database on the customer\'s network";
    toolTipTitleItem228.LeftIndent = 6;
    toolTipTitleItem228.Text = "Applies To: QLM Pro, Enterprise";
    superToolTip117.Items.Add(toolTipTitleItem227);
    superToolTip117.Items.Add(toolTipItem226);
    superToolTip117.Items.Add(toolTipSeparatorItem61);
    superToolTip117.Items.Add(toolTipTitleItem228);
    this.pictureEdit10.SuperTip = superToolTip117;
    this.pictureEdit10.TabIndex = 8;
    this.pictureEdit10.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;

    this.btnCreateLicenseFile.ImageOptions.Image = ((System.Drawing.Image)(componentDesigner1.GetObject("btnCreateLicenseFile.ImageOptions.Image")));
    this.btnCreateLicenseFile.Location = new System.Drawing.Point(322, 148);
    this.btnCreateLicenseFile.Name = "btnCreateLicenseFile";
    this.btnCreateLicenseFile.Size = new System.Drawing.Size(193, 45);
    this.btnCreateLicenseFile.TabIndex = 81;
    this.btnCreateLicenseFile.Text = "&Create License File";
    this.btnCreateLicenseFile.Click += new System.EventHandler(this.btnCreateLicenseFile_Click);
    // 
    // pictureEdit13
    // 
    this.pictureEdit13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.pictureEdit13.EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
    this.pictureEdit13.Location = new System.Drawing.Point(895, 62);
    this.pictureEdit13.Name = "pictureEdit13";
    this.pictureEdit13.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
    this.pictureEdit13.Properties.Appearance.Options.UseBackColor = true;
    this.pictureEdit13.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.pictureEdit13.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
    this.pictureEdit13.Properties.ShowMenu = false;
    this.pictureEdit13.Size = new Size(20, 20);
    superToolTip118.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
    toolTipTitleItem229.ImageOptions.Image = global::QlmWeb.Properties.Resources.ImageResource113;
    toolTipTitleItem229.Text = "Order Status";
    toolTipItem227.LeftIndent = 6;
    toolTipItem227.Text = "Set the status of the order.";
    toolTipTitleItem230.LeftIndent = 6;
    toolTipTitleItem230.Text = "Applies To: QLM Pro, Enterprise";
    superToolTip118.Items.Add(toolTipTitleItem229);
    superToolTip118.Items.Add(toolTipItem227);
    superToolTip118.Items.Add(toolTipSeparatorItem62);
    superToolTip118.Items.Add(toolTipTitleItem230);
    this.pictureEdit13.SuperTip = superToolTip118;
    this.pictureEdit13.TabIndex = 5;
    this.pictureEdit13.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;

    this.pictureEdit8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.pictureEdit8.EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
    this.pictureEdit8.Location = new System.Drawing.Point(766, 101);
    this.pictureEdit8.Name = "pictureEdit8";
    this.pictureEdit8.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
    this.pictureEdit8.Properties.Appearance.Options.UseBackColor = true;
    this.pictureEdit8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.pictureEdit8.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
    this.pictureEdit8.Properties.ShowMenu = false;
    this.pictureEdit8.Size = new Size(29, 35);
    superToolTip119.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
    toolTipTitleItem231.Appearance.Image = global::QlmWeb.Properties.Resources.ImageResource113;
    toolTipTitleItem231.Appearance.Options.UseImage = true;
    toolTipTitleItem231.ImageOptions.Image = global::QlmWeb.Properties.Resources.ImageResource113;
    toolTipTitleItem231.Text = "License File";
    toolTipItem228.LeftIndent = 6;
    toolTipItem228.Text = componentDesigner1.GetString("toolTipItem31.Text");
    toolTipTitleItem232.LeftIndent = 6;
    toolTipTitleItem232.Text = "Applies To: QLM Pro, Enterprise";
    superToolTip119.Items.Add(toolTipTitleItem231);
    superToolTip119.Items.Add(toolTipItem228);
    superToolTip119.Items.Add(toolTipSeparatorItem63);
    superToolTip119.Items.Add(toolTipTitleItem232);
    this.pictureEdit8.SuperTip = superToolTip119;
    this.pictureEdit8.TabIndex = 79;
    this.pictureEdit8.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;

    this.label22.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.label22.Location = new System.Drawing.Point(7, 31);
    this.label22.Name = "label22";
    this.label22.Size = new System.Drawing.Size(764, 57);
    this.label22.TabIndex = 0;
    this.label22.Text = componentDesigner1.GetString("label22.Text");
    // 
    // btnBrowseLicenseFile
    // 
    this.btnBrowseLicenseFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.btnBrowseLicenseFile.Location = new System.Drawing.Point(735, 109);
    this.btnBrowseLicenseFile.MaximumSize = new System.Drawing.Size(26, 20);
    this.btnBrowseLicenseFile.Name = "btnBrowseLicenseFile";
    this.btnBrowseLicenseFile.Size = new System.Drawing.Size(26, 20);
    this.btnBrowseLicenseFile.TabIndex = 78;
    this.btnBrowseLicenseFile.Text = "...";
    this.btnBrowseLicenseFile.Click += new System.EventHandler(this.btnBrowseLicenseFile_Click);
    // 
    // txtLicenseFile
    // 
    this.txtLicenseFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.txtLicenseFile.Location = new System.Drawing.Point(72, 109);
    this.txtLicenseFile.Name = "txtLicenseFile";
    this.txtLicenseFile.Size = new System.Drawing.Size(653, 20);
    this.txtLicenseFile.TabIndex = 77;
    // 
    // labelControl9
    // 
    this.labelControl9.Location = new System.Drawing.Point(12, 111);
    this.labelControl9.Name = "labelControl9";
    this.labelControl9.Size = new System.Drawing.Size(45, 13);
    this.labelControl9.TabIndex = 76;
    this.labelControl9.Text = "File Path:";
    // 
    // xtraTabPageComputerProperties
    // 
    this.xtraTabPageComputerProperties.Controls.Add(this.btnDeleteComputer);
    this.xtraTabPageComputerProperties.Controls.Add(this.btnClearComputerProperties);
    this.xtraTabPageComputerProperties.Controls.Add(this.label16);
    this.xtraTabPageComputerProperties.Controls.Add(this.radioGroupComputerProperties);
    this.xtraTabPageComputerProperties.Controls.Add(this.gridControlComputerProperties);
    this.xtraTabPageComputerProperties.Name = "xtraTabPageComputerProperties";
    this.xtraTabPageComputerProperties.Size = new Size(822, 494);
    this.xtraTabPageComputerProperties.Text = "Computer Properties";

    this.btnDeleteComputer.Location = new System.Drawing.Point(373, 48);
    this.btnDeleteComputer.Name = "btnDeleteComputer";
    this.btnDeleteComputer.Size = new System.Drawing.Size(116, 32);
    this.btnDeleteComputer.TabIndex = 4;
    this.btnDeleteComputer.Text = "Delete Computer";
    this.btnDeleteComputer.Click += new System.EventHandler(this.btnDeleteComputer_Click);
    // 
    // btnClearComputerProperties
    // 
    this.btnClearComputerProperties.Location = new System.Drawing.Point(495, 48);
    this.btnClearComputerProperties.Name = "btnClearComputerProperties";
    this.btnClearComputerProperties.Size = new System.Drawing.Size(116, 32);
    this.btnClearComputerProperties.TabIndex = 3;
    this.btnClearComputerProperties.Text = "Delete All";
    this.btnClearComputerProperties.Click += new System.EventHandler(this.btnClearComputerProperties_Click);
    // 
    // label16
    // 
    this.label16.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.label16.Location = new System.Drawing.Point(12, 14);
    this.label16.Name = "label16";
    this.label16.Size = new System.Drawing.Size(794, 28);
    this.label16.TabIndex = 2;
    this.label16.Text = "Define the list of computers that are allowed or denied from activating a license. You can define one or the other but not both simultaneously.";
    // 
    // radioGroupComputerProperties
    // 
    this.radioGroupComputerProperties.Location = new System.Drawing.Point(12, 48);
    this.radioGroupComputerProperties.Name = "radioGroupComputerProperties";
    this.radioGroupComputerProperties.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
    {
        new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Allowed Computers"),
        new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Denied Computers")
    });
    this.radioGroupComputerProperties.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
    this.radioGroupComputerProperties.Size = new System.Drawing.Size(355, 32);
    this.radioGroupComputerProperties.TabIndex = 1;
    this.radioGroupComputerProperties.SelectedIndexChanged += new System.EventHandler(this.radioGroupComputerProperties_SelectedIndexChanged);
    // 
    // gridControlComputerProperties
    // 
    this.gridControlComputerProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.gridControlComputerProperties.Location = new System.Drawing.Point(12, 86);
    this.gridControlComputerProperties.MainView = this.gridViewComputerProperties;
    this.gridControlComputerProperties.Name = "gridControlComputerProperties";
    this.gridControlComputerProperties.Size = new System.Drawing.Size(794, 286);
    this.gridControlComputerProperties.TabIndex = 0;
    this.gridControlComputerProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridViewComputerProperties});
    // 
    // gridViewComputerProperties
    // 
    this.gridViewComputerProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColComputerID});
    this.gridViewComputerProperties.GridControl = this.gridControlComputerProperties;
    this.gridViewComputerProperties.Name = "gridViewComputerProperties";
    this.gridViewComputerProperties.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
    this.gridViewComputerProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
    this.gridViewComputerProperties.OptionsView.ShowGroupPanel = false;
    this.gridViewComputerProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColComputerID, DevExpress.Data.ColumnSortOrder.Ascending)});
    this.gridViewComputerProperties.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewComputerProperties_CellValueChanged);
    // 
    // gridColComputerID
    // 
    this.gridColComputerID.Caption = "Computer ID";
    this.gridColComputerID.FieldName = "ComputerID";
    this.gridColComputerID.Name = "gridColComputerID";
    this.gridColComputerID.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
    this.gridColComputerID.Visible = true;
    this.gridColComputerID.VisibleIndex = 0;
    // 
    // xtraTabControl2
    // 
    this.xtraTabControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.xtraTabControl2.Location = new System.Drawing.Point(12, 7);
    this.xtraTabControl2.Name = "xtraTabControl2";
    this.xtraTabControl2.Size = new Size(824, 447);
    this.xtraTabControl2.TabIndex = 0;
    // 
    // panelFooter
    // 
    this.panelFooter.Controls.Add(this.btnOk);
    this.panelFooter.Controls.Add(this.btnTutorial);
    this.panelFooter.Controls.Add(this.btnCancel);
    this.panelFooter.Location = new System.Drawing.Point(12, 525);
    this.panelFooter.Name = "panelFooter";
    this.panelFooter.Size = new System.Drawing.Size(824, 41);
    this.panelFooter.TabIndex = 2;
    // 
    // layoutControl2
    // 
    this.layoutControl2.Controls.Add(this.panelFooter);
    this.layoutControl2.Controls.Add(this.xtraTabControl1);
    this.layoutControl2.Dock = DockStyle.Fill;
    this.layoutControl2.Location = new System.Drawing.Point(0, 0);
    this.layoutControl2.Name = "layoutControl2";
    this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1761, 556, 650, 400);
    this.layoutControl2.Root = this.layoutControlGroup3;
    this.layoutControl2.Size = new Size(848, 568);
    this.layoutControl2.TabIndex = 3;
    this.layoutControl2.Text = "layoutControl2";
    // 
    // layoutControlGroup3
    // 
    this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
    this.layoutControlGroup3.GroupBordersVisible = false;
    this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTab,
            this.layoutControlItemFooter});
    this.layoutControlGroup3.Name = "Root";
    this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 0, 0);
    this.layoutControlGroup3.Size = new Size(848, 568);
    this.layoutControlGroup3.TextVisible = false;
    // 
    // layoutControlItemTab
    // 
    this.layoutControlItemTab.Control = this.xtraTabControl1;
    this.layoutControlItemTab.Location = new System.Drawing.Point(0, 0);
    this.layoutControlItemTab.Name = "layoutControlItemTab";
    this.layoutControlItemTab.Size = new Size(828, 523);
    this.layoutControlItemTab.TextSize = new Size(0, 0);
    this.layoutControlItemTab.TextVisible = false;
    // 
    // layoutControlItemFooter
    // 
    this.layoutControlItemFooter.Control = this.panelFooter;
    this.layoutControlItemFooter.Location = new System.Drawing.Point(0, 523);
    this.layoutControlItemFooter.MaxSize = new Size(0, 45);
    this.layoutControlItemFooter.MinSize = new Size(104, 40);
    this.layoutControlItemFooter.Name = "layoutControlItemFooter";
    this.layoutControlItemFooter.Size = new Size(828, 45);
    this.layoutControlItemFooter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
    this.layoutControlItemFooter.TextSize = new Size(0, 0);
    this.layoutControlItemFooter.TextVisible = false;
    //
    // saveLicenseFileDialog
    // 
    this.saveLicenseFileDialog.DefaultExt = "*.xml";
    // 
    // imageCollectionGridNavigator
    // 
    this.imageCollectionGridNavigator.ImageSize = new System.Drawing.Size(24, 24);
    this.imageCollectionGridNavigator.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)(componentDesigner1.GetObject("imageCollectionGridNavigator.ImageStream"));
    this.imageCollectionGridNavigator.Images.SetKeyName(0, "navigate_beginning.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(1, "navigate_left2.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(2, "navigate_left.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(3, "navigate_right.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(4, "navigate_right2.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(5, "navigate_end.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(6, "navigate_plus.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(7, "navigate_minus.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(8, "edit.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(9, "check.png");
    this.imageCollectionGridNavigator.Images.SetKeyName(10, "delete.png");
    // 
    // EditLicenseFrm
    // 
    this.AcceptButton = this.btnOk;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this.btnCancel;
    this.ClientSize = new Size(848, 568);
    this.Controls.Add(this.layoutControl2);
    this.Controls.Add(this.groupControlApply);
    this.IconOptions.Icon = ((System.Drawing.Icon)(componentDesigner1.GetObject("EditLicenseFrm.IconOptions.Icon")));
    this.MinimumSize = new Size(850, 600);
    this.Name = THIS_MODULE;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Edit License Information";
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(EditMultipleActivationsFrm_FormClosing);
    this.Load += new System.EventHandler(EditMultipleActivationsFrm_Load);
    this.SizeChanged += new System.EventHandler(EditMultipleActivationsFrm_SizeChanged);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
    this.groupControl1.ResumeLayout(false);
    this.groupControl1.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.searchLookUpOrgs.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit3.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintLicenseModel.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintUserGroup.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.searchLookupCustomers.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintCustomerEmail.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.cboAffiliate.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintActivationKey.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintRevokeLicense.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtActivationKey.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.cboLicenseModel.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.chkDisabledLicense.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit9.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.cboComputerType.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintComputerName.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintComputerID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintComputerKey.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtComputerName.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtComputerId.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtComputerBoundKey.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
    this.groupControl2.ResumeLayout(false);
    this.groupControl2.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.chkSyncLicenses.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinMaxReleasePeriod.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinMaxReleaseCount.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintActivationCount.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintFloatingSeats.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintAvailableLicenses.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintNumberOfLicenses.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinActivationCount.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinFloatingSeats.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinAvailableLicenses.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinNumberOfLicenses.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
    this.groupControl3.ResumeLayout(false);
    this.groupControl3.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintBundleID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtBundleID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintSubscriptionID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintOrderID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintMaintenancePlan.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintOrderDate.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.maskReceiptID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateOrderDate.Properties.CalendarTimeProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateOrderDate.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.maskOrderID.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.chkMaintenancePlan.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateMaintenanceRenewal.Properties.CalendarTimeProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateMaintenanceRenewal.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.grpUserData)).EndInit();
    this.grpUserData.ResumeLayout(false);
    this.grpUserData.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
    this.layoutControl1.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseKeys)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLicenseType)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOrderDate)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdditionalData)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.groupControlApply)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
    this.xtraTabControl1.ResumeLayout(false);
    this.xtraTabPageMain.ResumeLayout(false);
    this.xtraTabPageFeatures.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.grpFeatures)).EndInit();
    this.grpFeatures.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.gridControlFeatures)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridViewFeatures)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
    this.xtraTabPageUserData.ResumeLayout(false);
    this.xtraTabPageUserData.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.treeListUserData)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.radioGroupUserData.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtUserData1.Properties)).EndInit();
    this.xtraTabPageComments.ResumeLayout(false);
    this.xtraTabPageComments.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.txtComment.Properties)).EndInit();
    this.xtraTabPageAdvanced.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
    this.groupControl5.ResumeLayout(false);
    this.groupControl5.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintEngineVersion.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.cboVersion.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit6.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit5.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit4.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.spinSubscriptionDuration.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtLegacyKey.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintGenericLicense.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictHintOrderStatus.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.cboOrderStatus.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.chkGenericLicense.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtFloatingLicenseLocation.Properties)).EndInit();
    this.xtraTabPageProductProperties.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlCustomProperties)).EndInit();
    this.layoutControlCustomProperties.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.textEditProductPropertiesDescription.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridProductProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridViewProductProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPropertyDataType)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProductPropIPAddress)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProductPropIPSubnet)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProductPropCSV)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPassword)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
    this.xtraTabPageLicenseFile.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
    this.groupControl4.ResumeLayout(false);
    this.groupControl4.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit7.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit10.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit13.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit8.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.txtLicenseFile.Properties)).EndInit();
    this.xtraTabPageComputerProperties.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.radioGroupComputerProperties.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridControlComputerProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridViewComputerProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
    this.panelFooter.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
    this.layoutControl2.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTab)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFooter)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.imageCollectionGridNavigator)).EndInit();
    this.ResumeLayout(false);

  }
}

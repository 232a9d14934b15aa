/*
 * Positions the computer, license-count and order-information controls, and attaches their hint
 * tooltips and change handlers.
 */
namespace QlmWeb
{
    public partial class EditLicenseFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each hint icon's tooltip holds four items in order: title, description, separator, then
        /// an "Applies To" line.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLicenseFrm));
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem6 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem7 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem8 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem9 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem10 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem11 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem28 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem12 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem29 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem30 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem13 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem31 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem32 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem14 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem33 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem34 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem15 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem35 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem36 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem16 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem37 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem38 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem17 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem39 = new DevExpress.Utils.ToolTipTitleItem();
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)cboLicenseModel.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ((System.Windows.Forms.Control)cboLicenseModel).Size = new System.Drawing.Size(269, 20);
            ((System.Windows.Forms.Control)cboLicenseModel).TabIndex = 13;
            cboLicenseModel.SelectedIndexChanged += new System.EventHandler(cboLicenseModel_SelectedIndexChanged);
            ((DevExpress.XtraEditors.BaseEdit)cboLicenseModel).EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(cboLicenseModel_EditValueChanging);
            ((System.Windows.Forms.Control)chkDisabledLicense).Location = new System.Drawing.Point(111, 183);
            ((System.Windows.Forms.Control)chkDisabledLicense).Name = "chkDisabledLicense";
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)chkDisabledLicense.Properties).Caption = "";
            ((System.Windows.Forms.Control)chkDisabledLicense).Size = new System.Drawing.Size(26, 20);
            ((System.Windows.Forms.Control)chkDisabledLicense).TabIndex = 1;
            ((System.Windows.Forms.Control)this.pictureEdit9).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictureEdit9).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictureEdit9).Location = new System.Drawing.Point(360, 120);
            ((System.Windows.Forms.Control)this.pictureEdit9).Name = "pictureEdit9";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit9.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit9.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit9.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit9.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit9.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictureEdit9).Size = new System.Drawing.Size(20, 20);
            superToolTip7.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem12).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem12).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem12.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem12.Text = "Computer Type";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = resources.GetString("toolTipItem7.Text");
            toolTipTitleItem13.LeftIndent = 6;
            toolTipTitleItem13.Text = "Applies To: QLM Pro, Enterprise";
            superToolTip7.Items.Add(toolTipTitleItem12);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipSeparatorItem4);
            superToolTip7.Items.Add(toolTipTitleItem13);
            ((DevExpress.XtraEditors.BaseControl)this.pictureEdit9).SuperTip = superToolTip7;
            ((System.Windows.Forms.Control)this.pictureEdit9).TabIndex = 17;
            ((DevExpress.XtraEditors.BaseControl)this.pictureEdit9).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((System.Windows.Forms.Control)cboComputerType).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)cboComputerType).Location = new System.Drawing.Point(142, 120);
            ((System.Windows.Forms.Control)cboComputerType).Name = "cboComputerType";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)cboComputerType.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cboComputerType.Properties.Sorted = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)cboComputerType.Properties).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ((System.Windows.Forms.Control)cboComputerType).Size = new System.Drawing.Size(212, 20);
            ((System.Windows.Forms.Control)cboComputerType).TabIndex = 16;
            ((System.Windows.Forms.Control)labelControl10).Location = new System.Drawing.Point(11, 120);
            ((System.Windows.Forms.Control)labelControl10).Name = "labelControl10";
            ((System.Windows.Forms.Control)labelControl10).Size = new System.Drawing.Size(78, 13);
            ((System.Windows.Forms.Control)labelControl10).TabIndex = 15;
            ((System.Windows.Forms.Control)labelControl10).Text = "&Computer Type:";
            ((System.Windows.Forms.Control)this.pictHintComputerName).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintComputerName).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintComputerName).Location = new System.Drawing.Point(360, 88);
            ((System.Windows.Forms.Control)this.pictHintComputerName).Name = "pictHintComputerName";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerName.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerName.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerName.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintComputerName.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintComputerName.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintComputerName).Size = new System.Drawing.Size(20, 20);
            superToolTip8.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem14).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem14).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem14.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem14.Text = "Computer Name";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = resources.GetString("toolTipItem8.Text");
            toolTipTitleItem15.LeftIndent = 6;
            toolTipTitleItem15.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip8.Items.Add(toolTipTitleItem14);
            superToolTip8.Items.Add(toolTipItem8);
            superToolTip8.Items.Add(toolTipSeparatorItem5);
            superToolTip8.Items.Add(toolTipTitleItem15);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintComputerName).SuperTip = superToolTip8;
            ((System.Windows.Forms.Control)this.pictHintComputerName).TabIndex = 11;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintComputerName).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((System.Windows.Forms.Control)this.pictHintComputerID).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintComputerID).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintComputerID).Location = new System.Drawing.Point(360, 59);
            ((System.Windows.Forms.Control)this.pictHintComputerID).Name = "pictHintComputerID";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerID.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerID.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerID.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintComputerID.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintComputerID.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintComputerID).Size = new System.Drawing.Size(20, 20);
            superToolTip9.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem16).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem16).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem16.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem16.Text = "Computer ID";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = resources.GetString("toolTipItem9.Text");
            toolTipTitleItem17.LeftIndent = 6;
            toolTipTitleItem17.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip9.Items.Add(toolTipTitleItem16);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipSeparatorItem6);
            superToolTip9.Items.Add(toolTipTitleItem17);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintComputerID).SuperTip = superToolTip9;
            ((System.Windows.Forms.Control)this.pictHintComputerID).TabIndex = 8;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintComputerID).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((System.Windows.Forms.Control)this.pictHintComputerKey).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintComputerKey).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintComputerKey).Location = new System.Drawing.Point(360, 28);
            ((System.Windows.Forms.Control)this.pictHintComputerKey).Name = "pictHintComputerKey";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerKey.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerKey.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintComputerKey.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintComputerKey.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintComputerKey.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintComputerKey).Size = new System.Drawing.Size(20, 20);
            superToolTip10.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem18).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem18).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem18.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem18.Text = "Computer Key";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = resources.GetString("toolTipItem10.Text");
            toolTipTitleItem19.LeftIndent = 6;
            toolTipTitleItem19.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip10.Items.Add(toolTipTitleItem18);
            superToolTip10.Items.Add(toolTipItem10);
            superToolTip10.Items.Add(toolTipSeparatorItem7);
            superToolTip10.Items.Add(toolTipTitleItem19);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintComputerKey).SuperTip = superToolTip10;
            ((System.Windows.Forms.Control)this.pictHintComputerKey).TabIndex = 5;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintComputerKey).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((System.Windows.Forms.Control)txtComputerName).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)txtComputerName).Location = new System.Drawing.Point(142, 90);
            ((System.Windows.Forms.Control)txtComputerName).Name = "txtComputerName";
            ((System.Windows.Forms.Control)txtComputerName).Size = new System.Drawing.Size(212, 20);
            ((System.Windows.Forms.Control)txtComputerName).TabIndex = 10;
            ((System.Windows.Forms.Control)txtComputerId).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)txtComputerId).Location = new System.Drawing.Point(142, 60);
            ((System.Windows.Forms.Control)txtComputerId).Name = "txtComputerId";
            ((System.Windows.Forms.Control)txtComputerId).Size = new System.Drawing.Size(212, 20);
            ((System.Windows.Forms.Control)txtComputerId).TabIndex = 7;
            ((System.Windows.Forms.Control)txtComputerBoundKey).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)txtComputerBoundKey).Location = new System.Drawing.Point(142, 30);
            ((System.Windows.Forms.Control)txtComputerBoundKey).Name = "txtComputerBoundKey";
            ((System.Windows.Forms.Control)txtComputerBoundKey).Size = new System.Drawing.Size(212, 20);
            ((System.Windows.Forms.Control)txtComputerBoundKey).TabIndex = 4;
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.chkSyncLicenses);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.pictureEdit2);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.spinMaxReleasePeriod);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.label20);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.pictureEdit1);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.spinMaxReleaseCount);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.label19);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.pictHintActivationCount);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.pictHintFloatingSeats);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.pictHintAvailableLicenses);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.pictHintNumberOfLicenses);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.spinActivationCount);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.label9);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.spinFloatingSeats);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.spinAvailableLicenses);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.spinNumberOfLicenses);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.label14);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.label6);
            ((System.Windows.Forms.Control)this.groupControl2).Controls.Add(this.label8);
            ((System.Windows.Forms.Control)this.groupControl2).Location = new System.Drawing.Point(440, 0);
            ((System.Windows.Forms.Control)this.groupControl2).Name = "groupControl2";
            ((System.Windows.Forms.Control)this.groupControl2).Size = new System.Drawing.Size(382, 266);
            ((System.Windows.Forms.Control)this.groupControl2).TabIndex = 1;
            ((System.Windows.Forms.Control)this.groupControl2).Text = "License Numbers";
            ((DevExpress.XtraEditors.BaseEdit)this.chkSyncLicenses).EditValue = true;
            ((System.Windows.Forms.Control)this.chkSyncLicenses).Location = new System.Drawing.Point(275, 30);
            ((System.Windows.Forms.Control)this.chkSyncLicenses).Name = "chkSyncLicenses";
            ((DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)this.chkSyncLicenses.Properties).Caption = "Sync";
            ((System.Windows.Forms.Control)this.chkSyncLicenses).Size = new System.Drawing.Size(53, 20);
            ((System.Windows.Forms.Control)this.chkSyncLicenses).TabIndex = 22;
            ((DevExpress.XtraEditors.BaseControl)this.chkSyncLicenses).ToolTip = "Synchronize the Number of Licenses with the Available Licenses.";
            ((DevExpress.XtraEditors.BaseEdit)this.chkSyncLicenses).EditValueChanged += new System.EventHandler(this.chkSyncLicenses_EditValueChanged);
            ((DevExpress.XtraEditors.BaseEdit)this.pictureEdit2).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictureEdit2).Location = new System.Drawing.Point(249, 180);
            ((System.Windows.Forms.Control)this.pictureEdit2).Name = "pictureEdit2";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit2.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit2.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit2.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit2.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictureEdit2).Size = new System.Drawing.Size(20, 20);
            superToolTip11.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem20.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem20.Text = "Max Release Period In Days";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = resources.GetString("toolTipItem11.Text");
            toolTipTitleItem21.LeftIndent = 6;
            toolTipTitleItem21.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip11.Items.Add(toolTipTitleItem20);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipSeparatorItem8);
            superToolTip11.Items.Add(toolTipTitleItem21);
            ((DevExpress.XtraEditors.BaseControl)this.pictureEdit2).SuperTip = superToolTip11;
            ((System.Windows.Forms.Control)this.pictureEdit2).TabIndex = 21;
            ((DevExpress.XtraEditors.BaseControl)this.pictureEdit2).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.spinMaxReleasePeriod).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinMaxReleasePeriod).Location = new System.Drawing.Point(168, 180);
            ((System.Windows.Forms.Control)this.spinMaxReleasePeriod).Name = "spinMaxReleasePeriod";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.spinMaxReleasePeriod.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMaxReleasePeriod.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinMaxReleasePeriod.Properties).MaskSettings).Set("mask", "N00");
            this.spinMaxReleasePeriod.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.spinMaxReleasePeriod.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)this.spinMaxReleasePeriod).Size = new System.Drawing.Size(73, 20);
            ((System.Windows.Forms.Control)this.spinMaxReleasePeriod).TabIndex = 20;
            ((System.Windows.Forms.Control)this.label20).AutoSize = true;
            ((System.Windows.Forms.Control)this.label20).Location = new System.Drawing.Point(16, 183);
            ((System.Windows.Forms.Control)this.label20).Name = "label20";
            ((System.Windows.Forms.Control)this.label20).Size = new System.Drawing.Size(139, 13);
            ((System.Windows.Forms.Control)this.label20).TabIndex = 19;
            ((System.Windows.Forms.Control)this.label20).Text = "&Max Release Period (days):";
            ((DevExpress.XtraEditors.BaseEdit)this.pictureEdit1).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictureEdit1).Location = new System.Drawing.Point(249, 150);
            ((System.Windows.Forms.Control)this.pictureEdit1).Name = "pictureEdit1";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit1.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit1.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictureEdit1.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictureEdit1).Size = new System.Drawing.Size(20, 20);
            superToolTip12.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem22.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem22.Text = "Maximum Release Count";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "The maximum number of times an end-user can deactivate a license.\r\n\r\nA value of -" +
                "1 means that there is no limit.\r\n\r\nA value of -2 means that the value of the Ser" +
                "ver Property maxReleaseCount is used.";
            toolTipTitleItem23.LeftIndent = 6;
            toolTipTitleItem23.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip12.Items.Add(toolTipTitleItem22);
            superToolTip12.Items.Add(toolTipItem12);
            superToolTip12.Items.Add(toolTipSeparatorItem9);
            superToolTip12.Items.Add(toolTipTitleItem23);
            ((DevExpress.XtraEditors.BaseControl)this.pictureEdit1).SuperTip = superToolTip12;
            ((System.Windows.Forms.Control)this.pictureEdit1).TabIndex = 18;
            ((DevExpress.XtraEditors.BaseControl)this.pictureEdit1).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.spinMaxReleaseCount).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinMaxReleaseCount).Location = new System.Drawing.Point(167, 150);
            ((System.Windows.Forms.Control)this.spinMaxReleaseCount).Name = "spinMaxReleaseCount";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.spinMaxReleaseCount.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinMaxReleaseCount.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinMaxReleaseCount.Properties).MaskSettings).Set("mask", "N00");
            this.spinMaxReleaseCount.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.spinMaxReleaseCount.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            -2147483648});
            ((System.Windows.Forms.Control)this.spinMaxReleaseCount).Size = new System.Drawing.Size(73, 20);
            ((System.Windows.Forms.Control)this.spinMaxReleaseCount).TabIndex = 17;
            ((System.Windows.Forms.Control)this.label19).AutoSize = true;
            ((System.Windows.Forms.Control)this.label19).Location = new System.Drawing.Point(15, 153);
            ((System.Windows.Forms.Control)this.label19).Name = "label19";
            ((System.Windows.Forms.Control)this.label19).Size = new System.Drawing.Size(104, 13);
            ((System.Windows.Forms.Control)this.label19).TabIndex = 16;
            ((System.Windows.Forms.Control)this.label19).Text = "&Max Release Count:";
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintActivationCount).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintActivationCount).Location = new System.Drawing.Point(249, 120);
            ((System.Windows.Forms.Control)this.pictHintActivationCount).Name = "pictHintActivationCount";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintActivationCount.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintActivationCount.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintActivationCount.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintActivationCount.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintActivationCount.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintActivationCount).Size = new System.Drawing.Size(20, 20);
            superToolTip13.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem24).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem24).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem24.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem24.Text = "Activation Count";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = resources.GetString("toolTipItem13.Text");
            toolTipTitleItem25.LeftIndent = 6;
            toolTipTitleItem25.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip13.Items.Add(toolTipTitleItem24);
            superToolTip13.Items.Add(toolTipItem13);
            superToolTip13.Items.Add(toolTipSeparatorItem10);
            superToolTip13.Items.Add(toolTipTitleItem25);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintActivationCount).SuperTip = superToolTip13;
            ((System.Windows.Forms.Control)this.pictHintActivationCount).TabIndex = 15;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintActivationCount).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintFloatingSeats).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintFloatingSeats).Location = new System.Drawing.Point(249, 90);
            ((System.Windows.Forms.Control)this.pictHintFloatingSeats).Name = "pictHintFloatingSeats";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintFloatingSeats.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintFloatingSeats.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintFloatingSeats.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintFloatingSeats.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintFloatingSeats.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintFloatingSeats).Size = new System.Drawing.Size(20, 20);
            superToolTip14.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem26).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem26).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem26.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem26.Text = "Floating Seats";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = resources.GetString("toolTipItem14.Text");
            toolTipTitleItem27.LeftIndent = 6;
            toolTipTitleItem27.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip14.Items.Add(toolTipTitleItem26);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipSeparatorItem11);
            superToolTip14.Items.Add(toolTipTitleItem27);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintFloatingSeats).SuperTip = superToolTip14;
            ((System.Windows.Forms.Control)this.pictHintFloatingSeats).TabIndex = 12;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintFloatingSeats).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintAvailableLicenses).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintAvailableLicenses).Location = new System.Drawing.Point(249, 60);
            ((System.Windows.Forms.Control)this.pictHintAvailableLicenses).Name = "pictHintAvailableLicenses";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintAvailableLicenses.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintAvailableLicenses.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintAvailableLicenses.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintAvailableLicenses.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintAvailableLicenses.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintAvailableLicenses).Size = new System.Drawing.Size(20, 20);
            superToolTip15.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem28).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem28).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem28.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem28.Text = "Available Licenses";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = resources.GetString("toolTipItem15.Text");
            toolTipTitleItem29.LeftIndent = 6;
            toolTipTitleItem29.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip15.Items.Add(toolTipTitleItem28);
            superToolTip15.Items.Add(toolTipItem15);
            superToolTip15.Items.Add(toolTipSeparatorItem12);
            superToolTip15.Items.Add(toolTipTitleItem29);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintAvailableLicenses).SuperTip = superToolTip15;
            ((System.Windows.Forms.Control)this.pictHintAvailableLicenses).TabIndex = 9;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintAvailableLicenses).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintNumberOfLicenses).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintNumberOfLicenses).Location = new System.Drawing.Point(249, 30);
            ((System.Windows.Forms.Control)this.pictHintNumberOfLicenses).Name = "pictHintNumberOfLicenses";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintNumberOfLicenses.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintNumberOfLicenses.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintNumberOfLicenses.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintNumberOfLicenses.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintNumberOfLicenses.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintNumberOfLicenses).Size = new System.Drawing.Size(20, 20);
            superToolTip16.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem30.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem30.Text = "Number of Licenses";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = resources.GetString("toolTipItem16.Text");
            toolTipTitleItem31.LeftIndent = 6;
            toolTipTitleItem31.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip16.Items.Add(toolTipTitleItem30);
            superToolTip16.Items.Add(toolTipItem16);
            superToolTip16.Items.Add(toolTipSeparatorItem13);
            superToolTip16.Items.Add(toolTipTitleItem31);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintNumberOfLicenses).SuperTip = superToolTip16;
            ((System.Windows.Forms.Control)this.pictHintNumberOfLicenses).TabIndex = 6;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintNumberOfLicenses).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.spinActivationCount).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinActivationCount).Location = new System.Drawing.Point(167, 120);
            ((System.Windows.Forms.Control)this.spinActivationCount).Name = "spinActivationCount";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.spinActivationCount.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinActivationCount.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinActivationCount.Properties).MaskSettings).Set("mask", "N00");
            ((System.Windows.Forms.Control)this.spinActivationCount).Size = new System.Drawing.Size(73, 20);
            ((System.Windows.Forms.Control)this.spinActivationCount).TabIndex = 14;
            ((System.Windows.Forms.Control)this.label9).AutoSize = true;
            ((System.Windows.Forms.Control)this.label9).Location = new System.Drawing.Point(15, 123);
            ((System.Windows.Forms.Control)this.label9).Name = "label9";
            ((System.Windows.Forms.Control)this.label9).Size = new System.Drawing.Size(91, 13);
            ((System.Windows.Forms.Control)this.label9).TabIndex = 13;
            ((System.Windows.Forms.Control)this.label9).Text = "&Activation Count:";
            ((DevExpress.XtraEditors.BaseEdit)this.spinFloatingSeats).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinFloatingSeats).Location = new System.Drawing.Point(167, 90);
            ((System.Windows.Forms.Control)this.spinFloatingSeats).Name = "spinFloatingSeats";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.spinFloatingSeats.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinFloatingSeats.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinFloatingSeats.Properties).MaskSettings).Set("mask", "N00");
            ((System.Windows.Forms.Control)this.spinFloatingSeats).Size = new System.Drawing.Size(73, 20);
            ((System.Windows.Forms.Control)this.spinFloatingSeats).TabIndex = 11;
            ((DevExpress.XtraEditors.BaseEdit)this.spinAvailableLicenses).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinAvailableLicenses).Location = new System.Drawing.Point(167, 60);
            ((System.Windows.Forms.Control)this.spinAvailableLicenses).Name = "spinAvailableLicenses";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.spinAvailableLicenses.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinAvailableLicenses.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinAvailableLicenses.Properties).MaskSettings).Set("mask", "N00");
            ((System.Windows.Forms.Control)this.spinAvailableLicenses).Size = new System.Drawing.Size(73, 20);
            ((System.Windows.Forms.Control)this.spinAvailableLicenses).TabIndex = 8;
            ((DevExpress.XtraEditors.BaseEdit)this.spinAvailableLicenses).EditValueChanged += new System.EventHandler(this.spinAvailableLicenses_EditValueChanged);
            ((System.Windows.Forms.Control)this.spinAvailableLicenses).Validating += new System.ComponentModel.CancelEventHandler(this.spinAvailableLicenses_Validating);
            ((DevExpress.XtraEditors.BaseEdit)this.spinNumberOfLicenses).EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinNumberOfLicenses).Location = new System.Drawing.Point(167, 30);
            ((System.Windows.Forms.Control)this.spinNumberOfLicenses).Name = "spinNumberOfLicenses";
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.spinNumberOfLicenses.Properties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinNumberOfLicenses.Properties.IsFloatValue = false;
            ((DevExpress.Data.Mask.Internal.MaskSettings<DevExpress.XtraEditors.Mask.MaskType>)((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)this.spinNumberOfLicenses.Properties).MaskSettings).Set("mask", "N00");
            this.spinNumberOfLicenses.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            ((System.Windows.Forms.Control)this.spinNumberOfLicenses).Size = new System.Drawing.Size(73, 20);
            ((System.Windows.Forms.Control)this.spinNumberOfLicenses).TabIndex = 5;
            ((DevExpress.XtraEditors.BaseEdit)this.spinNumberOfLicenses).EditValueChanged += new System.EventHandler(this.spinNumberOfLicenses_EditValueChanged);
            ((System.Windows.Forms.Control)this.spinNumberOfLicenses).Validating += new System.ComponentModel.CancelEventHandler(this.spinNumberOfLicenses_Validating);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.btnGenerateBundleID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.pictHintBundleID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.txtBundleID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.label17);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.pictHintSubscriptionID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.pictHintOrderID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.pictHintMaintenancePlan);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.pictHintOrderDate);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.maskReceiptID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.dateOrderDate);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.maskOrderID);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.label12);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.chkMaintenancePlan);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.label13);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.dateMaintenanceRenewal);
            ((System.Windows.Forms.Control)this.groupControl3).Controls.Add(this.lblOrderDate);
            ((System.Windows.Forms.Control)this.groupControl3).Location = new System.Drawing.Point(0, 276);
            ((System.Windows.Forms.Control)this.groupControl3).Name = "groupControl3";
            ((System.Windows.Forms.Control)this.groupControl3).Size = new System.Drawing.Size(440, 218);
            ((System.Windows.Forms.Control)this.groupControl3).TabIndex = 2;
            ((System.Windows.Forms.Control)this.groupControl3).Text = "Order Information";
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).Location = new System.Drawing.Point(390, 150);
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).Name = "btnGenerateBundleID";
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).Size = new System.Drawing.Size(19, 20);
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).TabIndex = 14;
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).Text = "...";
            ((DevExpress.XtraEditors.BaseControl)this.btnGenerateBundleID).ToolTip = "Generate a new bundle ID";
            ((System.Windows.Forms.Control)this.btnGenerateBundleID).Click += new System.EventHandler(this.btnGenerateBundleID_Click);
            ((System.Windows.Forms.Control)this.pictHintBundleID).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintBundleID).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintBundleID).Location = new System.Drawing.Point(415, 150);
            ((System.Windows.Forms.Control)this.pictHintBundleID).Name = "pictHintBundleID";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintBundleID.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintBundleID.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintBundleID.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintBundleID.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintBundleID.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintBundleID).Size = new System.Drawing.Size(20, 20);
            superToolTip17.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem32).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem32).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem32.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem32.Text = "Bundle ID";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "A bundle is a collection of related products that a customer has acquired. \r\n\r\nThe" +
                " QLM License Wizard allows customers to manage license keys associated to a given" +
                " bundle.";
            toolTipTitleItem33.LeftIndent = 6;
            toolTipTitleItem33.Text = "Applies To: QLM Enterprise";
            superToolTip17.Items.Add(toolTipTitleItem32);
            superToolTip17.Items.Add(toolTipItem17);
            superToolTip17.Items.Add(toolTipSeparatorItem14);
            superToolTip17.Items.Add(toolTipTitleItem33);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintBundleID).SuperTip = superToolTip17;
            ((System.Windows.Forms.Control)this.pictHintBundleID).TabIndex = 15;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintBundleID).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((System.Windows.Forms.Control)txtBundleID).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ((System.Windows.Forms.Control)txtBundleID).Location = new System.Drawing.Point(147, 150);
            ((System.Windows.Forms.Control)txtBundleID).Name = "txtBundleID";
            ((System.Windows.Forms.Control)txtBundleID).Size = new System.Drawing.Size(237, 20);
            ((System.Windows.Forms.Control)txtBundleID).TabIndex = 13;
            ((System.Windows.Forms.Control)this.label17).AutoSize = true;
            ((System.Windows.Forms.Control)this.label17).Location = new System.Drawing.Point(14, 150);
            ((System.Windows.Forms.Control)this.label17).Name = "label17";
            ((System.Windows.Forms.Control)this.label17).Size = new System.Drawing.Size(57, 13);
            ((System.Windows.Forms.Control)this.label17).TabIndex = 12;
            ((System.Windows.Forms.Control)this.label17).Text = "&Bundle ID:";
            ((System.Windows.Forms.Control)this.pictHintSubscriptionID).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintSubscriptionID).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintSubscriptionID).Location = new System.Drawing.Point(414, 120);
            ((System.Windows.Forms.Control)this.pictHintSubscriptionID).Name = "pictHintSubscriptionID";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintSubscriptionID.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintSubscriptionID.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintSubscriptionID.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintSubscriptionID.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintSubscriptionID.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintSubscriptionID).Size = new System.Drawing.Size(20, 20);
            superToolTip18.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem34).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem34).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem34.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem34.Text = "Subscription ID";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "The ID of the subscription.";
            toolTipTitleItem35.LeftIndent = 6;
            toolTipTitleItem35.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip18.Items.Add(toolTipTitleItem34);
            superToolTip18.Items.Add(toolTipItem18);
            superToolTip18.Items.Add(toolTipSeparatorItem15);
            superToolTip18.Items.Add(toolTipTitleItem35);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintSubscriptionID).SuperTip = superToolTip18;
            ((System.Windows.Forms.Control)this.pictHintSubscriptionID).TabIndex = 11;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintSubscriptionID).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((System.Windows.Forms.Control)this.pictHintOrderID).Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintOrderID).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintOrderID).Location = new System.Drawing.Point(414, 90);
            ((System.Windows.Forms.Control)this.pictHintOrderID).Name = "pictHintOrderID";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintOrderID.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintOrderID.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintOrderID.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintOrderID.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintOrderID.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintOrderID).Size = new System.Drawing.Size(20, 20);
            superToolTip19.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem36).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem36).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem36.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem36.Text = "Order ID";
            toolTipItem19.LeftIndent = 6;
            toolTipItem19.Text = "The ID of the Order.";
            toolTipTitleItem37.LeftIndent = 6;
            toolTipTitleItem37.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip19.Items.Add(toolTipTitleItem36);
            superToolTip19.Items.Add(toolTipItem19);
            superToolTip19.Items.Add(toolTipSeparatorItem16);
            superToolTip19.Items.Add(toolTipTitleItem37);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintOrderID).SuperTip = superToolTip19;
            ((System.Windows.Forms.Control)this.pictHintOrderID).TabIndex = 8;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintOrderID).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            ((DevExpress.XtraEditors.BaseEdit)this.pictHintMaintenancePlan).EditValue = global::QlmWeb.Properties.Resources.ImageResource107;
            ((System.Windows.Forms.Control)this.pictHintMaintenancePlan).Location = new System.Drawing.Point(295, 61);
            ((System.Windows.Forms.Control)this.pictHintMaintenancePlan).Name = "pictHintMaintenancePlan";
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintMaintenancePlan.Properties).Appearance.BackColor = System.Drawing.Color.Transparent;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintMaintenancePlan.Properties).Appearance.Options.UseBackColor = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)this.pictHintMaintenancePlan.Properties).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictHintMaintenancePlan.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictHintMaintenancePlan.Properties.ShowMenu = false;
            ((System.Windows.Forms.Control)this.pictHintMaintenancePlan).Size = new System.Drawing.Size(20, 20);
            superToolTip20.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem38).Appearance.Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            ((DevExpress.Utils.BaseToolTipObject)toolTipTitleItem38).Appearance.Options.UseImage = true;
            ((DevExpress.Utils.ImageOptions)toolTipTitleItem38.ImageOptions).Image = (System.Drawing.Image)global::QlmWeb.Properties.Resources.ImageResource113;
            toolTipTitleItem38.Text = "Maintenance Plan";
            toolTipItem20.LeftIndent = 6;
            toolTipItem20.Text = "The expiry date of the <href=https://docs.licensing.example/docs/fundamental-concepts/qlm" +
                "-maintenance-plan>Maintenance Plan</href>\r\n\r\n";
            toolTipTitleItem39.LeftIndent = 6;
            toolTipTitleItem39.Text = "Applies To: QLM Pro and QLM Enterprise";
            superToolTip20.Items.Add(toolTipTitleItem38);
            superToolTip20.Items.Add(toolTipItem20);
            superToolTip20.Items.Add(toolTipSeparatorItem17);
            superToolTip20.Items.Add(toolTipTitleItem39);
            ((DevExpress.XtraEditors.BaseControl)this.pictHintMaintenancePlan).SuperTip = superToolTip20;
            ((System.Windows.Forms.Control)this.pictHintMaintenancePlan).TabIndex = 5;
            ((DevExpress.XtraEditors.BaseControl)this.pictHintMaintenancePlan).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
        }
    }
}

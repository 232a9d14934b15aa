// Stand-in designer code: the form's designer file is not in the sources. This is the plainest
// layout that creates, names, places and wires the controls the form's code uses.
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using System.Drawing;
using System.Windows.Forms;

namespace IsOutlook
{
    public partial class EmailForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new RibbonControl();
            this.homeRibbonPage = new DevExpress.XtraRichEdit.UI.HomeRibbonPage();
            this.mainPageGroup = new RibbonPageGroup();
            this.toolbarButtonItem = new BarButtonItem();
            this.bccCheckItem = new BarCheckItem();
            this.sendOnePerCustomerItem = new BarCheckItem();
            this.toolTipController = new ToolTipController(this.components);
            this.mainPanel = new Panel();
            this.accountLabel = new Label();
            this.accountCombo = new ComboBoxEdit();
            this.providerLabel = new Label();
            this.providerCombo = new ComboBoxEdit();
            this.accountCombo2 = new ComboBoxEdit();
            this.toLabel = new Label();
            this.toEdit = new TextEdit();
            this.ccLabel = new Label();
            this.ccEdit = new TextEdit();
            this.bccLabel = new Label();
            this.bccEdit = new TextEdit();
            this.subjectLabel = new Label();
            this.subjectEdit = new TextEdit();
            this.attachmentLabel = new Label();
            this.replyToEdit = new TextEdit();
            this.bodyEditor = new RichEditControl();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl: send, bcc to the user group owner, one message per customer (captions are
            // the item names: the designer's texts are not in the sources)
            // 
            this.toolbarButtonItem.Name = "toolbarButtonItem";
            this.toolbarButtonItem.Caption = this.toolbarButtonItem.Name;
            this.toolbarButtonItem.ItemClick += new ItemClickEventHandler(this.OnSendClick);
            this.bccCheckItem.Name = "bccCheckItem";
            this.bccCheckItem.Caption = this.bccCheckItem.Name;
            this.sendOnePerCustomerItem.Name = "sendOnePerCustomerItem";
            this.sendOnePerCustomerItem.Caption = this.sendOnePerCustomerItem.Name;
            this.ribbonControl.Items.Add(this.toolbarButtonItem);
            this.ribbonControl.Items.Add(this.bccCheckItem);
            this.ribbonControl.Items.Add(this.sendOnePerCustomerItem);
            this.mainPageGroup.Name = "mainPageGroup";
            this.mainPageGroup.ItemLinks.Add(this.toolbarButtonItem);
            this.mainPageGroup.ItemLinks.Add(this.bccCheckItem);
            this.mainPageGroup.ItemLinks.Add(this.sendOnePerCustomerItem);
            this.homeRibbonPage.Name = "homeRibbonPage";
            this.homeRibbonPage.Groups.Add(this.mainPageGroup);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.Add(this.homeRibbonPage);
            // 
            // mainPanel: account, template, recipients and subject, one row each
            // 
            this.mainPanel.Dock = DockStyle.Top;
            this.mainPanel.Height = 200;
            this.mainPanel.Name = "mainPanel";
            AddRow(this.accountLabel, "accountLabel", this.accountCombo, "accountCombo", 0);
            AddRow(this.providerLabel, "providerLabel", this.providerCombo, "providerCombo", 1);
            AddRow(this.attachmentLabel, "attachmentLabel", this.accountCombo2, "accountCombo2", 2);
            AddRow(this.toLabel, "toLabel", this.toEdit, "toEdit", 3);
            AddRow(this.ccLabel, "ccLabel", this.ccEdit, "ccEdit", 4);
            AddRow(this.bccLabel, "bccLabel", this.bccEdit, "bccEdit", 5);
            AddRow(this.subjectLabel, "subjectLabel", this.subjectEdit, "subjectEdit", 6);
            this.replyToEdit.Name = "replyToEdit";
            this.replyToEdit.Visible = false;
            this.mainPanel.Controls.Add(this.replyToEdit);
            this.accountCombo.SelectedIndexChanged += new System.EventHandler(this.OnAccountSelected);
            this.accountCombo2.SelectedIndexChanged += new System.EventHandler(this.ShowMessagePreview);
            this.providerCombo.SelectedIndexChanged += new System.EventHandler(this.OnAccountChanged);
            // 
            // bodyEditor
            // 
            this.bodyEditor.Dock = DockStyle.Fill;
            this.bodyEditor.Name = "bodyEditor";
            this.bodyEditor.KeyDown += new KeyEventHandler(this.HandleKeyDown);
            // 
            // EmailForm
            // 
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.bodyEditor);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.ribbonControl);
            this.Name = "EmailForm";
            this.Load += new System.EventHandler(this.RefreshAccountView);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void AddRow(Label label, string labelName, Control edit, string editName, int row)
        {
            label.Name = labelName;
            label.Text = labelName;
            label.Location = new Point(8, 8 + row * 26);
            label.Size = new Size(90, 20);
            edit.Name = editName;
            edit.Location = new Point(104, 6 + row * 26);
            edit.Size = new Size(560, 20);
            edit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mainPanel.Controls.Add(label);
            this.mainPanel.Controls.Add(edit);
        }
    }
}

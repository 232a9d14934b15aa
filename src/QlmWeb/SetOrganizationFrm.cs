/*
 * A modal dialog that lists a manager's organizations in a sorted combo box whose text cannot be
 * edited. After the user presses OK, the chosen entry is available through the Organization
 * property.
 */
using DevExpress.XtraEditors;
using PelreBex;
using QlmServerUtils;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace QlmWeb
{
  public class SetOrganizationFrm : XtraForm
  {
    private Label promptLabel;
    private SimpleButton okButton;
    private SimpleButton cancelButton;
    private ComboBoxEdit organizationComboBox;
    private QlmOrganizationMgr organizationMgr;
    private Container components;

    public SetOrganizationFrm(QlmOrganizationMgr orgMgr)
    {
      // InitializeComponent must run first, because FillOrganizations writes into the combo box
      // that it creates.
      this.InitializeComponent();
      this.organizationMgr = orgMgr;
      this.FillOrganizations();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (SetOrganizationFrm));
      this.promptLabel = new System.Windows.Forms.Label();
      this.okButton = new DevExpress.XtraEditors.SimpleButton();
      this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
      this.organizationComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
      this.organizationComboBox.Properties.BeginInit();
      this.SuspendLayout();
      this.promptLabel.Location = new System.Drawing.Point(8, 31);
      this.promptLabel.Name = "ZeroX";
      this.promptLabel.Size = new System.Drawing.Size(272, 26);
      this.promptLabel.TabIndex = 0;
      this.promptLabel.Text = "Select an organization for this license. Press Cancel to return to the previous screen.";
      this.okButton.Location = new System.Drawing.Point(56, 112);
      this.okButton.Name = "ZeroX";
      this.okButton.Size = new System.Drawing.Size(75, 25);
      this.okButton.TabIndex = 2;
      this.okButton.Text = "ZeroX";
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(160, 112);
      this.cancelButton.Name = "ZeroX";
      this.cancelButton.Size = new System.Drawing.Size(75, 25);
      this.cancelButton.TabIndex = 3;
      this.cancelButton.Text = "ZeroX";
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      this.organizationComboBox.Location = new System.Drawing.Point(12, 60);
      this.organizationComboBox.Name = "ZeroX";
      this.organizationComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      this.organizationComboBox.Properties.Sorted = true;
      this.organizationComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.organizationComboBox.Size = new System.Drawing.Size(223, 20);
      this.organizationComboBox.TabIndex = 11;
      this.ClientSize = new System.Drawing.Size(292, 142);
      this.Controls.Add(this.organizationComboBox);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.promptLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
      this.Name = "ZeroX";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "ZeroX";
      this.AcceptButton = this.okButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.CancelButton = this.cancelButton;
      ((System.ComponentModel.ISupportInitialize) (this.organizationComboBox.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// With a null manager, nothing is added and the list stays empty.
    /// </summary>
    private void FillOrganizations()
    {
      if (this.organizationMgr != null)
      {
        this.organizationComboBox.Properties.Items.AddRange(this.organizationMgr.Organizations);
      }
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// Returns the combo box's EditValue, the item the user picked, cast to QlmOrganization. OK
    /// does not require a selection first.
    /// </summary>
    public QlmOrganization Organization
    {
      get
      {
        return (QlmOrganization) this.organizationComboBox.EditValue;
      }
    }
  }
}

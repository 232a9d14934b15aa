// Stand-in for DevExpress: XtraForm, the base of the console's forms.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
  public class XtraForm : Form
  {
    public XtraForm() { Appearance = new AppearanceObject(this); }
    public AppearanceObject Appearance { get; }
    public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    public FormIconOptions IconOptions => iconOptions ?? (iconOptions = new FormIconOptions(this));
    FormIconOptions iconOptions;
  }
  public class FormIconOptions
  {
    readonly Form form;
    public FormIconOptions(Form form) { this.form = form; }
    public Icon Icon { get => form.Icon; set => form.Icon = value; }
    /// <summary>
    /// Image is only stored here; in DevExpress it sets the form's icon.
    /// </summary>
    public Image Image { get; set; }
    public bool ShowIcon { get => form.ShowIcon; set => form.ShowIcon = value; }
  }
}

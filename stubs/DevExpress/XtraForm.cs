// Stand-in for DevExpress: XtraForm, the base of the console's forms.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public class XtraForm : Form
  {
  }
}

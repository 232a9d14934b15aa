using System.ComponentModel;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Drop-down list of the wizard pages.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmDropDown : ComboBox
    {
    }
}

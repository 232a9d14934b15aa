using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DrameTix
{
    /// <summary>Shows a control's tool tip (title and text set on the controller) under the control on demand.</summary>
    internal static class TooltipHelper
    {
        public static void ShowTip(Control control, ToolTipController controller)
        {
            SuperToolTip tip = new SuperToolTip();
            string title = controller.GetTitle(control);
            if (!string.IsNullOrEmpty(title))
                tip.Items.Add(new ToolTipTitleItem { Text = title });
            tip.Items.Add(controller.GetText(control));
            controller.ShowHint(new ToolTipControllerShowEventArgs { SuperTip = tip }, control.PointToScreen(new Point(0, control.Height)));
        }
    }
}

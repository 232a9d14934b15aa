using DevExpress.XtraBars;

namespace QlmWeb
{
    /// <summary>
    /// Pairs a command key with its caption and the status button and popup it belongs to.
    /// </summary>
    public class PopupCommand
    {
        public PopupCommand(string command, string caption, BarButtonItem btnStatusIcon, PopupControlContainer popupControl)
        {
            // Command is the key the entry is identified by, e.g. "ShowErrorLogs"; Caption is the
            // text shown.
            Command = command;
            Caption = caption;
            PopupControl = popupControl;
            BtnStatusIcon = btnStatusIcon;
        }

        public string Command { get; set; }
        public string Caption { get; set; }

        public PopupControlContainer PopupControl { get; set; }
        public BarButtonItem BtnStatusIcon { get; set; }
    }
}

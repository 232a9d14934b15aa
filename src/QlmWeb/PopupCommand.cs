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

        /// <summary>A scheduled task's action the entry runs when its link opens (null for a plain command).</summary>
        public PopupAction scheduledAction { get; set; }

        /// <summary>How long the command waits for its page to refresh (ms).</summary>
        public int RefreshTimeInMilliseconds { get; set; }

        public PopupControlContainer PopupControl { get; set; }
        public BarButtonItem BtnStatusIcon { get; set; }
    }

    /// <summary>An action a popup entry runs.</summary>
    public class PopupAction
    {
        private readonly System.Action action;

        public PopupAction(System.Action action)
        {
            this.action = action;
        }

        public void Execute()
        {
            action?.Invoke();
        }
    }
}

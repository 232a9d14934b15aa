using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace DrameTix
{
    /// <summary>Reads and sets controls on the thread that owns them (the analytics page loads on a worker).</summary>
    internal static class IsThreadHelperClass
    {
        static T OnUiThread<T>(Control owner, Func<T> read)
        {
            return owner.InvokeRequired ? (T)owner.Invoke(read) : read();
        }

        static void OnUiThread(Control owner, Action action)
        {
            if (owner.InvokeRequired)
                owner.Invoke(action);
            else
                action();
        }

        public static int SafeGetLocationX(Control control) => OnUiThread(control, () => control.Left);
        public static int SafeGetLocationY(Control control) => OnUiThread(control, () => control.Top);
        public static int SafeGetWidth(Control control) => OnUiThread(control, () => control.Width);
        public static int SafeGetHeight(Control control) => OnUiThread(control, () => control.Height);

        public static void SafeObjText(Control owner, Control target, string text) => OnUiThread(owner, () => target.Text = text);

        public static void SafeSetInt(ComboBoxEdit combo, int selectedIndex) => OnUiThread(combo, () => combo.SelectedIndex = selectedIndex);

        /// <summary>A server call starts: the page shows the wait cursor until it has loaded.</summary>
        public static void SafeWebCallBegin(Control owner) => OnUiThread(owner, () => owner.Cursor = Cursors.WaitCursor);
    }
}

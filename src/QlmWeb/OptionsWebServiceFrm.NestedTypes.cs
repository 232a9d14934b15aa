/*
 * Holds an event handler and small nested helper types for a DevExpress options form. When a
 * checked combo box closes, its checked items are parsed as AuthMethod values and OR-ed into one
 * bit mask, which is stored in the focused grid row. For Tab keys, one handler marks Tab as an
 * input key, and another moves focus through a fixed control array, wrapping at both ends.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using QlmLicenseLib;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.Views.Grid.GridView mainGridView = default;

        private void OnCheckedCloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            {
                var checkedCombo = sender as DevExpress.XtraEditors.CheckedComboBoxEdit;
                if (checkedCombo == null)
                    return;
                // The mask starts at zero, so if no item is checked the cell gets 0.
                int val = 0;
                // A negative handle means no data row is focused, and the cell is left unchanged.
                if (mainGridView.FocusedRowHandle >= 0)
                {
                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem itx in checkedCombo.Properties.Items)
                    {
                        // Items whose value does not parse as an AuthMethod are skipped; checked
                        // items parsing to 1 and 4 give 5.
                        if (Enum.TryParse(Convert.ToString(itx.Value), out QlmLicenseLib.AuthMethod em))
                        {
                            if (itx.CheckState == CheckState.Checked)
                                val = val | Convert.ToInt32(em);
                        }
                    }
                    mainGridView.SetRowCellValue(mainGridView.FocusedRowHandle, "authenticationMethod", val);
                }
            }
        }
        public enum customerSiteThemes
        {
            white,
            purple,
            blue,
            green,
            grey,
            maroon
        }
        private enum SelectedSite
        {
            ActiveSite,
            DRSite
        }
        internal class WebAuthOption
        {
            public QlmLicenseLib.EWebAuthentication EnumMember;
            public string NameText;
            /// <summary>
            /// The combo or list shows this text for the option.
            /// </summary>
            public override string ToString()
            {
                return NameText;
            }
        }
        [Serializable]
        internal sealed class TabKeyHandler
        {
            public static PreviewKeyDownEventHandler CachedHandler;
            public static readonly TabKeyHandler Instance = new TabKeyHandler();

            internal void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
            {
                // Marking Tab as an input key lets the control get it in KeyDown instead of the
                // default focus move.
                if (e.KeyCode == Keys.Tab)
                    e.IsInputKey = true;
            }
        }
        internal sealed class ControlList
        {
            public Control[] Controls;
        }
        internal sealed class TabCycler
        {
            public int Index;
            public ControlList List;

            internal void OnKeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Tab)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    // Index is this control's own slot; with 3 controls, Shift+Tab from 0 wraps to
                    // 2 and Tab from 2 wraps to 0.
                    int next = e.Shift ? Index - 1 : Index + 1;
                    if (next < 0)
                        next = List.Controls.Length - 1;
                    if (next >= List.Controls.Length)
                        next = 0;
                    List.Controls[next].Focus();
                }
            }
        }
    }
}

using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PelreBex
{
    /// <summary>
    /// Display helpers of the console's windows.
    /// </summary>
    public static class IsUI
    {
        // The scale (percent) each form was last given, so applying the setting again scales from
        // that size and not from the already scaled one.
        private static readonly ConditionalWeakTable<Form, object> appliedScale = new ConditionalWeakTable<Form, object>();

        /// <summary>
        /// Scales a form and its controls to the display scale in percent (100: designed size; 0 or
        /// less: unchanged) and, when asked, repaints it.
        /// </summary>
        public static void ApplyDisplayScale(int percent, Form form, bool refresh)
        {
            if (form == null || percent <= 0)
            {
                return;
            }
            int previous = appliedScale.TryGetValue(form, out object value) ? (int)value : 100;
            if (previous != percent)
            {
                float factor = percent / (float)previous;
                form.Scale(new SizeF(factor, factor));
                appliedScale.Remove(form);
                appliedScale.Add(form, percent);
            }
            if (refresh)
            {
                form.Refresh();
            }
        }
    }
}

/*
 * Gives a text box a grayed placeholder prompt that is cleared when the box gains focus and put
 * back when it loses focus empty. Init stores the box, prompt and normal color in a per-box state
 * object and attaches its handlers to Enter, Leave and TextChanged. The box's current color marks
 * whether the prompt is on display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10;

public static class DeactivateExtensions
{
    public static void Init(this TextBox textBox, string prompt, Color foreColor)
    {
        var promptState = new PromptState();

        promptState.ForeColor = foreColor;
        promptState.TextBox = textBox;
        promptState.PromptText = prompt;
        // The handlers are attached after this assignment, so it does not fire OnTextEntered and
        // the gray color stays.
        promptState.TextBox.Text = promptState.PromptText;
        promptState.PromptShown = true;
        promptState.TextBox.ForeColor = SystemColors.GrayText;

        promptState.TextBox.Enter += new EventHandler(promptState.OnUserTyped);
        promptState.TextBox.Leave += new EventHandler(promptState.OnLostFocus);
        promptState.TextBox.TextChanged += new EventHandler(promptState.OnTextEntered);
    }

    internal sealed class PromptState
    {
        public Color ForeColor;
        public bool PromptShown;
        public TextBox TextBox;
        public string PromptText;

        internal void OnUserTyped(object source, EventArgs ex)
        {
            // The normal color means the user's own text is shown, so gaining focus must not clear
            // it.
            if (((TextBox)source).ForeColor == ForeColor)
            {
                return;
            }

            if (PromptShown)
            {
                // Clearing fires TextChanged with empty text, which OnTextEntered ignores.
                TextBox.Text = "";
                TextBox.ForeColor = ForeColor;
            }
        }

        internal void OnLostFocus(object source, EventArgs ex)
        {
            var textBox = (TextBox)source;
            if (textBox.Text.Length == 0)
            {
                textBox.Text = PromptText;
                // This must follow the Text assignment. Setting Text fires OnTextEntered, which
                // would otherwise leave the prompt in the normal color.
                textBox.ForeColor = SystemColors.GrayText;
                return;
            }

            if (!PromptShown && string.IsNullOrEmpty(TextBox.Text))
            {
                PromptShown = true;
                TextBox.Text = PromptText;
                TextBox.ForeColor = SystemColors.GrayText;
            }
        }

        internal void OnTextEntered(object source, EventArgs ex)
        {
            // Restores the normal color once the text is non-empty, for example after the box was
            // cleared on entry.
            if (((TextBox)source).Text.Length > 0)
            {
                TextBox.ForeColor = ForeColor;
            }
        }
    }
}

using System.Windows.Forms;
using DrameTix;
using Xunit;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class HtmlEditorTests
    {
        private static ToolStripItem FindCommand(Control parent, string caption)
        {
            if (parent is ToolStrip strip)
                foreach (ToolStripItem item in strip.Items)
                    if (item.Text == caption) return item;
            foreach (Control c in parent.Controls)
            {
                ToolStripItem found = FindCommand(c, caption);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void EditorOpensTheTemplateAndSaveReturnsTheEditedHtml()
        {
            string opened = null;
            bool saveShown = false;
            using (HtmlEditor editor = new HtmlEditor("Mail template", "<html><body><p>Dear customer</p></body></html>"))
            {
                editor.Shown += (s, e) =>
                {
                    RichTextBox text = FindRich(editor);
                    opened = text.Text;
                    text.Text = "Dear Ann";
                    ToolStripItem save = FindCommand(editor, "Save");
                    saveShown = save != null;
                    if (save != null) save.PerformClick();
                    // A save command that does nothing must not leave the dialog open.
                    if (editor.Visible) editor.Close();
                };
                editor.ShowDialog();

                Assert.Equal("Dear customer", opened);
                Assert.True(saveShown);
                Assert.True(editor.DocumentUpdated);
                Assert.Contains("Dear Ann", editor.HtmlContent);
                Assert.DoesNotContain("Dear customer", editor.HtmlContent);
            }
        }

        private static RichTextBox FindRich(Control parent)
        {
            if (parent is RichTextBox box) return box;
            foreach (Control c in parent.Controls)
            {
                RichTextBox found = FindRich(c);
                if (found != null) return found;
            }
            return null;
        }
    }
}

using System;
using System.Linq;
using System.Reflection;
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

        [Fact]
        public void AnsweringYesToDiscardChangesClosesWithoutSavingTheEdit()
        {
            const string template = "<html><body><p>Dear customer</p></body></html>";
            // The "Discard changes ?" question is answered Yes.
            EventHandler answerYes = (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().Name.Contains("MessageBox")).ToList())
                    box.DialogResult = DialogResult.Yes;
            };
            Application.Idle += answerYes;
            try
            {
                using (HtmlEditor editor = new HtmlEditor("Mail template", template))
                {
                    editor.Shown += (s, e) =>
                    {
                        RichTextBox text = FindRich(editor);
                        text.Text = "Dear Ann";
                        // A typed key marks the document changed, so closing asks the question.
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(text, new object[] { new KeyEventArgs(Keys.A) });
                        editor.Close();
                    };
                    editor.ShowDialog();

                    Assert.False(editor.DocumentUpdated);
                    Assert.Equal(template, editor.HtmlContent);
                }
            }
            finally
            {
                Application.Idle -= answerYes;
            }
        }

        [Fact]
        public void AChangeMadeWithoutTypingAsksBeforeClosing()
        {
            int questions = 0;
            EventHandler answerYes = (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    questions++;
                    box.DialogResult = DialogResult.Yes;
                }
            };
            Application.Idle += answerYes;
            try
            {
                using (HtmlEditor editor = new HtmlEditor("Mail template", "<html><body><p>Dear customer</p></body></html>"))
                {
                    editor.Shown += (s, e) =>
                    {
                        // The document changes as a ribbon command changes it, with no key pressed.
                        FindRich(editor).Text = "Dear Ann";
                        editor.Close();
                    };
                    editor.ShowDialog();
                }
            }
            finally
            {
                Application.Idle -= answerYes;
            }

            Assert.Equal(1, questions);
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

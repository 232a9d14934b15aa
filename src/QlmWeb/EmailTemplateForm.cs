using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// The key list's e-mail templates (ManageKeysFrm "mail templates"): the HTML templates of the
    /// templates folder with their subjects (name.html, name.subject), edited and written back on
    /// OK; the caller uploads the folder when TemplatesChanged.
    /// </summary>
    public class EmailTemplateForm : XtraForm
    {
        private readonly QlmEmailTemplatesMgr templatesMgr = new QlmEmailTemplatesMgr(null, string.Empty, string.Empty);
        private readonly ListBox templateList = new ListBox();
        private readonly TextEdit subjectEdit = new TextEdit();
        private readonly MemoEdit contentEdit = new MemoEdit();
        private readonly TextEdit formatEdit = new TextEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();
        private QlmEmailTemplate shownTemplate;
        private bool changed;

        public EmailTemplateForm(string templatesFolder, string outlookProfile, string emailFormat)
        {
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            Text = templatesFolder;
            templateList.Name = "templateList";
            templateList.Bounds = new Rectangle(12, 12, 180, 360);
            templateList.SelectedIndexChanged += OnTemplateSelected;
            subjectEdit.Name = "subjectEdit";
            subjectEdit.Bounds = new Rectangle(204, 12, 424, 22);
            contentEdit.Name = "contentEdit";
            contentEdit.Bounds = new Rectangle(204, 42, 424, 330);
            formatEdit.Name = "formatEdit";
            formatEdit.Bounds = new Rectangle(12, 384, 180, 22);
            formatEdit.Text = emailFormat;
            okButton.Name = "okButton";
            okButton.Bounds = new Rectangle(442, 384, 90, 24);
            okButton.Click += OnOkClick;
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(538, 384, 90, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { templateList, subjectEdit, contentEdit, formatEdit, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;

            templatesMgr.LoadEmailTemplates(templatesFolder);
            foreach (QlmEmailTemplate template in templatesMgr.EmailTemplates)
            {
                // The list holds only names. OnTemplateSelected maps the selected index back into
                // EmailTemplates, so both must keep the same order.
                templateList.Items.Add(template.Name);
            }
            if (templateList.Items.Count > 0)
            {
                templateList.SelectedIndex = 0;
            }
        }

        public string EmailFormat => formatEdit.Text;

        /// <summary>True once edited templates were written back to the folder.</summary>
        public bool TemplatesChanged { get; private set; }

        private void StoreEdits()
        {
            // Only a real change marks a template. Selected serves as the flag for what OnOkClick
            // writes out, and changed records that at least one template is marked.
            if (shownTemplate != null && (shownTemplate.Subject != subjectEdit.Text || shownTemplate.HtmlContent != contentEdit.Text))
            {
                shownTemplate.Subject = subjectEdit.Text;
                shownTemplate.HtmlContent = contentEdit.Text;
                shownTemplate.Selected = true;
                changed = true;
            }
        }

        private void OnTemplateSelected(object sender, EventArgs e)
        {
            StoreEdits();
            int index = templateList.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, which clears the editors.
            shownTemplate = index >= 0 ? templatesMgr.EmailTemplates[index] : null;
            subjectEdit.Text = shownTemplate?.Subject ?? string.Empty;
            contentEdit.Text = shownTemplate?.HtmlContent ?? string.Empty;
        }

        /// <summary>The edited templates go back to their files, each subject beside its template.</summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // The shown template is stored first; otherwise its edits would not be written.
            StoreEdits();
            if (changed)
            {
                foreach (QlmEmailTemplate template in templatesMgr.EmailTemplates)
                {
                    if (template.Selected)
                    {
                        // File.WriteAllText replaces the whole file. An IO error escapes this
                        // handler, leaving the form open, TemplatesChanged false and earlier
                        // templates already written.
                        File.WriteAllText(template.Filename, template.HtmlContent);
                        // The subject file sits beside the template and takes the template's Name:
                        // for example, T\welcome.html with Name welcome gives T\welcome.subject.
                        File.WriteAllText(Path.Combine(Path.GetDirectoryName(template.Filename), template.Name + ".subject"), template.Subject);
                    }
                }
                // This is set only after every write succeeds, so the caller uploads the folder
                // only once all files were written.
                TemplatesChanged = true;
            }
            // OK closes the form whether or not anything changed.
            DialogResult = DialogResult.OK;
        }
    }
}

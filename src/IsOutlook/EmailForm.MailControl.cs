namespace IsOutlook
{
    // What the manage-keys form sets on the e-mail form (QlmWeb/ManageKeysFrm.SearchLayoutAndCommands.cs) and no piece declared, written plainly from
    // that caller: its defaults from the console's settings, the subject and the data connection's strings.
    public partial class EmailForm
    {
        /// <summary>The console's e-mail template and mail folders, set before the form is built.</summary>
        public static string DefaultTemplatesPath { get; set; }
        public static string DefaultFolderPath { get; set; }

        private EmailFormMailControl mailControl;

        /// <summary>The form's message settings: mail folder, subject (the subject box) and the data connection's strings.</summary>
        public EmailFormMailControl MailControl { get { return mailControl ?? (mailControl = new EmailFormMailControl(this)); } }

        internal string SubjectText
        {
            get { return subjectEdit.Text; }
            set { subjectEdit.Text = value ?? string.Empty; }
        }
    }

    public class EmailFormMailControl
    {
        private readonly EmailForm form;

        internal EmailFormMailControl(EmailForm form)
        {
            this.form = form;
            FolderPath = EmailForm.DefaultFolderPath;
        }

        /// <summary>The folder of the console's mail files (EmailFolderPath).</summary>
        public string FolderPath { get; set; }

        /// <summary>The message's subject: the form's subject box.</summary>
        public string EmailSubject
        {
            get { return form.SubjectText; }
            set { form.SubjectText = value; }
        }

        /// <summary>The data connection's licence and queries connection strings, when the console has a data connection.</summary>
        public string QlmConnTrx { get; set; }
        public string QlmConnQuery { get; set; }
    }
}

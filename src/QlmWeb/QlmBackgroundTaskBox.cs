using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace QlmWeb
{
    public partial class QlmBackgroundTaskBox : DevExpress.XtraEditors.XtraForm
    {
        public QlmBackgroundTaskBox()
        {
            InitializeComponent();
        }
        public QlmBackgroundTaskBox(string title, string caption, 
            Action<QlmBackgroundTaskBox> migrateCallback)
        {
            InitializeComponent();
            Text = title;
            LabelCaption.Text = caption;
            migrateCallback_ = migrateCallback;
        }

        private void SetControlPositions()
        {
            const int dist = 10;
            // Centres the two buttons as one group with a 10-pixel gap. Example: client width 424
            // and both buttons 60 wide gives (424 - 60 - 60 - 10) / 2 = 147, so the right button
            // starts at 147 + 60 + 10 = 217.
            ButtonCancel.Left = (ClientSize.Width - ButtonCancel.Width - RightButton.Width - dist) / 2;
            RightButton.Left = ButtonCancel.Right + dist;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LeftButtonCaption
        {
            // Write-only; the buttons re-centre because the caption may change their layout.
            set
            {
                ButtonCancel.Text = value;
                SetControlPositions();            
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RightButtonCaption
        {
            set
            {
                RightButton.Text = value;
                SetControlPositions();
            }
        }

        // When the window is displayed, give the right button the focus
        private void ShowInformationForm(object sender, EventArgs e)
        {
            RightButton.Focus();
        }

        // When the cancel button is pushed, start the execution of the fuction,
        // which complete the task.
        private void butCancel_Click(object sender, EventArgs e)
        {
            // Disabled before the callback runs, so the job can be started only once from this
            // button.
            ButtonCancel.Enabled = false;

            // Start the execution of the fuction, which completes the task
            if (migrateCallback_ != null)
            {
                // Runs synchronously on the UI thread and gets this form, so the callback can
                // update StatusLabel and ProgressBar.
                migrateCallback_(this);
            }
        }

        // When all tasks completed close the form.
        private void butOK_Click(object sender, EventArgs e)
        {
            // Matches the button's designer DialogResult, so Cancel is returned either way.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private Action<QlmBackgroundTaskBox> migrateCallback_ = null;
    }

}

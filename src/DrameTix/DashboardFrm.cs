using System;
using System.Windows.Forms;

namespace DrameTix
{
    /// <summary>
    /// The dashboard page of the main window: holds the data connection of the signed-in profile
    /// for the user it was opened for.
    /// </summary>
    public class DashboardFrm : QlmWeb.QlmForm
    {
        private QlmMainFrm mainForm;
        private QlmUIUtils.QlmDataConnection dataConnection;
        private string userName;
        private Label lblUser;

        public DashboardFrm(QlmMainFrm mainForm, QlmUIUtils.QlmDataConnection dataConnection, string userName)
        {
            this.mainForm = mainForm;
            this.dataConnection = dataConnection;
            this.userName = userName;
            InitializeComponent();
        }

        public QlmUIUtils.QlmDataConnection DataConnection
        {
            get { return dataConnection; }
        }

        /// <summary>Replaces the data connection after a new login.</summary>
        public void SetServiceInterface(QlmUIUtils.QlmDataConnection dataConnection)
        {
            this.dataConnection = dataConnection;
        }

        private void InitializeComponent()
        {
            lblUser = new Label();
            SuspendLayout();
            lblUser.Name = "lblUser";
            lblUser.Text = userName;
            lblUser.Dock = DockStyle.Top;
            Controls.Add(lblUser);
            Name = "DashboardFrm";
            ResumeLayout(false);
        }
    }
}

/*
 * Base ribbon form that other forms can build on, holding an ID, an initialized flag and a
 * can-leave flag, plus overridable hooks that do nothing here: deferred component setup, Apply,
 * and callbacks for finished activation, finished save and progress. A static helper rebuilds a
 * control's plain tooltip as a super tooltip with a footprint line.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using System.ComponentModel;
using System.Windows.Forms;

namespace QlmWeb
{
	/// <summary>
	/// Summary description for QlmForm.
	/// </summary>
	public class QlmForm : RibbonForm
	{
        public int	m_formID;
		protected bool m_bInitialized	= false;
        private bool m_canLeave         = true;

		public QlmForm()
		{
		}

		public virtual void InitializeComponentNow() {}

        /// <summary>
        /// Reports success without doing anything, so a form that doesn't override it always counts
        /// as applied.
        /// </summary>
        public virtual bool Apply() { return true; }

		/// <summary>
		/// Can the Form Leave?
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanLeave
		{
            get { return m_canLeave; }
            set { m_canLeave = value; }
		}

		/// <summary>
		/// Hidden from designer serialization, so the designer never writes this runtime state into
		/// generated form code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Initialized
		{
			get { return m_bInitialized; }
			set { m_bInitialized = value; }
		}

        public delegate void OnActivateDoneDelegate(string strFileName, bool bResult, string strErrorMsg);
        public virtual void OnActivateDone(string strFileName, bool bResult, bool wmiEvent, string strErrorMsg) { }

        public delegate void OnSaveDoneDelegate(string strFileName, bool bResult, string strErrorMsg);
        public virtual void OnSaveDone(string strFileName, bool bResult, string strErrorMsg) { }

        public delegate void OnReportProgressDelegate(string strMsg, int nInc);
        public virtual void OnReportProgress(string strMsg, int nInc) { }

		public static void SetStyleTooltip(ToolTipController toolTipController1, Control ctrl, string footprint)
		{
            SuperToolTip superTip = new SuperToolTip();
            ToolTipItem footprintItem = new ToolTipItem();

            // Reuses the text already registered on the controller for this control, so the super
            // tooltip keeps the original wording.
            footprintItem.Text = toolTipController1.GetText(ctrl);
            footprintItem.Icon = System.Drawing.SystemIcons.Information;

            // Create a super tooltip.
            superTip.Items.Add(toolTipController1.GetTitle(ctrl));
            superTip.Items.Add(footprintItem);
            // Resulting order: title, original text with an information icon, separator, then the
            // footprint.
            superTip.Items.AddSeparator();
            superTip.Items.Add(footprint);

            // Assign the super tooltip to the control.
            toolTipController1.SetSuperTip(ctrl, superTip);
		}
    }
}

/*
 * Gives application forms a shared base: virtual hooks (Apply, InitializeComponentNow,
 * OnActivateDone, OnReportProgress, OnSaveDone) for derived forms to override, plus CanLeave and
 * Initialized flags. Static helpers turn a form's position, client size and window state into a
 * pipe-separated string and apply such a string back later. GeometryToString and
 * GeometryFromString share an eight-field layout, so the two must change together.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.ComponentModel;

namespace IsUIUtils
{
    public class IsForm : Form
    {
        // Define Events
        public delegate void OnActivateDoneDelegate(string strFileName, bool bResult, string strErrorMsg);
        public delegate void OnReportProgressDelegate(string strMsg, int nInc);
        public delegate void OnSaveDoneDelegate(string strFileName, bool bResult, string strErrorMsg);

        public int m_formID;
        protected bool m_bInitialized = false;
        private bool m_bCanLeave = true;

        public IsForm()
        {

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanLeave
        {
            get
            {
                return m_bCanLeave;
            }
            set
            {
                m_bCanLeave = value;
            }
        }

        public virtual void InitializeComponentNow()
        {

        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Initialized
        {
            get
            {
                return m_bInitialized;
            }
            set
            {
                m_bInitialized = value;
            }
        }

        /// <summary>
        /// The default accepts, so a derived form that does not override Apply always reports
        /// success.
        /// </summary>
        public virtual bool Apply()
        {
			return true;
        }
		
		public virtual void OnActivateDone(string strFileName, bool bResult, bool wmiEvent, string strErrorMsg)
		{
		}

		public virtual void OnReportProgress(string strMsg, int nInc)
		{
		}

		public virtual void OnSaveDone(string strFileName, bool bResult, string strErrorMsg)
		{
		}

		/// <summary>
		/// Fields are 0 X, 1 Y, 2 client width, 3 client height, 4 window state, 5 and 6 the centre
		/// point, 7 the screen layout. For example, "100|50|800|600|Normal|500|350|…". The string
		/// must come from GeometryToString, because fewer than five fields or a non-numeric field
		/// throws. A saved Minimized state matches neither branch, so nothing is restored.
		/// </summary>
		public static void GeometryFromString(string thisWindowGeometry, Form formIn, bool restoreLocation)
        {
			if (string.IsNullOrEmpty(thisWindowGeometry))
			{
				return;
			}

            string[] fields = thisWindowGeometry.Split('|');
            string strState = fields[4];
            if (strState.CompareTo("Normal") == 0)
            {
				Point myPoint = new Point(Int32.Parse(fields[0]), Int32.Parse(fields[1]));
				Size mySize = new Size(Int32.Parse(fields[2]), Int32.Parse(fields[3]));

				// Only restore when the screen layout has not changed
				if (ScreensGeometryToString() == fields[7])
				{
					if (restoreLocation)
					{
						myPoint =  ForceWindowPointToScreenIfOnScreen(formIn, myPoint);

						formIn.Location = myPoint;
						formIn.StartPosition = FormStartPosition.Manual;
					}
					// set the client size
					formIn.ClientSize = mySize;

					formIn.WindowState = FormWindowState.Normal;
				}
            }
            else if (strState.CompareTo("Maximized") == 0)
            {
                if (restoreLocation)
                {
					// A maximized window is placed at its saved centre point before maximizing,
					// which keeps it on the screen that held its centre. Unlike the Normal branch,
					// this does not check whether the screen layout has changed.
					formIn.Location = new Point(Int32.Parse(fields[5]), Int32.Parse(fields[6]));
					formIn.StartPosition = FormStartPosition.Manual;
                }
                formIn.WindowState = FormWindowState.Maximized;
            }
        }

		/// <summary>
		/// Returns the point unchanged if any screen contains it. Otherwise it returns a point 50
		/// pixels right of and below the owner's location, or the primary screen's top-left corner
		/// when there is no owner.
		/// </summary>
		private static Point ForceWindowPointToScreenIfOnScreen(Form formIn, Point windowPoint)
		{
			var screens = Screen.AllScreens;

			// Check if the point is off every screen
			if (!screens.Any(screen => screen.Bounds.Contains(windowPoint)))
			{
				if (formIn.Owner != null)
				{
					// Attempt to move the window to offset it by 50 pixels from the owner
					windowPoint = new Point(formIn.Owner.Location.X + 50, formIn.Owner.Location.Y + 50);
				}
				else
				{
					// Attempt to move the window to offset it by 50 pixels from the primary screen
					windowPoint = new Point(Screen.PrimaryScreen.Bounds.X + 50, Screen.PrimaryScreen.Bounds.Y + 50);
				}
			}

			return windowPoint;
		}

        public static string GeometryToString(Form mainForm)
        {
            // Uses ClientSize rather than Size, matching the ClientSize that GeometryFromString
            // sets. The centre point is, for example, X 100 with width 800, giving 500.
            return mainForm.Location.X.ToString() + "|"
                + mainForm.Location.Y.ToString() + "|"
                + mainForm.ClientSize.Width.ToString() + "|"
                + mainForm.ClientSize.Height.ToString() + "|"
                + mainForm.WindowState.ToString()
                + "|"
                + (mainForm.Location.X + (mainForm.ClientSize.Width/2)).ToString() + "|"
                + (mainForm.Location.Y + (mainForm.ClientSize.Height/2)).ToString() + "|"
                + ScreensGeometryToString();
        }

        public static string ScreensGeometryToString()
        {
            string strScreensRes = "";
            // Concatenates the working area of every screen, so adding a monitor, changing a
            // resolution or moving the taskbar changes the string and stops a Normal window's
            // geometry from being restored.
            foreach(Screen screenx in Screen.AllScreens)
            {
				strScreensRes = strScreensRes + screenx.WorkingArea.ToString();
            }
            return strScreensRes;
        }
    }
}

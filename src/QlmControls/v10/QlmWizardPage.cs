using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace QlmControls.v10
{
    public enum eDialogState
    {
        Idle,
        Busy
    }

    /// <summary>
    /// Base class for wizard page controls.
    /// </summary>
    [ToolboxItem(false)]
    public partial class QlmWizardPage : UserControl
    {
        #region Base class members
        /// <summary>
        /// Define which message is displayed to the user when this page is active.
        /// </summary>
        public enum EFinishButtonAction
        {
            /// <summary>
            /// The Next button should be shown
            /// </summary>
            Next,
            /// <summary>
            /// The Cancel button should be shown
            /// </summary>
            Cancel,
            /// <summary>
            /// The Finish button should be shown
            /// </summary>
            Finish
        };

        /// <summary>
        /// Reference to parent wizard control class
        /// </summary>
        protected QlmWizardControl wizardParent = null;

        // Colors for rounded-card redrawing (set in Initialize, defaults here)
        protected Color cardBorderColor = Color.LightGray;
        protected Color cardBackColor   = Color.White;
        protected Color pageBackColor   = Color.FromArgb(240, 240, 243);

        protected const int  CardCornerRadius = 14;
        protected const float CardBorderWidth  = 2f;
        protected const int  CardOutset        = 8;  // pixels the card extends on each side
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for this class.
        /// </summary>
        protected QlmWizardPage()
        {
            // Paint the page ourselves so that OnPaint can draw a rounded-corner
            // border around the card content.
            SetStyle(ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.ResizeRedraw         |
                     ControlStyles.UserPaint, true);
        }

        #endregion

        #region Properties and Methods used to access base class members
        /// <summary>
        /// Gets or sets parent wizard control class
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmWizardControl WizardParent
        {
            get { return wizardParent; }
            set { wizardParent = value; }
        }

        /// <summary>
        /// Define what the Next/Finish button on the wizard should do or say
        /// </summary>
        private EFinishButtonAction _eFinishButtonAction = EFinishButtonAction.Finish;

        /// <summary>
        /// Define what the Next/Finish button on the wizard should do or say
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EFinishButtonAction FinishButtonAction
        {
            get { return _eFinishButtonAction; }
            set { _eFinishButtonAction = value; }
        }

        /// <summary>
        /// The control that holds the page content and is drawn as a card.
        /// Pages that use the card style override this.
        /// </summary>
        protected virtual Control CardContentControl
        {
            // Null turns off card drawing: OnPaint skips the border and Initialize sets no region.
            get { return null; }
        }

        /// <summary>
        /// Initialize this object.
        /// </summary>
        /// <param name="parent">Parent QlmWizardControl class</param>
        public virtual void Initialize(QlmWizardControl parent)
        {
            wizardParent = parent;
            if (wizardParent != null)
            {
                cardBorderColor = wizardParent.QlmBorderColorButtons;

                // WizardPageBackColor fills the page around the card, while
                // WizardPageBackgroundColor fills the card itself.
                pageBackColor   = wizardParent.QlmFormBackColor;
                cardBackColor   = wizardParent.QlmFormLeftPanelColor;

                Control cardContent = CardContentControl;
                if (cardContent != null)
                {
                    cardContent.BackColor = cardBackColor;
                    UpdateCardContentRegion(cardContent);
                    // Removing first keeps the handler attached once when Initialize runs more
                    // than once.
                    cardContent.SizeChanged -= CardContent_SizeChanged;
                    cardContent.SizeChanged += CardContent_SizeChanged;
                }

                // Applied after the card colours so the overridable hook sees the final page and
                // card colours.
                BackColor = pageBackColor;
                OnCardBackColorApplied();
            }
            // Runs even with a null parent so the page repaints with its current colours.
            Invalidate();
        }

        private void CardContent_SizeChanged(object sender, EventArgs e)
        {
            UpdateCardContentRegion(sender as Control);
        }

        /// <summary>
        /// Sets the background color of the card content.
        /// </summary>
        public void ApplyCardBackColor(Color value)
        {
            cardBackColor = value;
            Control cardContent = CardContentControl;
            if (cardContent != null)
            {
                cardContent.BackColor = cardBackColor;
                UpdateCardContentRegion(cardContent);
            }
            OnCardBackColorApplied();
            Invalidate();
        }

        /// <summary>
        /// Called after the card background color has been applied.
        /// Subclasses may override this to update their own controls.
        /// </summary>
        protected virtual void OnCardBackColorApplied()
        {
        }

        // Clips the card content to a rounded rectangle matching its current size.
        protected void UpdateCardContentRegion(Control cardContent)
        {
            // A zero-sized control (e.g. before layout) gets no region; the next SizeChanged
            // retries.
            if (cardContent != null && cardContent.Width > 0 && cardContent.Height > 0)
            {
                // The old region is kept and disposed only after the new one is assigned, so the
                // control never holds a disposed region.
                Region rgn = cardContent.Region;
                using (GraphicsPath rrect = QlmWizardPage.GetRoundedRectPath(
                           new Rectangle(0, 0, cardContent.Width, cardContent.Height),
                           QlmWizardPage.CardCornerRadius))
                {
                    cardContent.Region = new Region(rrect);
                }
                rgn?.Dispose();
            }
        }

        // ── Card border / corner helpers ───────────────────────────────────────

        /// <summary>
        /// Sets the color used to draw the rounded card border (via OnPaint).
        /// </summary>
        public void ApplyCardBorderColor(Color value)
        {
            cardBorderColor = value;
            Invalidate();
        }

        /// <summary>
        /// Sets the page background color shown around the card.
        /// </summary>
        public void ApplyPageBackColor(Color value)
        {
            pageBackColor = value;
            BackColor = pageBackColor;
            Invalidate();
        }

        /// <summary>
        /// Paints a rounded-corner border with a soft shadow around the card content.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Control cardContent = CardContentControl;
            if (cardContent is null) return;

            // Always 1: the border is drawn one pixel outside the card content so the clipped
            // content region doesn't cover the stroke.
            int outsetWorkingArea = (int)Math.Round((float)1, MidpointRounding.AwayFromZero);

            Rectangle rect = Rectangle.Inflate(cardContent.Bounds, outsetWorkingArea, outsetWorkingArea);
            // Clipped to the client area so a card touching the page edge still gets all four
            // sides drawn; the width and height are then cut by one because a stroke along
            // Right/Bottom would fall just off the clip.
            rect.Intersect(ClientRectangle);
            rect.Width = rect.Width - 1;
            rect.Height = rect.Height - 1;

            // The outer radius grows by the outset so the border runs parallel to the content's
            // 14-pixel clipped corners, e.g. 14 + 1 = 15.
            int cornerRadius = CardCornerRadius + outsetWorkingArea;

            // Guard: if the card has no valid size, bail out completely.
            if (rect.Width <= 0 || rect.Height <= 0) return;

            float borderW = CardBorderWidth;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Fill shadow.
            for (int i = 3; i >= 1; i--)
            {
                // Three rings drawn outermost first, at 6, 4 and 2 pixels out, with alpha 18, 36
                // and 54, so the shadow darkens toward the card.
                Rectangle shadowRect = Rectangle.Inflate(rect, i * 2, i * 2);
                int alpha = 18 * (4 - i);
                // Each ring's radius grows by its own outset so the corners stay concentric with
                // the border.
                using (GraphicsPath path = GetRoundedRectPath(shadowRect, cornerRadius + i * 2))
                using (Pen pen = new(Color.FromArgb(alpha, cardBorderColor), width: 2f))
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }

            // Drawn after the shadow so the solid border sits on top of the innermost ring.
            using (GraphicsPath rrect = GetRoundedRectPath(rect, cornerRadius))
            using (Pen pen = new(cardBorderColor, borderW))
            {
                e.Graphics.DrawPath(pen, rrect);
            }
        }

        // Creates a GraphicsPath for a rounded rectangle with the given corner radius.
        // Caller is responsible for disposing the returned path.
        protected static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // d is the bounding square of each corner arc. A rectangle narrower or shorter than 2
            // * radius makes the arcs overlap and the outline folds over itself.
            int d = radius * 2;
            GraphicsPath path = new GraphicsPath();
            // Arcs run clockwise from the top-left corner; GraphicsPath joins each arc to the next
            // with a straight edge, and CloseFigure adds the left side.
            path.AddArc(rect.X, rect.Y, d, d, 180f, 90f);
            path.AddArc(rect.Right - d, rect.Y, d, d, 270f, 90f);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0f, 90f);
            path.AddArc(rect.X, rect.Bottom - d, d, d, 90f, 90f);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// State of the page: Back is handled by an idle page itself (OnBack), by the wizard otherwise.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public eDialogState CurrentState { get; set; } = eDialogState.Idle;

        /// <summary>
        /// Back on this page: the wizard steps back one page.
        /// </summary>
        public virtual void OnBack()
        {
            if (wizardParent != null)
            {
                wizardParent.StepBack();
            }
        }

        /// <summary>
        /// Override this method to act when the wizard opens this page.
        /// </summary>
        public virtual void OnOpenPage()
        {
        }

        /// <summary>
        /// Shows the page again when the wizard returns to it.
        /// </summary>
        public virtual void PageShow()
        {
            Show();
        }

        /// <summary>
        /// Override this method to clear the page when the wizard is reset.
        /// </summary>
        public virtual void Reset()
        {
        }

        /// <summary>
        /// Override this method and initialize controls on this page after the
        /// page has been made visible.
        /// </summary>
        public virtual void PostInitialize()
        {
        }

        /// <summary>
        /// Override this method and initialize controls on this page after the
        /// page has been made visible.
        /// </summary>
        /// <param name="pagesToSkip">Before moving away from this page, if this
        /// is a page that might be skipped, fill it in with the pages to skip</param>
        public virtual void PostInitialize(List<QlmWizardPage> pagesToSkip)
        {
        }

        /// <summary>
        /// Override this method and send any client specific messages you
        /// want to the wizard page.
        /// </summary>
        public virtual void PositionControls()
        {
        }

        /// <summary>Shows this page in its wizard.</summary>
        public void ShowPage()
        {
            if (wizardParent != null) wizardParent.SelectPage(this);
        }

        protected void ShowPage(QlmWizardPage page)
        {
            if (page != null) page.ShowPage();
        }

        protected void RemoveTableRow(TableLayoutPanel panel, int row) { RemoveTableLayoutRow(panel, row); }

        /// <summary>Tells the wizard the page changed: the page's finish button follows its state.</summary>
        protected void RaiseWizardPageChanged() { if (wizardParent != null) SetFinishButton(); }

        /// <summary>
        /// Override this method and take appropriate action when the user clicks
        /// the Next button.
        /// </summary>
        public virtual void NextPage()
        {
        }

        /// <summary>
        /// Override this method and take appropriate action when the user clicks
        /// the Finish button.
        /// </summary>
        public virtual void SetFinishButton()
        {
        }
    #endregion

    #region Add/remove rows from TableLayoutPanel
        /// <summary>         
        /// This method removes the specific row from the TableLayoutPanel
        /// </summary>         
        /// <param name="panel">Panel from which the row will be removed</param>
        /// <param name="row_index_to_remove">Index of the row that will be
        /// removed</param>
        public void RemoveTableLayoutRow(TableLayoutPanel panel, int row_index_to_remove)
        {
            // A negative index is not checked here; an index at or past RowCount leaves the panel
            // unchanged.
            if (row_index_to_remove >= panel.RowCount)
                return;

            for (int column_to_remove = 0; column_to_remove < panel.ColumnCount; column_to_remove++)
            {
                var control_to_remove = panel.GetControlFromPosition(column_to_remove, row_index_to_remove);
                // Empty cells give null from GetControlFromPosition; ControlCollection.Remove does
                // nothing with null.
                panel.Controls.Remove(control_to_remove);
            }

            // Rows are shifted top-down, so each target row is already empty when a control moves
            // into it.
            for (int row = row_index_to_remove + 1; row < panel.RowCount; row++)
            {
                for (int column = 0; column < panel.ColumnCount; column++)
                {
                    var control_to_move = panel.GetControlFromPosition(column, row);
                    if (control_to_move != null)
                    {
                        panel.SetRow(control_to_move, row - 1);
                    }
                }
            }

            // The last RowStyle is dropped, not the removed row's, so styles stay at their
            // positions and rows below inherit the styles above them. RowStyles must have at least
            // RowCount entries or RemoveAt throws.
            panel.RowStyles.RemoveAt(panel.RowCount - 1);
            panel.RowCount--;
        }
        #endregion
    }
}

/*
 * A borderless, auto-sizing panel that pairs a small button-style CheckBox with a read-only,
 * borderless, multiline TextBox to its right, which serves as the label. The check box's own
 * drawing is replaced: OnCheckBoxPaint fills its background, draws a one-pixel outline in
 * BorderColor and, when checked, a cross in FocusColor. Most public properties forward to one of
 * the two children. The colour setters invalidate the check box so the next paint uses the new
 * values. Toggling the check box raises ValueChanged with this panel as sender, and each resize
 * re-lays out both children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls
{
    /// <summary>
    /// ToolboxItem(false) keeps this control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    internal class ProxyCheckBox : Panel
    {
        private CheckBox CheckBox;
        private TextBox TextBox;
        /// <summary>
        /// Set while OnResize moves and sizes the children, so any resize raised by that layout
        /// returns at once instead of recursing.
        /// </summary>
        private bool _Resizing;

        /// <summary>
        /// Raised through the inner CheckBox.CheckedChanged, so it fires for user clicks and for
        /// assignments to Checked alike.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Backing fields for the colour properties; OnCheckBoxPaint draws the outline with
        /// _BorderColor and the cross with _FocusColor.
        /// </summary>
        private Color _HoverColor = SystemColors.WindowText;
        private Color _FocusColor = SystemColors.Highlight;
        private Color _BorderColor = SystemColors.ControlDark;

        public ProxyCheckBox()
        {
            try
            {
                // Layout stays suspended while the children are built; because ResumeLayout(true)
                // sits in finally, one layout pass still runs if a step throws.
                this.SuspendLayout();
                // GrowAndShrink lets the panel fit its children, starting from the Size(0, 0) set
                // below.
                this.AutoSize = true;
                this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                this.BorderStyle = BorderStyle.None;
                // Setting Size can raise OnResize before TextBox and CheckBox exist, which is why
                // OnResize checks them for null.
                this.Size = new Size(0, 0);
                this.BackgroundImageLayout = ImageLayout.None;
                this.Padding = new Padding(0);
                this.Margin = new Padding(0);

                this.TextBox = new TextBox();
                this.CheckBox = new CheckBox();
                this.Controls.Add(this.TextBox);
                this.Controls.Add(this.CheckBox);

                // CheckBox
                this.CheckBox.Location = new Point(0, 0);
                this.CheckBox.Size = new Size(16, 16);
                // With AutoSize off, the box keeps its fixed 16x16 size even though its text is
                // empty.
                this.CheckBox.AutoSize = false;
                this.CheckBox.Margin = new Padding(2, 2, 0, 0);
                this.CheckBox.Padding = new Padding(2, 2, 0, 0);
                this.CheckBox.Text = "";
                this.CheckBox.FlatStyle = FlatStyle.Standard;
                this.CheckBox.FlatAppearance.BorderSize = 0;
                this.CheckBox.Anchor = AnchorStyles.Left;
                // Button appearance gives a plain square, which OnCheckBoxPaint then paints over
                // completely.
                this.CheckBox.Appearance = Appearance.Button;
                this.CheckBox.Paint += new PaintEventHandler(this.OnCheckBoxPaint);
                this.CheckBox.CheckedChanged += new EventHandler(this.OnCheckBoxCheckedChanged);

                // TextBox
                this.TextBox.Multiline = true;
                this.TextBox.ReadOnly = true;
                this.TextBox.BorderStyle = BorderStyle.None;
                this.TextBox.WordWrap = true;
                // This reads the overridden getter, which returns base.BackColor; the setter's
                // child colouring is not run here.
                this.TextBox.BackColor = this.BackColor;
                this.TextBox.Font = new Font(StringTable.GetString2(68197), 12f);
                this.TextBox.ForeColor = SystemColors.WindowText;
                this.TextBox.Name = StringTable.GetString2(68106);
                this.TextBox.Text = "";
                // The label starts at the check box's right edge, 0 + 16 = 16; OnResize recomputes
                // its size once the panel has real dimensions.
                this.TextBox.Left = this.CheckBox.Right;
                this.TextBox.Height = this.Height;
                this.TextBox.Width = this.Width - this.CheckBox.Width;
                this.TextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                this.TextBox.Top = this.CheckBox.Top;
            }
            catch { }
            finally
            {
                this.ResumeLayout(true);
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            // The base call comes first, so Resize handlers and layout run even when the guards
            // below return early.
            base.OnResize(eventargs);
            if (this.TextBox is null || this.CheckBox is null)
            {
                return;
            }

            if (this._Resizing)
            {
                return;
            }

            this._Resizing = true;
            // An empty label is hidden, leaving only the check box visible.
            this.TextBox.Visible = !string.IsNullOrEmpty(this.TextBox.Text);
            this.TextBox.Top = 0;
            // Padding and Margin are both zero from the constructor, so a 20-pixel-high panel
            // gives a 20-pixel label; with Padding 2 top and bottom it would be 16.
            this.TextBox.Height = this.Height - this.Padding.Top - this.Padding.Bottom - this.Margin.Top - this.Margin.Bottom;
            // The label takes the width left after the 16-pixel box, e.g. 200 - 16 = 184.
            this.TextBox.Width = this.Width - this.CheckBox.Width;
            // The check box is pinned at (2, 0), and its spacing is reapplied on every resize.
            this.CheckBox.Left = 2;
            this.CheckBox.Top = 0;
            this.CheckBox.Margin = new Padding(2, 2, 0, 0);
            this.CheckBox.Padding = new Padding(2, 2, 0, 0);
            this._Resizing = false;
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            EventHandler handler = this.ValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                base.BackColor = value;

                // For Transparent, the children copy the parent's colour once, at set time, or
                // SystemColors.Control when there is no parent; a white parent gives white
                // children.
                if (value == Color.Transparent)
                {
                    Color ParentBackColor;
                    if (this.Parent != null)
                    {
                        ParentBackColor = this.Parent.BackColor;
                    }
                    else
                    {
                        ParentBackColor = SystemColors.Control;
                    }

                    this.TextBox.BackColor = ParentBackColor;
                    this.CheckBox.BackColor = ParentBackColor;
                }
                else
                {
                    this.TextBox.BackColor = value;
                    this.CheckBox.BackColor = value;
                }

                if (this.CheckBox != null)
                {
                    // The repaint makes OnCheckBoxPaint refill the box with the new
                    // CheckBox.BackColor.
                    this.CheckBox.Invalidate();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContentAlignment CheckAlign
        {
            get
            {
                return this.CheckBox.CheckAlign;
            }

            set
            {
                // This forwards straight to the inner check box.
                this.CheckBox.CheckAlign = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color TextColor
        {
            get
            {
                return this.TextBox.ForeColor;
            }

            set
            {
                // Only the label's text colour changes; the check box colours come from the
                // separate colour properties.
                this.TextBox.ForeColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BorderColor
        {
            get
            {
                return this._BorderColor;
            }

            set
            {
                _BorderColor = value;

                if (this.CheckBox != null)
                {
                    // The invalidate makes the next paint draw the outline in the new colour.
                    this.CheckBox.Invalidate();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color FocusColor
        {
            get
            {
                return this._FocusColor;
            }

            set
            {
                _FocusColor = value;

                if (this.CheckBox != null)
                {
                    // The invalidate makes the next paint draw the cross in the new colour.
                    this.CheckBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// Colour of the box when checked, kept for the host.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color CheckedColor { get; set; } = SystemColors.Highlight;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HoverColor
        {
            get
            {
                return this._HoverColor;
            }

            set
            {
                _HoverColor = value;

                if (this.CheckBox != null)
                {
                    this.CheckBox.Invalidate();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return this.TextBox.Text;
            }

            set
            {
                this.TextBox.Text = value;
                // Visibility is updated here as well as in OnResize, so clearing the text hides
                // the label without waiting for a resize.
                this.TextBox.Visible = !string.IsNullOrEmpty(this.TextBox.Text);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Checked
        {
            get
            {
                return this.CheckBox.Checked;
            }

            set
            {
                this.CheckBox.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get
            {
                return !this.CheckBox.Enabled;
            }

            set
            {
                // Read-only disables the inner check box and drops the panel from the tab order;
                // the getter reports read-only as !CheckBox.Enabled.
                this.TabStop = !value;
                this.CheckBox.Enabled = !value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font TextFont
        {
            get
            {
                return this.TextBox.Font;
            }

            set
            {
                // This replaces the 12-point font the constructor assigned to the label.
                this.TextBox.Font = value;
            }
        }

        private void OnCheckBoxPaint(object sender, PaintEventArgs e)
        {
            // The inset keeps the cross ends 3 pixels inside the box edges.
            int inset = 3;
            Rectangle rect = e.ClipRectangle;
            // The clip width is used for both dimensions, so the box is drawn as a square; a full
            // repaint of the 16x16 box gives side 16.
            int side = rect.Width;

            SolidBrush brush = new SolidBrush(this.CheckBox.BackColor);
            try
            {
                // Filling the whole square covers the standard button rendering before the outline
                // and cross are drawn.
                e.Graphics.FillRectangle(brush, 0, 0, side, side);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }

            Pen pen = new Pen(this._BorderColor);
            try
            {
                // DrawRectangle covers width plus one pixel, so side - 1 keeps the right and bottom
                // edges inside the box.
                e.Graphics.DrawRectangle(pen, 0, 0, side - 1, side - 1);
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }

            // Checked reads the inner CheckBox.Checked, so the cross follows the current state on
            // every repaint.
            if (this.Checked)
            {
                // With side 16 and a 2-pixel pen, the strokes run from (3,3) to (13,13) and from
                // (3,13) to (13,3).
                pen = new Pen(this._FocusColor, 2f);
                try
                {
                    e.Graphics.DrawLine(pen, inset, inset, side - inset, side - inset);
                    e.Graphics.DrawLine(pen, inset, side - inset, side - inset, inset);
                }
                finally
                {
                    if (pen != null)
                    {
                        pen.Dispose();
                    }
                }
            }
        }
    }
}

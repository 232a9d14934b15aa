/*
 * Defines a Windows Forms button that paints its own rounded outline and hover glow, and that can
 * centre an icon beside its text. Painting runs from OnPaint into DrawButton, which either draws
 * icon and text itself (at runtime with Image set) or falls back to Button's own painting. It then
 * clips the control to a rounded Region, rebuilt only when size or radius differs from the cached
 * pair, and strokes the outline from CreateRoundedPath. Hover state lives in isHovered and changes
 * only through the mouse enter and leave handlers, which RegisterEvents must attach; they also
 * swap ForeColor and invalidate. Most properties only store values for the host; Value raises
 * OnValueChanged on a real change, and with IsToggle each click flips Active before Click handlers
 * run.
 */
namespace QlmControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// ToolboxItem(false) keeps the control out of the designer toolbox. Because the constructor
    /// turns on UserPaint, Button's own drawing appears only when DrawButton calls base.OnPaint on
    /// its fallback path.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmButton : Button, ISupportInitialize, IDisposable
    {
        [DllImport("Gdi32.dll")]
        private static extern nint CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

        /// <summary>
        /// Raised by RaiseValueChanged only when Value is set to a number different from the stored
        /// one; the sender is this button.
        /// </summary>
        public event EventHandler OnValueChanged;

        /// <summary>
        /// Outline colour used by DrawButton when the pointer is not over the button. Transparent
        /// by default, so no outline shows until it is set.
        /// </summary>
        private Color borderColor = Color.Transparent;
        /// <summary>
        /// Colour of the outline and the three glow strokes while hovered. Color.FromArgb(alpha,
        /// Transparent) keeps Transparent's white RGB, so with the default value the glow is drawn
        /// as translucent white.
        /// </summary>
        private Color hoverColor = Color.Transparent;
        /// <summary>
        /// Text colour applied on mouse enter; the constructor also uses it as the initial
        /// BackColor, RGB (30, 30, 45).
        /// </summary>
        private Color hoverTextColor = Color.FromArgb(0x1e, 30, 0x2d);
        /// <summary>
        /// Written only by the Textcolor setter; HandleMouseLeave copies it into ForeColor, so
        /// until Textcolor is set a mouse leave sets ForeColor to Transparent.
        /// </summary>
        private Color textColor = Color.Transparent;
        private Color normalColor = Color.Transparent;
        private Color disabledColor = Color.Transparent;
        /// <summary>
        /// Size of each corner arc's bounding box passed to CreateRoundedPath; compared with
        /// cachedRadius to decide when the Region must be rebuilt.
        /// </summary>
        private int borderRadius = 2;
        /// <summary>
        /// True between a mouse enter and the next mouse leave; DrawButton uses it to choose the
        /// glow and the outline colour.
        /// </summary>
        private bool isHovered;
        private bool active;
        /// <summary>
        /// Fields from here down to iconTextGap back the like-named properties. Of them, the paint
        /// code reads only iconTextGap; the rest keep values for callers.
        /// </summary>
        private Image iconImageRight;
        private Image iconImageRightSelected;
        private double iconZoom;
        private Image iconImageSelected;
        private double iconRightZoom;
        private int iconMarginRight;
        private bool iconVisible;
        private bool iconRightVisible;
        private Color iconColor;
        private int iconMarginLeft;
        private string buttonText;
        private bool isTab;
        private bool isSelected;
        private int zoom;
        private Image imageActive;
        private AutoValidate autoValidate;
        private PictureBoxSizeMode sizeMode;
        private bool centerImageAndText;
        /// <summary>
        /// Pixels between icon and text in DrawImageAndText, applied only when both an icon and
        /// non-empty text are present.
        /// </summary>
        private int iconTextGap = 10;
        /// <summary>
        /// Size and radius that the current Region was built from. Empty and -1 cannot match a
        /// non-zero control size and the default radius of 2, so the first paint always builds the
        /// Region.
        /// </summary>
        private System.Drawing.Size cachedSize = System.Drawing.Size.Empty;
        private int cachedRadius = -1;

        private enum LayoutPadding
        {
            None = 0,
            Tiny = 2,
            Small2 = 4,
            Medium = 8,
            Large2 = 0x10,
            All = 0x1f
        }

        /// <summary>
        /// UserPaint routes all drawing through OnPaint; double buffering with AllPaintingInWmPaint
        /// paints into one buffer to avoid flicker, and ResizeRedraw forces a repaint on resize so
        /// DrawButton sees the new size and rebuilds the Region.
        /// </summary>
        public QlmButton()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            FlatStyle = FlatStyle.Flat;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            // A zero flat border keeps Button's own border from drawing under the custom outline
            // when the base painting path runs.
            FlatAppearance.BorderSize = 0;
            BackColor = this.hoverTextColor;
            FlatAppearance.MouseDownBackColor = BackColor;
            FlatAppearance.MouseOverBackColor = BackColor;
        }

        /// <summary>
        /// Keeps the flat mouse-down and mouse-over colours equal to BackColor, so base painting
        /// shows no pressed or hover tint. Every BackColor change, including those made through
        /// Normalcolor and Activecolor, passes through here.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            FlatAppearance.MouseDownBackColor = BackColor;
            FlatAppearance.MouseOverBackColor = BackColor;
        }

        public void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// ISupportInitialize members; designer code may call them around property setup, and they
        /// do nothing.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Hover tracking depends on this call: the constructor attaches no mouse handlers, so
        /// without it isHovered stays false and no glow or hover text colour ever appears. Each
        /// call adds another subscription, so the handlers then run once per call; their effect is
        /// the same each time.
        /// </summary>
        public void RegisterEvents()
        {
            base.MouseEnter += new EventHandler(this.HandleMouseEnter);
            base.MouseLeave += new EventHandler(this.HandleMouseLeave);
        }

        /// <summary>
        /// Returns true without touching either subscription, so hover handlers added by
        /// RegisterEvents stay attached after the call.
        /// </summary>
        public bool UnregisterEvents()
        {
            bool flag = false;
            try
            {
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Marks the hover, switches the text to OnHoverTextColor and invalidates so DrawButton
        /// repaints with the glow strokes.
        /// </summary>
        private void HandleMouseEnter(object sender, EventArgs e)
        {
            this.isHovered = true;
            this.ForeColor = this.OnHoverTextColor;
            Invalidate();
        }

        /// <summary>
        /// Clears the hover, restores ForeColor from textColor and invalidates so the next paint
        /// draws only the plain outline.
        /// </summary>
        private void HandleMouseLeave(object sender, EventArgs e)
        {
            this.isHovered = false;
            this.ForeColor = this.textColor;
            Invalidate();
        }

        /// <summary>
        /// All public properties here carry DesignerSerializationVisibility.Hidden, so the forms
        /// designer does not write their values into generated code. This setter does not
        /// invalidate; the new colour shows on the next paint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color OnHovercolor
        {
            get
            {
                return this.hoverColor;
            }
            set
            {
                this.hoverColor = value;
            }
        }

        /// <summary>
        /// Besides storing the colour, the setter resets Flat style and a zero flat border size, so
        /// any earlier BorderSize value is lost when this is set; set BorderSize afterwards to keep
        /// it. Exceptions from those two writes are ignored, and no repaint is requested.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
                try
                {
                    base.FlatStyle = FlatStyle.Flat;
                    base.FlatAppearance.BorderSize = 0;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Takes effect at the next mouse enter; the current ForeColor is left as it is.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color OnHoverTextColor
        {
            get
            {
                return this.hoverTextColor;
            }
            set
            {
                this.hoverTextColor = value;
            }
        }

        /// <summary>
        /// The getter reads BackColor, not normalColor, so it returns whatever Activecolor or any
        /// other BackColor write stored last.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Normalcolor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.normalColor = value;
                this.BackColor = value;
            }
        }

        /// <summary>
        /// Writes BackColor directly; it is independent of the Active flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Activecolor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        /// <summary>
        /// Invalidate leads to a paint where the radius no longer matches cachedRadius, so
        /// DrawButton rebuilds the Region with the new corners.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderRadius
        {
            get
            {
                return this.borderRadius;
            }
            set
            {
                this.borderRadius = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DisabledColor
        {
            get
            {
                return this.disabledColor;
            }
            set
            {
                this.disabledColor = value;
            }
        }

        /// <summary>
        /// Sets both the visible ForeColor and textColor, which mouse leave restores.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Textcolor
        {
            get
            {
                return this.ForeColor;
            }
            set
            {
                this.ForeColor = value;
                this.textColor = value;
            }
        }

        /// <summary>
        /// Same object as Font; DrawImageAndText measures and draws with it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font TextFont
        {
            get
            {
                return this.Font;
            }
            set
            {
                this.Font = value;
            }
        }

        /// <summary>
        /// Backed by Button.Image. A non-null value makes DrawButton use DrawImageAndText at
        /// runtime; the alignment settings here affect only Button's own painting in design mode.
        /// Padding is set only for a non-null image, so clearing the image leaves the 5-pixel
        /// padding in place.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Iconimage
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
                base.ImageAlign = ContentAlignment.MiddleLeft;
                base.TextImageRelation = TextImageRelation.ImageBeforeText;
                base.TextAlign = ContentAlignment.MiddleCenter;
                if (value != null)
                {
                    base.Padding = new Padding(5, 5, 5, 5);
                }
            }
        }

        /// <summary>
        /// Flipped by OnClick when IsToggle is on; setting it does not repaint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return this.active;
            }
            set
            {
                this.active = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Iconimage_right
        {
            get
            {
                return this.iconImageRight;
            }
            set
            {
                this.iconImageRight = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Iconimage_right_Selected
        {
            get
            {
                return this.iconImageRightSelected;
            }
            set
            {
                this.iconImageRightSelected = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double IconZoom
        {
            get
            {
                return this.iconZoom;
            }
            set
            {
                this.iconZoom = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image Iconimage_Selected
        {
            get
            {
                return this.iconImageSelected;
            }
            set
            {
                this.iconImageSelected = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double IconRightZoom
        {
            get
            {
                return this.iconRightZoom;
            }
            set
            {
                this.iconRightZoom = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IconMarginRight
        {
            get
            {
                return this.iconMarginRight;
            }
            set
            {
                this.iconMarginRight = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IconVisible
        {
            get
            {
                return this.iconVisible;
            }
            set
            {
                this.iconVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IconRightVisible
        {
            get
            {
                return this.iconRightVisible;
            }
            set
            {
                this.iconRightVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Iconcolor
        {
            get
            {
                return this.iconColor;
            }
            set
            {
                this.iconColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IconMarginLeft
        {
            get
            {
                return this.iconMarginLeft;
            }
            set
            {
                this.iconMarginLeft = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ButtonText
        {
            get
            {
                return this.buttonText;
            }
            set
            {
                this.buttonText = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTab
        {
            get
            {
                return this.isTab;
            }
            set
            {
                this.isTab = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool selected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Zoom
        {
            get
            {
                return this.zoom;
            }
            set
            {
                this.zoom = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ImageActive
        {
            get
            {
                return this.imageActive;
            }
            set
            {
                this.imageActive = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoValidate AutoValidate
        {
            get
            {
                return this.autoValidate;
            }
            set
            {
                this.autoValidate = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PictureBoxSizeMode SizeMode
        {
            get
            {
                return this.sizeMode;
            }
            set
            {
                this.sizeMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CenterImageAndText
        {
            get
            {
                return this.centerImageAndText;
            }
            set
            {
                this.centerImageAndText = value;
            }
        }

        /// <summary>
        /// With the default 10, a 16-pixel icon beside text 60 pixels wide takes 86 pixels in
        /// DrawImageAndText.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IconTextGap
        {
            get
            {
                return this.iconTextGap;
            }
            set
            {
                this.iconTextGap = value;
            }
        }

        private void HandleClick(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// With IsToggle set, each click switches Active on or off.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsToggle { get; set; }

        /// <summary>
        /// Active is toggled before base.OnClick raises Click, so Click handlers already see the
        /// new state.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.IsToggle)
            {
                this.Active = !this.Active;
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Look settings the pop-up designers set (second gradient colour, icon side in pixels,
        /// opacity when idle, stretched image, focus border); the button keeps them for its host.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color GradientColor { get; set; } = Color.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IconSize { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double IdleOpacity { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImageStretch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowFocusBorder { get; set; }

        /// <summary>
        /// Further look settings the v10 page and pop-up designers set (gradient, animation,
        /// image offsets and scaling, pressed and hover colours); the button keeps them for its host.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color AlternateBackColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DisabledBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color FocusBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color GlowColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HoverBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color PictureBoxBackColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color PressedBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color PressedForeColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color RippleColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Angle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double AnimationSpeed { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ButtonClickedOffsetPercent { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ButtonHoveredOffsetPercent { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GradientAngle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double GradientMidPoint { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double HoverEffectPercent { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageAngle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageBorderRadius { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageBorderThickness { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageOpacity { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageRotation { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageScalePercent { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageSizePercent { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ImageSpacingPercent { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Transparency { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ButtonPadding { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IconOffsetX { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IconOffsetY { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageMargin { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageOffsetX { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageOffsetY { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int LockSpacing { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TextOffset { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VerticalOffset { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnimateClick { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnimateHover { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnimateOnHover { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoSizeImage { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImageGlow { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImageResize { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImageScaleEnabled { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImageScaling { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImageSpacingEnabled { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool KeepPressed { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LockShow { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Rounded { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowBorder { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowImageBorder { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowImageBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowShadow { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowText { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseAnimation { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseGradient { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseHoverEffect { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image DisabledImage { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image IconDisabled { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ImageDisabled { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ImageNormal { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ImageSource { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image LockImage { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font HoverFont { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font TextHoverFont { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ToolTipText { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PictureBoxSizeMode ImageSizeMode { get; set; }

        /// <summary>
        /// HoverColor and HoverForeColor are aliases that read and write the same fields as
        /// OnHovercolor and OnHoverTextColor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HoverColor
        {
            get => OnHovercolor;
            set => OnHovercolor = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HoverForeColor
        {
            get => OnHoverTextColor;
            set => OnHoverTextColor = value;
        }

        /// <summary>
        /// Writes FlatAppearance.BorderSize directly; a later BorderColor set resets it to 0.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderSize
        {
            get => FlatAppearance.BorderSize;
            set => FlatAppearance.BorderSize = value;
        }

        /// <summary>
        /// Whether the button is drawn as its form's default button (Button.IsDefault, made settable
        /// for the page designers).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool IsDefault
        {
            get => base.IsDefault;
            set => base.IsDefault = value;
        }

        /// <summary>
        /// Backing field for Value; starts at 0, so setting 0 first raises no event.
        /// </summary>
        private int value;

        /// <summary>
        /// A value the host keeps on the button; a change raises OnValueChanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value
        {
            get => this.value;
            set
            {
                // Setting the same number returns early, so OnValueChanged fires only on a real
                // change: from 3, setting 3 raises nothing, while setting 4 raises it once.
                if (this.value == value)
                    return;
                this.value = value;
                this.RaiseValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets the radius of the button's outline and of its image border.
        /// </summary>
        public void SetButtonRadioBorder(int radius, int imageRadius)
        {
            BorderRadius = radius;
            // ImageBorderRadius is a double, so the int widens without loss; only BorderRadius
            // triggers a repaint and Region rebuild.
            ImageBorderRadius = imageRadius;
        }

        /// <summary>
        /// Does nothing when no handler is attached; otherwise passes the sender and args through
        /// unchanged.
        /// </summary>
        private void RaiseValueChanged(object sender, EventArgs e)
        {
            if (this.OnValueChanged != null)
            {
                this.OnValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Base OnPaint is not called here; DrawButton decides whether Button's painting runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            this.DrawButton(pevent);
        }

        private void DrawButton(PaintEventArgs e)
        {
            // Assigned only when the Region is rebuilt; the Region constructed from it is what
            // clips the control.
            GraphicsPath path = default(GraphicsPath);
            // Width of the plain outline; the glow widths are multiples of it.
            double penWidth = 1.85;
            // In design mode, or without an image, Button paints text and image itself following
            // ImageAlign and TextImageRelation.
            if (!DesignMode && Iconimage != null)
            {
                this.DrawImageAndText(e);
            }
            else
            {
                base.OnPaint(e);
            }
            // Rebuilding only on a size or radius change avoids creating a new Region on every
            // paint. The Region uses the same inset path as the outline, so pixels outside the
            // 2.75 inset are clipped; strokes centred on that path show only their inner half.
            if (this.cachedSize != this.Size || this.cachedRadius != this.borderRadius)
            {
                RectangleF rect = new RectangleF(0f, 0f, (float)Width, (float)Height);
                path = this.CreateRoundedPath(rect, this.borderRadius);
                base.Region = new Region(path);
                this.cachedSize = this.Size;
                this.cachedRadius = this.borderRadius;
            }
            // Hover colour while hovered, otherwise BorderColor.
            Color color = (this.isHovered ? this.hoverColor : this.BorderColor);
            // Built on every paint, even when the Region is cached, and disposed in the finally
            // block.
            GraphicsPath outlinePath = this.CreateRoundedPath(new RectangleF(0f, 0f, (float)Width, (float)Height), this.borderRadius);
            try
            {
                if (this.isHovered)
                {
                    // Anti-aliasing is switched on only in this branch, so the outline stroke is
                    // smoothed only while the pointer is over the button.
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // Pen widths scale from penWidth (1.85): 11.1, 6.475 and about 3.24 pixels. Widest
                    // first, so the narrower, more opaque strokes land on top.
                    using (Pen pen = new Pen(Color.FromArgb(50, this.hoverColor), (float)(penWidth * 6.0)))
                    {
                        e.Graphics.DrawPath(pen, outlinePath);
                    }
                    using (Pen pen2 = new Pen(Color.FromArgb(95, this.hoverColor), (float)(penWidth * 3.5)))
                    {
                        e.Graphics.DrawPath(pen2, outlinePath);
                    }
                    using (Pen pen3 = new Pen(Color.FromArgb(160, this.hoverColor), (float)(penWidth * 1.75)))
                    {
                        e.Graphics.DrawPath(pen3, outlinePath);
                    }
                }
                // Inset alignment draws the 1.85-pixel stroke inside the path, so the Region cut
                // from that same path does not clip it.
                using (Pen pen4 = new Pen(color, (float)penWidth))
                {
                    pen4.Alignment = PenAlignment.Inset;
                    e.Graphics.DrawPath(pen4, outlinePath);
                }
            }
            finally
            {
                if (outlinePath != null)
                {
                    outlinePath.Dispose();
                }
            }
        }

        /// <summary>
        /// Centres the icon and text as one row: content width is icon width + gap + text width.
        /// Example: ClientSize 200×40, 16×16 icon, text 60×15, gap 10 gives width 86, so x = (200 −
        /// 86) / 2 = 57. The icon is drawn at (57, 12), and text at x 83, y (40 − 15) / 2 = 12 with
        /// integer division. If the content is wider than the client area, x turns negative and the
        /// left end is cut off.
        /// </summary>
        private void DrawImageAndText(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Image iconimage = this.Iconimage;
            string text = this.Text;
            Size proposedSize = System.Drawing.Size.Empty;
            if (!string.IsNullOrEmpty(text))
            {
                // Measuring and drawing both use NoPadding, so the measured width matches the
                // drawn text and the centring stays exact; empty text keeps the size at 0×0.
                proposedSize = TextRenderer.MeasureText(graphics, text, this.Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
            }
            // Without an icon, or with empty text, the gap is 0, so a lone icon or lone text is
            // centred exactly.
            int gap = ((iconimage != null) && (proposedSize.Width > 0)) ? this.IconTextGap : 0;
            int contentWidth = ((iconimage != null) ? iconimage.Width : 0) + gap + proposedSize.Width;
            Size clientSize = this.ClientSize;
            int x = (clientSize.Width - contentWidth) / 2;
            if (iconimage != null)
            {
                clientSize = this.ClientSize;
                int iconY = (clientSize.Height - iconimage.Height) / 2;
                // Drawn at the image's own pixel size, centred vertically with integer division.
                graphics.DrawImage(iconimage, x, iconY, iconimage.Width, iconimage.Height);
                x += iconimage.Width + gap;
            }
            if (!string.IsNullOrEmpty(text))
            {
                clientSize = this.ClientSize;
                int y = (clientSize.Height - proposedSize.Height) / 2;
                // Uses ForeColor, which the hover handlers swap between the hover and normal text
                // colours.
                TextRenderer.DrawText(graphics, text, this.Font, new Point(x, y), this.ForeColor, TextFormatFlags.NoPadding);
            }
        }

        /// <summary>
        /// Builds a closed rounded rectangle inset by 2.75 (inset) on every side, leaving room for
        /// the glow strokes inside the clipped region. radius is the arc's bounding box size, not
        /// the corner radius, so each straight edge starts radius/2 past the inset. Example: radius
        /// 20 on a 100×40 rect puts the top edge from x 12.75 to 87.25.
        /// </summary>
        private GraphicsPath CreateRoundedPath(RectangleF Rect, int radius)
        {
            // A zero or negative radius becomes 1, giving nearly square corners instead of
            // degenerate arcs.
            if (radius < 1)
            {
                radius = 1;
            }
            float inset = 2.75f;
            float halfRadius = radius / 2f;
            GraphicsPath path = new GraphicsPath();
            // Angles follow GDI+'s downward y axis, so the figure runs clockwise from the top-left
            // arc: top edge, top-right arc, right edge, bottom-right arc, bottom edge, bottom-left
            // arc, left edge. Example on 100×40 with radius 20: the top-right arc box spans x
            // 77.25 to 97.25.
            path.AddArc(Rect.X + inset, Rect.Y + inset, radius, radius, 180f, 90f);
            path.AddLine(Rect.X + halfRadius + inset, Rect.Y + inset, Rect.Width - halfRadius - inset, Rect.Y + inset);
            path.AddArc(((Rect.X + Rect.Width) - radius) - inset, Rect.Y + inset, radius, radius, 270f, 90f);
            path.AddLine(Rect.X + Rect.Width - inset, Rect.Y + halfRadius + inset, Rect.X + Rect.Width - inset, (Rect.Y + Rect.Height) - halfRadius - inset);
            path.AddArc(((Rect.X + Rect.Width) - radius) - inset, ((Rect.Y + Rect.Height) - radius) - inset, radius, radius, 0f, 90f);
            path.AddLine((Rect.X + Rect.Width) - halfRadius - inset, Rect.Y + Rect.Height - inset, Rect.X + halfRadius + inset, Rect.Y + Rect.Height - inset);
            path.AddArc(Rect.X + inset, ((Rect.Y + Rect.Height) - radius) - inset, radius, radius, 90f, 90f);
            path.AddLine(Rect.X + inset, (Rect.Y + Rect.Height) - halfRadius - inset, Rect.X + inset, Rect.Y + halfRadius + inset);
            // Joins the end of the left edge back to the start of the first arc, so the figure is
            // closed for both the Region fill and the outline stroke.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Preset values for BorderRadius. Standard is 25: on a 100×40 button the top edge runs
        /// from x 15.25 to 84.75. Radii larger than the inset height, such as Large 60 on a
        /// 40-pixel button, make the corner arc boxes overlap.
        /// </summary>
        public static class DefaultBorderRadius
        {
            public const int Large = 60;
            public const int PopupFooter = 20;
            public const int PopupLarge = 40;
            public const int Small = 16;
            public const int Standard = 0x19;
        }
    }
}

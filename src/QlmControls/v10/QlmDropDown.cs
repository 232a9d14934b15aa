using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Drop-down list of the wizard pages.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmDropDown : QlmCustomComboBox, ISupportInitialize
    {
        // The page designers bracket their settings with BeginInit/EndInit; the combo box applies each setting at once.
        void ISupportInitialize.BeginInit() { }
        /// <summary>
        /// The explicit implementation means callers must cast to ISupportInitialize, as the layout
        /// code does.
        /// </summary>
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// Combo box with the look settings the page designers set (border, arrow, pop-up and text
    /// colours, button style); it keeps them for its host.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmCustomComboBox : ComboBox
    {
        /// <summary>
        /// Only stored through ButtonStyle and HoverButtonStyle.
        /// </summary>
        public enum QlmComboBoxButtonState
        {
            Normal,
            Flat,
            Hover,
            Pressed
        }

        /// <summary>
        /// Hidden from serialization, so values set in the designer are not written to
        /// InitializeComponent and must be set in code. These are plain auto-properties, and
        /// setting one does not invalidate the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ArrowColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ButtonBackColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color FocusColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color PopupBackColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color PopupBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SelectedBorderColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SelectedForeColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color TextBackColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowTyping { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DrawFocus { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectOnFocus { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseCustomColors { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseCustomFont { get; set; }

        /// <summary>
        /// No range check is made; any int, negative included, is stored as given.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderRadius { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DropDownItemHeight { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Value1 { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ButtonBorderStyle ButtonBorderStyle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ButtonBorderStyle ListBorderStyle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmComboBoxButtonState ButtonStyle { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmComboBoxButtonState HoverButtonStyle { get; set; }

        /// <summary>
        /// Kept apart from Font and may be null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font TextFont { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PictureBoxSizeMode SizeMode { get; set; }

        /// <summary>
        /// Stored only; nothing here reads it back.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AutoValidate AutoValidate { get; set; }
    }
}

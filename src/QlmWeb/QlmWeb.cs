/*
 * Dialog forms for a license administration program, built on Windows Forms and DevExpress
 * editors. A caller creates a form, passes in starting values through the constructor, shows it,
 * and reads the results from read-only properties once the dialog result is OK. Some forms check
 * input before closing: PromptNameFrm rejects names that are not valid file names, and
 * AddCustomerFrm requires an email address. AddCustomerFrm writes the edited fields straight into
 * the customer object it was given. ArchiveKeysFrm loads its choices from the application settings
 * and saves them back on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using DevExpress.XtraEditors;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Security.AccessControl;
namespace QlmWeb
{
#region PromptNameFrm
/// <summary>
/// Asks for one name that must be usable as a file name; the caller sets the window title and
/// prompt text and reads the result from Name.
/// </summary>
public class PromptNameFrm : DevExpress.XtraEditors.XtraForm
{
    #region Variables
    private System.Windows.Forms.Label Prompt;
    private DevExpress.XtraEditors.TextEdit TxtName;
    private DevExpress.XtraEditors.SimpleButton SehBtnEsci;
    private DevExpress.XtraEditors.SimpleButton SehBtnOk;
    private System.ComponentModel.Container components = null;
   #endregion

   #region PromptNameFrm
   public PromptNameFrm()
   {
      
      InitializeComponent();

   }
   #endregion

   #region PromptNameFrm
   /// <summary>
   /// Title and caption are assigned after InitializeComponent because that method sets the
   /// defaults "Nuovo..." and "label1"; in the opposite order the defaults would overwrite the
   /// caller's text.
   /// </summary>
   public PromptNameFrm(string title, string caption)
   {
      
      InitializeComponent();
      
      this.Text = title;
      Prompt.Text = caption;

   }
   #endregion

   #region Dispose
   /// <summary>
   /// The container is disposed only on an explicit dispose (disposing true); the base class
   /// disposes the child controls.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing)
      {
         if (components != null)
         {
            components.Dispose();
         }
      }
      base.Dispose(disposing);
   }
   #endregion

   #region Codice generato da Progettazione Windows Form

   #region InitializeComponent
   /// <summary>
   /// The form's control name is set through base.Name because this class's own Name property
   /// writes to the text box instead.
   /// </summary>
   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptNameFrm));
      Prompt = new System.Windows.Forms.Label();
      TxtName = new DevExpress.XtraEditors.TextEdit();
      SehBtnEsci = new DevExpress.XtraEditors.SimpleButton();
      SehBtnOk = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(TxtName.Properties)).BeginInit();
      SuspendLayout();
      // 
      // Prompt
      // 
      Prompt.Location = new System.Drawing.Point(8, 31);
      Prompt.Name = "Prompt";
      Prompt.Size = new System.Drawing.Size(272, 26);
      Prompt.TabIndex = 0;
      Prompt.Text = "label1";
      // 
      // TxtName
      // 
      TxtName.Location = new System.Drawing.Point(8, 60);
      TxtName.Name = "TxtName";
      TxtName.Size = new System.Drawing.Size(272, 26);
      TxtName.TabIndex = 1;
      // 
      // SehBtnEsci
      // 
      SehBtnEsci.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      SehBtnEsci.Location = new System.Drawing.Point(160, 112);
      SehBtnEsci.Name = "SehBtnEsci";
      SehBtnEsci.Size = new System.Drawing.Size(75, 25);
      SehBtnEsci.TabIndex = 3;
      SehBtnEsci.Text = "&Cancel";
      SehBtnEsci.Click += new System.EventHandler(BtnEsciClick);
      // 
      // SehBtnOk
      // 
      SehBtnOk.Location = new System.Drawing.Point(56, 112);
      SehBtnOk.Name = "SehBtnOk";
      SehBtnOk.Size = new System.Drawing.Size(75, 25);
      SehBtnOk.TabIndex = 2;
      SehBtnOk.Text = "&Ok";
      SehBtnOk.Click += new System.EventHandler(BtnOkClick);
      // 
      // PromptNameFrm
      // 
      AcceptButton = SehBtnOk;
      AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      CancelButton = SehBtnEsci;
      ClientSize = new System.Drawing.Size(292, 142);
      Controls.Add(SehBtnEsci);
      Controls.Add(SehBtnOk);
      Controls.Add(TxtName);
      Controls.Add(Prompt);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      base.Name = "PromptNameFrm";
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Nuovo...";
      ((System.ComponentModel.ISupportInitialize)(TxtName.Properties)).EndInit();
      ResumeLayout(false);

   }
   #endregion

   #region Properties
   /// <summary>
   /// Hidden from designer serialization so the designer does not persist the text box contents;
   /// note this Name hides the control's Name and returns the typed text, not the form's
   /// identifier.
   /// </summary>
   [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public string Name
   {
      get { return TxtName.Text; }
      set { TxtName.Text = value; }
   }
   #endregion

   #region BtnOkClick
   /// <summary>
   ///  Clic su bottone OK
   /// </summary>
   private void BtnOkClick(object sender, System.EventArgs e)
   {
        // IndexOfAny returns -1 only when none of the platform's invalid file name characters
        // appear; for example "a/b" contains '/' and is rejected while the form stays open. An
        // empty name passes this check.
        if (TxtName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
         {
			 DevExpress.XtraEditors.XtraMessageBox.Show(this,"Il nome contiene caratteri non validi.");
            return;
         }

      // Setting DialogResult before Close makes ShowDialog return OK to the caller.
      DialogResult = DialogResult.OK;

      this.Close();



   }
   #endregion

   #region BtnEsciClick
   /// <summary>
   ///  Clic su bottone Annulla
   /// </summary>
   private void BtnEsciClick(object sender, System.EventArgs e)
   {
      // The text is cleared on cancel so a caller reading Name afterwards gets an empty string
      // rather than the abandoned input.
      TxtName.Text = "";
       
      DialogResult = DialogResult.Cancel;

      this.Close();	 

   } 
   #endregion

   #endregion
}
#endregion
#region CalendarFrm

/// <summary>
/// Borderless calendar that is not a top-level window (TopLevel is false), so it has to be placed
/// inside another control; it keeps the last picked date for SelectedDate.
/// </summary>
public class CalendarFrm : System.Windows.Forms.Form
{
    #region Variables
    private DateTime _dateTime;
    private System.ComponentModel.IContainer components = null;    
    private System.Windows.Forms.MonthCalendar monthCalendar;
    private System.Windows.Forms.Button _btnOk;
    private System.Windows.Forms.Button _btnAnnulla;
   #endregion    
    
   #region CalendarFrm
   public CalendarFrm()
   {
      
      InitializeComponent();

      // Starts at the current moment so SelectedDate has a value even if the user never changes
      // the selection.
      _dateTime = DateTime.Now;

   }
   #endregion

   #region GetSelectionRange
   /// <summary>
   /// Handles DateChanged and keeps only the start of the range, so a multi-day selection reports
   /// its first day.
   /// </summary>
   private void GetSelectionRange(object sender, DateRangeEventArgs e)
   {
        
      _dateTime = e.Start;

   } 
   #endregion
   
   #region SelectedDate
   public string SelectedDate
   {
      get
      {
          
         // ToString with a format provider uses the general date-and-time pattern of the current
         // thread's culture, so the text differs between locales and includes a time part.
         return _dateTime.ToString(Thread.CurrentThread.CurrentCulture);

      }
   }      
   #endregion   

   #region _btnAnnulla

   /// <summary>
   /// Closes with Cancel; the kept date is left unchanged.
   /// </summary>
   private void _btnAnnulla_Click(object sender, EventArgs e)
   {

      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

      this.Close();
   }
   #endregion   
   
   #region _btnOk_Click

   /// <summary>
   /// Closes with OK; the caller then reads SelectedDate.
   /// </summary>
   private void _btnOk_Click(object sender, EventArgs e)
   {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;

      this.Close();
   } 
   #endregion


   #region Dispose
   protected override void Dispose(bool disposing)
   {
      if (disposing)
      {
         if (components != null)
         {
            components.Dispose();
         }
      }
      base.Dispose(disposing);
   }
   #endregion

   #region InitializeComponent

   private void InitializeComponent()
   {
      monthCalendar = new System.Windows.Forms.MonthCalendar();
      _btnOk = new System.Windows.Forms.Button();
      _btnAnnulla = new System.Windows.Forms.Button();
      SuspendLayout();
      // 
      // monthCalendar
      // 
      monthCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
      monthCalendar.Location = new System.Drawing.Point(0, 0);
      monthCalendar.Name = "monthCalendar";
      monthCalendar.TabIndex = 23;
      monthCalendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(GetSelectionRange);
      // 
      // _btnOk
      // 
      _btnOk.Location = new System.Drawing.Point(37, 167);
      _btnOk.Name = "_btnOk";
      _btnOk.Size = new System.Drawing.Size(75, 23);
      _btnOk.TabIndex = 24;
      _btnOk.Text = "Ok";
      _btnOk.UseVisualStyleBackColor = true;
      _btnOk.Click += new EventHandler(_btnOk_Click);
      // 
      // _btnAnnulla
      // 
      _btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      _btnAnnulla.Location = new System.Drawing.Point(116, 167);
      _btnAnnulla.Name = "_btnAnnulla";
      _btnAnnulla.Size = new System.Drawing.Size(75, 23);
      _btnAnnulla.TabIndex = 25;
      _btnAnnulla.Text = "&Annulla";
      _btnAnnulla.UseVisualStyleBackColor = true;
      _btnAnnulla.Click += new EventHandler(_btnAnnulla_Click);
      // 
      // CalendarFrm
      // 
      AcceptButton = _btnOk;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = System.Drawing.SystemColors.Window;
      CancelButton = _btnAnnulla;
      ClientSize = new System.Drawing.Size(228, 197);
      Controls.Add(_btnAnnulla);
      Controls.Add(_btnOk);
      Controls.Add(monthCalendar);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      Name = "CalendarFrm";
      StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      Text = "CalendarFrm";
      TopLevel = false;
      ResumeLayout(false);
   }
   #endregion   
}
#endregion
#region SaveQueryFrm
/// <summary>
/// Lets the user name a SQL query, add a tooltip, edit the statement and mark it as a favorite; the
/// caller reads these through the properties after OK.
/// </summary>
public class SaveQueryFrm : DevExpress.XtraEditors.XtraForm
{
    #region Variables
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox PicHeader;
    private System.Windows.Forms.Label LblHeader;
    private System.Windows.Forms.Label LblName;
    private System.Windows.Forms.Label LblTooltip;
    private System.Windows.Forms.Label LblSql;
    private System.Windows.Forms.Label LblFavorite;
    private System.Windows.Forms.ToolTip toolTip;
    private DevExpress.XtraEditors.PanelControl PanelHeader;
    private DevExpress.XtraEditors.TextEdit TxtQueryName;
    private DevExpress.XtraEditors.CheckEdit ChkFavorite;
    private DevExpress.XtraEditors.TextEdit TxtTooltip;
    private DevExpress.XtraEditors.MemoEdit TxtSql;
    private DevExpress.XtraEditors.SimpleButton BtnOk;
    private DevExpress.XtraEditors.SimpleButton BtnCancel;
    #endregion

    #region Costructor
    public SaveQueryFrm(string sql)
    {
        InitializeComponent();
        // The SQL is placed after InitializeComponent, once the memo control exists; the user may
        // still edit it.
        TxtSql.Text = sql;
    }
    #endregion

    #region Properties
    public string QueryName
    {
        get
        {
            return TxtQueryName.Text;
        }
    }
    public string Tooltip
    {
        get
        {
            return TxtTooltip.Text;
        }
    }
    public string Table
    {
        get
        {
            // Always "Licenses", whatever the query text says.
            return "Licenses";
        }
    }
    public string Sql
    {
        get
        {
            return TxtSql.Text;
        }
    }
    /// <summary>
    /// Starts true because InitializeComponent sets the check box's EditValue to true.
    /// </summary>
    public bool Favorite
    {
        get
        {
            return ChkFavorite.Checked;
        }
    }
    #endregion

    #region Method
    /// <summary>
    /// No validation is done, so QueryName can come back empty on OK.
    /// </summary>
    private void BtnOk_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.OK;
        this.Close();
    }
    /// <summary>
    /// Cancel leaves the fields as typed; the caller should check DialogResult before reading them.
    /// </summary>
    private void BtnCancel_Click(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        this.Close();
    }
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveQueryFrm));
        PicHeader = new System.Windows.Forms.PictureBox();
        LblHeader = new System.Windows.Forms.Label();
        LblName = new System.Windows.Forms.Label();
        LblTooltip = new System.Windows.Forms.Label();
        LblSql = new System.Windows.Forms.Label();
        LblFavorite = new System.Windows.Forms.Label();
        toolTip = new System.Windows.Forms.ToolTip();
        ChkFavorite = new DevExpress.XtraEditors.CheckEdit();
        TxtTooltip = new DevExpress.XtraEditors.TextEdit();
        TxtSql = new DevExpress.XtraEditors.MemoEdit();
        PanelHeader = new DevExpress.XtraEditors.PanelControl();
        TxtQueryName = new DevExpress.XtraEditors.TextEdit();
        BtnOk = new DevExpress.XtraEditors.SimpleButton();
        BtnCancel = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(PicHeader)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(ChkFavorite.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(TxtTooltip.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(TxtSql.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(PanelHeader)).BeginInit();
        PanelHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(TxtQueryName.Properties)).BeginInit();
        SuspendLayout();
        // 
        // PicHeader
        // 
        PicHeader.ErrorImage = null;
        PicHeader.Image = WebResources.SaveQuery;
        PicHeader.Location = new System.Drawing.Point(5, 5);
        PicHeader.Name = "PicHeader";
        PicHeader.Size = new System.Drawing.Size(45, 33);
        PicHeader.TabIndex = 7;
        PicHeader.TabStop = false;
        // 
        // LblHeader
        // 
        LblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        LblHeader.BackColor = System.Drawing.Color.Transparent;
        LblHeader.Location = new System.Drawing.Point(56, 5);
        LblHeader.Name = "LblHeader";
        LblHeader.Size = new System.Drawing.Size(337, 36);
        LblHeader.TabIndex = 0;
        LblHeader.Text = "Save the current query.";
        LblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // LblName
        // 
        LblName.AutoSize = true;
        LblName.Location = new System.Drawing.Point(25, 68);
        LblName.Name = "LblName";
        LblName.Size = new System.Drawing.Size(38, 13);
        LblName.TabIndex = 1;
        LblName.Text = "Name:";
        // 
        // LblTooltip
        // 
        LblTooltip.AutoSize = true;
        LblTooltip.Location = new System.Drawing.Point(115, 107);
        LblTooltip.Name = "LblTooltip";
        LblTooltip.Size = new System.Drawing.Size(43, 13);
        LblTooltip.TabIndex = 5;
        LblTooltip.Text = "Tooltip:";
        // 
        // LblSql
        // 
        LblSql.AutoSize = true;
        LblSql.Location = new System.Drawing.Point(25, 157);
        LblSql.Name = "LblSql";
        LblSql.Size = new System.Drawing.Size(30, 13);
        LblSql.TabIndex = 7;
        LblSql.Text = "SQL:";
        // 
        // LblFavorite
        // 
        LblFavorite.AutoSize = true;
        LblFavorite.Location = new System.Drawing.Point(25, 107);
        LblFavorite.Name = "LblFavorite";
        LblFavorite.Size = new System.Drawing.Size(51, 13);
        LblFavorite.TabIndex = 3;
        LblFavorite.Text = "Favorite:";
        // 
        // ChkFavorite
        // 
        ChkFavorite.EditValue = true;
        ChkFavorite.Location = new System.Drawing.Point(83, 101);
        ChkFavorite.Name = "ChkFavorite";
        ChkFavorite.Properties.Caption = "";
        ChkFavorite.Size = new System.Drawing.Size(26, 19);
        ChkFavorite.TabIndex = 4;
        toolTip.SetToolTip(ChkFavorite, "Add the query to the favorites");
        // 
        // TxtTooltip
        // 
        TxtTooltip.Location = new System.Drawing.Point(173, 101);
        TxtTooltip.Name = "TxtTooltip";
        TxtTooltip.Size = new System.Drawing.Size(207, 20);
        TxtTooltip.TabIndex = 6;
        toolTip.SetToolTip(TxtTooltip, "Tooltip shown for the query");
        // 
        // TxtSql
        // 
        TxtSql.Location = new System.Drawing.Point(83, 155);
        TxtSql.Name = "TxtSql";
        TxtSql.Size = new System.Drawing.Size(297, 96);
        TxtSql.TabIndex = 8;
        toolTip.SetToolTip(TxtSql, "SQL statement of the query");
        // 
        // PanelHeader
        // 
        PanelHeader.Controls.Add(LblHeader);
        PanelHeader.Controls.Add(PicHeader);
        PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
        PanelHeader.Location = new System.Drawing.Point(0, 0);
        PanelHeader.Name = "PanelHeader";
        PanelHeader.Size = new System.Drawing.Size(408, 45);
        PanelHeader.TabIndex = 0;
        // 
        // TxtQueryName
        // 
        TxtQueryName.Location = new System.Drawing.Point(78, 65);
        TxtQueryName.Name = "TxtQueryName";
        TxtQueryName.Size = new System.Drawing.Size(302, 20);
        TxtQueryName.TabIndex = 2;
        // 
        // BtnOk
        // 
        BtnOk.Location = new System.Drawing.Point(135, 268);
        BtnOk.Name = "BtnOk";
        BtnOk.Size = new System.Drawing.Size(75, 23);
        BtnOk.TabIndex = 9;
        BtnOk.Text = "&Ok";
        BtnOk.Click += new System.EventHandler(BtnOk_Click);
        // 
        // BtnCancel
        // 
        BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        BtnCancel.Location = new System.Drawing.Point(216, 268);
        BtnCancel.Name = "BtnCancel";
        BtnCancel.Size = new System.Drawing.Size(75, 23);
        BtnCancel.TabIndex = 10;
        BtnCancel.Text = "&Cancel";
        BtnCancel.Click += new System.EventHandler(BtnCancel_Click);
        // 
        // SaveQueryFrm
        // 
        AcceptButton = BtnOk;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = BtnCancel;
        ClientSize = new System.Drawing.Size(408, 303);
        Controls.Add(BtnCancel);
        Controls.Add(BtnOk);
        Controls.Add(TxtSql);
        Controls.Add(TxtTooltip);
        Controls.Add(ChkFavorite);
        Controls.Add(TxtQueryName);
        Controls.Add(PanelHeader);
        Controls.Add(LblFavorite);
        Controls.Add(LblSql);
        Controls.Add(LblTooltip);
        Controls.Add(LblName);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        Name = "SaveQueryFrm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Save Query";
        ((System.ComponentModel.ISupportInitialize)(PicHeader)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(ChkFavorite.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(TxtTooltip.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(TxtSql.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(PanelHeader)).EndInit();
        PanelHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(TxtQueryName.Properties)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
#endregion

#region QlmMessageBox
/// <summary>
/// Message box with up to four buttons whose captions the caller sets. SelectedButton is the
/// 1-based number of the button pressed (0 when the box is closed otherwise); the buttons close
/// the box with Yes, No, Cancel and Abort in that order.
/// </summary>
public class QlmMessageBox : DevExpress.XtraEditors.XtraForm
{
    private readonly LabelControl messageLabel = new LabelControl();
    private readonly SimpleButton[] buttons;
    /// <summary>
    /// Maps button position to dialog result: index 0 is Yes, 1 No, 2 Cancel, 3 Abort.
    /// </summary>
    private static readonly DialogResult[] results = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel, DialogResult.Abort };

    public QlmMessageBox(string caption, string message, int buttonCount, Size size)
    {
        Text = caption;
        ClientSize = size;
        StartPosition = FormStartPosition.CenterParent;
        messageLabel.Text = message;
        // The label fills the form with a 12-pixel margin and leaves 60 pixels at the bottom for
        // the buttons; a 400x200 size gives a 376x140 label.
        messageLabel.Bounds = new Rectangle(12, 12, size.Width - 24, size.Height - 60);
        Controls.Add(messageLabel);
        // The button count is clamped to 1 through 4, so 0 gives one button and 7 gives four; this
        // keeps the results lookup in range.
        buttons = new SimpleButton[Math.Max(1, Math.Min(4, buttonCount))];
        for (int i = 0; i < buttons.Length; i++)
        {
            // A fresh local per iteration is captured by the click handler; capturing i instead
            // would see its final value, buttons.Length, when a button is clicked.
            int number = i + 1;
            buttons[i] = new SimpleButton();
            buttons[i].Name = "button" + number;
            // Buttons are right-aligned 110 pixels apart; with three buttons and width 400 their
            // left edges are 70, 180 and 290, the last ending at 390.
            buttons[i].Bounds = new Rectangle(size.Width - (buttons.Length - i) * 110, size.Height - 36, 100, 24);
            buttons[i].Click += (sender, e) => { SelectedButton = number; DialogResult = results[number - 1]; Close(); };
            Controls.Add(buttons[i]);
        }
    }

    /// <summary>
    /// Stays 0 if the box is closed by any way other than its buttons.
    /// </summary>
    public int SelectedButton { get; private set; }

    public string Button1Text { get { return ButtonText(0); } set { SetButtonText(0, value); } }
    public string Button2Text { get { return ButtonText(1); } set { SetButtonText(1, value); } }
    public string Button3Text { get { return ButtonText(2); } set { SetButtonText(2, value); } }
    public string Button4Text { get { return ButtonText(3); } set { SetButtonText(3, value); } }

    /// <summary>
    /// Indexes past the created buttons read as an empty string, and SetButtonText ignores them, so
    /// Button4Text is harmless on a two-button box.
    /// </summary>
    private string ButtonText(int index)
    {
        return index < buttons.Length ? buttons[index].Text : string.Empty;
    }

    private void SetButtonText(int index, string text)
    {
        if (index < buttons.Length)
        {
            buttons[index].Text = text;
        }
    }
}
#endregion

#region TaskLogDetailsFrm
/// <summary>
/// Shows the details text of a scheduled-task log entry.
/// </summary>
public class TaskLogDetailsFrm : DevExpress.XtraEditors.XtraForm
{
    private readonly MemoEdit detailsMemo = new MemoEdit();

    /// <summary>
    /// Has no buttons; the memo fills the window, and readOnly decides whether the text can be
    /// edited.
    /// </summary>
    public TaskLogDetailsFrm(string details, bool readOnly)
    {
        ClientSize = new Size(600, 400);
        StartPosition = FormStartPosition.CenterParent;
        detailsMemo.Name = "detailsMemo";
        detailsMemo.Dock = DockStyle.Fill;
        detailsMemo.Text = details;
        detailsMemo.Properties.ReadOnly = readOnly;
        Controls.Add(detailsMemo);
    }
}
#endregion

#region ResultDetailsFrm
/// <summary>
/// Shows the full text of one result line.
/// </summary>
public class ResultDetailsFrm : TaskLogDetailsFrm
{
    /// <summary>
    /// Always opens read-only.
    /// </summary>
    public ResultDetailsFrm(string details) : base(details, true)
    {
    }
}
#endregion

#region ActivationLogFrm
/// <summary>
/// Lists the activation log of the selected key; the caller fills gridControl1.
/// </summary>
public class ActivationLogFrm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Public so the caller can bind data to the grid after construction.
    /// </summary>
    public DevExpress.XtraGrid.GridControl gridControl1 = new DevExpress.XtraGrid.GridControl();

    public ActivationLogFrm(QlmUIUtils.QlmDataConnection dataConnection, System.Data.DataRowView selectedRow)
    {
        // Manual start position leaves placement to the caller, who must set Location before
        // showing.
        StartPosition = FormStartPosition.Manual;
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        gridControl1.Name = "gridControl1";
        gridControl1.Dock = DockStyle.Fill;
        // A grid view owned by this grid becomes its main view, giving the grid a table layout for
        // the caller's data.
        gridControl1.MainView = new DevExpress.XtraGrid.Views.Grid.GridView(gridControl1);
        Controls.Add(gridControl1);
    }
}
#endregion

#region RenewSubscriptionFrm
/// <summary>
/// Asks for the date a subscription is renewed to; it starts at the date the caller computed.
/// </summary>
public class RenewSubscriptionFrm : DevExpress.XtraEditors.XtraForm
{
    private readonly DateEdit dateEdit = new DateEdit();
    private readonly SimpleButton okButton = new SimpleButton();
    private readonly SimpleButton cancelButton = new SimpleButton();

    /// <summary>
    /// The buttons carry dialog results, so clicking them closes the form without handlers; asOf is
    /// only the starting value of the editor.
    /// </summary>
    public RenewSubscriptionFrm(DateTime asOf)
    {
        ClientSize = new Size(320, 90);
        StartPosition = FormStartPosition.CenterParent;
        dateEdit.Name = "dateEdit";
        dateEdit.Bounds = new Rectangle(12, 12, 296, 22);
        dateEdit.DateTime = asOf;
        okButton.Name = "okButton";
        okButton.Bounds = new Rectangle(122, 54, 90, 24);
        okButton.DialogResult = DialogResult.OK;
        cancelButton.Name = "cancelButton";
        cancelButton.Bounds = new Rectangle(218, 54, 90, 24);
        cancelButton.DialogResult = DialogResult.Cancel;
        Controls.Add(dateEdit);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    /// <summary>
    /// Returns whatever date is in the editor, including after Cancel, so the caller should check
    /// DialogResult first.
    /// </summary>
    public DateTime EstValue
    {
        get { return dateEdit.DateTime; }
    }
}
#endregion

#region AddLicenseSettingsTemplateFrm
/// <summary>
/// Asks for the name and category of a new license settings template.
/// </summary>
public class AddLicenseSettingsTemplateFrm : DevExpress.XtraEditors.XtraForm
{
    private readonly TextEdit nameEdit = new TextEdit();
    private readonly TextEdit categoryEdit = new TextEdit();
    private readonly SimpleButton okButton = new SimpleButton();
    private readonly SimpleButton cancelButton = new SimpleButton();

    /// <summary>
    /// Both buttons close the form through their DialogResult; there is no check that a name was
    /// typed.
    /// </summary>
    public AddLicenseSettingsTemplateFrm()
    {
        ClientSize = new Size(320, 118);
        StartPosition = FormStartPosition.CenterParent;
        nameEdit.Name = "nameEdit";
        nameEdit.Bounds = new Rectangle(12, 12, 296, 22);
        categoryEdit.Name = "categoryEdit";
        categoryEdit.Bounds = new Rectangle(12, 42, 296, 22);
        okButton.Name = "okButton";
        okButton.Bounds = new Rectangle(122, 82, 90, 24);
        okButton.DialogResult = DialogResult.OK;
        cancelButton.Name = "cancelButton";
        cancelButton.Bounds = new Rectangle(218, 82, 90, 24);
        cancelButton.DialogResult = DialogResult.Cancel;
        Controls.Add(nameEdit);
        Controls.Add(categoryEdit);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    /// <summary>
    /// Trimmed, so input made only of spaces comes back empty.
    /// </summary>
    public string TemplateName
    {
        get { return nameEdit.Text.Trim(); }
    }

    public string TemplateCategory
    {
        get { return categoryEdit.Text.Trim(); }
    }
}
#endregion
#region AddCustomerFrm
/// <summary>
/// Adds or edits one customer: name, email, company, phone, affiliate and organization. The email
/// is required.
/// </summary>
public class AddCustomerFrm : DevExpress.XtraEditors.XtraForm
{
    private readonly QlmLicenseLib.QlmCustomerInfo customerInfo;
    private readonly LabelControl captionLabel = new LabelControl();
    private readonly TextEdit fullNameEdit = new TextEdit();
    private readonly TextEdit emailEdit = new TextEdit();
    private readonly TextEdit companyEdit = new TextEdit();
    private readonly TextEdit phoneEdit = new TextEdit();
    private readonly ComboBoxEdit affiliateCombo = new ComboBoxEdit();
    private readonly ComboBoxEdit organizationCombo = new ComboBoxEdit();
    private readonly SimpleButton okButton = new SimpleButton();
    private readonly SimpleButton cancelButton = new SimpleButton();

    /// <summary>
    /// customerInfo is kept by reference and changed only when OK passes validation; Cancel leaves
    /// it untouched.
    /// </summary>
    public AddCustomerFrm(QlmLicenseLib.QlmCustomerInfo customerInfo, QlmServerUtils.QlmUserGroupMgr affiliatesMgr, QlmServerUtils.QlmOrganizationMgr orgMgr, QlmLicenseLib.QlmLicense qlmLicense, string title, string caption)
    {
        this.customerInfo = customerInfo;
        Text = title;
        ClientSize = new Size(320, 250);
        StartPosition = FormStartPosition.CenterParent;
        captionLabel.Name = "captionLabel";
        captionLabel.Bounds = new Rectangle(12, 8, 296, 18);
        captionLabel.Text = caption;
        // Stacks the six editors 28 pixels apart starting at 30, giving tops 30 to 170; afterwards
        // top is 198 and the buttons sit at 206.
        int top = 30;
        foreach (Control edit in new Control[] { fullNameEdit, emailEdit, companyEdit, phoneEdit, affiliateCombo, organizationCombo })
        {
            edit.Bounds = new Rectangle(12, top, 296, 22);
            Controls.Add(edit);
            top += 28;
        }
        fullNameEdit.Name = "fullNameEdit";
        fullNameEdit.Text = customerInfo.FullName;
        emailEdit.Name = "emailEdit";
        emailEdit.Text = customerInfo.Email;
        companyEdit.Name = "companyEdit";
        companyEdit.Text = customerInfo.Company;
        phoneEdit.Name = "phoneEdit";
        phoneEdit.Text = customerInfo.Phone;
        affiliateCombo.Name = "affiliateCombo";
        // Without an affiliate manager the combo stays empty and the customer's affiliate is left
        // as it was on OK.
        if (affiliatesMgr != null)
        {
            affiliateCombo.Properties.Items.AddRange(affiliatesMgr.EditableUserGroups);
            affiliateCombo.SelectedItem = affiliatesMgr.FindAffiliate(customerInfo.CreatedByAffiliate);
        }
        organizationCombo.Name = "organizationCombo";
        if (orgMgr != null)
        {
            organizationCombo.Properties.Items.AddRange(orgMgr.Organizations);
            // Preselects the organization whose ID matches the customer's current one.
            organizationCombo.SelectedItem = orgMgr.Organizations.Find(o => o.OrganizationID == customerInfo.OrganizationID);
        }
        okButton.Name = "okButton";
        okButton.Bounds = new Rectangle(122, top + 8, 90, 24);
        okButton.Click += OnOkClick;
        cancelButton.Name = "cancelButton";
        cancelButton.Bounds = new Rectangle(218, top + 8, 90, 24);
        cancelButton.DialogResult = DialogResult.Cancel;
        Controls.Add(captionLabel);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    /// <summary>This form does not create a user account for the customer.</summary>
    public bool UserAccountCreated { get; private set; }

    /// <summary>
    /// The OK button has no DialogResult of its own, so both clicks and Enter come here and the
    /// form only closes once the email check passes.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        // An empty or all-space email keeps the form open and moves focus to the email box without
        // changing customerInfo.
        if (string.IsNullOrEmpty(emailEdit.Text.Trim()))
        {
            emailEdit.Focus();
            return;
        }
        customerInfo.FullName = fullNameEdit.Text.Trim();
        customerInfo.Email = emailEdit.Text.Trim();
        customerInfo.Company = companyEdit.Text.Trim();
        customerInfo.Phone = phoneEdit.Text.Trim();
        // The type pattern skips a null or non-affiliate selection, leaving the existing affiliate
        // ID in place.
        if (affiliateCombo.SelectedItem is QlmServerUtils.QlmUserGroup affiliate)
            customerInfo.CreatedByAffiliate = affiliate.AffiliateID;
        if (organizationCombo.SelectedItem is QlmServerUtils.QlmOrganization organization)
            customerInfo.OrganizationID = organization.OrganizationID;
        // Setting DialogResult on a modal form closes it and returns OK to the caller.
        DialogResult = DialogResult.OK;
    }
}
#endregion
#region AuditTrailDeleteFrm
/// <summary>
/// Asks how many days of audit trail to keep; DeleteFilter selects the older entries, built on the
/// same date field as the audit trail's own date filter.
/// </summary>
public class AuditTrailDeleteFrm : DevExpress.XtraEditors.XtraForm
{
    private readonly QlmServerUtils.IsQueriesMgr queriesMgr;
    private readonly SpinEdit daysEdit = new SpinEdit();
    private readonly SimpleButton okButton = new SimpleButton();
    private readonly SimpleButton cancelButton = new SimpleButton();

    /// <summary>
    /// The days editor accepts 0 to 36500 and starts at 90.
    /// </summary>
    public AuditTrailDeleteFrm(QlmServerUtils.IsQueriesMgr queriesMgr)
    {
        this.queriesMgr = queriesMgr;
        ClientSize = new Size(320, 90);
        StartPosition = FormStartPosition.CenterParent;
        daysEdit.Name = "daysEdit";
        daysEdit.Bounds = new Rectangle(12, 12, 296, 22);
        daysEdit.Properties.MinValue = 0;
        daysEdit.Properties.MaxValue = 36500;
        daysEdit.Value = 90;
        okButton.Name = "okButton";
        okButton.Bounds = new Rectangle(122, 54, 90, 24);
        okButton.DialogResult = DialogResult.OK;
        cancelButton.Name = "cancelButton";
        cancelButton.Bounds = new Rectangle(218, 54, 90, 24);
        cancelButton.DialogResult = DialogResult.Cancel;
        Controls.Add(daysEdit);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    /// <summary>The entries older than the chosen number of days (UTC, as the grid stores them).</summary>
    public string DeleteFilter
    {
        get
        {
            // For example, 90 days gives the UTC time 90 days before now, written in the SQL date
            // format of the query manager; 0 days gives the current time, which covers nearly
            // every entry.
            string before = DateTime.UtcNow.AddDays(-(double)daysEdit.Value).ToString(queriesMgr.sqlSettings.sqlDateTimeFormat);
            // Builds a "less than" comparison against that date through the query manager's
            // formatter, so only entries older than the cutoff match.
            return queriesMgr.FormatSql(StringTable.GetString2(585675), StringTable.GetString2(585653), " < ", before);
        }
    }
}
#endregion
#region ArchiveKeysFrm
/// <summary>
/// Asks which keys to archive: revoked keys, trials expired for some days, optionally limited to a
/// date range or to the selected keys. The choices start from and are saved to the archive settings.
/// </summary>
public class ArchiveKeysFrm : DevExpress.XtraEditors.XtraForm
{
    private readonly CheckEdit revokedCheck = new CheckEdit();
    private readonly CheckEdit expiredTrialsCheck = new CheckEdit();
    private readonly SpinEdit expiredDaysEdit = new SpinEdit();
    private readonly CheckEdit limitDateRangeCheck = new CheckEdit();
    private readonly DateEdit fromEdit = new DateEdit();
    private readonly DateEdit toEdit = new DateEdit();
    private readonly CheckEdit selectedRowsCheck = new CheckEdit();
    private readonly SimpleButton okButton = new SimpleButton();
    private readonly SimpleButton cancelButton = new SimpleButton();

    /// <summary>
    /// Every choice starts from the saved archive settings; qlmLicense is not read here.
    /// </summary>
    public ArchiveKeysFrm(QlmLicenseLib.QlmLicense qlmLicense, string licenseKeys)
    {
        QlmWeb.Properties.Settings settings = QlmWeb.Properties.Settings.Default;
        ClientSize = new Size(320, 250);
        StartPosition = FormStartPosition.CenterParent;
        int top = 12;
        // Stacks the seven controls 28 pixels apart from 12 to 180; top then ends at 208 and the
        // buttons are placed at 212.
        foreach (Control edit in new Control[] { revokedCheck, expiredTrialsCheck, expiredDaysEdit, limitDateRangeCheck, fromEdit, toEdit, selectedRowsCheck })
        {
            edit.Bounds = new Rectangle(12, top, 296, 22);
            Controls.Add(edit);
            top += 28;
        }
        revokedCheck.Name = "revokedCheck";
        revokedCheck.Checked = settings.archiveLicenseRevoked;
        expiredTrialsCheck.Name = "expiredTrialsCheck";
        expiredTrialsCheck.Checked = settings.archiveLicenseExpiredTrials;
        expiredDaysEdit.Name = "expiredDaysEdit";
        expiredDaysEdit.Properties.MinValue = 0;
        expiredDaysEdit.Properties.MaxValue = 36500;
        expiredDaysEdit.Value = settings.archiveLicenseExpiredDays;
        limitDateRangeCheck.Name = "limitDateRangeCheck";
        limitDateRangeCheck.Checked = settings.archiveLicenseLimitDateRange;
        fromEdit.Name = "fromEdit";
        fromEdit.DateTime = settings.archiveLicenseFrom;
        toEdit.Name = "toEdit";
        toEdit.DateTime = settings.archiveLicenseTo;
        selectedRowsCheck.Name = "selectedRowsCheck";
        // Selected-rows mode is offered and checked only when key text was passed; a null or empty
        // licenseKeys turns it off and disables the box.
        selectedRowsCheck.Checked = settings.archiveLicenseSelectedRows && !string.IsNullOrEmpty(licenseKeys);
        selectedRowsCheck.Enabled = !string.IsNullOrEmpty(licenseKeys);
        okButton.Name = "okButton";
        okButton.Bounds = new Rectangle(122, top + 4, 90, 24);
        okButton.Click += OnOkClick;
        cancelButton.Name = "cancelButton";
        cancelButton.Bounds = new Rectangle(218, top + 4, 90, 24);
        cancelButton.DialogResult = DialogResult.Cancel;
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    public bool Revoked => revokedCheck.Checked;

    public bool ExpiredTrials => expiredTrialsCheck.Checked;

    /// <summary>
    /// The spin value is cast to int, so a fractional entry is truncated.
    /// </summary>
    public int ExpiredDays => (int)expiredDaysEdit.Value;

    /// <summary>Without a date range the whole span of dates is sent.</summary>
    public DateTime From => limitDateRangeCheck.Checked ? fromEdit.DateTime : DateTime.MinValue;

    /// <summary>
    /// With the range turned off, From and To span every DateTime so no date is excluded.
    /// </summary>
    public DateTime To => limitDateRangeCheck.Checked ? toEdit.DateTime : DateTime.MaxValue;

    public bool SelectedRowsOnly => selectedRowsCheck.Checked;

    /// <summary>
    /// Handles OK, so Enter and a click both save before the form closes.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        QlmWeb.Properties.Settings settings = QlmWeb.Properties.Settings.Default;
        settings.archiveLicenseRevoked = Revoked;
        settings.archiveLicenseExpiredTrials = ExpiredTrials;
        settings.archiveLicenseExpiredDays = ExpiredDays;
        // The raw check state and both dates are saved even when the range is off, so reopening
        // the form restores what the user typed rather than the MinValue and MaxValue reported by
        // From and To.
        settings.archiveLicenseLimitDateRange = limitDateRangeCheck.Checked;
        settings.archiveLicenseFrom = fromEdit.DateTime;
        settings.archiveLicenseTo = toEdit.DateTime;
        settings.archiveLicenseSelectedRows = SelectedRowsOnly;
        // Persists the settings so the next archive dialog starts from these choices.
        settings.Save();
        DialogResult = DialogResult.OK;
    }
}
#endregion
}

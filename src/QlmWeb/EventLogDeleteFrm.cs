/*
 * A dialog that gathers criteria for deleting event log rows and turns them into SQL WHERE-clause
 * text. The constructor fills the type list from the QlmEventType enum, and fills three combos
 * with the distinct values found in the rows bound to the events grid. OK and Cancel only set
 * DialogResult and close. SqlFilter rebuilds the text from the current control state on each read,
 * and calls DateRangeToString, which formats the range with the queries manager's SQL date format.
 * The date pickers are enabled only while the date-range box is ticked.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using QlmLicenseLib;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QlmServerUtils;
using PelreBex;

namespace QlmWeb
{
    /// <summary>
    /// QLM admin window to delete event logs
    /// </summary>
    public class EventLogDeleteFrm : DevExpress.XtraEditors.XtraForm
    {
        #region Member variables
        /// <summary>
        /// Passed as the source name when DateRangeToString logs an exception.
        /// </summary>
        private const string m_logSource = "EventLogDeleteFrm";

        /// <summary>
        /// Supplies sqlSettings.sqlDateValueFormat, which DateRangeToString reads on every
        /// SqlFilter read that has the date range ticked.
        /// </summary>
        IsQueriesMgr m_queriesMgr = null;
        /// <summary>
        /// Its DataSource must be a DataView, since addDistinctItemsToCombobox casts it to one to
        /// read the existing rows.
        /// </summary>
        private GridView m_gridViewEvents = null;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxTypes;
        private DevExpress.XtraEditors.LabelControl labelTypes;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.DateEdit dtpFrom;
        private DevExpress.XtraEditors.LabelControl labelFrom;
        private DevExpress.XtraEditors.LabelControl labelTo;
        private DevExpress.XtraEditors.DateEdit dtpTo;
        private DevExpress.XtraEditors.CheckEdit checkDate;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.GroupControl groupControlTypes;
        private DevExpress.XtraEditors.LabelControl labelSources;
        private DevExpress.XtraEditors.GroupControl groupControlSources;
        private DevExpress.XtraEditors.GroupControl groupControlProperties;
        private DevExpress.XtraEditors.LabelControl labelSource1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSource1;
        private DevExpress.XtraEditors.LabelControl labelSource;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSource;
        private DevExpress.XtraEditors.GroupControl groupControlDates;
        private DevExpress.XtraEditors.GroupControl groupControlProperty2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxSource2;
        private DevExpress.XtraEditors.LabelControl labelSource2;
        #endregion

        #region Init and destroy
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gridViewEvents">event logs grid view</param>
        /// <param name="queriesMgr">queries mgr</param>
        public EventLogDeleteFrm(GridView gridViewEvents, IsQueriesMgr queriesMgr)
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            // Set before the addDistinctItemsToCombobox calls below, which read the grid's rows
            // through this field.
            m_gridViewEvents = gridViewEvents;
            // Matches the date checkbox, which starts unticked, so the pickers stay disabled until
            // CheckedChanged fires.
            EnableDates(false);

            // Kept for later SqlFilter reads, not used during construction.
            m_queriesMgr = queriesMgr;

            // Get event types
            checkedListBoxTypes.DataSource = Enum.GetValues(typeof(QlmEventType));

            // Get possible values present in grid
            addDistinctItemsToCombobox(comboBoxSource1, "Property1");
            // Each call walks every grid row again, so building the three combos costs three
            // passes over the view.
            addDistinctItemsToCombobox(comboBoxSource, "Source");
            addDistinctItemsToCombobox(comboBoxSource2, "Property2");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: components is disposed only on an explicit dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTypes = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dtpFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelFrom = new DevExpress.XtraEditors.LabelControl();
            this.labelTo = new DevExpress.XtraEditors.LabelControl();
            this.dtpTo = new DevExpress.XtraEditors.DateEdit();
            this.checkDate = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.groupControlTypes = new DevExpress.XtraEditors.GroupControl();
            this.labelSources = new DevExpress.XtraEditors.LabelControl();
            this.groupControlSources = new DevExpress.XtraEditors.GroupControl();
            this.groupControlProperties = new DevExpress.XtraEditors.GroupControl();
            this.labelSource1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxSource1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSource = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControlDates = new DevExpress.XtraEditors.GroupControl();
            this.groupControlProperty2 = new DevExpress.XtraEditors.GroupControl();
            this.labelSource2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxSource2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkedListBoxTypes = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTypes)).BeginInit();
            this.groupControlTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSources)).BeginInit();
            this.groupControlSources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperties)).BeginInit();
            this.groupControlProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDates)).BeginInit();
            this.groupControlDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperty2)).BeginInit();
            this.groupControlProperty2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListBoxTypes
            // 
            this.checkedListBoxTypes.CheckOnClick = true;
            this.checkedListBoxTypes.Location = new System.Drawing.Point(14, 53);
            this.checkedListBoxTypes.Name = "checkedListBoxTypes";
            this.checkedListBoxTypes.Size = new System.Drawing.Size(167, 98);
            this.checkedListBoxTypes.TabIndex = 1;
            // 
            // labelTypes
            // 
            this.labelTypes.Location = new System.Drawing.Point(14, 30);
            this.labelTypes.Name = "labelTypes";
            this.labelTypes.Size = new System.Drawing.Size(167, 13);
            this.labelTypes.TabIndex = 0;
            this.labelTypes.Text = "Event types:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(272, 407);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(364, 407);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpFrom.EditValue = null;
            this.dtpFrom.Location = new System.Drawing.Point(27, 76);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpFrom.Size = new System.Drawing.Size(161, 20);
            this.dtpFrom.TabIndex = 6;
            // 
            // labelFrom
            // 
            this.labelFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFrom.Location = new System.Drawing.Point(15, 58);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(28, 13);
            this.labelFrom.TabIndex = 5;
            this.labelFrom.Text = "From:";
            // 
            // labelTo
            // 
            this.labelTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTo.Location = new System.Drawing.Point(15, 104);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(16, 13);
            this.labelTo.TabIndex = 7;
            this.labelTo.Text = "To:";
            // 
            // dtpTo
            // 
            this.dtpTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpTo.EditValue = null;
            this.dtpTo.Location = new System.Drawing.Point(27, 121);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpTo.Size = new System.Drawing.Size(161, 20);
            this.dtpTo.TabIndex = 8;
            // 
            // checkDate
            // 
            this.checkDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkDate.Location = new System.Drawing.Point(5, 27);
            this.checkDate.Name = "checkDate";
            this.checkDate.Properties.Caption = "Date range";
            this.checkDate.Size = new System.Drawing.Size(166, 20);
            this.checkDate.TabIndex = 4;
            this.checkDate.CheckedChanged += new System.EventHandler(this.checkDate_CheckedChanged);
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "";
            this.textEdit1.Location = new System.Drawing.Point(16, 51);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.NullValuePrompt = "Comma separated sources";
            this.textEdit1.Size = new System.Drawing.Size(165, 20);
            this.textEdit1.TabIndex = 3;
            // 
            // groupControlTypes
            // 
            this.groupControlTypes.Controls.Add(this.labelTypes);
            this.groupControlTypes.Controls.Add(this.checkedListBoxTypes);
            this.groupControlTypes.Location = new System.Drawing.Point(20, 12);
            this.groupControlTypes.Name = "groupControlTypes";
            this.groupControlTypes.Size = new System.Drawing.Size(198, 162);
            this.groupControlTypes.TabIndex = 11;
            this.groupControlTypes.Text = "Types";
            // 
            // labelSources
            // 
            this.labelSources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSources.Location = new System.Drawing.Point(16, 32);
            this.labelSources.Name = "labelSources";
            this.labelSources.Size = new System.Drawing.Size(46, 13);
            this.labelSources.TabIndex = 2;
            this.labelSources.Text = "Sources:";
            // 
            // groupControlSources
            // 
            this.groupControlSources.Controls.Add(this.textEdit1);
            this.groupControlSources.Controls.Add(this.labelSources);
            this.groupControlSources.Location = new System.Drawing.Point(20, 185);
            this.groupControlSources.Name = "groupControlSources";
            this.groupControlSources.Size = new System.Drawing.Size(198, 100);
            this.groupControlSources.TabIndex = 12;
            this.groupControlSources.Text = "Sources";
            // 
            // groupControlProperties
            // 
            this.groupControlProperties.Controls.Add(this.labelSource1);
            this.groupControlProperties.Controls.Add(this.comboBoxSource1);
            this.groupControlProperties.Controls.Add(this.labelSource);
            this.groupControlProperties.Controls.Add(this.comboBoxSource);
            this.groupControlProperties.Location = new System.Drawing.Point(20, 297);
            this.groupControlProperties.Name = "groupControlProperties";
            this.groupControlProperties.Size = new System.Drawing.Size(419, 100);
            this.groupControlProperties.TabIndex = 13;
            this.groupControlProperties.Text = "Properties";
            // 
            // labelSource1
            // 
            this.labelSource1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSource1.Location = new System.Drawing.Point(245, 35);
            this.labelSource1.Name = "labelSource1";
            this.labelSource1.Size = new System.Drawing.Size(49, 13);
            this.labelSource1.TabIndex = 5;
            this.labelSource1.Text = "Property 1:";
            // 
            // comboBoxSource1
            // 
            this.comboBoxSource1.Location = new System.Drawing.Point(245, 54);
            this.comboBoxSource1.Name = "comboBoxSource1";
            this.comboBoxSource1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSource1.Properties.Sorted = true;
            this.comboBoxSource1.Size = new System.Drawing.Size(161, 20);
            this.comboBoxSource1.TabIndex = 4;
            // 
            // labelSource
            // 
            this.labelSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSource.Location = new System.Drawing.Point(16, 35);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(37, 13);
            this.labelSource.TabIndex = 3;
            this.labelSource.Text = "Source:";
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.Location = new System.Drawing.Point(16, 54);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSource.Properties.Sorted = true;
            this.comboBoxSource.Size = new System.Drawing.Size(161, 20);
            this.comboBoxSource.TabIndex = 0;
            // 
            // groupControlDates
            // 
            this.groupControlDates.Controls.Add(this.checkDate);
            this.groupControlDates.Controls.Add(this.dtpTo);
            this.groupControlDates.Controls.Add(this.labelFrom);
            this.groupControlDates.Controls.Add(this.labelTo);
            this.groupControlDates.Controls.Add(this.dtpFrom);
            this.groupControlDates.Location = new System.Drawing.Point(236, 12);
            this.groupControlDates.Name = "groupControlDates";
            this.groupControlDates.Size = new System.Drawing.Size(198, 162);
            this.groupControlDates.TabIndex = 14;
            this.groupControlDates.Text = "Dates";
            // 
            // groupControlProperty2
            // 
            this.groupControlProperty2.Controls.Add(this.comboBoxSource2);
            this.groupControlProperty2.Controls.Add(this.labelSource2);
            this.groupControlProperty2.Location = new System.Drawing.Point(236, 185);
            this.groupControlProperty2.Name = "groupControlProperty2";
            this.groupControlProperty2.Size = new System.Drawing.Size(198, 100);
            this.groupControlProperty2.TabIndex = 15;
            this.groupControlProperty2.Text = "Property 2";
            // 
            // labelSource2
            // 
            this.labelSource2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSource2.Location = new System.Drawing.Point(16, 32);
            this.labelSource2.Name = "labelSource2";
            this.labelSource2.Size = new System.Drawing.Size(26, 13);
            this.labelSource2.TabIndex = 2;
            this.labelSource2.Text = "Value:";
            // 
            // comboBoxSource2
            // 
            this.comboBoxSource2.Location = new System.Drawing.Point(27, 65);
            this.comboBoxSource2.Name = "comboBoxSource2";
            this.comboBoxSource2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxSource2.Properties.Sorted = true;
            this.comboBoxSource2.Size = new System.Drawing.Size(161, 20);
            this.comboBoxSource2.TabIndex = 5;
            // 
            // EventLogDeleteFrm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(461, 436);
            this.Controls.Add(this.groupControlProperty2);
            this.Controls.Add(this.groupControlDates);
            this.Controls.Add(this.groupControlProperties);
            this.Controls.Add(this.groupControlSources);
            this.Controls.Add(this.groupControlTypes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Image = Properties.Resources.EventLogDelete;
            this.MinimumSize = new System.Drawing.Size(378, 377);
            this.Name = "EventLogDeleteFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Delete Events";
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlTypes)).EndInit();
            this.groupControlTypes.ResumeLayout(false);
            this.groupControlTypes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSources)).EndInit();
            this.groupControlSources.ResumeLayout(false);
            this.groupControlSources.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperties)).EndInit();
            this.groupControlProperties.ResumeLayout(false);
            this.groupControlProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDates)).EndInit();
            this.groupControlDates.ResumeLayout(false);
            this.groupControlDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperty2)).EndInit();
            this.groupControlProperty2.ResumeLayout(false);
            this.groupControlProperty2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSource2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Add distinct grid items to a combobox
        /// </summary>
        /// <param name="combo">combobox</param>
        /// <param name="fieldName">field name</param>
        private void addDistinctItemsToCombobox(ComboBoxEdit combo, string fieldName)
        {
            // Used only as a set of seen strings. Matching is exact and case-sensitive, so "Web"
            // and "web" both appear. Display order comes from the combo's Sorted setting, not from
            // the row order.
            Hashtable distinctValues = new Hashtable();

            // For all rows
            foreach (DataRowView row in (DataView)m_gridViewEvents.DataSource)
            {
                // A DBNull cell turns into an empty string here, so blank values can enter the
                // list as one empty entry.
                string fieldValue = row[fieldName].ToString();
                if (fieldValue != null)
                {
                    if (!distinctValues.Contains(fieldValue))
                    {
                        distinctValues[fieldValue] = fieldValue;
                        // Adds to the existing items without clearing them, so the method relies
                        // on being called once per combo.
                        combo.Properties.Items.Add(fieldValue);
                    }
                }
            }
        }

        /// <summary>
        /// OK button
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is deleted here. The choices stay in the controls for SelectedTypes and
            // SqlFilter to read.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel button
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Same as pressing Escape, since btnCancel is also the form's CancelButton with
            // DialogResult Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Selected types
        /// </summary>
        /// <returns>selected types</returns>
        public DevExpress.XtraEditors.BaseCheckedListBoxControl.CheckedItemCollection SelectedTypes
        {
            // Returns the control's live collection. Each item is a boxed QlmEventType, because
            // the list is bound to Enum.GetValues.
            get { return checkedListBoxTypes.CheckedItems; }
        }

        /// <summary>
        /// SQL query for this dialog
        /// </summary>
        /// <returns>SQL query</returns>
        public string SqlFilter
        {
            get
            {
                // The filter is built in this order: checked types joined by OR, then the typed
                // sources joined by OR, then the two groups joined by OR and wrapped in
                // parentheses. The source, property 1, property 2 and date conditions are then
                // ANDed onto that. For example, two checked types with values 1 and 3 plus sources
                // "a,b" give "((Type = 1 OR Type = 3) OR ( Source LIKE 'a'  OR  Source LIKE 'b'
                // ))". An empty string means no criterion was chosen, or the ticked date range
                // gave none.
                string filter = string.Empty;

                // Search on types
                foreach (object item in checkedListBoxTypes.CheckedItems)
                {
                    // This cast holds only because the list's DataSource is the QlmEventType value
                    // array.
                    QlmEventType et = (QlmEventType)item;
                    if (string.IsNullOrEmpty(filter))
                        filter += "(";
                    else
                        filter += " OR ";
                    // Writes the enum's numeric value, not its name, so Type is compared as a
                    // number.
                    filter += "Type = " + ((int)et).ToString();
                }
                if (!string.IsNullOrEmpty(filter))
                    filter += ")";

                // Search on source
                string filterSource = string.Empty;
                if (!string.IsNullOrEmpty(textEdit1.Text))
                {
                    // Pieces are not trimmed, so "a, b" matches " b" with a leading space, and a
                    // trailing comma in "a," adds Source LIKE ''.
                    string[] strValues = textEdit1.Text.Split(',');
                    for (int i = 0; i < strValues.Length; i++)
                    {
                        string strValue = strValues[i];
                        if (!string.IsNullOrEmpty(filterSource))
                            filterSource += " OR ";
                        // Doubling quotes keeps the value inside its literal, so O'Brien becomes
                        // 'O''Brien'. No % is added, so the match is exact unless the user types a
                        // wildcard.
                        filterSource += " Source LIKE '" + strValue.Replace("'", "''") + "' ";
                    }
                }
                // With no types checked, the source group stands alone and is not nested.
                if (string.IsNullOrEmpty(filter))
                    filter = filterSource;
                else if (!string.IsNullOrEmpty(filterSource))
                    filter = string.Concat(filter, " OR (", filterSource, ")");

                // The outer parentheses matter because AND binds tighter than OR. Without them,
                // appending " AND X" would give "Types OR (Sources AND X)", and X would no longer
                // restrict the type matches.
                if (!string.IsNullOrEmpty(filter))
                    filter = string.Concat("(", filter, ")");

                // Add source
                string refer = (comboBoxSource.EditValue as string);
                if (!string.IsNullOrEmpty(refer))
                {
                    if (!string.IsNullOrEmpty(filter))
                        filter += " AND ";
                    filter += "Source LIKE '" + refer.Replace("'", "''") + "'";
                }
                // Add property 1
                string cust = (comboBoxSource1.EditValue as string);
                // Combined with the earlier criteria by AND, so picking property 1 narrows the set
                // rather than widening it.
                if (!string.IsNullOrEmpty(cust))
                {
                    if (!string.IsNullOrEmpty(filter))
                        filter += " AND ";
                    filter += "Property1 LIKE '" + cust.Replace("'", "''") + "'";
                }
                // Add property 2
                string owner = (comboBoxSource2.EditValue as string);
                if (!string.IsNullOrEmpty(owner))
                {
                    if (!string.IsNullOrEmpty(filter))
                        filter += " AND ";
                    filter += "Property2 LIKE '" + owner.Replace("'", "''") + "'";
                }
                // The date condition is applied last and by AND, after any criteria built above.
                if (checkDate.Checked)
                {
                    // A ticked range that gives no condition (To left empty) empties the whole
                    // filter, so the caller refuses it instead of deleting outside the range.
                    string dateFilter = DateRangeToString(dtpFrom.DateTime, dtpTo.DateTime);
                    // This also covers an exception inside DateRangeToString, which returns empty
                    // after logging.
                    if (string.IsNullOrEmpty(dateFilter))
                        return string.Empty;
                    if (string.IsNullOrEmpty(filter))
                        filter += "(";
                    else
                        filter += " AND (";
                    filter += dateFilter;
                    filter += ")";
                }
                // With nothing chosen and the date box unticked, this is the empty string.
                return filter;
            }
        }

        /// <summary>
        /// Check date checked changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void checkDate_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the pickers in step with the checkbox on every toggle.
            EnableDates(checkDate.Checked);
        }

        /// <summary>
        /// Enable dates
        /// </summary>
        /// <param name="enable">true to enable, false otherwise</param>
        private void EnableDates(bool enable)
        {
            dtpFrom.Enabled = enable;
            dtpTo.Enabled = enable;
        }

        /// <summary>
        /// String from date range
        /// </summary>
        /// <param name="from">from date</param>
        /// <param name="to">to date</param>
        /// <returns>date filter</returns>
        private string DateRangeToString(DateTime from, DateTime to)
        {
            // An empty To picker reads as DateTime.MinValue here and yields no range. An empty
            // From is not checked, so it becomes a lower bound at the minimum date.
            if (to != DateTime.MinValue)
            {
                try
                {
                    string fromStr = from.ToString(m_queriesMgr.sqlSettings.sqlDateValueFormat);
                    // One day is added and compared with "<", so the To day is included. For
                    // example, From day D and To day E give EventTime >= D and EventTime < E+1. A
                    // To of DateTime.MaxValue throws here and is caught below.
                    string toStr = to.AddDays(1).ToString(m_queriesMgr.sqlSettings.sqlDateValueFormat);

                    ZallaTra.IsSqlStatementBuilder sql = new ZallaTra.IsSqlStatementBuilder(ZallaTra.ZallaTraFactory.SqlSyntax.Sql);
                    // The two entries are joined with "and", giving a half-open interval on
                    // EventTime.
                    sql.AddWhereEntry("EventTime", fromStr, "and", ZallaTra.IsSqlStatementBuilder.SqlType.SqlDate, true, " >= ");
                    sql.AddWhereEntry("EventTime", toStr, "and", ZallaTra.IsSqlStatementBuilder.SqlType.SqlDate, true, " < ");
                    string filter = sql.GetWhereClause();

                    return filter;
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown. Control falls through to the empty
                    // return, which makes SqlFilter return an empty filter.
                    TelroNex.m_evtLog.WriteException(e, 30, m_logSource);
                }
            }
            return string.Empty;
        }

        #endregion
    }
}

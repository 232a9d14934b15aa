/*
 * Shows a fixed-size modal dialog for picking a start and an end date. Each constructor builds the
 * controls first and then fills the two date editors, either from the given dates or with today's
 * date. After OK, the chosen dates, cut to midnight, can be read from From and To. A small holder
 * class also stores a group row handle and whether that row is expanded.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmWeb
{
    public class QlmDateRangePickerFrm : XtraForm
    {
        private DateEdit fromDateEdit;
        private DateEdit toDateEdit;
        private IContainer components;

        /// <summary>
        /// From and To keep these defaults unless a constructor seeds them or OK is pressed.
        /// </summary>
        private DateTime from = DateTime.MinValue;
        private DateTime to = DateTime.MaxValue;

        // Constructors
        public QlmDateRangePickerFrm()
        {
            InitializeComponent();
            AssignDefaultOrSpecifiedDates(from, to);
        }

        public QlmDateRangePickerFrm(DateTime _from, DateTime _to)
        {
            InitializeComponent();
            AssignDefaultOrSpecifiedDates(_from, _to);
        }

        public QlmDateRangePickerFrm(string databaseServer, string databaseName)
        {
            InitializeComponent();
            AssignDefaultOrSpecifiedDates(from, to);
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime From
        {
            get { return from; }
            set { from = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime To
        {
            get { return to; }
            set { to = value; }
        }

        private void InitializeComponent()
        {
            LabelControl labelControl;
            LabelControl labelControl1;
            SimpleButton simpleButton;
            SimpleButton simpleButton1;
            Text = StringTable.GetString2(496205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            ClientSize = new Size(420, 160);
            //
            // labelControl
            //
            labelControl = new LabelControl();
            labelControl.Text = StringTable.GetString2(496593);
            labelControl.Location = new Point(20, 24);
            //
            // fromDateEdit
            //
            fromDateEdit = new DateEdit();
            fromDateEdit.Location = new Point(90, 20);
            fromDateEdit.Size = new Size(300, 22);
            fromDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            //
            // labelControl1
            //
            labelControl1 = new LabelControl();
            labelControl1.Text = StringTable.GetString2(496621);
            labelControl1.Location = new Point(20, 64);
            //
            // toDateEdit
            //
            toDateEdit = new DateEdit();
            toDateEdit.Location = new Point(90, 60);
            toDateEdit.Size = new Size(300, 22);
            toDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            //
            // simpleButton
            //
            simpleButton = new SimpleButton();
            simpleButton.Text = StringTable.GetString2(503336);
            simpleButton.DialogResult = DialogResult.OK;
            simpleButton.Location = new Point(234, 108);
            simpleButton.Size = new Size(75, 28);
            simpleButton.Click += SimpleButtonOK_Click;
            //
            // simpleButton1
            //
            simpleButton1 = new SimpleButton();
            simpleButton1.Text = StringTable.GetString2(503339);
            simpleButton1.DialogResult = DialogResult.Cancel;
            simpleButton1.Location = new Point(315, 108);
            simpleButton1.Size = new Size(75, 28);
            simpleButton1.Click += SimpleButtonCancel_Click;
            //
            // QlmDateRangePickerFrm
            //
            Controls.Add(labelControl);
            Controls.Add(fromDateEdit);
            Controls.Add(labelControl1);
            Controls.Add(toDateEdit);
            Controls.Add(simpleButton);
            Controls.Add(simpleButton1);
            AcceptButton = simpleButton;
            CancelButton = simpleButton1;
        }

        /// <summary>
        /// Each editor must exist before this runs. A MinValue argument leaves the property alone
        /// and shows today instead. For example, the parameterless constructor passes To's default
        /// MaxValue, which is not MinValue, so To stays MaxValue and the to editor shows MaxValue.
        /// </summary>
        private void AssignDefaultOrSpecifiedDates(DateTime _from, DateTime _to)
        {
            if (_from != DateTime.MinValue)
            {
                From = _from;
                fromDateEdit.EditValue = _from;
            }
            else
            {
                fromDateEdit.EditValue = DateTime.Now;
            }
            if (_to != DateTime.MinValue)
            {
                To = _to;
                toDateEdit.EditValue = _to;
                return;
            }
            toDateEdit.EditValue = DateTime.Now;
        }

        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            // Date drops the time part, so 14:30 on a day becomes 00:00 of that same day.
            From = fromDateEdit.DateTime.Date;
            To = toDateEdit.DateTime.Date;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is only created by InitializeContainer, so it may still be null here.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeContainer()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Holds a group row handle together with whether that row is expanded.
    /// </summary>
    public class GroupState
    {
        private int groupRowHandle;
        private bool groupRowExpanded;

        public int GroupRowHandle
        {
            get { return groupRowHandle; }
            set { groupRowHandle = value; }
        }

        public bool GroupRowExpanded
        {
            get { return groupRowExpanded; }
            set { groupRowExpanded = value; }
        }
    }
}

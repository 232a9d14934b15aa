/*
 * Shows a borderless dialog that lists the other computers holding the same activation key and
 * lets the user release one of them. The constructor stores the license object, the key and the
 * current computer ID, then hands the panels to the base form's InitControls. The Load handler
 * asks for the activated systems, skips the current computer and fills the list. Typing in the
 * text box focuses the first row whose cells contain the text, and the Deactivate button releases
 * the selected row's computer ID and closes the dialog. The list is owner-drawn so that selected
 * rows take the Deactivate button's colors, and the color and font properties pass styling on to
 * the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QlmLicenseAPI = global::QlmLicenseLib.QlmLicense;
using QlmKeyInfo = global::QlmLicenseLib.ILicenseInfo;

namespace QlmControls.v10
{
	// QlmDeactivateFrm
	public class QlmDeactivateFrm : wizardPopupForm
	{
		// Fields
		private QlmLicenseLib.QlmLicense license;
		/// <summary>
		/// Key whose activated systems are listed and released; it is passed unchanged to both
		/// license calls.
		/// </summary>
		private string activationKey;
		/// <summary>
		/// ID of the machine running the dialog; Load leaves it out of the list, so this dialog
		/// never offers to release the current computer.
		/// </summary>
		private string computerID;
		/// <summary>
		/// Holds the last value given to ForeColorText; Load applies it again to the search box.
		/// </summary>
		private Color backColorText;
		private IContainer components;
		private QlmButton btnDeactivate;
		private QlmButton btnCancel;
		internal Label DescriptionLabel;
		private Label lblPTitle;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private ListView lstHistory;
		private ColumnHeader columnKeyNo;
		private ColumnHeader columnKeyName;
		private ColumnHeader columnActDate;
		private ColumnHeader columnConfirmationNo;
		private ImageList imageList16x16;
		private TextBox txtActivationKey;
		
		// Constructors
		public QlmDeactivateFrm(QlmLicenseAPI license, string activationKey, string computerID)
		{
			InitializeComponent();
			this.license = license;
			this.activationKey = activationKey;
			this.computerID = computerID;
			lblPTitle.Text = Properties.Resources.DeactivationTitle;
			DescriptionLabel.Text = Properties.Resources.DeactivationCaption;
			// The base form receives the title panel, the button panel, the content panel and the
			// title label, with null for its second slot.
			this.InitControls(panel1, null, panel2, panel3, lblPTitle);
			// Turns on owner drawing so the DrawItem, DrawSubItem and DrawColumnHeader handlers
			// run, and sets HideSelection to true over the designer's false.
			lstHistory.OwnerDraw = true;
			lstHistory.HideSelection = true;
		} // ctor
		
		// Methods
		private void QlmDeactivateFrm_Load(object sender, EventArgs e)
		{
			string key = null;
			// The first argument is empty and the out key is not read afterwards. A null array
			// skips the fill and the empty-list message, but the text box is still prepared below.
			QlmKeyInfo[] licenses = license.GetActivatedSystems(string.Empty, activationKey, out key);
			if (licenses != null)
			{
				QlmKeyInfo[] array = licenses;
				for (int i = 0; i < array.Length; i++)
				{
					QlmKeyInfo info = array[i];
					// The match ignores case, so an entry for "PC1" is dropped when computerID is
					// "pc1".
					if (string.Compare(info.ComputerID, computerID, true) != 0)
					{
						// The item text is the computer ID, which cmdDeactivate_OnClick reads back
						// as the ID to release. The three subitems fill columns 1 to 3, which
						// SearchFilter.MatchesSearch indexes directly.
						ListViewItem item = new ListViewItem(info.ComputerID, 0);
						item.SubItems.Add(info.ComputerName);
						item.SubItems.Add(info.ActivationDate.ToShortDateString());
						item.SubItems.Add(info.ComputerKey);
						lstHistory.Items.Add(item);
					}
				}
				// Sizes columns to their cell content first, then to their header text; the second
				// pass sets the final widths.
				lstHistory.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
				lstHistory.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				// The list is empty when every returned system was the current computer, or when
				// the array was empty.
				if (lstHistory.Items.Count == 0)
				{
					MessageBox.Show(this, Properties.Resources.ResourceManager.GetString("STR_NO_KEY_INFO"),
						license.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			// Puts the caret after any existing text, with nothing selected.
			txtActivationKey.Select(txtActivationKey.TextLength, 0);
			txtActivationKey.ForeColor = backColorText;
		} // QlmDeactivateFrm_Load
		
		private void cmdClose_OnClick(object sender, EventArgs e)
		{
			// Closes with Cancel and makes no license call.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		} // cmdClose_OnClick
		
		private void cmdDeactivate_OnClick(object sender, EventArgs e)
		{
			string response = null;
			QlmKeyInfo info;
			string message = null;
			// MultiSelect is false, so at most one row can be selected; with none selected, no
			// release call is made.
			if (lstHistory.SelectedItems.Count > 0)
			{
				ListViewItem item = lstHistory.SelectedItems[0];
				if (item != null)
				{
					string CID = item.Text;
					// Releases the selected computer ID under activationKey. The response string
					// is then parsed, and if parsing fails the message it fills in is shown.
					license.ReleaseLicense(string.Empty, activationKey, CID, string.Empty, false, false, out response);
					info = new QlmLicenseLib.LicenseInfo();
					message = string.Empty;
					if (!license.ParseResults(response, ref info, ref message))
					{
						MessageBox.Show(this, message, license.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			// Reached whether or not a row was selected and whether or not the release succeeded,
			// so the caller gets OK in each of these cases.
			this.DialogResult = DialogResult.OK;
			this.Close();
		} // cmdDeactivate_OnClick
		
		private void txtKey_TextChanged(object sender, EventArgs e)
		{
			// Empty text leaves the current focus unchanged.
			if (!string.IsNullOrEmpty(txtActivationKey.Text))
			{
				QlmDeactivateFrm.SearchFilter filter = new QlmDeactivateFrm.SearchFilter();
				// Lowercased once here, while MatchesSearch lowercases each cell, so the match
				// ignores case; typing "ab" finds a row named "LAB-PC".
				filter.SearchText = txtActivationKey.Text.ToLower();
				ListViewItem foundItem = Enumerable.FirstOrDefault<ListViewItem>(Enumerable.Where<ListViewItem>(Enumerable.Cast<ListViewItem>(lstHistory.Items), new Func<ListViewItem, bool>(filter.MatchesSearch)));
				if (foundItem != null)
				{
					// Only the focus moves; the row's Selected state is unchanged, so Deactivate
					// still acts on the clicked row.
					foundItem.Focused = true;
				}
			}
		} // txtKey_TextChanged
		
		private void lstHistory_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			ListViewItem.ListViewSubItem sub = null;
			ListView lstView = sender as ListView;
			// In Details view the list raises DrawSubItem for every column, the first one
			// included, so all painting happens there.
			if (lstView.View == View.Details)
			{
				return;
			}
			// In Tile view the first line goes at the top, and the second cell is drawn below it
			// in gray.
			TextFormatFlags flags = GetFormat(lstView, 0);
			Color foreColor = e.Item.ForeColor;
			if (e.Item.Selected)
			{
				// A selected row is filled with the Deactivate button's BackColor and written in
				// its ForeColor.
				SolidBrush brush = new SolidBrush(btnDeactivate.BackColor);
				try
				{
					e.Graphics.FillRectangle(brush, e.Bounds);
				}
				finally
				{
					if (brush != null)
					{
						brush.Dispose();
					}
				}
				foreColor = btnDeactivate.ForeColor;
			}
			else
			{
				e.DrawBackground();
			}
			TextRenderer.DrawText(e.Graphics, e.Item.Text, e.Item.Font, e.Bounds, foreColor, flags);
			if (lstView.View == View.Tile && e.Item.SubItems.Count > 1)
			{
				sub = e.Item.SubItems[1];
				flags = GetFormat(lstView, 1);
				TextRenderer.DrawText(e.Graphics, sub.Text, sub.Font, e.Bounds, SystemColors.GrayText, flags);
			}
		} // lstHistory_DrawItem
		
		private void lstHistory_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			TextFormatFlags flags = default(TextFormatFlags);
			Color foreColor = default(Color);
			ListView lstView = sender as ListView;
			flags = GetFormat(lstView, e.ColumnIndex);
			foreColor = e.Item.ForeColor;
			if (e.Item.Selected)
			{
				// With FullRowSelect, which the designer sets to true, every cell of a selected
				// row is highlighted; without it, only the first column is.
				if (e.ColumnIndex == 0 || lstView.FullRowSelect)
				{
					SolidBrush brush = new SolidBrush(btnDeactivate.BackColor);
					try
					{
						e.Graphics.FillRectangle(brush, e.Bounds);
					}
					finally
					{
						if (brush != null)
						{
							brush.Dispose();
						}
					}
					foreColor = btnDeactivate.ForeColor;
				}
			}
			else
			{
				e.DrawBackground();
			}
			TextRenderer.DrawText(e.Graphics, e.SubItem.Text, e.SubItem.Font, e.Bounds, foreColor, flags);
		} // lstHistory_DrawSubItem
		
		private TextFormatFlags GetFormat(ListView lstView, int colIndex)
		{
			// Tile view aligns column 0 to the top and other columns to the bottom; every other
			// view centers the text vertically.
			TextFormatFlags flags = ((lstView.View != View.Tile) ? TextFormatFlags.VerticalCenter : ((colIndex != 0) ? TextFormatFlags.Bottom : TextFormatFlags.Top));
			if (lstView.View == View.Details)
			{
				flags |= TextFormatFlags.LeftAndRightPadding;
			}
			// HorizontalAlignment values are Right 1 and Center 2; XOR with 3 turns them into 2,
			// which is TextFormatFlags.Right, and 1, which is HorizontalCenter.
			if (lstView.Columns[colIndex].TextAlign != HorizontalAlignment.Left)
			{
				flags |= (TextFormatFlags)((int)lstView.Columns[colIndex].TextAlign ^ 3);
			}
			return flags;
		} // GetFormat
		
		private void lstHistory_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Headers keep the default system drawing.
			e.DrawDefault = true;
		} // lstHistory_DrawColumnHeader
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		} // Dispose
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmDeactivateFrm));
			panel1 = new System.Windows.Forms.Panel();
			lblPTitle = new System.Windows.Forms.Label();
			DescriptionLabel = new System.Windows.Forms.Label();
			panel3 = new System.Windows.Forms.Panel();
			txtActivationKey = new System.Windows.Forms.TextBox();
			lstHistory = new System.Windows.Forms.ListView();
			columnKeyNo = new System.Windows.Forms.ColumnHeader();
			columnKeyName = new System.Windows.Forms.ColumnHeader();
			columnActDate = new System.Windows.Forms.ColumnHeader();
			columnConfirmationNo = new System.Windows.Forms.ColumnHeader();
			imageList16x16 = new System.Windows.Forms.ImageList(components);
			panel2 = new System.Windows.Forms.Panel();
			btnDeactivate = new QlmButton();
			btnCancel = new QlmButton();
			panel1.SuspendLayout();
			panel3.SuspendLayout();
			panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)btnDeactivate).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
			SuspendLayout();
			panel1.BackColor = System.Drawing.Color.DimGray;
			panel1.Controls.Add(lblPTitle);
			panel1.Dock = System.Windows.Forms.DockStyle.Top;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(640, 38);
			panel1.TabIndex = 76;
			lblPTitle.AutoSize = true;
			lblPTitle.Font = new System.Drawing.Font(StringTable.GetString2(67393), 12F);
			lblPTitle.ForeColor = System.Drawing.Color.White;
			lblPTitle.Location = new System.Drawing.Point(6, 9);
			lblPTitle.Name = "lblPTitle";
			lblPTitle.Size = new System.Drawing.Size(129, 19);
			lblPTitle.TabIndex = 58;
			lblPTitle.Text = StringTable.GetString2(72338);
			DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Top;
			DescriptionLabel.Font = new System.Drawing.Font(StringTable.GetString2(67393), 11F);
			DescriptionLabel.ForeColor = System.Drawing.Color.Black;
			DescriptionLabel.Location = new System.Drawing.Point(0, 38);
			DescriptionLabel.Name = "lblPICKey";
			DescriptionLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			DescriptionLabel.Size = new System.Drawing.Size(640, 66);
			DescriptionLabel.TabIndex = 1;
			DescriptionLabel.Text = resources.GetString(StringTable.GetString2(81190));
			panel3.Controls.Add(txtActivationKey);
			panel3.Controls.Add(lstHistory);
			panel3.Location = new System.Drawing.Point(10, 121);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(616, 185);
			panel3.TabIndex = 77;
			txtActivationKey.Dock = System.Windows.Forms.DockStyle.Top;
			txtActivationKey.Location = new System.Drawing.Point(0, 0);
			txtActivationKey.Name = "txtActivationKey";
			txtActivationKey.Size = new System.Drawing.Size(616, 20);
			txtActivationKey.TabIndex = 1;
			txtActivationKey.TextChanged += new System.EventHandler(txtKey_TextChanged);
			lstHistory.AllowColumnReorder = true;
			lstHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lstHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				columnKeyNo,
				columnKeyName,
				columnActDate,
				columnConfirmationNo});
			lstHistory.FullRowSelect = true;
			lstHistory.GridLines = true;
			lstHistory.HideSelection = false;
			lstHistory.LargeImageList = imageList16x16;
			lstHistory.Location = new System.Drawing.Point(0, 22);
			lstHistory.MultiSelect = false;
			lstHistory.Name = "lstHistory";
			lstHistory.Size = new System.Drawing.Size(616, 160);
			lstHistory.SmallImageList = imageList16x16;
			lstHistory.Sorting = System.Windows.Forms.SortOrder.Ascending;
			lstHistory.TabIndex = 0;
			lstHistory.UseCompatibleStateImageBehavior = false;
			lstHistory.View = System.Windows.Forms.View.Details;
			lstHistory.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(lstHistory_DrawColumnHeader);
			lstHistory.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(lstHistory_DrawItem);
			lstHistory.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(lstHistory_DrawSubItem);
			columnKeyNo.Text = StringTable.GetString2(80593);
			columnKeyNo.Width = 100;
			columnKeyName.Text = StringTable.GetString2(78933);
			columnKeyName.Width = 107;
			columnActDate.Text = StringTable.GetString2(78888);
			columnActDate.Width = 118;
			columnConfirmationNo.Text = StringTable.GetString2(76623);
			columnConfirmationNo.Width = 196;
			imageList16x16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16x16.ImageStream")));
			imageList16x16.TransparentColor = System.Drawing.Color.Transparent;
			imageList16x16.Images.SetKeyName(0, "page_white.png");
			imageList16x16.Images.SetKeyName(1, "page_white_flash.png");
			imageList16x16.Images.SetKeyName(2, "page_white_stack.png");
			panel2.BackColor = System.Drawing.Color.DimGray;
			panel2.Controls.Add(btnDeactivate);
			panel2.Controls.Add(btnCancel);
			panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel2.Location = new System.Drawing.Point(0, 312);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(640, 38);
			panel2.TabIndex = 7;
			btnDeactivate.Activecolor = System.Drawing.Color.FromArgb(64, 64, 64);
			btnDeactivate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnDeactivate.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			btnDeactivate.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			btnDeactivate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			btnDeactivate.BorderColor = System.Drawing.Color.Gray;
			btnDeactivate.Cursor = System.Windows.Forms.Cursors.Hand;
			btnDeactivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnDeactivate.Font = new System.Drawing.Font(StringTable.GetString2(67393), 11F);
			btnDeactivate.ForeColor = System.Drawing.Color.White;
			btnDeactivate.ImeMode = System.Windows.Forms.ImeMode.Off;
			btnDeactivate.Location = new System.Drawing.Point(429, 5);
			btnDeactivate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnDeactivate.Name = "btnDeactivate";
			btnDeactivate.Normalcolor = System.Drawing.Color.FromArgb(64, 64, 64);
			btnDeactivate.OnHovercolor = System.Drawing.Color.FromArgb(88, 88, 88);
			btnDeactivate.OnHoverTextColor = System.Drawing.Color.White;
			btnDeactivate.Size = new System.Drawing.Size(94, 28);
			btnDeactivate.TabIndex = 56;
			btnDeactivate.Text = StringTable.GetString2(81225);
			btnDeactivate.Textcolor = System.Drawing.Color.White;
			btnDeactivate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnDeactivate.UseVisualStyleBackColor = false;
			btnDeactivate.Click += new System.EventHandler(cmdDeactivate_OnClick);
			btnCancel.Activecolor = System.Drawing.Color.FromArgb(64, 64, 64);
			btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			btnCancel.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			btnCancel.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			btnCancel.BorderColor = System.Drawing.Color.Gray;
			btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnCancel.Font = new System.Drawing.Font(StringTable.GetString2(67393), 11F);
			btnCancel.ForeColor = System.Drawing.Color.White;
			btnCancel.ImeMode = System.Windows.Forms.ImeMode.Off;
			btnCancel.Location = new System.Drawing.Point(531, 5);
			btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			btnCancel.Name = "btnCancel";
			btnCancel.Normalcolor = System.Drawing.Color.FromArgb(64, 64, 64);
			btnCancel.OnHovercolor = System.Drawing.Color.FromArgb(88, 88, 88);
			btnCancel.OnHoverTextColor = System.Drawing.Color.White;
			btnCancel.Size = new System.Drawing.Size(94, 28);
			btnCancel.TabIndex = 57;
			btnCancel.Text = StringTable.GetString2(71930);
			btnCancel.Textcolor = System.Drawing.Color.White;
			btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			btnCancel.UseVisualStyleBackColor = false;
			btnCancel.Click += new System.EventHandler(cmdClose_OnClick);
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			BackColor = System.Drawing.SystemColors.Control;
			ClientSize = new System.Drawing.Size(640, 350);
			Controls.Add(DescriptionLabel);
			Controls.Add(panel3);
			Controls.Add(panel1);
			Controls.Add(panel2);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Name = "QlmDeactivateFrm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Deactivation";
			Load += new System.EventHandler(QlmDeactivateFrm_Load);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)btnDeactivate).EndInit();
			((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
			ResumeLayout(false);
		} // InitializeComponent
		#region UI color related properties
		
		/// <summary>
		/// The styling properties are set-only and copy the value onto the matching child controls.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColorControls
		{
			set { DescriptionLabel.ForeColor = value; }
		} // ForeColorControls
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColorText
		{
			set
			{
				txtActivationKey.ForeColor = value;
				// Kept so Load can apply this color again after filling the list.
				backColorText = value;
			}
		} // ForeColorText
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColorButtons
		{
			set
			{
				btnDeactivate.Activecolor = value;
				btnDeactivate.Normalcolor = value;
				btnCancel.Activecolor = value;
				btnCancel.Normalcolor = value;
			}
		} // BackColorButtons
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColorText
		{
			set { txtActivationKey.BackColor = value; }
		} // BackColorText
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColorButtons
		{
			set
			{
				btnDeactivate.Textcolor = value;
				btnCancel.Textcolor = value;
			}
		} // ForeColorButtons
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color HoverBackColorButtons
		{
			set
			{
				btnDeactivate.OnHovercolor = value;
				btnCancel.OnHovercolor = value;
			}
		} // HoverBackColorButtons
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color HoverForeColorButtons
		{
			set
			{
				btnDeactivate.OnHoverTextColor = value;
				btnCancel.OnHoverTextColor = value;
			}
		} // HoverForeColorButtons
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color HoverColor
		{
			set
			{
				btnDeactivate.OnHovercolor = value;
				btnCancel.OnHovercolor = value;
			}
		} // HoverColor
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BorderColorText
		{
			set
			{
			}
		} // BorderColorText
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BorderColorButtons
		{
			set
			{
				// Sets the popup's own border as well as both button borders.
				this.PopupBorderColor = value;
				btnDeactivate.BorderColor = value;
				btnCancel.BorderColor = value;
			}
		} // BorderColorButtons
		#endregion UI color related properties
		#region UI font related properties
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font LabelsFont
		{
			set { DescriptionLabel.Font = value; }
		} // LabelsFont
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font TextFont
		{
			set { txtActivationKey.Font = value; }
		} // TextFont
		#endregion UI font related properties
		
		/// <summary>
		/// Carries the lowercased search text into the Where predicate used by txtKey_TextChanged.
		/// </summary>
		internal sealed class SearchFilter
		{
			public string SearchText;
			public SearchFilter() {
			} // .ctor
			internal bool MatchesSearch(ListViewItem x) {
				// Checks the computer ID, the computer name, the date text and the computer key.
				// It needs at least four cells per row, and every row Load adds has four.
				return x.Text.ToLower().Contains(SearchText) || 
						x.SubItems[1].Text.ToLower().Contains(SearchText) ||
						x.SubItems[2].Text.ToLower().Contains(SearchText) ||
						x.SubItems[3].Text.ToLower().Contains(SearchText);
			} // MatchesSearch
		}
	}
}

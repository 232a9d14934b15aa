/*
 * Supports the license-issuing form: it marks a product's chosen features, reads the chosen
 * product from ProductBox, binds the product's properties to FeaturesGrid, and picks a cell editor
 * per row from each row's type and info text. It also saves the form's layouts, the grid layout
 * and the window size, restores them, and resets them. LoadLayouts, SaveLayout and ResetLayouts
 * share three XML file names under TelroNex.UserDir. LoadLayouts falls back to a MasterDefault
 * subfolder and copies what it finds into the user folder, so later loads and resets act on that
 * copy.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using System.Resources;
using PelreBex;

namespace QlmWeb
{
	public partial class IssueLicenseFrm : XtraForm
	{
		private void IssueFeatureLicenses(QlmProduct p, List<QlmFeatureInfo> selectedFeatures)
		{
			foreach (QlmFeatureInfo fi in p.Features)
			{
				// Every feature is cleared first, so only features that match a selected entry on
				// both Set and Id end up marked; an empty list leaves none selected.
				fi.Selected = false;
				foreach (QlmFeatureInfo selectedFeature in selectedFeatures)
				{
					if (fi.Set == selectedFeature.Set && fi.Id == selectedFeature.Id)
					{
						fi.Selected = true;
					}
				}
			}
		}

		private void OpenHelpLink(object sender, EventArgs e)
		{
			// UseShellExecute is true, so the shell opens the help URL with whatever handler the
			// system has registered for it.
			Process.Start(new ProcessStartInfo(QlmHelp.GetHelpUrl(QlmHelp.HelpContextIds.ID_IssueLicense), string.Empty)
			{
				WindowStyle = ProcessWindowStyle.Normal,
				UseShellExecute = true
			});
		}

		/// <summary>
		/// Returns the zero-based position of the first item whose text matches entry, ignoring
		/// case, or -1 if none does; with items "Alpha" and "Beta", the entry "beta" gives 1.
		/// </summary>
		private int FindItemIndex(string entry, ComboBoxEdit ce)
		{
			int result = 0;
			foreach (object obj in ce.Properties.Items)
			{
				if (string.Compare(Convert.ToString(obj), entry, true) == 0)
				{
					return result;
				}
				result++;
			}
			return -1;
		}

		/// <summary>
		/// Returns null when nothing is selected. If the selected item is not a QlmProduct, the
		/// failed cast is swallowed and the product is looked up in QlmApp.productMgr by the item's
		/// text.
		/// </summary>
		private QlmProduct GetSelectedProduct()
		{
			QlmProduct result = null;
			try
			{
				if (this.ProductBox.SelectedItem == null)
				{
					return null;
				}
				result = (QlmProduct)this.ProductBox.SelectedItem;
			}
			catch
			{
			}
			if (result == null)
			{
				string p = Convert.ToString(this.ProductBox.SelectedItem);
				result = QlmApp.productMgr.FindProduct(p);
			}
			return result;
		}

		private void ShowHelpTooltip(object sender, EventArgs e)
		{
			this.ToolTips.SetToolTip(this.NumKeysLabel, this.HintLabel.Text);
		}

		private void ShowPreviewTooltip(object sender, EventArgs e)
		{
			if (this.FeatureCheck.Checked)
			{
				this.ToolTips.SetToolTip(this.FeaturePicture, this.HintLabel.Text);
			}
		}

		/// <summary>
		/// ForceInitialize builds the columns from the new data source before the loop reads them.
		/// Nullable DateTime columns get the short date format, and the quantity column is editable
		/// only while QlmApp.qlmEntEnabled is false. Any exception is logged, not thrown.
		/// </summary>
		private void LoadFeatureGrid(QlmProduct p)
		{
			try
			{
				this.FeaturesGrid.DataSource = p.ProductProperties.Properties;
				this.FeaturesGrid.ForceInitialize();
				foreach (GridColumn gridColumn in this.FeaturesGridView.Columns)
				{
					if (gridColumn.ColumnType == typeof(DateTime?))
					{
						gridColumn.DisplayFormat.FormatType = FormatType.DateTime;
						gridColumn.DisplayFormat.FormatString = QlmHelp._cShortFormat;
					}
					if (string.Equals(gridColumn.FieldName, QlmHelp._cQtyNameTag))
					{
						gridColumn.OptionsColumn.AllowEdit = !QlmApp.qlmEntEnabled;
					}
				}
			}
			catch (Exception ex)
			{
				TelroNex.m_evtLog.WriteException(ex, "[LoadFeatureGrid]", 20, "IssueLicenseFrm");
			}
		}

		/// <summary>
		/// Only the F1 column gets a custom editor, and only for data rows with a non-negative
		/// handle. Group rows are skipped.
		/// </summary>
		private void AssignCellEditor(object sender, CustomRowCellEditEventArgs e)
		{
			string text = string.Empty;
			string value = string.Empty;
			try
			{
				if (string.Equals(e.Column.FieldName, "F1"))
				{
					if (e.RowHandle < 0)
					{
						return;
					}
					GridView gridView = sender as GridView;
					// Both cell values are trimmed and upper-cased, so the type names match in any
					// case or padding; a type that matches no branch keeps the grid's default
					// editor.
					text = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, gridView.Columns[QlmHelp._cTemplateFInfoTag])).Trim().ToUpper();
					value = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, gridView.Columns[QlmHelp._cTemplateTypeTag])).Trim().ToUpper();
					if (string.Equals(value, QlmHelp._cFlagTag))
					{
						e.RepositoryItem = this.CheckRepository;
					}
					else if (string.Equals(value, "LIMIT"))
					{
						e.RepositoryItem = this.SeatsRepository;
					}
					else if (string.Equals(value, QlmHelp._cQtyTag))
					{
						e.RepositoryItem = this.MaskRepository1;
					}
					else if (string.Equals(value, "DATE"))
					{
						e.RepositoryItem = this.ExpiryRepository;
					}
					else if (string.Equals(value, QlmHelp._cCateogryTag))
					{
						e.RepositoryItem = this.MaskRepository2;
					}
					// This check runs after the type match, so a row whose info text contains the
					// true-flag tag gets EnabledRepository even when its type already chose another editor.
					if (text.Contains(QlmHelp._cFlagTagTrue))
					{
						e.RepositoryItem = this.EnabledRepository;
					}
				}
			}
			catch (Exception ex)
			{
				TelroNex.m_evtLog.WriteException(ex, 25, "[AssignCellEditor]");
			}
		}

		private string GetSelectedProductId()
		{
			// The focused row moves to the first row, then the last, and then back to the saved
			// handle, so focus ends where it started. The product then comes from the combo's item
			// at SelectedIndex.
			int num = this.FeaturesGridView.FocusedRowHandle;
			this.FeaturesGridView.FocusedRowHandle = 0;
			this.FeaturesGridView.FocusedRowHandle = this.FeaturesGridView.RowCount - 1;
			this.FeaturesGridView.FocusedRowHandle = num;
			QlmProduct qlmProduct = (QlmProduct)this.ProductBox.Properties.Items[this.ProductBox.SelectedIndex];
			if (qlmProduct != null)
			{
				return qlmProduct.ID.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Shows the notes value of the focused row in FeatureNotesMemo. Any error is swallowed and
		/// the memo keeps its old text.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			string text = string.Empty;
			try
			{
				int num = this.FeaturesGridView.FocusedRowHandle;
				text = Convert.ToString(this.FeaturesGridView.GetRowCellValue(num, QlmHelp._cNotesTag));
				this.FeatureNotesMemo.Text = text;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets Cancel when the focused column is the template type or info column, compared
		/// without case. The quantity column is not cancelled: it only shows a notice while the
		/// enterprise flag is off.
		/// </summary>
		private void ValidateOnClose(object sender, CancelEventArgs e)
		{
			string fieldName = this.FeaturesGridView.FocusedColumn.FieldName;
			if (string.Compare(fieldName, QlmHelp._cTemplateTypeTag, true) == 0 || string.Compare(fieldName, QlmHelp._cTemplateFInfoTag, true) == 0)
			{
				e.Cancel = true;
				return;
			}
			if (string.Equals(fieldName, QlmHelp._cQtyNameTag) && !QlmApp.qlmEntEnabled)
			{
				XtraMessageBox.Show(this, WebResources.EnterpriseFeatureMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Group rows show only the group value, replacing the default text that is built from the
		/// column caption and value.
		/// </summary>
		private void CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			GridGroupRowInfo gridGroupRowInfo = e.Info as GridGroupRowInfo;
			gridGroupRowInfo.GroupText = gridGroupRowInfo.GroupValueText;
		}

		private void LayoutButtons(object sender, EventArgs e)
		{
			// Keeps OkButton 10 pixels above the bottom of ButtonsPanel and DismissButton 10 pixels above OkButton, so the
			// buttons follow resizes.
			this.OkButton.Top = this.ButtonsPanel.Height - this.OkButton.Height - 10;
			this.DismissButton.Top = this.OkButton.Top - this.DismissButton.Height - 10;
		}

		/// <summary>
		/// Writes the two layout controls and the full grid layout to the same three files
		/// LoadLayouts reads, then saves the form size to the user settings.
		/// </summary>
		public void SaveLayout()
		{
			string value = ".xml";
			string text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout") + value;
			this.MainLayout.SaveLayoutToXml(text);
			text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout_LeftNavItem") + value;
			this.KeysLayout.SaveLayoutToXml(text);
			string text2 = Path.Combine(TelroNex.UserDir, "pfl_StartLayout_GridIntLic") + value;
			this.FeaturesGridView.SaveLayoutToXml(text2, OptionsLayoutBase.FullLayout);
			Properties.Settings.Default.IssueLicenseFrmSize = this.Size;
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Each of the three layouts loads in its own try block, so a missing or bad file for one
		/// does not stop the others, and failures are silent.
		/// </summary>
		private void LoadLayouts()
		{
			string value = ".xml";
			try
			{
				string text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout") + value;
				if (File.Exists(text))
				{
					this.MainLayout.RestoreLayoutFromXml(text);
				}
				else
				{
					// The MasterDefault copy is used only when the user file is missing. It is
					// copied into the user folder, which makes File.Copy's destination free, so
					// the next load reads the user copy.
					string text2 = Path.Combine(Path.Combine(TelroNex.UserDir, "MasterDefault"), "pfl_StartLayout") + value;
					if (File.Exists(text2))
					{
						this.MainLayout.RestoreLayoutFromXml(text2);
						File.Copy(text2, text);
					}
				}
				// This runs after any restore, and also when neither file existed.
				this.MainLayout.OptionsView.UseDefaultDragAndDropRendering = false;
			}
			catch
			{
			}
			try
			{
				string text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout_LeftNavItem") + value;
				if (File.Exists(text))
				{
					this.KeysLayout.RestoreLayoutFromXml(text);
				}
				else
				{
					string text2 = Path.Combine(Path.Combine(TelroNex.UserDir, "MasterDefault"), "pfl_StartLayout_LeftNavItem") + value;
					if (File.Exists(text2))
					{
						this.KeysLayout.RestoreLayoutFromXml(text2);
						File.Copy(text2, text);
					}
				}
				this.KeysLayout.OptionsView.UseDefaultDragAndDropRendering = false;
			}
			catch
			{
			}
			try
			{
				string text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout_GridIntLic") + value;
				if (File.Exists(text))
				{
					this.FeaturesGridView.RestoreLayoutFromXml(text);
				}
				else
				{
					string text2 = Path.Combine(Path.Combine(TelroNex.UserDir, "MasterDefault"), "pfl_StartLayout_GridIntLic") + value;
					if (File.Exists(text2))
					{
						this.FeaturesGridView.RestoreLayoutFromXml(text2);
						File.Copy(text2, text);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Deletes the three user layout files and returns the controls to their default layouts.
		/// On the next LoadLayouts, any MasterDefault copies are used again.
		/// </summary>
		private void ResetLayouts(object sender, EventArgs e)
		{
			string value = ".xml";
			string text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout") + value;
			if (File.Exists(text))
			{
				File.Delete(text);
			}
			text = Path.Combine(TelroNex.UserDir, "pfl_StartLayout_LeftNavItem") + value;
			if (File.Exists(text))
			{
				File.Delete(text);
			}
			string text2 = Path.Combine(TelroNex.UserDir, "pfl_StartLayout_GridIntLic.xml");
			if (File.Exists(text2))
			{
				File.Delete(text2);
			}
			this.MainLayout.RestoreDefaultLayout();
			this.KeysLayout.RestoreDefaultLayout();
			// Best-fitting the grid columns stands in for a default grid layout, which is not
			// restored here.
			this.FeaturesGridView.BestFitColumns(true);
		}

		private void GenerateGuid(object sender, EventArgs e)
		{
			Guid guid = Guid.NewGuid();
			this.GuidTextBox.Text = guid.ToString();
		}

		/// <summary>
		/// Only columns of DateColumnType are formatted. Null, DBNull and DateTime.MinValue show as
		/// an empty cell; any other date uses the short format. Exceptions, such as a cell value
		/// that is not a DateTime, are logged.
		/// </summary>
		private void FormatDateCell(object sender, RowCellCustomDrawEventArgs e)
		{
			try
			{
				if (this.IsDisposed)
				{
					return;
				}
				if (e.Column.ColumnType != this.DateColumnType)
				{
					return;
				}
				if (e.CellValue != null && e.CellValue != DBNull.Value)
				{
					if ((DateTime)e.CellValue != DateTime.MinValue)
					{
						DateTime dateTime = (DateTime)e.CellValue;
						e.DisplayText = dateTime.ToString(QlmHelp._cShortFormat);
						return;
					}
				}
				e.DisplayText = string.Empty;
			}
			catch (Exception ex)
			{
				TelroNex.m_evtLog.WriteException(ex, "[FormatDateCell]", 250, "IssueLicenseFrm");
			}
		}
	}
}

/*
 * Handles the key-management form's actions and its custom grid painting. The portal button opens
 * the configured URL. The pro and document-protection flags decide which controls are enabled, and
 * whether a feature-unavailable message is shown. On close, the search settings and the accordion
 * layout are saved. Draw handlers format date and image cells, but only while m_bUpdating is
 * false. RefreshKeyList runs the pending query, or else the current one, and searches again in
 * offline mode when that query returns no keys.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.Data;
using PelreBex;
using QlmServerUtils;


namespace QlmWeb
{
	public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
	{
		// -----------------------------------------------------------------
		// FORM ACTIONS
		// -----------------------------------------------------------------
		#region Form actions

		public void barBtnAffiliatesPortal_ItemClick(Object sender, ItemClickEventArgs e)
		{
			// An empty URL setting opens nothing. If the URL does not contain the table string,
			// the default browser opens it; otherwise OpenInBrowserWindow opens it.
			if (Properties.Settings.Default.qlmPortalUrl.Length > 0)
			{
				if (Properties.Settings.Default.qlmPortalUrl.IndexOf(StringTable.GetString2(706832)) == -1)
				{
					IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(Properties.Settings.Default.qlmPortalUrl, "", false, ProcessWindowStyle.Normal, true);
				}
				else
				{
					OpenInBrowserWindow(Properties.Settings.Default.qlmPortalUrl);
				}
			}
		}
		/// <summary>
		/// The message appears only when both flags are off, which is the same case in which
		/// ApplyProFeatureState disables the search controls.
		/// </summary>
		private void ShowFeatureUnavailable()
		{
			if (!QlmServerUtils.QlmApp.qlmProEnabled && !QlmServerUtils.QlmApp.qlmDocProtectionEnabled)
			{
				string szMessage = ManageKeysMessages.GetString("FeatureUnavailable");
				DevExpress.XtraEditors.XtraMessageBox.Show(this, szMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Either flag alone enables every listed control.
		/// </summary>
		private void ApplyProFeatureState()
		{
			bool bEnabled = QlmServerUtils.QlmApp.qlmProEnabled || QlmServerUtils.QlmApp.qlmDocProtectionEnabled;
			dropDownButton.Enabled = bEnabled;
			navigationAccordion.Enabled = bEnabled;
			searchButton.Enabled = bEnabled;
			BundleComboBox.Enabled = bEnabled;
			OrganizationComboBox.Enabled = bEnabled;
			KeyTextBox.Enabled = bEnabled;
			FieldSelector.Enabled = bEnabled;
		}
		public void ManageKeysFrm_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			string szLayoutPath;
			Properties.Settings.Default.SearchField = OrganizationComboBox.Text;
			Properties.Settings.Default.SearchBundle = BundleComboBox.Text;
			// A failed settings save is ignored, so the form still closes and the accordion layout
			// below is still written.
			try
			{
				Properties.Settings.Default.Save();
			}
			catch
			{
			}
			szLayoutPath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(708678));
			navigationAccordion.SaveLayoutToXml(szLayoutPath);
		}
		/// <summary>
		/// Only updates the in-memory setting; it is written to disk when the form closes.
		/// </summary>
		private void SyncGroupCombo(System.Object sender, System.EventArgs e)
		{
			Properties.Settings.Default.SearchBundle = BundleComboBox.Text;
		}
		#endregion


		// -----------------------------------------------------------------
		// FORM UPDATE STATUS BAR
		// -----------------------------------------------------------------
		#region Update status bar

		private void UpdateStatusBar(object sender, System.EventArgs e)
		{
			// Nothing refreshes while the form is hidden. Reapplying the feature state on every
			// refresh makes the controls follow later changes to the flags.
			if (Visible)
			{
				statusBarItems.statusBarStaticTotal.Caption = statusText;
				dropDownButton.DropDownControl = popupMenu;
				webUtils.RefreshUI();
				ApplyProFeatureState();
			}
		}
		#endregion


		// -----------------------------------------------------------------
		// FORM EVENTS
		// -----------------------------------------------------------------
		#region Events

		private void PaintCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			PaintDateCell(sender, e);
		}
		private void PaintDateCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			bool bCheck;
			DevExpress.XtraGrid.Views.Grid.GridView objGridView;
			DateTime dt;
			try
			{
				// Skipping custom drawing during updates leaves the grid's default text in place.
				if (m_bUpdating) return;
				// In the image column, the cell value is used as an int index into an image list
				// chosen by theme. Dark themes use darkImages and all other themes use
				// lightImages. The display text is cleared so only the image shows.
				if (string.Equals(e.Column.FieldName, StringTable.GetString2(706252)))
				{
					try
					{
						e.DisplayText = String.Empty;
						e.Handled = false;
						if (QlmServerUtils.QlmApp.ThemeDarkness(m_sSelectedColorTheme) != QlmServerUtils.QlmApp.EThemeDarkness.Dark)
						{
							e.Cache.DrawImage(lightImages.Images[(int)e.CellValue], e.Bounds);
						}
						else
						{
							e.Cache.DrawImage(darkImages.Images[(int)e.CellValue], e.Bounds);
						}
						bCheck = true;
						if (sender is DevExpress.XtraGrid.Views.Grid.GridView)
						{
							objGridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
							if (objGridView != null)
							{
								bCheck = !objGridView.IsRowSelected(e.RowHandle);
							}
						}
						// Default painting is suppressed only in the first visible column of an
						// unselected row. Everywhere else Handled stays false, so the grid still
						// paints the cell itself.
						if (e.Column.VisibleIndex == 0 && bCheck)
						{
							e.Handled = true;
						}
					}
					catch (Exception lge)
					{
						// Errors here, such as an index outside the image list, are logged, and
						// the method returns before reaching the date formatting.
						PelreBex.TelroNex.m_evtLog.WriteException(lge, StringTable.GetString2(706187), 245, StringTable.GetString2(705227));
					}
					return;
				}
				if (!(e.Column.ColumnType == DataTypeRef)) return;
				// Null, DBNull and DateTime.MinValue all show as a blank cell.
				if (e.CellValue == null || e.CellValue == DBNull.Value || (DateTime)e.CellValue == DateTime.MinValue)
				{
					e.DisplayText = String.Empty;
					return;
				}
				// These two fields are formatted as stored. Every other date column goes through
				// ToLocalTime first, so a UTC value of 12:00 shows as 14:00 on a UTC+2 machine.
				if (string.Equals(e.Column.FieldName, StringTable.GetString2(705132)) || string.Equals(e.Column.FieldName, StringTable.GetString2(705095)))
				{
					dt = (DateTime)e.CellValue;
					e.DisplayText = dt.ToString(StringTable.GetString2(705070));
				}
				else
				{
					dt = (DateTime)e.CellValue;
					dt = dt.ToLocalTime();
					e.DisplayText = dt.ToString(StringTable.GetString2(705056));
				}
			}
			catch (Exception lge)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(lge, StringTable.GetString2(706187), 250, StringTable.GetString2(705227));
			}

		}
		/// <summary>
		/// Uses the same guards as PaintDateCell, but always converts to local time and uses its
		/// own format string.
		/// </summary>
		private void PaintExpiryDateCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			DateTime dt;
			try
			{
				if (m_bUpdating) return;
				if (!(e.Column.ColumnType == DataTypeRef)) return;
				if (e.CellValue != null && e.CellValue != DBNull.Value && (DateTime)e.CellValue != DateTime.MinValue)
				{
					dt = (DateTime)e.CellValue;
					dt = dt.ToLocalTime();
					e.DisplayText = dt.ToString(StringTable.GetString2(705527));
				}
				else
				{
					e.DisplayText = String.Empty;
				}
			}
			catch (Exception lge)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(lge, StringTable.GetString2(704661), 350, StringTable.GetString2(711399));
			}
		}
		/// <summary>
		/// Reads the row's product id, major and minor version, each defaulting to -1 when missing,
		/// and looks up the matching product. That product converts the row's feature text into
		/// feature names joined by the table separator. The result is shown in the cell and also
		/// written back into the row.
		/// </summary>
		private void RunCellAction(DevExpress.XtraGrid.Views.Grid.GridView view, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			int iProductId;
			int iMajorVersion;
			int iMinorVersion;
			string szFeatures;
			string szText;
			QlmServerUtils.QlmProduct objProduct;

			Convert.ToString(view.GetRowCellValue(e.RowHandle, StringTable.GetString2(711320)));
			iProductId = QlmDataSheets.XtraGridUtils.GetIntValue(view, e.RowHandle, StringTable.GetString2(708793), -1);
			iMajorVersion = QlmDataSheets.XtraGridUtils.GetIntValue(view, e.RowHandle, StringTable.GetString2(708812), -1);
			iMinorVersion = QlmDataSheets.XtraGridUtils.GetIntValue(view, e.RowHandle, StringTable.GetString2(710264), -1);
			webUtils.DataConnection.GetLicenseObject();
			objProduct = QlmServerUtils.QlmApp.productMgr.FindProduct(iProductId, iMajorVersion, iMinorVersion);
			szFeatures = Convert.ToString(view.GetRowCellValue(e.RowHandle, StringTable.GetString2(709256)));
			szText = objProduct.ConvertToFeatureNames(szFeatures, StringTable.GetString2(708826));
			e.DisplayText = szText;
			view.SetRowCellValue(e.RowHandle, StringTable.GetString2(709256), szText);
		}
		/// <summary>
		/// For a GridView, calls SelectRow on each handle returned by GetSelectedRows. Any other
		/// view is cast to LayoutView and passed to SelectAllRows. Errors are logged.
		/// </summary>
		private bool ProcessGridView(DevExpress.XtraGrid.Views.Base.BaseView obj_Grid_View)
		{
			int[] selectedRowIndex = null;
			int i = 0, iRowIndex = 0;
			bool res = false;
			try
			{
				if (obj_Grid_View is DevExpress.XtraGrid.Views.Grid.GridView)
				{
					DevExpress.XtraGrid.Views.Grid.GridView objGridView = (obj_Grid_View as DevExpress.XtraGrid.Views.Grid.GridView);
					selectedRowIndex = objGridView.GetSelectedRows();
					for (i = 0; i < selectedRowIndex.Length; i++)
					{
						iRowIndex = selectedRowIndex[i];
						objGridView.SelectRow(iRowIndex);
					}
				}
				else
				{
					SelectAllRows(obj_Grid_View as DevExpress.XtraGrid.Views.Layout.LayoutView);
				}
			}
			catch (Exception lge)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(lge, 235, StringTable.GetString2(709030));
			}
			return res;
		}
		/// <summary>
		/// Walks the main view's row handles from 0 to RowCount - 1. For each expanded master row
		/// it takes the first detail view and calls SelectRow on that view's selected rows.
		/// Non-grid views are left alone.
		/// </summary>
		private bool ProcessGridRows(DevExpress.XtraGrid.Views.Base.BaseView obj_Grid_View)
		{
			int[] selectedRowIndex = null;
			int i = 0, iRowIndex = 0, iMasterRow = 0;
			bool res = false;
			try
			{
				if (obj_Grid_View is DevExpress.XtraGrid.Views.Grid.GridView)
				{
					DevExpress.XtraGrid.Views.Grid.GridView objGridView = (obj_Grid_View as DevExpress.XtraGrid.Views.Grid.GridView);
					for (iMasterRow = 0; iMasterRow < objGridView.RowCount; iMasterRow++)
					{
						if (objGridView.GetMasterRowExpanded(iMasterRow))
						{
							DevExpress.XtraGrid.Views.Grid.GridView objDetailView = objGridView.GetDetailView(iMasterRow, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
							if (objDetailView != null)
							{
								selectedRowIndex = objDetailView.GetSelectedRows();
								for (i = 0; i < selectedRowIndex.Length; i++)
								{
									iRowIndex = selectedRowIndex[i];
									objDetailView.SelectRow(iRowIndex);
								}
							}
						}
					}
				}
			}
			catch (Exception lge)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(lge, 240, StringTable.GetString2(708974));
			}
			return res;
		}
		/// <summary>
		/// Returns false when nothing is selected. Otherwise it casts the selection to ComboItem
		/// and compares its DisplayName with a table string.
		/// </summary>
		private bool IsSelectedKeyValid()
		{
			if (OrganizationComboBox.SelectedItem != null)
			{
				return string.Equals(((ComboItem)OrganizationComboBox.SelectedItem).DisplayName, StringTable.GetString2(708707));
			}
			return false;
		}
		internal void RefreshKeyList(object sender, System.EventArgs e)
		{
			string szText = null;
			bool bResult;
			// Both activation flags are cleared before the query runs. A non-null pendingQuery
			// takes precedence over currentQuery.
			ActivateOnline = false;
			ActivateOffline = false;
			Cursor = Cursors.WaitCursor;
			if (pendingQuery != null)
			{
				bResult = RunQuery(pendingQuery, keyColumnNames);
			}
			else
			{
				bResult = RunQuery(currentQuery, keyColumnNames);
			}
			// When a successful query leaves no keys, SearchSelectedField runs once with empty
			// text while ActivateOffline is true. The flag is cleared again afterwards, so it
			// applies only to that search.
			if (bResult && !ActivateOffline && !HasKeys())
			{
				ActivateOffline = true;
				szText = String.Empty;
				SearchSelectedField(ref szText);
				ActivateOffline = false;
			}
		}

		/// <summary>
		/// Both selection handlers re-read the selection from the main view, whichever view raised
		/// the event.
		/// </summary>
		private void OnKeysSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			UpdateSelection(gridControl.MainView);
		}
		private void OnKeysSelectionChangedRefresh(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			UpdateSelection(gridControl.MainView);
		}
		#endregion
	}
}

/*
 * Hosts the product-definition form's handlers for the property grid, the release-notes panel and
 * the label tooltips. OnFormLoad must run first: it sets the DateTime type that LoadProductGrid
 * compares columns against, and it restores the release-notes view mode that OnViewModeChanged
 * later saves. Grid edits pass through OnCustomRowCellEdit, which picks the cell editor, and
 * OnValidateEditor, which rejects clashing category and name pairs. Cell edits and HTML note edits
 * set the shared isDirty flag. Note HTML reaches the WebView2 control through SetBrowserDocument.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using global::PelreBex;
using global::QlmLicenseLib;
using global::QlmServerUtils;
using global::QlmWeb;
using Microsoft.Web.WebView2.WinForms;
namespace DrameTix
{
    public partial class DefineProductsFrm : QlmForm
    {
        /// <summary>
        /// Binds the limits grid to the original product's property list, builds its columns, then
        /// restores any saved user layout from the user folder. Exceptions are logged and not
        /// rethrown, so the grid may be left partly configured.
        /// </summary>
        private void LoadProductGrid(QlmProductProperties properties)
        {
            string layoutFile = default;
            try
            {
                limitsGrid.DataSource = _origProduct.ProductProperties.Properties;
                featureMainView.PopulateColumns();
                // The layout file name comes from the string table and is joined to the per-user
                // directory. A missing file leaves the default column layout in place.
                layoutFile = Path.Combine(TelroNex.UserDir, StringTable.GetString2(57483));
                if (File.Exists(layoutFile))
                {
                    featureGridView.RestoreLayoutFromXml(layoutFile);
                }
                // Date formatting runs after the layout restore, so a stored layout cannot
                // override the display format of DateTime columns. m_variableTab is set to typeof(DateTime)
                // in OnFormLoad, which therefore must run before this method.
                foreach (GridColumn column in featureGridView.Columns)
                {
                    if (column.ColumnType == m_variableTab)
                    {
                        column.DisplayFormat.FormatType = FormatType.DateTime;
                        column.DisplayFormat.FormatString = StringTable.GetString2(57402);
                    }
                }
                // Ties this column's visibility to the enterprise flag. If no column has that
                // field name, the lookup yields null and the resulting exception is handled by the
                // catch below.
                featureGridView.Columns.ColumnByFieldName(StringTable.GetString2(57404)).Visible = QlmApp.qlmEntEnabled;
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(57396), 65, StringTable.GetString2(57775));
            }
        }

        /// <summary>
        /// Ends any active cell editor, then moves focus to the first row, then to the last row,
        /// then back to the row that was focused before. It then stamps the product's
        /// LastDefinitionUpdate with the local time.
        /// </summary>
        private void ApplyGridLayout()
        {
            int focusedRow = default;
            featureGridView.CloseEditor();
            focusedRow = featureGridView.FocusedRowHandle;
            featureGridView.FocusedRowHandle = 0;
            featureGridView.FocusedRowHandle = featureGridView.RowCount - 1;
            // Restores the original handle, so focus ends where the user left it even though it
            // briefly visited both ends of the grid.
            featureGridView.FocusedRowHandle = focusedRow;
            _origProduct.ProductProperties.LastDefinitionUpdate = DateTime.Now;
        }

        private void ShowValueLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(notesLabel, toolTipController);
        }

        private void ShowRangeLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(propertyLabel1, toolTipController);
        }

        private void ShowUnitLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(propertyLabel2, toolTipController);
        }

        private void ShowCategoryLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(discountLabel, toolTipController);
        }

        private void ShowTypeLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(currencyLabel, toolTipController);
        }

        private void ShowInfoLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(infoLabel, toolTipController);
        }

        private void ShowNoteLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(noteLabel, toolTipController);
        }

        private void ShowTitleLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(versionLabel, toolTipController);
        }

        private void ShowHelpLabelTip(object sender, EventArgs e)
        {
            TooltipHelper.ShowTip(helpLabel, toolTipController);
        }

        /// <summary>
        /// Any committed cell change marks the form as having unsaved edits.
        /// </summary>
        private void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            isDirty = true;
        }

        /// <summary>
        /// Chooses the in-place editor for cells in a single column, based on two other cells in
        /// the same row. Group rows and other negative row handles are skipped. Failures are logged
        /// and the default editor stays.
        /// </summary>
        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            string text = null;
            string typeText = null;
            try
            {
                if (!(e.Column.FieldName == StringTable.GetString2(64539)))
                {
                    return;
                }
                if (e.RowHandle < 0)
                {
                    return;
                }
                GridView gridView = sender as GridView;
                // The name text is trimmed and lowercased before the substring test below, so that
                // test ignores case. The type text is only trimmed, so its comparisons are
                // case-sensitive.
                text = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, gridView.Columns.ColumnByFieldName(StringTable.GetString2(64514)))).Trim().ToLower();
                typeText = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, gridView.Columns.ColumnByFieldName(StringTable.GetString2(65020)))).Trim();
                if (typeText == StringTable.GetString2(64519))
                {
                    e.RepositoryItem = checkEditRepository;
                }
                else if (typeText == StringTable.GetString2(65009))
                {
                    e.RepositoryItem = limitSpinRepository;
                }
                // This check runs after the type checks and overrides them. A row whose type
                // selects the check editor but whose name contains the marker text gets the text
                // editor, because the later assignment wins.
                if (text.Contains(StringTable.GetString2(65004)))
                {
                    e.RepositoryItem = limitTextRepository;
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 25, StringTable.GetString2(64997));
            }
        }

        /// <summary>
        /// Replaces the drawn group caption with the bare group value text.
        /// </summary>
        private void OnCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo gridGroupRowInfo = e.Info as GridGroupRowInfo;
            gridGroupRowInfo.GroupText = gridGroupRowInfo.GroupValueText;
        }

        /// <summary>
        /// Checks an edited name or category before it is accepted. The new value is paired with
        /// the row's other, unchanged field, so either edit is tested as a full category and name
        /// pair.
        /// </summary>
        private void OnValidateEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            string text = null;
            QlmProductProperty property = null;
            GridView gridView = sender as GridView;
            bool missing = false;
            if (gridView.FocusedColumn.FieldName == StringTable.GetString2(64072))
            {
                text = Convert.ToString(e.Value);
                property = (QlmProductProperty)gridView.GetFocusedRow();
                if (property != null)
                {
                    ValidateProperty(e, property, property.Category, text);
                }
                else
                {
                    // With no focused row object, the value is not tested. The edit stays valid
                    // and only an information message is shown.
                    missing = true;
                }
            }
            else if (gridView.FocusedColumn.FieldName == StringTable.GetString2(63186))
            {
                string category = Convert.ToString(e.Value);
                QlmProductProperty focusedProperty = (QlmProductProperty)gridView.GetFocusedRow();
                if (focusedProperty != null)
                {
                    ValidateProperty(e, focusedProperty, category, focusedProperty.Name);
                }
                else
                {
                    missing = true;
                }
            }
            if (missing)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, MessageTexts.GetValidationText(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// When FindProperty reports a match for the pair, excluding the given property, the editor
        /// is marked invalid with the string-table error text. The grid then keeps the user in the
        /// cell.
        /// </summary>
        private void ValidateProperty(BaseContainerValidateEditorEventArgs e, QlmProductProperty property, string category, string name)
        {
            if (_origProduct.ProductProperties.FindProperty(category, name, property))
            {
                e.Valid = false;
                e.ErrorText = StringTable.GetString2(62607);
            }
        }

        /// <summary>
        /// Opens a modal HTML editor on the current notes text. Only when the editor reports an
        /// updated document is the form marked dirty and the new HTML pushed to both the memo and
        /// the browser view. Cancelling changes nothing.
        /// </summary>
        private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = null;
            HtmlEditor htmlEditor = null;
            path = descriptionMemo.Text;
            htmlEditor = new HtmlEditor(StringTable.GetString2(62961), path);
            htmlEditor.ShowDialog();
            if (htmlEditor.DocumentUpdated)
            {
                isDirty = true;
                descriptionMemo.Text = htmlEditor.HtmlContent;
                SetBrowserDocument(htmlLatestVersionNotes, htmlEditor.HtmlContent);
            }
        }

        /// <summary>
        /// Copies one field of the newly focused row into the description editor. Any exception is
        /// swallowed, so the editor simply keeps its previous text.
        /// </summary>
        private void OnGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string text = null;
            try
            {
                int rowHandle = featureGridView.FocusedRowHandle;
                text = Convert.ToString(featureGridView.GetRowCellValue(rowHandle, StringTable.GetString2(61796)));
                descriptionEditor.Text = text;
            }
            catch
            {
            }
        }

        private void OnHyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(e.Link, "", false, ProcessWindowStyle.Normal, true);
        }

        /// <summary>
        /// Applies the chosen notes view at once and stores it as an int in user settings, which
        /// OnFormLoad reads back on the next load.
        /// </summary>
        private void OnViewModeChanged(object sender, EventArgs e)
        {
            InitStep value = (InitStep)channelRadio.EditValue;
            ApplyViewMode(value);
            DrameTix.Properties.Settings.Default.releaseNotesFormat = (int)value;
        }

        /// <summary>
        /// InitStep.Second shows the HTML browser. Every other value shows the plain memo. Only one
        /// of the two is visible at a time, and the visible one fills the panel.
        /// </summary>
        private void ApplyViewMode(InitStep mode)
        {
            if (mode == InitStep.Second)
            {
                descriptionMemo.Visible = false;
                htmlLatestVersionNotes.Visible = true;
                htmlLatestVersionNotes.Dock = DockStyle.Fill;
                return;
            }
            descriptionMemo.Visible = true;
            htmlLatestVersionNotes.Visible = false;
            descriptionMemo.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// A null argument falls back to the product currently selected in the product combo box.
        /// </summary>
        private void ShowProductNotes(QlmProduct qlmProduct)
        {
            if (qlmProduct == null)
            {
                qlmProduct = (cboxProducts.SelectedItem as QlmServerUtils.QlmProduct);
            }
            SetBrowserDocument(htmlLatestVersionNotes, qlmProduct.LatestVersionNotes);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // The DateTime type is stored here because LoadProductGrid matches column types
            // against it when formatting dates.
            bestCost = CostCalculator.GetBestCost(CostSource.GetCurrent());
            DateTime dateValue = default(DateTime);
            m_variableTab = dateValue.GetType();
            string path = Path.Combine(TelroNex.InstallDir, TelroNex.FOLDER_IMAGES);
            try
            {
                // If an image cannot be loaded, the error is logged and the rest of the form setup
                // still runs.
                m_downImage = new System.Drawing.Bitmap(Path.Combine(path, StringTable.GetString2(61738)));
                m_enterpriseOnlyDownImage = new System.Drawing.Bitmap(Path.Combine(path, StringTable.GetString2(61718)));
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 40, StringTable.GetString2(3834));
            }
            // Resets the edit-state fields before products are populated, so the initial load does
            // not count as a user change.
            isDirty = false;
            latestVersionPage = false;
            CanEdit = false;
            largestProdId = 0;
            toolTipController.AllowHtmlText = true;
            PopulateProducts(true);
            // The view is applied from settings before the radio group is set to the same value,
            // so both agree after load.
            ApplyViewMode((InitStep)DrameTix.Properties.Settings.Default.releaseNotesFormat);
            channelRadio.EditValue = (object)DrameTix.Properties.Settings.Default.releaseNotesFormat;
            Text = QlmUI.QlmLanguageSupport.__(Text);
        }

        private void RefreshTabPage(object sender, EventArgs e)
        {
            licenseTab.Refresh();
        }

        /// <summary>
        /// Hands the HTML to the async loader without awaiting it, so callers continue before the
        /// browser has necessarily shown the content.
        /// </summary>
        private void SetBrowserDocument(WebView2 browser, string htmlContent)
        {
            SetBrowserDocumentAsync(browser, htmlContent);
        }
    }
}

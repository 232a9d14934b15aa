/*
 * Handles the license-edit and advanced-filter commands of the key grid, plus a helper that turns
 * a server search reply into grid contents. Editing walks the selected main rows, builds a
 * LicenseInfo for each (from the server's license info when it can, otherwise from the grid
 * cells), shows it in an edit dialog and sends the accepted changes through the license object.
 * Selected detail rows are handled as activation logs and re-activated. Every outcome goes into
 * one shared ResultsFrm, and after it is shown the current search is rerun when the error flag is
 * clear. The advanced filter fills its dialog from saved settings, runs up to two queries, joins
 * their first tables and loads the result through ProcessSearchResults, then writes the dialog's
 * choices back to settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using QlmLicenseLib;
using QlmDataSheets;
using QlmServerUtils;
using PelreBex;
using QlmWeb.Properties;

namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
	{
        /// <summary>
        /// Returns the number of rows LoadKeyGrid loaded, or 0 when the connection is not OK or the
        /// reply carries a message; the dataset XML and both flags are handed to LoadKeyGrid
        /// unchanged.
        /// </summary>
        int ProcessSearchResults(string dataSet, string result, bool searchHistoricalData, bool mergeData)
        {
            int nRows = 0;
            string strMessage = string.Empty;
            string strData = string.Empty;
            bool bError = false;
            // Splits the reply into message text and an error flag, which decide below whether a
            // dialog is shown or the grid is reloaded.
            QlmServerUtils.QlmApp.ParseResults(result, string.Empty, false, out strMessage, out strData, ref bError);
            // The connection is checked after parsing; returning here shows nothing and leaves the
            // grid as it was.
            if (!webUtils.ConnectionOk)
            {
                return 0;
            }
            // A non-empty message, error or not, is shown as the reply, and the grid is not
            // reloaded. Every other case goes on to load the dataset.
            if (strMessage.Length > 0)
            {
                ResultsFrm resultsFrm = new ResultsFrm();
                // The error flag from the parse picks the item type, so the same dialog serves
                // both failures and plain replies.
                resultsFrm.ResultDataMgr.AddItem(strMessage, (bError) ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
                resultsFrm.ShowDialog();
            }
            else
            {
                nRows = LoadKeyGrid(dataSet, searchHistoricalData, mergeData);
            }
            return nRows;
        }

		/// <summary>
		/// On OK in the edit dialog, re-activates the logged activation key for the logged computer
		/// ID and name and adds the reply to the caller's results form. Returns true only once the
		/// reply has been parsed; a cancelled dialog returns false, and an exception becomes an
		/// error item instead of propagating.
		/// </summary>
		bool ProcessActivationLog(QlmLicenseLib.LicenseInfo activationLog, ResultsFrm resultsFrm)
		{
			string strResults = string.Empty;
			string strError = string.Empty;
			bool bProcessed = false;
			bool failed = false;
			try
            {
                EditLicenseFrm keyForm = new EditLicenseFrm(webUtils.DataConnection, activationLog, QlmApp.DefaultEngineVersion);
				if (keyForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					string strFolder = keyForm.OutputFolder;
					// The output folder is created before activating; CreateDirectory does nothing
					// if the folder exists and throws on a bad path, which lands in the catch
					// below.
					Directory.CreateDirectory(strFolder);
					QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();
					qlmLicense.ActivateLicense(string.Empty, activationLog.ActivationKey, activationLog.ComputerID, activationLog.ComputerName, string.Empty, string.Empty, out strResults);
					// Parse results to get Error message, if any
					QlmLicenseLib.ILicenseInfo parsedLicenseInfo = new QlmLicenseLib.LicenseInfo();
					strError = string.Empty;
					// ParseResults returns false on failure; strError then holds the text added as
					// the result item, whether it is an error or information.
					failed = !qlmLicense.ParseResults(strResults, ref parsedLicenseInfo, ref strError);
					bProcessed = true;
					// An empty reply still counts as processed but adds no item.
					if (strResults.Length > 0)
					{
						resultsFrm.ResultDataMgr.AddItem(strError, (failed) ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
					}
				}
            }
            catch (Exception ex)
            {
                // The item text is formatted with the activation key and the exception message.
                string strItem = string.Format(StringTable.GetString2(542391), activationLog.ActivationKey, ex.Message);
                resultsFrm.ResultDataMgr.AddItem(strItem, QlmLicenseLib.ResultData.EItemType.Error);
			}
			return bProcessed;
		}
		/// <summary>
		/// Asks the license object for the key's info, which yields an XML file name and a reply
		/// string. Only when the reply parses and the file loads into a dataset with at least one
		/// row is the first row of the first table returned; otherwise null, which makes
		/// InitLicenseInfo fall back to grid cells.
		/// </summary>
		DataRow GetLicenseInfo(QlmLicense qlmLicense, string activationKey)
		{
            qlmLicense.GetLicenseInfo(string.Empty, activationKey, ActivateOnline, out string strXmlFilename, out string strLicenseInfo);
			ILicenseInfo parsedLicenseInfo = new LicenseInfo();
			string strError = string.Empty;
            if (qlmLicense.ParseResults(strLicenseInfo, ref parsedLicenseInfo, ref strError))
            {
                DataSet licenseInfoDataSet = QlmXmlUtils.LoadDataSetFromXml(strXmlFilename);
                if ((licenseInfoDataSet != null) &&
                    (licenseInfoDataSet.Tables.Count > 0) &&
                    (licenseInfoDataSet.Tables[0].Rows.Count > 0))
                {
                    return licenseInfoDataSet.Tables[0].Rows[0];
                }
            }
            return null;
        }
        /// <summary>
        /// Builds the LicenseInfo for one grid row. A server row is preferred and copied through
        /// Initialize; without one, each field is read from the row's cells with a default for
        /// missing values, e.g. an empty NumLicenses cell gives 1 and an empty LicenseID gives -1.
        /// </summary>
        LicenseInfo InitLicenseInfo(QlmLicense qlmLicense, BaseView view, int rowIndex)
        {
            LicenseInfo licenseInfo = new LicenseInfo();

            string activationKey = GetCellValueText(view, rowIndex, "ActivationKey");
            DataRow drLicense = GetLicenseInfo(qlmLicense, activationKey);
            if (drLicense == null)
            {
                licenseInfo.ActivationKey = activationKey;
                licenseInfo.LicenseID = XtraGridUtils.GetIntValue(view, rowIndex, "LicenseID", -1);
                licenseInfo.Email = GetCellValueText(view, rowIndex, "Email");
                // Tries the qualified column name first and falls back to the plain Comment column
                // when that yields an empty value.
                licenseInfo.Comment = GetCellValueText(view, rowIndex, "LicenseKeys.Comment");
                if (string.IsNullOrEmpty(licenseInfo.Comment))
                {
                    licenseInfo.Comment = GetCellValueText(view, rowIndex, "Comment");
                }
                licenseInfo.FloatingLicenseLocation = GetCellValueText(view, rowIndex, "FloatingLicenseLocation");
                licenseInfo.LegacyKey = GetCellValueText(view, rowIndex, "LegacyKey");
                licenseInfo.ComputerKey = GetCellValueText(view, rowIndex, "ComputerKey");
                licenseInfo.ComputerID = GetCellValueText(view, rowIndex, "ComputerID");
                licenseInfo.ComputerName = GetCellValueText(view, rowIndex, "ComputerName");
                // Several grid columns differ from the property names: SubscriptionExpiryDate
                // feeds ExpiryDate, SubscriptionDuration feeds Duration, Disabled feeds
                // RevokedLicense, UserData1 feeds UserData, ReceiptID feeds SubscriptionID and
                // Properties feeds ProductProperties.
                licenseInfo.MaintenanceRenewalDate = XtraGridUtils.GetDateValue(view, rowIndex, "MaintenanceRenewalDate");
                licenseInfo.ExpiryDate = XtraGridUtils.GetDateValue(view, rowIndex, "SubscriptionExpiryDate");
                licenseInfo.Duration = XtraGridUtils.GetIntValue(view, rowIndex, "SubscriptionDuration", 1);
                licenseInfo.GenericLicense = XtraGridUtils.GetBoolValue(view, rowIndex, "GenericLicense", false);
                licenseInfo.NumLicenses = XtraGridUtils.GetIntValue(view, rowIndex, "NumLicenses", 1);
                licenseInfo.AvailableLicenses = XtraGridUtils.GetIntValue(view, rowIndex, "AvailableLicenses", 1);
                licenseInfo.FloatingSeats = XtraGridUtils.GetIntValue(view, rowIndex, "FloatingSeats", 0);
                licenseInfo.RevokedLicense = XtraGridUtils.GetBoolValue(view, rowIndex, "Disabled", false);
                licenseInfo.UserData = GetCellValueText(view, rowIndex, "UserData1");
                licenseInfo.AffiliateID = GetCellValueText(view, rowIndex, "AffiliateID");
                licenseInfo.OrderID = GetCellValueText(view, rowIndex, "OrderID");
                licenseInfo.SubscriptionID = GetCellValueText(view, rowIndex, "ReceiptID");
                licenseInfo.OrderDate = XtraGridUtils.GetDateValue(view, rowIndex, "OrderDate");
                licenseInfo.ProductName = GetCellValueText(view, rowIndex, "ProductName");
                licenseInfo.MajorVersion = XtraGridUtils.GetIntValue(view, rowIndex, "MajorVersion", -1);
                licenseInfo.MinorVersion = XtraGridUtils.GetIntValue(view, rowIndex, "MinorVersion", -1);
                licenseInfo.ActivationCount = XtraGridUtils.GetIntValue(view, rowIndex, nameof(LicenseInfo.ActivationCount), 0);
                licenseInfo.ProductID = XtraGridUtils.GetIntValue(view, rowIndex, "ProductID", 0);
                licenseInfo.Features = GetCellValueText(view, rowIndex, "Features");
                licenseInfo.ProductProperties = GetCellValueText(view, rowIndex, "Properties");
                licenseInfo.BundleID = GetCellValueText(view, rowIndex, "BundleID");
                licenseInfo.OrganizationID = XtraGridUtils.GetIntValue(view, rowIndex, "OrganizationID", -1);
                licenseInfo.MaxReleaseCount = XtraGridUtils.GetIntValue(view, rowIndex, "MaxReleaseCount", -1);
                licenseInfo.MaxReleasePeriodInDays = XtraGridUtils.GetIntValue(view, rowIndex, "MaxReleasePeriodInDays", -1);

                // The cell text must match an ELicenseModel member name, with case, or be a
                // number; anything else throws inside the empty catch and the property keeps its
                // default.
                var strLicenseModel = GetCellValueText(view, rowIndex, nameof(LicenseInfo.LicenseModel));
                if (!string.IsNullOrEmpty(strLicenseModel))
                {
                    try
                    {
                        licenseInfo.LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), strLicenseModel);
                    }
                    catch { }
                }
                var strComputerType = GetCellValueText(view, rowIndex, nameof(LicenseInfo.ComputerType));
                if (!string.IsNullOrEmpty(strComputerType))
                {
                    try
                    {
                        licenseInfo.ComputerType = (EComputerType)Enum.Parse(typeof(EComputerType), strComputerType);
                    }
                    catch { }
                }
                // Order status goes through LicenseInfo's own parser rather than Enum.Parse, and
                // nothing here catches what it throws.
                var strOrderStatus = GetCellValueText(view, rowIndex, nameof(LicenseInfo.OrderStatus));
                if (!string.IsNullOrEmpty(strOrderStatus))
                {
                    licenseInfo.OrderStatus = LicenseInfo.ParseOrderStatus(strOrderStatus);
                }
            }
            else
            {
                licenseInfo.Initialize(drLicense);
            }
            return licenseInfo;
        }
        /// <summary>
        /// For each selected main row, builds its LicenseInfo, shows the edit dialog and, on OK,
        /// sends the update, then the email and organization when working offline. Selected detail
        /// rows follow as activation logs. All replies collect in one results form shown at the
        /// end.
        /// </summary>
        public void barBtnLicenseEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			bool bEdited = false;
			bool bError = false;
			ResultsFrm resultsFrm = new ResultsFrm();
			List<int> rowIndexesList = null;
			List<GridCellRef> detailRowsList = null;
			// Kept outside the loop so the catch block can put a LicenseID into its error text.
			LicenseInfo licenseInfo = new LicenseInfo();
			// GetSelectedRows yields main-row indexes and detail cell references; when it returns
			// false, only the warning is shown and nothing is loaded.
			if (!GetSelectedRows(this.activeView, false, out rowIndexesList, out detailRowsList))
			{
				MessageBox.Show(this, Properties.Resources.strNoKeySelected, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();
			webUtils.ProductMgr.ShowWaitMessage(this);

			for (int i = 0; i < rowIndexesList.Count; i++)
			{
				try
				{
                    int rowIndex = rowIndexesList[i];
                    licenseInfo = InitLicenseInfo(qlmLicense, this.activeView, rowIndex);
                    // Set as soon as a row is built, even if its dialog is later cancelled, so the
                    // final "no key selected" warning appears only when no main or detail row was
                    // reached.
                    bEdited = true;

                    string strTitle = DataUtils.GetLicenseDescription(licenseInfo.LicenseID, licenseInfo.ComputerKey, licenseInfo.ActivationKey, VendorName);
                    EditLicenseFrm licenseForm = new EditLicenseFrm(webUtils.DataConnection, licenseInfo, strTitle);
					// Cancelling skips only this row; the loop goes on with the next selection.
					if (licenseForm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
					{
						continue;
					}
					string strLicenseData = licenseForm.LicenseInfo;
					// The accepted license data is written to the event log with event id 220
					// before anything is sent.
					PelreBex.TelroNex.m_evtLog.WriteInformation(strLicenseData, 220, StringTable.GetString2(542607));

					// For a license that already has a computer ID and whose product name equals
					// the DefaultProductName setting, the dialog's computer ID is checked before
					// anything is sent, and failing the check skips the row. FindProduct returning
					// null makes the name null through ?., so the names don't match unless the
					// setting is null too.
					if (!string.IsNullOrEmpty(licenseInfo.ComputerID))
					{
						if (string.Equals(QlmApp.productMgr.FindProduct(licenseInfo.ProductID, licenseInfo.MajorVersion, licenseInfo.MinorVersion)?.Name, Settings.Default.DefaultProductName))
						{
							if (!!string.IsNullOrEmpty(licenseForm.ComputerID))
							{
								MessageBox.Show(this, Properties.Resources.strComputerIDRequired, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								continue;
							}
						}
					}

					string strResults = string.Empty;
					string strOptions = string.Empty;
					string strData = string.Empty;
					string strMessage = string.Empty;
					// Empty license data from the dialog skips UpdateLicenseInfoEx, but the
					// offline email and organization steps below still run.
					if (!string.IsNullOrEmpty(strLicenseData))
					{
						// ModifiedBy is set on the single license object shared by the loop, so it
						// stays in place for later rows and calls.
						if (licenseForm.UseDefaultModifier)
						{
							qlmLicense.ModifiedBy = StringTable.GetString2(541936);
						}
						else
						{
							qlmLicense.ModifiedBy = licenseForm.ModifiedBy;
						}
						qlmLicense.UpdateLicenseInfoEx(string.Empty, licenseInfo.ActivationKey, strLicenseData, ActivateOnline, strOptions, out strResults);
						QlmServerUtils.QlmApp.ParseResults(strResults, string.Empty, false, out strMessage, out strData, ref bError);
						// An item is added only for a non-empty reply; bError keeps its value
						// across rows and is read again after the loop.
						if (strResults.Length > 0)
						{
							resultsFrm.ResultDataMgr.AddItem(strMessage, (bError) ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
						}
					}
					// Email and organization changes are sent as separate calls only when
					// ActivateOnline is false.
					if (!ActivateOnline)
					{
						// string.Compare is case-sensitive, so a change only in letter case also
						// counts as a new email.
						if (string.Compare(licenseInfo.Email, licenseForm.Email) != 0)
						{
							// The update's return value sets bError first, and the parse of its
							// reply then receives it by reference.
							bError = !UpdateLicenseEmail(qlmLicense, licenseInfo.ActivationKey, licenseForm.Email, out strResults);
							QlmServerUtils.QlmApp.ParseResults(strResults, string.Empty, false, out strMessage, out strData, ref bError);
							if (strResults.Length > 0)
							{
								resultsFrm.ResultDataMgr.AddItem(strMessage, (bError) ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
							}
						}
						if (QlmApp.qlmEntEnabled)
						{
							if (licenseForm.OrganizationModified && licenseForm.Organization != null)
							{
								// The organization is sent only if it serializes to XML; the XML
								// itself is not passed on, and the reply message is not added to
								// the results.
								if (licenseForm.Organization.ToXml(out string strOrganizationXml))
								{
									qlmLicense.UpdateOrganization(string.Empty, licenseForm.Organization, out strMessage);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Each row's exception becomes an error item, so the remaining rows are still
					// processed.
					string strItem = string.Format(StringTable.GetString2(541943), licenseInfo.LicenseID, ex.Message);
					resultsFrm.ResultDataMgr.AddItem(strItem, QlmLicenseLib.ResultData.EItemType.Error);
				}
			}

			// Detail selections apply only when the active view is a GridView: Start is the parent
			// row handle, End the row inside its first detail view, and that row object is cast to
			// LicenseInfo.
			if (detailRowsList != null)
			{
				if (this.activeView is GridView)
				{
					GridView view = this.activeView as GridView;
					foreach (GridCellRef cellRef in detailRowsList)
					{
						bEdited = true;
						GridView detailView = (GridView)view.GetDetailView(cellRef.Start, 0);
						QlmLicenseLib.LicenseInfo activationLog = (QlmLicenseLib.LicenseInfo)detailView.GetRow(cellRef.End);
						this.ProcessActivationLog(activationLog, resultsFrm);
					}
				}
			}

            // The search is rerun only after results were shown and the last error flag is clear;
            // with no results, the warning shows only when nothing was reached at all.
            if (resultsFrm.ResultDataMgr.HasRows)
			{
				resultsFrm.ShowDialog(this);
				if (!bError)
				{
					// Reruns the current search field and value and reloads the grid with merge
					// off, so the rows are replaced.
					SearchLicenseKeys(GetSearchField(), GetSearchValue(), ActivateOnline, ActivateOffline, SearchExactMatch, out string strDataSet, out string strSearchResults);
					ProcessSearchResults(strDataSet, strSearchResults, ActivateOnline, false);
					return;
				}
			}
			else
			{
				if (!bEdited)
				{
                    MessageBox.Show(this, Properties.Resources.strNoKeySelected, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

        /// <summary>
        /// Fills the filter dialog from saved settings and, on OK, runs the activation-keys filter
        /// and the licenses filter, joins whatever datasets come back and loads them into the grid.
        /// The dialog's choices are then saved back to settings.
        /// </summary>
        public void barBtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The current query's SQL seeds the dialog, or an empty string when there is no query
            // yet.
            AdvancedFilterFrm advancedFilterFrm = new AdvancedFilterFrm(webUtils.DataConnection, QlmApp.productMgr, currentQuery != null ? currentQuery.Sql : string.Empty);
            advancedFilterFrm.EnforceProduct = Settings.Default.AdvancedFilterByProduct;
            advancedFilterFrm.EnforceMajorVersion = Settings.Default.AdvancedFilterByMajorVersion;
            advancedFilterFrm.EnforceMinorVersion = Settings.Default.AdvancedFilterByMinorVersion;
            advancedFilterFrm.SelectedFeatures = Settings.Default.AdvancedFeatureFilter;
            advancedFilterFrm.LicensesFilter = Settings.Default.AdvancedLicensesFilter;
            // Match and merge options are stored as ints in settings and cast back to their enums
            // here.
            advancedFilterFrm.FeatureMatchSelection = (QlmProduct.FeatureMatchOptions)Settings.Default.AdvancedFeatureMatchOption;
            advancedFilterFrm.ProductPropertyMatchSelection = (QlmProduct.ProductPropertyMatchOptions)Settings.Default.AdvancedProductPropertyMatchOption;
            advancedFilterFrm.DateRangeIndex = Settings.Default.ucDateRangesRadioGroupIndex;
            advancedFilterFrm.SelectedProductName = Settings.Default.AdvancedFilterProduct;
            advancedFilterFrm.DataMergeResultsOptions = (QlmProduct.MergeResultsOptions)Settings.Default.AdvancedMergeResultsOption;
            Settings.Default.AdvancedFeatureMatchOption = (int)advancedFilterFrm.FeatureMatchSelection;

            // On Cancel no query runs, but the settings below are still written.
            if (advancedFilterFrm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string strParsedResults = string.Empty;
                string strActivationKeysDataSet = string.Empty;
                string strActivationKeysResults = string.Empty;
                string strLicensesDataSet = string.Empty;
                string strLicensesResults = string.Empty;
                QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();

                string strActivationKeysFilter = advancedFilterFrm.ActivationKeysFilter;
                if (!string.IsNullOrEmpty(strActivationKeysFilter))
                {
                    // The activation-keys filter runs as an exact-match search on a field read
                    // from the string table, with both online and offline flags off.
                    SearchLicenseKeys(StringTable.GetString2(547879), strActivationKeysFilter, false, false, true, out strActivationKeysDataSet, out strActivationKeysResults);
                    ILicenseInfo parsedLicenseInfo = new LicenseInfo();
                    string strError = string.Empty;
                    // A parse failure only shows the error; any dataset string returned is still
                    // used below.
                    if (!qlmLicense.ParseResults(strActivationKeysResults, ref parsedLicenseInfo, ref strError))
                    {
                        MessageBox.Show(this, strError, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                string strLicensesFilter = advancedFilterFrm.LicensesFilter;
                if (!string.IsNullOrEmpty(strLicensesFilter))
                {
                    LicenseInfo filterLicenseInfo = new LicenseInfo();
                    // A value of -1 marks a product or version part that isn't enforced; when it
                    // is enforced, SelectedProduct is dereferenced directly.
                    filterLicenseInfo.ProductID = (advancedFilterFrm.EnforceProduct) ? advancedFilterFrm.SelectedProduct.ID : -1;
                    filterLicenseInfo.MajorVersion = (advancedFilterFrm.EnforceMajorVersion) ? advancedFilterFrm.SelectedProduct.MajorVersion : -1;
                    filterLicenseInfo.MinorVersion = (advancedFilterFrm.EnforceMinorVersion) ? advancedFilterFrm.SelectedProduct.MinorVersion : -1;

                    QlmProduct.FeatureMatchOptions featureMatchOption = advancedFilterFrm.FeatureMatchSelection;
                    string strFeatureMatchOption = featureMatchOption.ToString();
                    // The licenses filter text is run as a query through the data connection
                    // rather than through the key search.
                    webUtils.DataConnection.ExecuteQuery(string.Empty, strLicensesFilter, false, false, false, out strLicensesDataSet, out strLicensesResults);
                    string strError = string.Empty;
                    ILicenseInfo parsedLicenseInfo = new LicenseInfo();
                    if (!qlmLicense.ParseResults(strLicensesResults, ref parsedLicenseInfo, ref strError))
                    {
                        MessageBox.Show(this, strError, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // Nothing to load when neither query produced a dataset; returning here also skips
                // the settings write at the end.
                if (string.IsNullOrEmpty(strActivationKeysDataSet) && string.IsNullOrEmpty(strLicensesDataSet))
                {
                    return;
                }

                DataSet activationKeysDataSet = null;
                DataSet licensesDataSet = null;
                if (!string.IsNullOrEmpty(strActivationKeysDataSet))
                {
                    activationKeysDataSet = new DataSet();
                    using (StringReader reader = new StringReader(strActivationKeysDataSet))
                    {
                        activationKeysDataSet.ReadXml(reader);
                    }
                }
                if (!string.IsNullOrEmpty(strLicensesDataSet))
                {
                    using (StringReader reader = new StringReader(strLicensesDataSet))
                    {
                        licensesDataSet = new DataSet();
                        licensesDataSet.ReadXml(reader);
                    }
                }

                DataTable resultsTable = null;
                // With both datasets present, the merge option picks intersecting or merging the
                // two first tables on a key column named from the string table; with only one, its
                // first table is used unchanged.
                if (activationKeysDataSet != null && licensesDataSet != null)
                {
                    if (advancedFilterFrm.DataMergeResultsOptions == QlmProduct.MergeResultsOptions.Intersect)
                    {
                        resultsTable = DataUtils.IntersectTables(activationKeysDataSet.Tables[0], licensesDataSet.Tables[0], StringTable.GetString2(548348));
                    }
                    else
                    {
                        resultsTable = DataUtils.MergeTables(activationKeysDataSet.Tables[0], licensesDataSet.Tables[0], StringTable.GetString2(548348));
                    }
                }
                else if (activationKeysDataSet != null)
                {
                    resultsTable = activationKeysDataSet.Tables[0];
                }
                else if (licensesDataSet != null)
                {
                    resultsTable = licensesDataSet.Tables[0];
                }

                // The joined table is turned back into XML and loaded through ProcessSearchResults
                // with historical data and merging both off.
                string strDataSet = DataUtils.DataTableToXml(resultsTable);
                ProcessSearchResults(strDataSet, strParsedResults, false, false);
            }

            // These writes run after OK or Cancel, so the dialog's last choices persist either
            // way, apart from the early return above.
            Settings.Default.AdvancedFilterByProduct = advancedFilterFrm.EnforceProduct;
            Settings.Default.AdvancedFilterByMajorVersion = advancedFilterFrm.EnforceMajorVersion;
            Settings.Default.AdvancedFilterByMinorVersion = advancedFilterFrm.EnforceMinorVersion;
            Settings.Default.AdvancedFeatureFilter = advancedFilterFrm.SelectedFeatures;
            Settings.Default.AdvancedFeatureMatchOption = (int)advancedFilterFrm.FeatureMatchSelection;
            Settings.Default.AdvancedProductPropertyMatchOption = (int)advancedFilterFrm.ProductPropertyMatchSelection;
            Settings.Default.AdvancedMergeResultsOption = (int)advancedFilterFrm.DataMergeResultsOptions;
            Settings.Default.AdvancedLicensesFilter = advancedFilterFrm.LicensesFilter;
            Settings.Default.ucDateRangesRadioGroupIndex = advancedFilterFrm.DateRangeIndex;
            // Without a selected product the previously saved product name is kept.
            if (advancedFilterFrm.SelectedProduct != null)
            {
                Settings.Default.AdvancedFilterProduct = advancedFilterFrm.SelectedProduct.Name;
            }
            // Save persists the changed values; until then they exist only in memory.
            Settings.Default.Save();
        }
    }
}

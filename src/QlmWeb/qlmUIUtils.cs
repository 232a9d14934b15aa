/*
 * Static UI helpers: two dialog-driven flows add or update a customer through a QlmLicense client
 * set up from a WebServiceProfile (active URL, both encryption keys, proxy), then parse the server
 * reply and record problems as result items; the rest fill combo boxes and lookups with
 * affiliates, license models, enum values, customers and organizations. Each customer flow
 * contacts the server only after AddCustomerFrm returns OK. AddCustomer owns its ResultsFrm and
 * shows it itself when errors occur, while UpdateCustomer writes into the caller's ResultsFrm and
 * never shows it.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static QlmLicenseLib.ResultData;
using static QlmServerUtils.QlmLicenseModel;
using static QlmServerUtils.WebServiceProfile;
using static QlmWeb.LicenseMgmtFrm;

namespace QlmWeb
{
    public class QlmWebUIUtils
    {
        private const string ClassName = "QlmUIUtils";
        public const int DATAGRIDCOL_CHECK = 23;

        /// <summary>
        /// Returns the new customer's email only when the dialog is confirmed and the reply isn't
        /// flagged as already activated; otherwise an empty string. userAccountCreated copies the
        /// dialog's flag and stays false on cancel or if setup throws first.
        /// </summary>
        public static string AddCustomer(Control parent, WebServiceProfile wsp, QlmUserGroupMgr affiliatesMgr, QlmOrganizationMgr orgMgr, out bool userAccountCreated)
        {
            QlmLicense qlmLicense = null;
            AddCustomerFrm customerFrm = null;
            string email = string.Empty;
            userAccountCreated = false;
            ResultsFrm resultsFrm = new ResultsFrm();
            try
            {
                QlmCustomerInfo custInfo = new QlmCustomerInfo();

                // The client is configured completely before it is handed to AddCustomerFrm, so
                // the dialog receives an instance that already points at the profile's active URL
                // with its keys and proxy.
                qlmLicense = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                qlmLicense.DefaultWebServiceUrl = wsp.ActiveUrl;
                qlmLicense.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
                qlmLicense.AdminEncryptionKey = wsp.AdminEncryptionKey;
                global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicense, QlmProxyData.proxyData, wsp.WSCredentials);

                // The dialog is built around custInfo, the same variable AddUserEx2 later sends.
                customerFrm = new AddCustomerFrm(custInfo, affiliatesMgr, orgMgr, qlmLicense, WebResources.Text049, WebResources.Text048);
                // open up a dialog to add a new customer
                if (customerFrm.ShowDialog(parent) == DialogResult.OK)
                {
                    userAccountCreated = customerFrm.UserAccountCreated;
                    string results;
                    qlmLicense.AddUserEx2(string.Empty, custInfo, false, out results);
                    string errorMessage = string.Empty;
                    string customMessage = string.Empty;
                    bool operationAlreadyActivated = false;
                    QlmServerUtils.QlmApp.ParseResults(results, string.Empty, false, out errorMessage, out customMessage, ref operationAlreadyActivated);
                    // A non-empty error is logged as Error only when the flag is false; with the
                    // flag set it becomes an Information item and the email is not returned.
                    if (errorMessage.Length > 0)
                    {
                        // failed to add Customer
                        resultsFrm.ResultDataMgr.AddItem(errorMessage, operationAlreadyActivated ? EItemType.Information : EItemType.Error);
                    }
                    // An error without the flag still lets the email be returned.
                    if (!operationAlreadyActivated)
                    {
                        email = custInfo.Email;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from setup, the dialog or the server call becomes an Error item
                // instead of propagating.
                resultsFrm.ResultDataMgr.AddItem(ex.Message, EItemType.Error);
            }
            // The results dialog appears only when ResultDataMgr reports errors.
            if (resultsFrm.ResultDataMgr.HasErrors)
            {
                resultsFrm.ShowDialog(parent);
            }
            return email;
        }

        /// <summary>
        /// Returns true only if the dialog is confirmed, the demo-server check doesn't block the
        /// update and the reply isn't flagged as already activated; cancel, the blocked case and
        /// any exception all return false.
        /// </summary>
        public static bool UpdateCustomer(Control parent, QlmCustomerInfo customer,
                        WebServiceProfile wsp, QlmUserGroupMgr affiliatesMgr, QlmOrganizationMgr orgMgr, 
                        ResultsFrm resultsFrm, out bool userAccountCreated)
        {
            bool success = false;
            userAccountCreated = false;
            try
            {
                // This is the custId required by WASP
                string email = customer.Email;

                QlmLicense qlmLicense =
                    new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                qlmLicense.DefaultWebServiceUrl = wsp.ActiveUrl;
                qlmLicense.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
                qlmLicense.AdminEncryptionKey = wsp.AdminEncryptionKey;
                global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicense, QlmProxyData.proxyData, wsp.WSCredentials);

                AddCustomerFrm customerFrm = new AddCustomerFrm(customer, affiliatesMgr, orgMgr, qlmLicense, WebResources.Text049, WebResources.Text048);
                // open up a dialog to add a new customer
                if (customerFrm.ShowDialog(parent) == DialogResult.OK)
                {
                    userAccountCreated = customerFrm.UserAccountCreated;
                    {
                        // When IsBratelorData accepts the email and the active URL counts as a
                        // demo license server (with the internalUse setting passed along), the
                        // update is refused with Text029 and nothing is sent.
                        if (QlmServerUtils.QlmApp.IsBratelorData(email) && QlmServerUtils.QlmApp.IsDemoLicenseServer(wsp.ActiveUrl, global::QlmWeb.Properties.Settings.Default.internalUse))
                        {
                            resultsFrm.ResultDataMgr.AddItem(WebResources.Text029, EItemType.Error);
                        }
                        else
                        {
                            QlmServerUtils.QlmApp.EncryptData(email, wsp.CommunicationEncryptionKey);
                            string results;
                            qlmLicense.UpdateUserEx4(string.Empty, email, customer, out results);
                            string errorMessage = string.Empty;
                            string customMessage = string.Empty;
                            bool operationAlreadyActivated = false;
                            QlmServerUtils.QlmApp.ParseResults(results, string.Empty, false, out errorMessage, out customMessage, ref operationAlreadyActivated);
                            if (errorMessage.Length > 0)
                            {
                                // failed to Update Customer
                                resultsFrm.ResultDataMgr.AddItem(errorMessage, operationAlreadyActivated ? EItemType.Information : EItemType.Error);
                            }
                            // Success depends only on the flag, so a non-empty error without the
                            // flag still yields true.
                            success = !operationAlreadyActivated;
                        }
                    }
                }
                else
                {
                    // Cancelling the dialog returns false with nothing recorded.
                    return success;
                }
            }
            catch { }

            return success;
        }

        /// <summary>
        /// Linear scan of the status bar's item links by caption; the true argument makes the match
        /// case-insensitive, so "print" finds a link captioned "Print". Returns the first match, or
        /// null.
        /// </summary>
        public static DevExpress.XtraBars.BarItemLink GetStatusBarControl(DevExpress.XtraBars.Ribbon.RibbonStatusBar rsb, string name)
        {
            foreach(BarItemLink bl in rsb.ItemLinks)
            {
                if (string.Compare(bl.Caption, name, true) == 0)
                {
                    return bl;
                }
            }
            return null;
        }

        public static void PopulateAffiliates(QlmUserGroupMgr affiliatesMgr, ComboBoxEdit cboAffiliate)
        {
            if (affiliatesMgr != null)
            {
                // Sorted is off during AddRange and switched on after it, so the added groups end
                // up in sorted order; a null manager leaves the combo untouched.
                cboAffiliate.Properties.Sorted = false;
                cboAffiliate.Properties.Items.AddRange(affiliatesMgr.EditableUserGroups);
                cboAffiliate.Properties.Sorted = true;
            }
        }
        public static void PopulateLicenseModels(QlmLicenseModelMgr licenseModelMgr, ComboBoxEdit cboLicenseModel)
        {
            if (licenseModelMgr != null)
            {
                // Sorts the manager's own LicenseModelList before adding it, so the manager keeps
                // that order afterwards.
                licenseModelMgr.LicenseModelList.Sort();
                cboLicenseModel.Properties.Items.AddRange(licenseModelMgr.LicenseModelList);
            }
        }
        public static void PopulateComputerTypes(ComboBoxEdit cboComputerType)
        {
            cboComputerType.Properties.Items.AddRange(Enum.GetValues(typeof(EComputerType)));
        }
        public static void PopulateOrderStatus(ComboBoxEdit cboOrderStatus)
        {
            // Enum.GetValues returns one entry per member, so two members sharing a number would
            // otherwise appear twice; Distinct keeps one.
            var orderStatusList = Enum.GetValues(typeof(EOrderStatus))
                .Cast<EOrderStatus>()
                .Distinct()
                .ToList();
            cboOrderStatus.Properties.Items.AddRange(orderStatusList);
        }
        public static void PopulateCustomers(GridLookUpEditBase searchLookupCustomers, global::QlmUIUtils.QlmDataConnection dataConnection)
        {
            // Binds the first table of the customers DataSet with UserID as value, display and key
            // member, so the edit both shows and returns UserID.
            searchLookupCustomers.Properties.DataSource = dataConnection.DsCustomers.Tables[0];
            searchLookupCustomers.Properties.ValueMember = "UserID";
            searchLookupCustomers.Properties.DisplayMember = "UserID";
            searchLookupCustomers.Properties.KeyMember = "UserID";
            searchLookupCustomers.Text = string.Empty;
            // Builds view columns from the data source, which the UserID summary lookup below
            // depends on.
            searchLookupCustomers.Properties.PopulateViewColumns();

            string layoutName = string.Empty;
            string layoutFile = Path.Combine(Path.Combine(TelroNex.UserDir, string.Empty), string.Empty) + layoutName;
            // A saved layout is restored only when the file exists, and a failed restore is
            // ignored, leaving the default columns.
            if (File.Exists(layoutFile))
            {
                try
                {
                    searchLookupCustomers.Properties.View.RestoreLayoutFromXml(layoutFile);
                }
                catch { }
            }
            try
            {
                // The count summary is added only when the column has none, so repeated calls
                // don't stack summaries; a missing UserID column ends in the empty catch.
                if (searchLookupCustomers.Properties.View.Columns["UserID"].Summary.Count == 0)
                {
                    searchLookupCustomers.Properties.View.Columns["UserID"].Summary.Add(DevExpress.Data.SummaryItemType.Count, "UserID", string.Empty);
                    searchLookupCustomers.Properties.View.OptionsView.ShowFooter = true;
                }
            }
            catch { }
        }
        public static void PopulateOrganizations(SearchLookUpEdit searchLookUpOrgs, global::QlmUIUtils.QlmDataConnection dataConnection)
        {
            searchLookUpOrgs.Properties.DataSource = dataConnection.orgMgr.Organizations;
            searchLookUpOrgs.Properties.ValueMember = string.Empty;
            searchLookUpOrgs.Properties.DisplayMember = string.Empty;
            searchLookUpOrgs.Properties.KeyMember = string.Empty;
            searchLookUpOrgs.Text = string.Empty;
            searchLookUpOrgs.Properties.PopulateViewColumns();
            try
            {
                if (searchLookUpOrgs.Properties.View.Columns[string.Empty].Summary.Count == 0)
                {
                    searchLookUpOrgs.Properties.View.Columns[string.Empty].Summary.Add(DevExpress.Data.SummaryItemType.Count, string.Empty, string.Empty);
                    searchLookUpOrgs.Properties.View.OptionsView.ShowFooter = true;
                }
            }
            catch { }
            // Guards the index so an organization list that yields no columns leaves the view
            // unsorted instead of throwing.
            if (searchLookUpOrgs.Properties.View.Columns.Count > 0)
            {
                searchLookUpOrgs.Properties.View.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using QlmServerUtils;

namespace QlmWeb
{
    public partial class EditAffiliatesFrm : XtraForm
    {
        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            QlmUserGroup group = GetSelectedUserGroup();
            if (group == null)
            {
                return;
            }

            m_Affiliate = group;

            nameEdit.Text = group.AffiliateName;
            headerLabel.Text = group.AffiliateName;
            spinEdit1.Value = Convert.ToDecimal(group.MaxSessions);
            spinEdit3.Value = Convert.ToDecimal(group.MaxUploads);
            spinEdit2.Value = Convert.ToDecimal(group.MaxDownloads);
            endSpin.Value = Convert.ToDecimal(group.Quota);
            spinEdit9.Value = Convert.ToDecimal(group.BatchSize);
            priorityEdit.Value = Convert.ToDecimal(group.Priority);
            spinEdit8.Value = Convert.ToDecimal(group.Delay);
            spinEdit7.Value = Convert.ToDecimal(group.Retry);
            spinEdit6.Value = Convert.ToDecimal(group.Timeout);
            spinEdit10.Value = Convert.ToDecimal(group.Limit);
            ApplyProductSelection(group.Products);
            BindEmailTemplates(group.EmailTemplates);
            BindQueries(group.Searches);
            canExportDataCheck.Checked = group.CanExportData;
            billingCheck.Checked = group.CanManageGroups;
            check8.Checked = group.CanSchedule;
            canUseBillingCheck.Checked = group.CanAudit;
            canManageAffiliatesCheck.Checked = group.CanImportData;
            check2.Checked = group.CanView;
            check10.Checked = group.CanAccessApi;
            check9.Checked = group.CanUseBilling;
            check7.Checked = group.CanManageAffiliates;
            check6.Checked = group.CanViewLogs;
            canManageTemplatesCheck.Checked = group.CanManageUsers;
            check5.Checked = group.CanManageTemplates;
            check4.Checked = group.CanDelete;
            check3.Checked = group.CanRunReport;
            autoRenewCheck.Checked = group.CanEdit;
            canEditCheck.Checked = group.CanSendEmail;
            check11.Checked = group.AllowBulk;
            check13.Checked = group.CanSetFeatures;
            check12.Checked = group.CanSetProductProperties;
            check20.Checked = group.CanViewAnalytics;
            check21.Checked = group.CanSeeAllOrganizations;
            check22.Checked = group.CanLoginToMobileApp;
            check23.Checked = group.CanAccessLicenseServerEncryptionKeys;
            commissionSpin.Value = Convert.ToDecimal(group.MaxQueries);
            spinEdit4.Value = Convert.ToDecimal(group.MaxReports);
            spinEdit5.Value = Convert.ToDecimal(group.MaxExports);
            check1.Checked = group.AllowExport;

            if (group.MaxExpiryDate != DateTime.MinValue)
            {
                dateEdit.DateTime = group.MaxExpiryDate;
            }

            if (group.CustomerID == -1)
            {
                affiliateLookup.EditValue = StringTable.GetString2(637731);
            }
            else if (emailsData != null && emailsData.Tables.Count > 0)
            {
                DataRow row = emailsData.Tables[0].Rows.Find(group.CustomerID);
                if (row != null)
                {
                    object value = row[StringTable.GetString2(637722)];
                    if (value != null)
                    {
                        affiliateLookup.EditValue = Convert.ToString(value);
                    }
                }
            }

            SetControlsEnabled(true);
        }

        private QlmUserGroup GetSelectedUserGroup()
        {
            return (QlmUserGroup)affiliatesGridView.GetFocusedRow();
        }

        private QlmProduct GetSelectedProduct()
        {
            return (QlmProduct)productGrid.GetFocusedRow();
        }

        private QlmEmailTemplate GetSelectedEmailTemplate()
        {
            return (QlmEmailTemplate)emailTemplateGrid.GetFocusedRow();
        }

        private IsQuery GetSelectedQuery()
        {
            return (IsQuery)productGridView.GetFocusedRow();
        }

        private int LocateProductRow(string field, string value)
        {
            int rowHandle = int.MinValue;
            GridColumn column = productGrid.Columns[field];
            if (column != null)
            {
                rowHandle = productGrid.LocateByValue(rowHandle, column, value);
            }
            return rowHandle;
        }

        private int LocateEmailTemplateRow(string field, string value)
        {
            int rowHandle = int.MinValue;
            GridColumn column = emailTemplateGrid.Columns[field];
            if (column != null)
            {
                rowHandle = emailTemplateGrid.LocateByValue(rowHandle, column, value);
            }
            return rowHandle;
        }

        private int LocateUserGroupRow(string field, string value)
        {
            int rowHandle = int.MinValue;
            GridColumn column = affiliatesGridView.Columns[field];
            if (column != null)
            {
                rowHandle = affiliatesGridView.LocateByValue(rowHandle, column, value);
            }
            return rowHandle;
        }

        private void OnProductCheckChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            QlmProduct product = GetSelectedProduct();
            if (product != null)
            {
                product.Selected = checkEdit.Checked;
                QlmUserGroup group = GetSelectedUserGroup();
                if (group != null)
                {
                    group.Products = BuildProductsText();
                }
            }
        }

        private void OnEmailTemplateCheckChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            QlmEmailTemplate template = GetSelectedEmailTemplate();
            if (template != null)
            {
                template.Selected = checkEdit.Checked;
                QlmUserGroup group = GetSelectedUserGroup();
                if (group != null)
                {
                    group.EmailTemplates = BuildEmailTemplatesText();
                }
            }
        }

        private void OnQueryCheckChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit)sender;
            IsQuery query = GetSelectedQuery();
            if (query != null)
            {
                query.Selected = checkEdit.Checked;
                QlmUserGroup group = GetSelectedUserGroup();
                if (group != null)
                {
                    group.Searches = BuildQueriesText();
                }
            }
        }

        private void OnTotalPercentValidating(object sender, CancelEventArgs e)
        {
            if ((spinEdit9.Value + endSpin.Value) > spinEdit2.Value)
            {
                e.Cancel = true;
                errorProvider.SetError(spinEdit9, StringResources.AffiliateTotalExceedsLimit);
                return;
            }
            errorProvider.SetError(spinEdit1, "");
        }

        private void OnReserveValidating(object sender, CancelEventArgs e)
        {
            if (endSpin.Value > spinEdit2.Value)
            {
                e.Cancel = true;
                errorProvider.SetError(endSpin, StringResources.AffiliateReserveExceedsLimit);
                return;
            }
            errorProvider.SetError(spinEdit3, "");
        }

        private void ValidateCloseOnRequest(object sender, CancelEventArgs e)
        {
            if (!this.ValidateChildren())
            {
                e.Cancel = true;
            }
        }

        private void OnPlaceholderEvent(object sender, EventArgs e)
        {
        }

        private void ValidateCloseOnSave(object sender, CancelEventArgs e)
        {
            if (!this.ValidateChildren())
            {
                e.Cancel = true;
            }
        }

        private void ValidateCloseOnDelete(object sender, CancelEventArgs e)
        {
            if (!this.ValidateChildren())
            {
                e.Cancel = true;
            }
        }

        private void ValidateCloseOnExit(object sender, CancelEventArgs e)
        {
            if (!this.ValidateChildren())
            {
                e.Cancel = true;
            }
        }

        private void OnPlaceholderClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnPlaceholderClosed(object sender, CancelEventArgs e)
        {
        }

        private bool ValidateAllInputs()
        {
            bool isValid;
            if (((spinEdit9.Value + endSpin.Value) + priorityEdit.Value) > spinEdit2.Value)
            {
                isValid = false;
                errorProvider.SetError(spinEdit2, StringResources.AffiliateTotalExceedsLimit);
                return isValid;
            }
            isValid = true;
            errorProvider.SetError(spinEdit2, "");
            return isValid;
        }

        private void OnPaidCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.CanSetFeatures = check13.Checked;
            }
        }

        private void OnAgreedCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.CanSetProductProperties = check12.Checked;
            }
        }

        private void OnVerifiedCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.CanViewAnalytics = check20.Checked;
            }
        }

        private void OnSponsorCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.CanSeeAllOrganizations = check21.Checked;
            }
        }

        private void OnExpiryDateChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.MaxExpiryDate = dateEdit.DateTime;
            }
        }

        private void OnAffiliateLookupChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                try
                {
                    DataRowView rowView = (DataRowView)affiliateLookup.GetSelectedDataRow();
                    m_Affiliate.CustomerID = (int)rowView[StringTable.GetString2(636966)];
                }
                catch
                {
                }
            }
        }

        private void OnDueCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.CanLoginToMobileApp = check22.Checked;
            }
        }

        private void OnPrimaryCheckChanged(object sender, EventArgs e)
        {
            if (m_Affiliate != null)
            {
                m_Affiliate.CanAccessLicenseServerEncryptionKeys = check23.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Routes ribbon button clicks on the main form to the matching click handler of the manage-keys
 * child form. Every handler follows the same three steps: it calls ShowForm(manageKeysFrm, true),
 * then the child form's own handler with the same sender and arguments, then
 * UpdateBarItemVisibility(manageKeysFrm, false). The five selection and view handlers run without
 * any check. The ten license handlers first need the shared qlmWebUtils field to be non-null and
 * report ConnectionOk, and they return silently when it does not.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using QlmWeb;

namespace DrameTix
{
    public partial class QlmMainFrm : RibbonForm
    {
        /// <summary>
        /// Unlike the other handlers, this one takes plain EventArgs, so it can be attached to an
        /// event whose arguments are not ItemClickEventArgs.
        /// </summary>
        private void OnSelectAllClick(object sender, EventArgs e)
        {
            ShowForm(manageKeysFrm, true);
            // The as-cast yields null when e is some other EventArgs type, so in that case the
            // child handler receives null arguments.
            manageKeysFrm.barBtnSelectAll_ItemClick(sender, e as ItemClickEventArgs);
            // The busy state is switched on through ShowForm but off through UpdateBarItemVisibility.
            // Keep these two calls paired when changing either one.
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Takes ItemClickEventArgs directly, so no cast is needed here, unlike in the select-all
        /// handler.
        /// </summary>
        private void OnUnselectAllClick(object sender, ItemClickEventArgs e)
        {
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnUnselectAll_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// The filter and view handlers do not check the web connection, so they still reach the
        /// child form when qlmWebUtils is null or offline.
        /// </summary>
        private void OnAdvancedFilterClick(object sender, ItemClickEventArgs e)
        {
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnAdvancedFilter_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        private void OnSaveAsViewClick(object sender, ItemClickEventArgs e)
        {
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.statusBarButtonSaveAsView_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        private void OnDeleteViewClick(object sender, ItemClickEventArgs e)
        {
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.statusBarButtonDeleteView_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Activation is the first of the ten handlers that depend on the web connection.
        /// </summary>
        private void OnLicenseActivateClick(object sender, ItemClickEventArgs e)
        {
            // The && short-circuits, so ConnectionOk is never read when qlmWebUtils is null. If
            // the check fails, the handler returns before ShowForm, and neither the form nor the
            // bar items change.
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseActivate_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Same connection guard and call order as activation; only the child handler differs.
        /// </summary>
        private void OnLicenseCreateClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseCreate_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        private void OnLicenseEditClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseEdit_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Release follows the same guarded ShowForm, child handler, UpdateBarItemVisibility
        /// sequence.
        /// </summary>
        private void OnLicenseReleaseClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseRelease_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        private void OnRenewSubscriptionClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseRenewSubscription_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        private void OnCreateTrialKeyClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnCreateTrialKey_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Bulk edit is guarded like the single-license handlers.
        /// </summary>
        private void OnBulkEditClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnBulkEdit_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        private void OnLicenseDeleteClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseDelete_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Global search is also gated on the connection, unlike the local filter handlers above.
        /// </summary>
        private void OnGlobalSearchClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnGlobalSearch_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }

        /// <summary>
        /// Upgrade is the last guarded handler and has the same early return on a missing or failed
        /// connection.
        /// </summary>
        private void OnLicenseUpgradeClick(object sender, ItemClickEventArgs e)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                return;
            }
            ShowForm(manageKeysFrm, true);
            manageKeysFrm.barBtnLicenseUpgrade_ItemClick(sender, e);
            UpdateBarItemVisibility(manageKeysFrm, false);
        }
    }
}

/*
 * Nested helpers for the key-management form: sortable combo entries, a progress record, and a
 * bulk updater that updates license keys one by one on a BackgroundWorker. Before the worker
 * starts, ParentForm, License, worker and progressForm must be set, because the handlers read
 * them. OnDoWork runs the update loop and passes ProgressState objects through ReportProgress to
 * OnProgressChanged, which updates the progress form. OnCancelClicked asks the loop to stop.
 * OnWorkCompleted then closes the progress form and shows a message or the collected results,
 * sometimes rerunning the form's current search.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using QlmLicenseLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        /// <summary>
        /// Combo box entry that pairs display text with a Type; entries sort by their display text.
        /// </summary>
        internal class ComboItem : IComparable
        {
            public string DisplayName;
            public Type ItemType;

            public override string ToString()
            {
                return DisplayName;
            }
            /// <summary>
            /// Linear scan that returns the first item whose DisplayName matches exactly
            /// (case-sensitive), or null when none matches. Every item is cast to ComboItem, so any
            /// other object in the collection throws InvalidCastException.
            /// </summary>
            public static ManageKeysFrm.ComboItem FindByName(string itemName, DevExpress.XtraEditors.Controls.ComboBoxItemCollection items)
            {
                System.Collections.
                IEnumerator enumerator = items.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ManageKeysFrm.ComboItem item = (ManageKeysFrm.ComboItem)enumerator.Current;
                        if (item.DisplayName == itemName)
                            return item;
                    }
                }
                finally
                {
                    // Disposes the enumerator if it supports IDisposable, as a foreach loop would.
                    System.IDisposable disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                return null;
            }

            public int CompareTo(object other)
            {
                // Compares the string forms with the current culture's rules; a null other becomes
                // an empty string and sorts first.
                return Comparer.Default.Compare(Convert.ToString(this), Convert.ToString(other));
            }
        }
        /// <summary>
        /// Value-type counterpart of ComboItem, ordered by name in the same way.
        /// </summary>
        struct NamedItem : IComparable
        {
            public string name;
            public override string ToString()
            {
                return name;
            }
            public int CompareTo(object other)
            {
                return Comparer.Default.Compare(ToString(), Convert.ToString(other));
            }
        }

        internal class GridCellRef
        {
            public int Start = 0;
            public int End;
        }

        /// <summary>
        /// Payload passed from the worker thread to OnProgressChanged: the 1-based item number and
        /// the key being processed.
        /// </summary>
        internal class ProgressState
        {
            private int step;

            public int Step { get { return step; } set { step = value; } }

            private string message;

            public string Message { get { return message; } set { message = value; } }
        }
        internal sealed class BulkKeyUpdater
        {
            public ManageKeysFrm ParentForm;
            public QlmLicense License;
            public LicenseInfo licenseInfo;
            public BackgroundWorker worker;
            public QlmProgressFrm progressForm;

            /// <summary>
            /// Argument must be an object array ordered as id list, bulk form, license, results
            /// form.
            /// </summary>
            internal void OnDoWork(object workerSender, System.ComponentModel.DoWorkEventArgs workerE)
            {
                object[] args = (object[])workerE.Argument;
                System.Collections.Generic.List<int> ids = (System.Collections.Generic.List<int>)args[0];
                BulkUpdateFrm bulkForm = (BulkUpdateFrm)args[1];
                QlmLicense license = (QlmLicense)args[2];
                ResultsFrm results = (ResultsFrm)args[3];
                bool success = false;

                for (int index = 0; index < ids.Count; index++)
                {
                    // Cancellation is checked only before each id, so an update already in
                    // progress runs to completion.
                    if (worker.CancellationPending)
                    {
                        workerE.Cancel = true;
                        break;
                    }
                    try
                    {
                        int id = ids[index];
                        LicenseInfo info = ParentForm.InitLicenseInfo(license, ParentForm.activeView, id);
                        // Double division avoids integer truncation; with 4 ids, index 0 reports
                        // 25 and index 3 reports 100.
                        worker.ReportProgress((int)((double)(index + 1) / (double)ids.Count * 100), new ProgressState() { Step = index + 1, Message = info.ActivationKey });
                        bulkForm.ApplyLicense(info);
                        string code = bulkForm.LicenseInfo;
                        PelreBex.TelroNex.m_evtLog.WriteInformation(code, 220, StringTable.GetString2(501336));
                        // In this case a warning is recorded and the key is skipped; an empty code
                        // also skips the server update.
                        if (supportLib.Contains(info.SupportEmail) && !supportLib.Contains(bulkForm.NewEmail))
                            results.ResultDataMgr.AddItem(supportLib.MasterOnlyMessage(), QlmLicenseLib.ResultData.EItemType.Warning);
                        else if (!string.IsNullOrEmpty(code))
                        {
                            string response = string.Empty, body = string.Empty, xMlstr = string.Empty, extrainfo = string.Empty;
                            License.UpdateLicenseInfoEx(string.Empty, info.ActivationKey, code, ParentForm.ActivateOnline, body, out response);
                            // success holds only the outcome of the most recent update sent, so an
                            // earlier failure does not carry over.
                            bool failed = false; QlmServerUtils.QlmApp.ParseResults(response, string.Empty, false, out extrainfo, out xMlstr, ref failed); success = !failed;
                            if (response.Length > 0)
                                results.ResultDataMgr.AddItem(extrainfo, success ? QlmLicenseLib.ResultData.EItemType.Information : QlmLicenseLib.ResultData.EItemType.Warning);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception for one key becomes an Error item, and the loop continues
                        // with the next id.
                        string errMsg = string.Format(StringTable.GetString2(501292), licenseInfo.ActivationKey, ex.Message);
                        results.ResultDataMgr.AddItem(errMsg, QlmLicenseLib.ResultData.EItemType.Error);
                    }
                }
                // Packs the results form and the last success flag; OnWorkCompleted unpacks them
                // in this order.
                workerE.Result = new object[] { results, success };
            }
            internal void OnProgressChanged(object workerSender, System.ComponentModel.ProgressChangedEventArgs workerE)
            {
                ProgressState state = (ProgressState)workerE.UserState;
                progressForm.Progress(state.Step, state.Message);
            }
            /// <summary>
            /// CancelAsync only sets CancellationPending; the loop stops at its next check.
            /// </summary>
            internal void OnCancelClicked(object cancelSender, System.EventArgs cancelE) { worker.CancelAsync(); }
            internal void OnWorkCompleted(object workerSender, System.ComponentModel.RunWorkerCompletedEventArgs workerE)
        {
            progressForm.Done();
            progressForm.Dispose();
            // Cancelled and Error are checked before Result, because reading Result in those cases
            // throws.
            if (workerE.Cancelled)
            {
                XtraMessageBox.Show(ParentForm, StringTable.GetString2(501260), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (workerE.Error != null)
            {
                XtraMessageBox.Show(ParentForm, string.Concat(StringTable.GetString2(501731), workerE.Error.Message), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            object[] r = (object[])workerE.Result;
            ResultsFrm resultsForm = (ResultsFrm)r[0];
            bool success = (bool)r[1];

            string extrainfo=string.Empty, xMlstr = string.Empty;
            // Results are shown only when errors were recorded; after that, the search is
            // refreshed if the last update failed.
            if (resultsForm.ResultDataMgr.HasErrors)
            {
                resultsForm.ShowDialog(ParentForm);
                if (!success)
                {
                    ParentForm.SearchLicenseKeys(ParentForm.GetSearchField(), ParentForm.GetSearchValue(), ParentForm.ActivateOnline, ParentForm.ActivateOffline, ParentForm.SearchExactMatch, out xMlstr, out extrainfo);
                    ParentForm.ProcessSearchResults(xMlstr, extrainfo, ParentForm.ActivateOnline, false);
                }
            }
        }
        }
        /// <summary>
        /// The static field is shared by every form instance and stays null until it is assigned.
        /// </summary>
        private static class MailProcessorHolder
        {
            public static QlmUtils.MailProcessorDelegate Processor;
        }

    }
}

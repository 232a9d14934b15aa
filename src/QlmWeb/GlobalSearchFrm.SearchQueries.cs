/*
 * Builds SQL-style filter strings from the search form's checkboxes and text boxes, runs them
 * against the licence server in several queries, and merges every returned record into one list of
 * MiniLicenseInfo. GetDataFromLicenseKeys searches by the typed values. GetDataFromAnalytics
 * searches the analytics install tables, widened by records already held in the licenseInfos
 * field. GetDataFromLicenseKeysPass2 takes a list of records passed in and looks up licence data
 * matching their own values. Each builder resets and refills its own form field (nameFilter,
 * emailFilter or codeFilter), takes the BackgroundWorker to report progress and honour
 * cancellation, and the CheckedChanged handlers tie each text box's Enabled state to its checkbox.
 */
using QlmLicenseLib;
using System.Collections;
using System.ComponentModel;
namespace QlmWeb;

public partial class GlobalSearchFrm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Returns null when no ticked checkbox has non-empty text, so nothing is queried; otherwise it
    /// returns the records of the three queries in order. Any exception inside the try block is
    /// caught, and the records gathered up to that point are returned, so a failing query gives a
    /// partial or empty list instead of an error.
    /// </summary>
    private List<MiniLicenseInfo> GetDataFromLicenseKeys(BackgroundWorker worker, DoWorkEventArgs e)
    {
        List<MiniLicenseInfo> liAll = new();
        try
        {
            QlmLicense license = dataConnection.GetLicenseObject();

            // nameFilter is a form field, reset here so clauses from an earlier search are not
            // carried into this one; it still holds the last filter after the method returns.
            nameFilter = string.Empty;
            char[] keywords_delims = { ',', ';' };
            if (enableProductFilter.Checked && !string.IsNullOrEmpty(customerLookup.Text))
            {
                // Text is split on commas and semicolons with empty entries dropped but not
                // trimmed: "a;;b, c" gives "a", "b" and " c", and each becomes a value for the
                // named column.
                string[] values = customerLookup.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "Email", GetMatchType(ownerMatchCombo)));
            }

            if (enableCodeFilter.Checked && !string.IsNullOrEmpty(fullNameEdit.Text))
            {
                string[] values = fullNameEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "FullName", GetMatchType(nameMatchCombo)));
            }

            if (enableNameFilter.Checked && !string.IsNullOrEmpty(companyEdit.Text))
            {
                string[] values = companyEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                // The company text is applied twice, to the Company column and to
                // OrganizationName, both with the match type from companyMatchCombo.
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "Company", GetMatchType(companyMatchCombo)));
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "OrganizationName", GetMatchType(companyMatchCombo)));
            }

            if (addressCheck.Checked && !string.IsNullOrEmpty(addressEdit.Text))
            {
                string[] values = addressEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "IP_Address", GetMatchType(keywordMatchCombo2)));
            }

            if (emailCheck.Checked && !string.IsNullOrEmpty(activationKeyEdit.Text))
            {
                string[] values = activationKeyEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "ActivationKey", GetMatchType(keywordMatchCombo)));
            }

            if (companyCheck.Checked && !string.IsNullOrEmpty(companyEdit2.Text))
            {
                string[] values = companyEdit2.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "ComputerID", GetMatchType(tagMatchCombo)));
            }

            if (enableSerialFilter.Checked && !string.IsNullOrEmpty(computerNameEdit.Text))
            {
                string[] values = computerNameEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "ComputerName", GetMatchType(addressMatchCombo)));
            }

            if (urlCheck.Checked && !string.IsNullOrEmpty(commentEdit.Text))
            {
                string[] values = commentEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "Comment", GetMatchType(commentMatchCombo)));
            }

            if (noteCheck.Checked && !string.IsNullOrEmpty(noteEdit.Text))
            {
                string[] values = noteEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
                nameFilter = AppendFilter(nameFilter, BuildSearchFilter(values, "UserData1", GetMatchType(noteMatchCombo)));
            }
            // All clauses built above sit in one nameFilter, and that same filter is sent to all
            // three queries.
            if (!string.IsNullOrEmpty(nameFilter))
            {
                // Results are appended in query order: licence info, then licence history, then
                // the activation log; a null result adds nothing.
                List<MiniLicenseInfo>? licenseInfos = RetrieveLicenseKeysFromServer(worker, e, license, nameFilter, "qryLicenseInfo");
                if (licenseInfos != null)
                    liAll.AddRange(licenseInfos);

                CheckCancellation(worker, e);

                licenseInfos = RetrieveLicenseKeysFromServer(worker, e, license, nameFilter, "qryLicenseHistoryInfo");
                if (licenseInfos != null)
                    liAll.AddRange(licenseInfos);

                CheckCancellation(worker, e);

                licenseInfos = RetrieveActivationLogFromServer(worker, e, license, nameFilter, "qryActivationLog");
                if (licenseInfos != null)
                    liAll.AddRange(licenseInfos);

                CheckCancellation(worker, e);
            }
            else
            {
                // Null here marks "no criteria given", which a caller can tell apart from an empty
                // list meaning "criteria given, nothing found".
                return null;
            }
        }
        catch (Exception)
        {
        }
        return liAll;
    }

    /// <summary>
    /// For every record in liAnalytics, adds one clause per ticked checkbox, built from that
    /// record's own value and ignoring the text boxes; two records with two boxes ticked give four
    /// clauses. The combined codeFilter then drives the same three queries as
    /// GetDataFromLicenseKeys. An empty list leaves codeFilter empty and returns null. There is no
    /// try block here, so exceptions reach the caller.
    /// </summary>
    private List<MiniLicenseInfo> GetDataFromLicenseKeysPass2(BackgroundWorker worker, DoWorkEventArgs e, List<MiniLicenseInfo>? liAnalytics)
    {
        List<MiniLicenseInfo> liAll = new();
        QlmLicense license = dataConnection.GetLicenseObject();

        codeFilter = string.Empty;
        _ = new char[] { ',', ';' };

        // Values are not deduplicated across records, so two records sharing an email each add
        // their own Email clause.
        foreach (MiniLicenseInfo info in liAnalytics)
        {
            // Each checkbox maps to the same column and match combo it uses in the first pass.
            if (emailCheck.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.ActivationKey }, "ActivationKey", GetMatchType(keywordMatchCombo)));
            }
            if (enableProductFilter.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.Email }, "Email", GetMatchType(ownerMatchCombo)));
            }
            if (enableCodeFilter.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.FullName }, "FullName", GetMatchType(nameMatchCombo)));
            }
            if (enableNameFilter.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.Company }, "Company", GetMatchType(companyMatchCombo)));
            }
            if (addressCheck.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.IP_Address }, "IPAddress", GetMatchType(keywordMatchCombo2)));
            }

            if (companyCheck.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.ComputerID }, "ComputerID", GetMatchType(tagMatchCombo)));
            }

            if (enableSerialFilter.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.ComputerName }, "ComputerName", GetMatchType(addressMatchCombo)));
            }

            if (urlCheck.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.Comment }, "Comment", GetMatchType(commentMatchCombo)));
            }

            if (noteCheck.Checked)
            {
                codeFilter = AppendFilter(codeFilter, BuildSearchFilter(new[] { info.UserData }, "UserData1", GetMatchType(noteMatchCombo)));
            }
        }
        // codeFilter is empty when the list had no records or no checkbox was ticked.
        if (!string.IsNullOrEmpty(codeFilter))
        {
            List<MiniLicenseInfo>? licenseInfos = RetrieveLicenseKeysFromServer(worker, e, license, codeFilter, "qryLicenseInfo");
            if (licenseInfos != null)
                liAll.AddRange(licenseInfos);

            CheckCancellation(worker, e);

            licenseInfos = RetrieveLicenseKeysFromServer(worker, e, license, codeFilter, "qryLicenseHistoryInfo");
            if (licenseInfos != null)
                liAll.AddRange(licenseInfos);

            CheckCancellation(worker, e);

            licenseInfos = RetrieveActivationLogFromServer(worker, e, license, codeFilter, "qryActivationLog");
            if (licenseInfos != null)
                liAll.AddRange(licenseInfos);

            CheckCancellation(worker, e);
        }
        else
        {
            return null;
        }
        return liAll;
    }

    /// <summary>
    /// Builds emailFilter in two stages: first values taken from the licenseInfos field for the
    /// ticked activation key, computer ID and computer name boxes, then the install ID and the
    /// typed text. If any clause results, it queries qryAnalyticsInstalls and then
    /// qryAnalyticsInstallsHistory and returns their records. With no clause it returns an empty
    /// list, not null, and it returns null with e.Cancel set when a cancel is requested between
    /// steps.
    /// </summary>
    private List<MiniLicenseInfo> GetDataFromAnalytics(BackgroundWorker worker, DoWorkEventArgs e)
    {
        List<MiniLicenseInfo> liAll = new();
        QlmLicense license = dataConnection.GetLicenseObject();

        emailFilter = string.Empty;
        char[] keywords_delims = { ',', ';' };

        // One Hashtable is reused per field and cleared before each, so duplicates are dropped
        // only within a field: a value seen as both a computer ID and a computer name still gives
        // two clauses. Hashtable rejects null keys, so a null value in a ticked field raises
        // ArgumentNullException out of this method.
        Hashtable duplicates = new();
        if (emailCheck.Checked)
        {
            duplicates.Clear();
            // This reads the licenseInfos field, not a parameter, so it must already hold the
            // results of the licence search when this runs. Activation keys, computer IDs and
            // computer names found there widen the analytics search.
            foreach (MiniLicenseInfo info in licenseInfos)
            {
                if (!duplicates.Contains(info.ActivationKey))
                {
                    duplicates.Add(info.ActivationKey, info);
                    emailFilter = AppendFilter(emailFilter, BuildSearchFilter(new[] { info.ActivationKey }, "ActivationKey", GetMatchType(keywordMatchCombo)));
                }
            }
        }
        if (companyCheck.Checked)
        {
            duplicates.Clear();
            foreach (MiniLicenseInfo info in licenseInfos)
            {
                if (!duplicates.Contains(info.ComputerID))
                {
                    duplicates.Add(info.ComputerID, info);
                    emailFilter = AppendFilter(emailFilter, BuildSearchFilter(new[] { info.ComputerID }, "ComputerID", GetMatchType(tagMatchCombo)));
                }
            }
        }
        if (enableSerialFilter.Checked)
        {
            duplicates.Clear();
            foreach (MiniLicenseInfo info in licenseInfos)
            {
                if (!duplicates.Contains(info.ComputerName))
                {
                    duplicates.Add(info.ComputerName, info);
                    emailFilter = AppendFilter(emailFilter, BuildSearchFilter(new[] { info.ComputerName }, "ComputerName", GetMatchType(addressMatchCombo)));
                }
            }
        }
        if (installIdCheck.Checked)
        {
            string szInstallID = installIdEdit.Text;
            if (!string.IsNullOrEmpty(szInstallID))
            {
                // OR is added only when a clause already precedes, so the filter never begins with
                // OR.
                if (!string.IsNullOrEmpty(emailFilter))
                    emailFilter += " " + "OR" + " ";
                // The ID is trimmed and single quotes are doubled before it goes inside the quoted
                // literal: " O'Neil " becomes (InstallID='O''Neil'). This clause is joined
                // directly instead of through AppendFilter.
                emailFilter += string.Format(" (InstallID='{0}') ", szInstallID.Trim().Replace("'", "''"));
            }
        }
        // From here on IsBlankValue decides whether a text box counts, where
        // GetDataFromLicenseKeys uses string.IsNullOrEmpty.
        if (enableProductFilter.Checked && !IsBlankValue(customerLookup.Text))
        {
            string[] values = customerLookup.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "Email", GetMatchType(ownerMatchCombo)));
        }
        if (enableCodeFilter.Checked && !IsBlankValue(fullNameEdit.Text))
        {
            string[] values = fullNameEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "FullName", GetMatchType(nameMatchCombo)));
        }
        if (enableNameFilter.Checked && !IsBlankValue(companyEdit.Text))
        {
            string[] values = companyEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "Company", GetMatchType(companyMatchCombo)));
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "OrganizationName", GetMatchType(companyMatchCombo)));
        }
        if (addressCheck.Checked && !IsBlankValue(addressEdit.Text))
        {
            string[] values = addressEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "IPAddress", GetMatchType(keywordMatchCombo2)));
        }
        // Typed activation keys are added after those taken from licenseInfos and are not checked
        // against them.
        if (emailCheck.Checked && !IsBlankValue(activationKeyEdit.Text))
        {
            string[] values = activationKeyEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "ActivationKey", GetMatchType(keywordMatchCombo)));
        }

        if (companyCheck.Checked && !IsBlankValue(companyEdit2.Text))
        {
            string[] values = companyEdit2.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "ComputerID", GetMatchType(tagMatchCombo)));
        }

        if (enableSerialFilter.Checked && !IsBlankValue(computerNameEdit.Text))
        {
            string[] values = computerNameEdit.Text.Split(keywords_delims, StringSplitOptions.RemoveEmptyEntries);
            emailFilter = AppendFilter(emailFilter, BuildSearchFilter(values, "ComputerName", GetMatchType(addressMatchCombo)));
        }

        if (!string.IsNullOrEmpty(emailFilter))
        {
            string szXML = string.Empty;
            progressValue = 5;
            string szProgressMessage = "Retrieving Analytics records...";
            // progressValue is set to 5 before every step, so only the message changes; rounding
            // away from zero and the int cast turn it into the percentage ReportProgress takes.
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), szProgressMessage);
            // The dataset comes back as XML in szXML, which the loader below parses; the out value
            // is discarded.
            license.GetDataSetEx(string.Empty, "qryAnalyticsInstalls", emailFilter, ref szXML, out var _);

            // Cancelling between steps returns null, dropping any records already collected in
            // liAll.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            progressValue = 5;
            szProgressMessage = "Processing Analytics records...";
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), szProgressMessage);

            // Records are tagged SourceType.Analytics, and a null list from the loader adds
            // nothing.
            List<MiniLicenseInfo>? analyticsInfos = MiniLicenseInfo.LoadMiniLicenseInfoListFromDataset(worker, e, MiniLicenseInfo.SourceType.Analytics, szXML, out var _);
            if (analyticsInfos != null)
                liAll.AddRange(analyticsInfos);

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            progressValue = 5;
            szProgressMessage = "Retrieving Analytics History records...";
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), szProgressMessage);
            // The same szXML variable is passed by ref again; the history records are loaded from
            // what it holds after this call.
            license.GetDataSetEx(string.Empty, "qryAnalyticsInstallsHistory", emailFilter, ref szXML, out var _);

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return null;
            }

            progressValue = 5;
            szProgressMessage = "Processing Analytics History records...";
            worker.ReportProgress((int)Math.Round(progressValue, MidpointRounding.AwayFromZero), szProgressMessage);

            // History records also get SourceType.Analytics, so the source type does not tell the
            // two tables apart.
            List<MiniLicenseInfo>? licenses2 = MiniLicenseInfo.LoadMiniLicenseInfoListFromDataset(worker, e, MiniLicenseInfo.SourceType.Analytics, szXML, out var _);
            if (licenses2 != null)
                liAll.AddRange(licenses2);
        }
        return liAll;
    }

    /// <summary>
    /// Each handler lets its text box be edited only while its checkbox is ticked; the query
    /// builders test the checkbox, not the Enabled state.
    /// </summary>
    private void OnFullNameCheckedChanged(object sender, EventArgs e)
    {
        fullNameEdit.Enabled = enableCodeFilter.Checked;
    }

    private void OnCompanyCheckedChanged(object sender, EventArgs e)
    {
        companyEdit.Enabled = enableNameFilter.Checked;
    }

    private void OnIpAddressCheckedChanged(object sender, EventArgs e)
    {
        addressEdit.Enabled = addressCheck.Checked;
    }

    private void OnActivationKeyCheckedChanged(object sender, EventArgs e)
    {
        activationKeyEdit.Enabled = emailCheck.Checked;
    }

    private void OnInstallIdCheckedChanged(object sender, EventArgs e)
    {
        installIdEdit.Enabled = installIdCheck.Checked;
    }

    private void OnComputerIdCheckedChanged(object sender, EventArgs e)
    {
        companyEdit2.Enabled = companyCheck.Checked;
    }

    private void OnComputerNameCheckedChanged(object sender, EventArgs e)
    {
        computerNameEdit.Enabled = enableSerialFilter.Checked;
    }

    private void OnDoWork(object sender, DoWorkEventArgs e)
    {
        // A sender that is not a BackgroundWorker passes null on to RunSearchWork.
        BackgroundWorker? worker = sender as BackgroundWorker;
        // BackgroundWorker raises DoWork on a thread-pool thread, so RunSearchWork runs off the UI
        // thread.
        RunSearchWork(worker, e);
    }
}

/*
 * Fills the option form's combo boxes and lookup editors with their choices, and saves the edited
 * web service profile. Two methods read the shared profile manager: one lists the distinct hosts,
 * and the other filters the profiles by that host choice or by the current profile's customer
 * group. The Graph API image and signature algorithm lookups share one popup handler, which
 * rebuilds their columns each time they open. Most fill methods catch any exception and log it, so
 * a failure leaves that list partly filled while the form keeps working.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.XtraGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;
using PelreBex;
using Qlmsvc;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;


namespace QlmWeb
{
	public partial class OptionsWebServiceFrm : XtraForm
	{
        /// <summary>
        /// Fills licenseComboBox with the profiles that pass the current filters and shows the
        /// match count in itemCountLabel; any exception is logged rather than thrown.
        /// </summary>
        private void AddSelectedProfiles()
        {
            // Counts only the profiles actually added, so the label matches the combo contents.
            int iItemCount = 0;

            try
            {
                // Clear current collection.
                licenseComboBox.Properties.Items.Clear();

                foreach (WebServiceProfile profile in webUtils.WebServiceProfileManager.WebServiceProfiles)
                {
                    // When matching all, a profile that is not the main one is kept or dropped
                    // only by its customer group and skips the host filter below; main profiles
                    // still go on to the host filter.
                    if (matchAllCheck.Checked)
                    {
                        if (!profile.IsMain)
                        {
                            // String.Equals treats two null groups as equal, so profiles with no
                            // group match a current profile that also has none.
                            if (!String.Equals(profile.CustomerGroup, currentProfile.CustomerGroup))
                                continue;

                            licenseComboBox.Properties.Items.Add(profile);
                            iItemCount++;
                            continue;
                        }
                    }

                    // The empty first entry added by PopulateProfileNames gives an empty host,
                    // which turns host filtering off and lists every profile that reaches this
                    // point.
                    string sHost = hostNameCombo.Text;

                    if (!String.IsNullOrEmpty(sHost))
                    {
                        // The URL is lowercased but the host text is used as typed, and any
                        // substring match counts, so a host name that appears anywhere in the URL
                        // passes.
                        if (!profile.Url.ToLower().Contains(sHost))
                            continue;
                    }
                    licenseComboBox.Properties.Items.Add(profile);
                    iItemCount++;
                }

                // If an exception is thrown during the loop, this line is skipped and the label
                // keeps its previous count, while the combo keeps the profiles added so far.
                itemCountLabel.Text = string.Format(StringResources.ProfilesCount, iItemCount);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 110, "OptionsWebServiceFrm");
            }
        }

        /// <summary>Build the list of hosts used by the web service profiles.</summary>
        private void PopulateProfileNames()
        {
            // Keyed by host name so that several profiles on the same host produce one entry; the
            // profile value is stored but never read.
            Hashtable htHosts = new Hashtable();

            try
            {
                hostNameCombo.Properties.Items.Clear();
                // The leading empty item lets the user clear the host filter used by
                // AddSelectedProfiles.
                hostNameCombo.Properties.Items.Add("");

                // Build unique set of host names.
                foreach (WebServiceProfile profile in webUtils.WebServiceProfileManager.WebServiceProfiles)
                {
                    // new Uri throws on a relative or malformed URL; because items are added only
                    // after this loop, such a failure leaves just the empty entry in the combo.
                    string sHost = new Uri(profile.Url).Host;

                    if (!htHosts.ContainsKey(sHost))
                        htHosts.Add(sHost, profile);
                }

                // Add items.
                foreach (DictionaryEntry entry in htHosts)
                {
                    // Hashtable enumeration order is not defined, so hosts do not appear in
                    // insertion or alphabetical order.
                    hostNameCombo.Properties.Items.Add(entry.Key);
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 110, "OptionsWebServiceFrm");
            }
        }

        private void PopulateMicrosoftGraphApiImageHandlers()
        {
            try
            {
                // The repository may not have been created yet; the method then does nothing.
                if (this.imageHandlingLookupRepo != null)
                {
                    // Create data source.
                    BindingList<ImagesEmbeddingEnumWrapper> bindingList = new BindingList<ImagesEmbeddingEnumWrapper>();
                
                    // Only these two embedding modes are offered; the wrapper supplies the Val and
                    // Caption members bound below.
                    bindingList.Add(new ImagesEmbeddingEnumWrapper(ImagesEmbedding.InlineBase64));
                    bindingList.Add(new ImagesEmbeddingEnumWrapper(ImagesEmbedding.InlineContentId));

                    // Assign data source to the repository.
                    this.imageHandlingLookupRepo.DataSource = bindingList;
                    // Specify the field, whose values will be edited.
                    this.imageHandlingLookupRepo.ValueMember = "Val";
                    // Specify the field, whose values will be displayed within the in-place editor.
                    this.imageHandlingLookupRepo.DisplayMember = "Caption";
                    // Hide or show the header within the edit window.
                    this.imageHandlingLookupRepo.ShowHeader = false;

                    // Removing the handler before adding it keeps repeated calls from attaching it
                    // more than once.
                    this.imageHandlingLookupRepo.QueryPopUp -= new CancelEventHandler(OnLookUpQueryPopUp);
                    this.imageHandlingLookupRepo.QueryPopUp += new CancelEventHandler(OnLookUpQueryPopUp);
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 72, "OptionsFrm");
            }
        }

        private void PopulateSignatureAlgorithms()
        {
            try
            {
                if (this.signatureAlgorithmLookupRepo != null)
                {
                    // Create data source.
                    BindingList<SignatureAlgorithmEnumWrapper> bindingList = new BindingList<SignatureAlgorithmEnumWrapper>();

                    bindingList.Add(new SignatureAlgorithmEnumWrapper(IsRSACrypt.ESignatureAlgorithm.Sha1));
                    bindingList.Add(new SignatureAlgorithmEnumWrapper(IsRSACrypt.ESignatureAlgorithm.Sha256));

                    // Assign data source to the repository.
                    this.signatureAlgorithmLookupRepo.DataSource = bindingList;
                    // Specify the field, whose values will be displayed within the in-place editor.
                    this.signatureAlgorithmLookupRepo.DisplayMember = "Caption";
                    // Specify the field, whose values will be edited.
                    this.signatureAlgorithmLookupRepo.ValueMember = "Val";
                    // Hide or show the header within the edit window.
                    this.signatureAlgorithmLookupRepo.ShowHeader = false;

                    // Shares OnLookUpQueryPopUp with the image handling lookup, so both popups get
                    // the same column treatment.
                    this.signatureAlgorithmLookupRepo.QueryPopUp -= new CancelEventHandler(OnLookUpQueryPopUp);
                    this.signatureAlgorithmLookupRepo.QueryPopUp += new CancelEventHandler(OnLookUpQueryPopUp);
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 72, "OptionsFrm");
            }
        }


        private void OnLookUpQueryPopUp(object sender, CancelEventArgs e)
        {
            // The sender is taken to be the LookUpEdit that is about to open its popup.
            LookUpEdit edit = (sender as LookUpEdit);

            // Columns are regenerated from the bound wrapper type on every popup, so the
            // FriendlyName column has to be hidden again each time.
            edit.Properties.PopulateColumns();
            edit.Properties.Columns["FriendlyName"].Visible = false;
        }

        private void PopulateSiteThemes()
        {
            try
            {
                if (this.themeComboRepo != null)
                {
                    // Items are the enum names as strings, so the editor's value is a string and
                    // must be parsed back to the theme enum.
                    themeComboRepo.Items.Add(customerSiteThemes.white.ToString());
                    themeComboRepo.Items.Add(customerSiteThemes.purple.ToString());
                    themeComboRepo.Items.Add(customerSiteThemes.blue.ToString());
                    themeComboRepo.Items.Add(customerSiteThemes.green.ToString());
                    themeComboRepo.Items.Add(customerSiteThemes.grey.ToString());
                    themeComboRepo.Items.Add(customerSiteThemes.maroon.ToString());

                    // Hiding the text editor makes the combo pick-only, so only the listed names
                    // can be entered.
                    themeComboRepo.TextEditStyle = TextEditStyles.HideTextEditor;
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 71, "OptionsFrm");
            }
        }

        private void PopulateEmailProviders()
        {
            try
            {
                if (this.emailProviderComboRepo != null)
                {
                    // As with the themes, the provider is stored as its enum name; the user cannot
                    // type a value of their own.
                    this.emailProviderComboRepo.Items.Add(EmailAccountProvider.GmailApi.ToString());
                    this.emailProviderComboRepo.Items.Add(EmailAccountProvider.MicrosoftGraphApi.ToString());
                    this.emailProviderComboRepo.Items.Add(EmailAccountProvider.Smtp.ToString());

                    this.emailProviderComboRepo.TextEditStyle = TextEditStyles.HideTextEditor;
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 71, "OptionsFrm");
            }
        }

        private void PopulateAddressList()
        {
            // Unlike the other fill methods this one has no try block, so a missing repository or
            // a failing string lookup reaches the caller.
            this.addressComboRepo.TextEditStyle = TextEditStyles.HideTextEditor;

            // The form's Tag carries the address list as one delimited string; a null Tag leaves
            // the list empty.
            if (this.Tag != null)
            {
                string sAddresses = this.Tag.ToString();

                if (!String.IsNullOrEmpty(sAddresses))
                {
                    // StringSplitOptions.None keeps empty pieces, so two separators in a row or a
                    // trailing separator add an empty, or after Trim blank, item.
                    string[] addresses = sAddresses.Split(new[] { StringTable.GetString2(584751) }, StringSplitOptions.None);

                    foreach (string sAddress in addresses)
                    {
                        this.addressComboRepo.Items.Add(sAddress.Trim());
                    }
                }
            }
        }

        private void PopulateLoggingLevels()
        {
            try
            {
                // Clear current logging options.
                clientsModeCombo.Properties.Items.Clear();

                // The enum values themselves are added, not their names, so the combo's EditValue
                // is an ELoggingLevel; the list runs from the least to the most detailed level.
                clientsModeCombo.Properties.Items.Add(QlmServerUtils.WebServiceProfile.ELoggingLevel.None);
                clientsModeCombo.Properties.Items.Add(QlmServerUtils.WebServiceProfile.ELoggingLevel.Error);
                clientsModeCombo.Properties.Items.Add(QlmServerUtils.WebServiceProfile.ELoggingLevel.Warning);
                clientsModeCombo.Properties.Items.Add(QlmServerUtils.WebServiceProfile.ELoggingLevel.Informational);
                clientsModeCombo.Properties.Items.Add(QlmServerUtils.WebServiceProfile.ELoggingLevel.Verbose);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 70, "OptionsWebServiceFrm");
            }
        }

        private void PopulateRepairOptions()
        {
            try
            {
                // Clear current repair options.
                repairOptionsCombo.Properties.Items.Clear();

                repairOptionsCombo.Properties.Items.Add(ERepairOptions.SimulateRepair);
                repairOptionsCombo.Properties.Items.Add(ERepairOptions.NoRepair);
                repairOptionsCombo.Properties.Items.Add(ERepairOptions.Repair);

                // NoRepair is preselected, so the form starts on the option that changes nothing.
                repairOptionsCombo.EditValue = ERepairOptions.NoRepair;
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 70, "OptionsWebServiceFrm");
            }
        }

        /// <summary>Build current time zone option list.</summary>
        private void PopulateTimeZones()
        {
            try
            {
                // Get current list of time zones.
                System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> options = TimeZoneInfo.GetSystemTimeZones();

                // The system time zone collection is bound directly; only DisplayMember is set, so
                // the displayed text comes from each TimeZoneInfo's DisplayName.
                authLookupRepo.DataSource = options;
                authLookupRepo.DisplayMember = "DisplayName";
                authLookupRepo.PopulateColumns();

                foreach (LookUpColumnInfo info in this.authLookupRepo.Columns)
                {
                    // PopulateColumns makes one column per property; this leaves only the column
                    // captioned "Display Name" visible, so it relies on the caption generated for
                    // DisplayName.
                    info.Visible = info.Caption.Equals("Display Name");
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 71, "OptionsWebServiceFrm");
            }
        }

        private bool SaveProfile()
        {
            // Profiles are saved whenever the settingsChanged flag is set, even if the wizard was cancelled;
            // the wizard's result is still returned to the caller.
            bool bDialogResult = ValidateForm() && ApplyFormToProfile(currentProfile);

            // The save does not depend on the validation result, so changes flagged earlier are
            // written even when this call returns false.
            if (settingsChanged)
                webUtils.WebServiceProfileManager.Save();
            
            return bDialogResult;
        }
    }
}

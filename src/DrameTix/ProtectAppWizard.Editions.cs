/*
 * Restores the wizard's saved settings from an XML file and shapes the form around the editions
 * that the running license grants. LoadWizardSettings reads attributes into wizardControl2 and
 * into the form's fields (wizardPage, selectedEdition, settingsFile, selectedApp,
 * showAllProducts). ApplyEditionLayout ORs license-derived flags into codeGenEdition and then uses
 * IsEditionIncluded on that shared value to pick one of three layouts. OnWizardShown fills the
 * code-generation target list before it makes wizardControl2 visible. The closing and activation
 * handlers adjust a label or repaint the form.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DrameTix.Properties;
using PelreBex;
using QLM.Internal;
using QlmLicenseLib;
using static QlmServerUtils.QlmProductMgr;
using static QlmUIUtils.CodeGenerator;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;


namespace DrameTix
{
    
    public partial class ProtectAppWizard
      : DevExpress.XtraEditors.XtraForm
    {
        //--------------------------------------------------------------------------------------
        //  Methods
        //------------------------


        private bool LoadWizardSettings(string filename) 
        {
            // bRes turns true whenever no exception escapes, so a null document or a missing item
            // node still returns true with nothing loaded.
            bool bRes = false;
            try {
                XmlDocument doc = Utils.LoadXmlDocument(filename);
                if(doc!=null) {
                    XmlNode itemNode = Utils.GetXmlNode( Utils.GetXmlDocRoot(doc) , 1);
                    if(itemNode!=null) {
                        // These writes change only the loaded XmlDocument object; nothing in this
                        // method saves it back to the file.
                        Utils.SetXmlNodeAttrib(itemNode, StringTable.GetString2(56250), true);
                        Utils.SetXmlNodeAttrib(itemNode, StringTable.GetString2(60468), 5);
                        Utils.SetXmlNodeAttrib(itemNode, StringTable.GetString2(60501), string.Empty);

                        // Macros are expanded against the directory of the running executable.
                        wizardControl2.QlmCustomerSiteUrl = Utils.ExpandMacros(this.GetXmlNodeAttrib(doc, StringTable.GetString2(60433), string.Empty),
                                                                      Path.GetDirectoryName(Application.ExecutablePath));
                        // An absent attribute yields page 1 and edition 0.
                        wizardPage = this.GetXmlNodeAttrib(doc, StringTable.GetString2(60918), 1);
                        selectedEdition = this.GetXmlNodeAttrib(doc, StringTable.GetString2(60484), 0);

                        string productGuid = Utils.ExpandMacros(this.GetXmlNodeAttrib(doc, StringTable.GetString2(53630), string.Empty),
                                                                Path.GetDirectoryName(Application.ExecutablePath));
                        // new Guid(...).ToString() rewrites any accepted GUID form, such as a
                        // braced upper-case one, into lower-case hyphenated form. A malformed
                        // value throws FormatException, which is swallowed, so QlmGUID keeps its
                        // previous value.
                        if(!string.IsNullOrEmpty(productGuid)) {
                            try {
                                wizardControl2.QlmGUID = new Guid(productGuid).ToString();
                            } catch {}
                        }

                        wizardControl2.QlmWebServiceUrl = Utils.ExpandMacros(this.GetXmlNodeAttrib(doc, StringTable.GetString2(60902), string.Empty),
                                                                          Path.GetDirectoryName(Application.ExecutablePath));
                        // The fallback attribute is used only when the first one is empty after
                        // expansion, and it is taken without macro expansion.
                        if(string.IsNullOrEmpty(wizardControl2.QlmWebServiceUrl))
                        {
                            wizardControl2.QlmWebServiceUrl = this.GetXmlNodeAttrib(doc, StringTable.GetString2(60893), string.Empty);
                        }

                        wizardControl2.QlmProductName = this.GetXmlNodeAttrib(doc, StringTable.GetString2(60874), string.Empty);
                        settingsFile = Utils.ExpandMacros(this.GetXmlNodeAttrib(doc, StringTable.GetString2(60689), string.Empty),
                                                                         Path.GetDirectoryName(Application.ExecutablePath));
                        selectedApp = this.GetXmlNodeAttrib(doc, StringTable.GetString2(60859), string.Empty);

                        string attrValue = this.GetXmlNodeAttrib(doc, StringTable.GetString2(60706), string.Empty);
                        if(!string.IsNullOrEmpty(attrValue)) {
                            // Enum.Parse is case-sensitive and throws ArgumentException on an
                            // unknown name. That exception reaches the outer catch, so the method
                            // shows an error and returns false, while the properties already
                            // assigned above stay set.
                            wizardControl2.QlmLicenseBinding = (ELicenseBinding)Enum.Parse(typeof(ELicenseBinding), attrValue);
                        }
                        attrValue = this.GetXmlNodeAttrib(doc, StringTable.GetString2(57993), string.Empty);
                        if(!string.IsNullOrEmpty(attrValue)) {
                            wizardControl2.QlmStoreKeysLocation = (EStoreKeysTo)Enum.Parse(typeof(EStoreKeysTo), attrValue);
                        }

                        wizardControl2.QlmOverrideKeyStoreRegistry = this.GetXmlNodeAttrib(doc, StringTable.GetString2(58315), string.Empty);
                        attrValue = this.GetXmlNodeAttrib(doc, StringTable.GetString2(58295), string.Empty);
                        if(!string.IsNullOrEmpty(attrValue)) {
                            wizardControl2.QlmStoreKeysOptions = (EStoreKeysOptions)Enum.Parse(typeof(EStoreKeysOptions), attrValue);
                        }

                        // These boolean settings default to true when their attribute is missing.
                        wizardControl2.QlmAllowOfflineActivationOfTrialLicense = this.GetXmlNodeAttrib(doc, StringTable.GetString2(58267), true);
                        wizardControl2.QlmShowOfflineActivationPage = this.GetXmlNodeAttrib(doc, StringTable.GetString2(63545), true);
                        wizardControl2.QlmTryButtonCaption = this.GetXmlNodeAttrib(doc, StringTable.GetString2(63584), string.Empty);
                        wizardControl2.QlmShowOfflineActivationKey = this.GetXmlNodeAttrib(doc, StringTable.GetString2(63510), true);
                        showAllProducts = this.GetXmlNodeAttrib(doc, StringTable.GetString2(2294), true);
                    }
                }
                bRes = true;
            } catch(Exception e) {
                // The error text combines the file name with the exception's message.
                string errMsg = string.Format(StringTable.GetString2(2240),
                                              filename,
                                              Utils.BuildExceptionMessage(e)                                            
                                              );
                XtraMessageBox.Show(this, errMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRes;
        }

        /// <summary>
        /// Express is matched only by exact equality; every other value counts as included when the
        /// two flag sets share any bit. Example: with edition2Include = Pro|Docs, edition Docs
        /// gives a non-zero AND and returns true.
        /// </summary>
        private bool IsEditionIncluded(QlmEdition edition, QlmEdition edition2Include) {
            return (edition2Include==QlmEdition.Express) ? 
                                (edition==edition2Include) : ((int)edition & (int)edition2Include)>0;
        }

        private void ConfigureBrowseButton() {
            // The field's text starts masked; TogglePasswordChar is attached to its first button.
            webUrlRefreshBtnEdit.PasswordChar = '*';
            webUrlRefreshBtnEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            webUrlRefreshBtnEdit.Buttons[0].ImageOptions.Images = imageCollection;
            webUrlRefreshBtnEdit.Buttons[0].ImageOptions.ImageIndex = 0;
            webUrlRefreshBtnEdit.ButtonClick += new ButtonPressedEventHandler(TogglePasswordChar);
        }

        private void ApplyEditionLayout(object sender, System.EventArgs e) {
            try {
                // Button states are refreshed before anything else, so they are set even in design
                // mode or when a later step throws.
                this.ConfigureWizardButtons();
                AcceptCheck.Enabled = false;
                groupControl2.Text = StringTable.GetString2(1994);
                label11.Text = StringTable.GetString2(987);
                // In the designer it returns before any license query, leaving only the static
                // texts set.
                if(this.DesignMode) {
                    return;
                }

                LicenseCheck licChk = QlmServerUtils.QlmApp.LicenseCheck;
                string realProductName = string.Empty;
                // Flags are added only when the real product name can be read; otherwise
                // codeGenEdition keeps whatever value it already held.
                if(IsQlmMgrUtils.RtGetRealProductName(licChk, ref realProductName)) {
                    // codeGenEdition is only ORed into here and never cleared, so running this handler again
                    // can add editions but never removes one.
                    if(IsQlmMgrUtils.RtDrameTix(licChk, LicenseProperties.Edition.QuickLicenseMgrStd)) 
                    {
                        codeGenEdition |= QlmEdition.Pro;
                    }
                    if(IsQlmMgrUtils.RtDrameTix(licChk, LicenseProperties.Edition.QuickLicenseMgrEtp)) 
                    {
                        codeGenEdition |= QlmEdition.Enterprise;
                    }
                    if(IsQlmMgrUtils.RtDrameTix(licChk, LicenseProperties.Edition.QuickLicenseMgrDocs)) 
                    {
                        codeGenEdition |= QlmEdition.Docs;
                    }
                    if(IsQlmMgrUtils.RtDrameTix(licChk, LicenseProperties.Edition.QuickLicenseMgrSDK)) 
                    {
                        codeGenEdition |= QlmEdition.Sdk;
                    }
                }

                // Docs outranks Enterprise: with codeGenEdition = Enterprise|Docs this branch
                // runs. It hides items 4 to 6 and all three splitters, shows item 7, and checks
                // checkEdit7.
                if(IsEditionIncluded(QlmEdition.Docs, codeGenEdition)) {
                    layoutControlItem4.Visibility = LayoutVisibility.Never;
                    layoutControlItem5.Visibility = LayoutVisibility.Never;
                    layoutControlItem6.Visibility = LayoutVisibility.Never;
                    layoutControlItem7.Visibility = LayoutVisibility.Always;
                    splitterItem3.Visibility = LayoutVisibility.Never;
                    splitterItem4.Visibility = LayoutVisibility.Never;
                    splitterItem5.Visibility = LayoutVisibility.Never;
                    checkEdit7.Checked = true;
                } else if(IsEditionIncluded(QlmEdition.Enterprise, codeGenEdition)) {
                    layoutControlItem6.Visibility = layoutControlItem7.Visibility = LayoutVisibility.Always;
                    splitterItem3.Visibility = LayoutVisibility.Always;
                    splitterItem4.Visibility = LayoutVisibility.Always;
                    splitterItem5.Visibility = LayoutVisibility.Always;
                } else {
                    layoutControlItem4.Visibility = LayoutVisibility.Always;
                    layoutControlItem6.Visibility = layoutControlItem7.Visibility = LayoutVisibility.Never;
                    splitterItem3.Visibility = LayoutVisibility.Never;
                    splitterItem4.Visibility = LayoutVisibility.Always;
                    splitterItem5.Visibility = LayoutVisibility.Never;
                }

                // The output group is disabled only when the edition is exactly Express.
                groupControlCodeGenOutput.Enabled = (codeGenEdition != QlmEdition.Express);

                // The controls are stacked downward from the hyperlink label. If its bottom is at
                // 100, ProxyLink goes to 115; ProxyLabel then sits 15 below ProxyLink's bottom,
                // and the banner sits 5 below ProxyLabel's bottom, indented 50 from its left edge.
                ProxyLink.Top = hyperlinkLabelControl5.Bottom + 15;
                ProxyLabel.Top = ProxyLink.Bottom + 15;
                BannerPicture.Top = ProxyLabel.Bottom + 5;
                BannerPicture.Left = ProxyLabel.Left + 50;

                // Subscribing to this static event makes ImportProductDefinitions run whenever the
                // product manager raises OnProductsUpdated.
                QlmServerUtils.QlmProductMgr.OnProductsUpdated += new ProductsUpdatedEventHandler(ImportProductDefinitions);
                dataPathTbox.Text = DrameTix.Properties.Settings.Default.protectedAppWizardTargetFolder;

                this.ConfigureBrowseButton();
                // The combo's enabled state copies mdev.Checked as it is at this moment.
                cbCodeGenTargetUpdateLang.Enabled = mdev.Checked;
            } catch (System.Exception excep4) {
                XtraMessageBox.Show(this, Utils.BuildExceptionMessage(excep4), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } // catch
        }

        private void SelectCodeGenTarget() {
            // Eleven targets are listed, and they appear in the combo in this order.
            CodeGenTarget[] targets = new CodeGenTarget[] {
                CodeGenTarget.Android_Java,
                CodeGenTarget.iOS_ObjectiveC,
                CodeGenTarget.Java,
                CodeGenTarget.Javascript,
                CodeGenTarget.Juce,
                CodeGenTarget.Linux_Cpp,
                CodeGenTarget.OSX_ObjectiveC,
                CodeGenTarget.OSX_Swift,
                CodeGenTarget.Php,
                CodeGenTarget.Python,
                CodeGenTarget.Qt_CrossPlatform
            };
            foreach(CodeGenTarget target in targets) {
                ProtectAppWizard.CodeGenData data = new ProtectAppWizard.CodeGenData(target);
                // Each target is wrapped in CodeGenData and appended without clearing the list, so
                // every call adds another full set of eleven entries.
                targetDotNetFrameworkVersion.Properties.Items.Add(data);
            }
        }

        private void ConfigureWizardButtons() {
            // Back, Next and Finish are refreshed in that order.
            this.UpdateBackButton();
            this.UpdateNextButton();
            this.UpdateFinishButton();
        }

        private void OnWizardShown(object sender, System.EventArgs e) {
            // The target list is filled before wizardControl2 is shown, so the wizard never
            // appears with an empty list.
            if(!this.DesignMode) {
                this.SelectCodeGenTarget();
                wizardControl2.Visible = true;
            }
        }

        private void OnWizardClosing(object sender, System.ComponentModel.CancelEventArgs e) {
            // The null check avoids a NullReferenceException if the label no longer exists when
            // the form closes.
            if (null!=folderNameLabel) {
                folderNameLabel.Text = StringTable.GetString2(8185);
            }
        }

        private void OnWizardActivated(object sender, System.EventArgs e) {
            // The flag is not cleared here, so the form repaints on every activation while the
            // data store still reports a reset.
            if(webUtils != null && QlmWeb.DataStore.Instance.SettingsWereReset) {
                this.Refresh();
            }
        }
    }
}

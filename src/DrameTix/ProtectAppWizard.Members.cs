using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmControls.v10;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;

namespace DrameTix
{
    public partial class ProtectAppWizard
    {
        // Wizard settings the preview control has no property for (LoadWizardSettings reads them,
        // GenerateProtectedApp passes the settings file on to the wrapping tool).
        private int wizardPage = 1;
        private int selectedEdition;
        private string settingsFile = string.Empty;
        private string selectedApp = string.Empty;
        private bool showAllProducts = true;

        private SimpleButton generateButton;

        /// <summary>Back is offered on every page after the welcome page.</summary>
        private void UpdateBackButton()
        {
            wizardControl.SelectedPage.AllowBack = wizardControl.SelectedPage != WelcomePage;
        }

        /// <summary>Next on the configuration page follows the same file check as its edits (ValidateInputs).</summary>
        private void UpdateNextButton()
        {
            ConfigPage.AllowNext = ValidateInputs();
        }

        private void OnOutputFolderChanged(object sender, EventArgs e)
        {
            UpdateFinishButton();
        }

        /// <summary>The code can be written once an output folder is chosen.</summary>
        private void UpdateFinishButton()
        {
            if (generateButton != null)
            {
                generateButton.Enabled = !string.IsNullOrEmpty(dataPathTbox.Text);
            }
        }

        /// <summary>The target language chosen on the code-generation page (the .NET/VB6/VC list, else the other platforms).</summary>
        private CodeGenData GetSelectedCodeGenData()
        {
            return (cbCodeGenTargetLang.SelectedItem as CodeGenData) ?? (targetDotNetFrameworkVersion.SelectedItem as CodeGenData);
        }

        private CodeGenerator.CodeGenTarget GetTargetLanguage()
        {
            CodeGenData data = GetSelectedCodeGenData();
            return data != null ? data.cgTarget : CodeGenerator.CodeGenTarget.Other;
        }

        /// <summary>
        /// Fills the wizard's lists when it loads: the code-generation targets (AddCodeGenTargets) in the
        /// language combo, the server profiles and the products.
        /// </summary>
        private void LoadWizardLists(object sender, EventArgs e)
        {
            if (reffStringsToCheck.Count == 0)
            {
                AddCodeGenTargets();
            }
            cbCodeGenTargetLang.Properties.Items.Clear();
            foreach (CodeGenData data in reffStringsToCheck)
            {
                cbCodeGenTargetLang.Properties.Items.Add(data);
            }
            if (cbCodeGenTargetLang.Properties.Items.Count > 0)
            {
                cbCodeGenTargetLang.SelectedIndex = 0;
            }
            PopulateWebServiceProfiles();
            PopulateProducts();
            UpdateFinishButton();
        }

        /// <summary>
        /// The wizard's generate command: writes the licensing code of the chosen language for the chosen
        /// product into the output folder (see WriteCodeFiles) and reports the result.
        /// </summary>
        private void GenerateLicensingCode()
        {
            string errorMessage = string.Empty;
            List<string> savedFiles = new List<string>();
            if (WriteCodeFiles(dataPathTbox.Text, savedFiles, ref errorMessage))
            {
                DrameTix.Properties.Settings.Default.protectedAppWizardTargetFolder = dataPathTbox.Text;
                XtraMessageBox.Show(this, string.Join(Environment.NewLine, savedFiles), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Generates the code of the chosen target through CodeGenerator (templates under the wizard's
        /// template folder, the product, the server profile, and the licence settings of the preview
        /// control), writes it under the template's file name into the output folder, then copies the
        /// target's required files there (CopyRequiredFile asks before overwriting). Each written path is
        /// added to savedFiles.
        /// </summary>
        private bool WriteCodeFiles(string outputFolder, List<string> savedFiles, ref string errorMessage)
        {
            try
            {
                CodeGenData data = GetSelectedCodeGenData();
                prod = productCombo.SelectedItem as QlmProduct;
                if (data == null || prod == null || string.IsNullOrEmpty(outputFolder))
                {
                    errorMessage = DrameTix.Properties.Resources.CodeGenDescription;
                    return false;
                }
                target = data.cgTarget;
                DotNetSettings = data.dotNetSettings ?? new CodeGenerator.DotNetSettings();
                WebServiceProfile profile = profileCombo.SelectedItem as WebServiceProfile;
                QlmLicense license = wizardControl2.QlmLicenseObject ?? new QlmLicense();

                string filename = null;
                string code = new CodeGenerator(zipSourceDirectory).GenerateCode(target, DotNetSettings, prod, profile, license,
                    wizardControl2.QlmEvaluationLicenseKey, wizardControl2.QlmValidateLicenseOnServer, codeGenEdition, ref filename);
                if (string.IsNullOrEmpty(filename))
                {
                    errorMessage = DrameTix.Properties.Resources.CodeGenDescription;
                    return false;
                }
                Directory.CreateDirectory(outputFolder);
                string codeFile = Path.Combine(outputFolder, filename);
                File.WriteAllText(codeFile, code);
                savedFiles.Add(codeFile);

                AddRequiredFilesForTarget(target, zipSourceDirectory);
                foreach (RequiredFile requiredFile in requiredFiles)
                {
                    CopyRequiredFile(outputFolder, requiredFile, savedFiles);
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = Utils.BuildExceptionMessage(ex);
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 65, TypeLabel);
                return false;
            }
        }

        /// <summary>The code files of a saved settings file go beside it.</summary>
        private bool writeHTMLCodeFiles(string settingsXml, bool askOverwrite, ref string errorMessage)
        {
            return WriteCodeFiles(Path.GetDirectoryName(settingsXml), new List<string>(), ref errorMessage);
        }

        /// <summary>Deletes the wizard's temporary file, if one was made.</summary>
        private void removeTempFilesFromUI()
        {
            try
            {
                if (!string.IsNullOrEmpty(tempFilePath) && File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 70, TypeLabel);
            }
            tempFilePath = string.Empty;
        }

        /// <summary>A settings file that exists but is not a readable XML document.</summary>
        private bool isUnsupportedSettingsFile(string filename)
        {
            try
            {
                return File.Exists(filename) && Utils.LoadXmlDocument(filename) == null;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// The licence settings of the protected application as the preview control holds them (the
        /// console's own licence is not touched here).
        /// </summary>
        private static class QlmWizardDashboardFunctions
        {
            /// <summary>Floating licences are an Enterprise option: their page shows only with it.</summary>
            public static void SetDefaultTabsForLicenseSettings(QlmWizardControl wc, bool enterprise)
            {
                wc.QlmShowFloatingLicensePage = enterprise;
            }

            /// <summary>Saves the settings; with a product chosen they carry its RSA public key (the key its signature is checked with).</summary>
            public static bool WriteMainSettingsFile(QlmWizardControl wc, string settingsFile, string productPublicKey, ref string errorMessage)
            {
                if (!string.IsNullOrEmpty(productPublicKey))
                {
                    wc.QlmRSAPublicKey = productPublicKey;
                }
                return wc.SaveSettings(settingsFile, wc.QlmFeaturesDefinition, ref errorMessage);
            }

            public static void LoadSettingsIntoProtectAppWizard(QlmWizardControl wc, string filename)
            {
                wc.LoadSettings(filename);
            }

            public static void RefreshLicenseUI(ProtectAppWizard wizard)
            {
                wizard.RefreshPropertyGrid();
            }

            public static void SetHttpActivationUrl(QlmWizardControl wc, string url) { wc.QlmWebServiceUrl = url; }
            public static void SetInstantActivationUrl(QlmWizardControl wc, string url) { wc.QlmLicenseServerUrl = url; }
            public static void SetEnableSaveLicenseToRegistry(QlmWizardControl wc, bool enable) { wc.QlmStoreKeysLocation = enable ? EStoreKeysTo.ERegistry : EStoreKeysTo.EFile; }
            /// <summary>Moving a licence to new hardware is a deactivation followed by an activation.</summary>
            public static void SetEnableHardwareSwapping(QlmWizardControl wc, bool enable) { wc.QlmShowDeactivate = enable; }
            /// <summary>Without node locking a key is not bound to the computer.</summary>
            public static void SetEnableNodeLocking(QlmWizardControl wc, bool enable) { if (!enable) wc.QlmLicenseBinding = ELicenseBinding.Generic; }
            public static void SetEnableFloatingLicenses(QlmWizardControl wc, bool enable) { wc.QlmShowFloatingLicensePage = enable; }
            public static void SetDataProtectionStorage(QlmWizardControl wc, string folder) { wc.QlmStoreKeysCommonDataFolder = folder; }
            public static void SetWebServiceKey(QlmWizardControl wc, string key) { wc.QlmCommunicationEncryptionKey = key; }
            public static void SetProductEdition(QlmWizardControl wc, int major) { wc.QlmMajorVersion = major; }
            public static void SetProductBuild(QlmWizardControl wc, int minor) { wc.QlmMinorVersion = minor; }
            public static void SetProductGuid(QlmWizardControl wc, string guid) { wc.QlmGUID = guid; }
            public static void SetWebServiceName(QlmWizardControl wc, string publicKey) { wc.QlmPublicKey = publicKey; }
            public static void SetProfileName(QlmWizardControl wc, string rsaPublicKey) { wc.QlmRSAPublicKey = rsaPublicKey; }

            // The registry key the keys are stored under (QlmOverrideKeyStoreRegistry) as node\app\profile.
            public static string GetAppIdRegistryNode(QlmWizardControl wc) { return GetRegistryPart(wc, 0); }
            public static string GetAppIdRegistryApp(QlmWizardControl wc) { return GetRegistryPart(wc, 1); }
            public static string GetAppIdRegistryProfile(QlmWizardControl wc) { return GetRegistryPart(wc, 2); }
            public static void SetAppIdRegistryNode(QlmWizardControl wc, string value) { SetRegistryPart(wc, 0, value); }
            public static void SetAppIdRegistryApp(QlmWizardControl wc, string value) { SetRegistryPart(wc, 1, value); }
            public static void SetAppIdRegistryProfile(QlmWizardControl wc, string value) { SetRegistryPart(wc, 2, value); }

            private static string[] GetRegistryParts(QlmWizardControl wc)
            {
                string[] parts = (wc.QlmOverrideKeyStoreRegistry ?? string.Empty).Split('\\');
                Array.Resize(ref parts, Math.Max(parts.Length, 3));
                return parts;
            }

            private static string GetRegistryPart(QlmWizardControl wc, int index)
            {
                return GetRegistryParts(wc)[index] ?? string.Empty;
            }

            private static void SetRegistryPart(QlmWizardControl wc, int index, string value)
            {
                string[] parts = GetRegistryParts(wc);
                parts[index] = value ?? string.Empty;
                wc.QlmOverrideKeyStoreRegistry = string.Join("\\", parts.Select(p => p ?? string.Empty)).Trim('\\');
            }
        }

        /// <summary>
        /// The licence server's answer for a product's licence-keys root folder. The licence server is not in
        /// this code (DESIGN.md: a stand-in for it always refuses), so no folder is given and the callers show
        /// their "unable to get the License Keys root directory" warning.
        /// </summary>
        private static class GenLicenseFilesWA
        {
            public static bool GetLicenseKeyRootPathFromLicenseServer(IWin32Window owner, QlmProduct product, WebServiceProfile profile, ref string licenseKeysRootDir)
            {
                return false;
            }
        }

        private static class QlmCommonFuncs
        {
            /// <summary>A HyperlinkLabelControl link to the file, shown by its name.</summary>
            public static string GetHtmlLinkFromFilename(string filename)
            {
                return string.Format("<href={0}>{1}</href>", filename, Path.GetFileName(filename));
            }

            public static string BrowsePublicKeyFile(int productID, bool a, bool b, bool c)
            {
                return BrowseFile();
            }

            public static string BrowsePrivateKeyFile(int productID, bool a, bool b, bool c)
            {
                return BrowseFile();
            }

            private static string BrowseFile()
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = DrameTix.Properties.Settings.Default.protectedAppWizardSourceFolder;
                    return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
                }
            }
        }
    }
}

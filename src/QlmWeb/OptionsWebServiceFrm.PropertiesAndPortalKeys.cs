/*
 * Exposes the dialog's editor contents as read-only settings and handles the controls that edit
 * the current web service profile: authentication, generated encryption keys, portal license
 * activation and release, and portal CAL keys. Every editing handler ends in MarkChanged, which
 * only sets settingsChanged. New portal keys typed into gridFilterEdit are joined with those
 * already in portalLicenseKeyList and sent to webUtils in one call; on success the new key joins
 * the list and grid. Most handlers dereference currentProfile, so it needs a value before they
 * run. Within this code, only Save assigns it, creating a default profile when none exist.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;

#endregion

namespace QlmWeb;

public partial class OptionsWebServiceFrm : XtraForm
{
   #region Properties

   public string WebServiceUrl => ServerUrl.Text;

   /// <summary>
   /// Picks the URL editor by connectToPrimarySiteFlag: the primary editor's text when the flag is
   /// true, otherwise the disaster recovery editor's text.
   /// </summary>
   public string ActiveWebServiceUrl
   {
      get
      {
         if (connectToPrimarySiteFlag)
            return ServerUrl.Text;

         return disasterRecoveryUrlEdit.Text;
      }
   }

   public string DisasterRecoveryWebServiceUrl => disasterRecoveryUrlEdit.Text;

   public string ProductsXmlFile => displayNameEdit.Text;

   public string SearchesFile => profileDirEdit.Text;

   public string DbEngine
   {
      get
      {
         // With no selection, a fixed string-table value is returned, so callers always get a
         // non-null string.
         if (dbEngineCombo.SelectedItem != null)
            return dbEngineCombo.SelectedItem.ToString()!;

         return StringTable.GetString2(530934);
      }
   }

   public string CommunicationEncryptionKey => DatabaseServer.Text;

   public string AdminEncryptionKey => DatabaseName.Text;

   public string DataEncryptionKey => secretKeyEdit.Text;

   public string RecaptchSiteKey => proxyPasswordEdit.Text;

   public string RecaptchaSecretKey => authEdit1.Text;

   #endregion

   #region Event handlers

   #region void Save()

   /// <summary>
   /// No storage is written here. When the profile manager's list is null or empty, an enabled
   /// default profile with a fresh Guid and empty URLs and keys is built and set as both
   /// currentProfile and webUtils' current profile. Exceptions are logged, not rethrown, and the
   /// form is centred in either case.
   /// </summary>
   void Save()
   {
      WebServiceProfile? serverProfile = null;

      TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(585097), 90, StringTable.GetString2(582882));

      try
      {
         if (webUtils.WebServiceProfileManager.WebServiceProfiles == null || webUtils.WebServiceProfileManager.WebServiceProfiles.Count == 0)
         {
            TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(589559), 95, StringTable.GetString2(582882));

            serverProfile = new();

            serverProfile.Guid = System.Guid.NewGuid().ToString();

            serverProfile.Url = string.Empty;

            serverProfile.DisasterRecoveryUrl = string.Empty;

            serverProfile.UsePrimarySite = true;

            serverProfile.Enabled = true;

            serverProfile.Name = StringTable.GetString2(530486);

            serverProfile.CommunicationEncryptionKey = string.Empty;

            serverProfile.AdminEncryptionKey = string.Empty;

            serverProfile.DataEncryptionKey = string.Empty;

            currentProfile = serverProfile;

            webUtils.CurrentWebServiceProfile = serverProfile;
         }

         CenterToParent();
      }
      catch (Exception ex)
      {
         TelroNex.m_evtLog.WriteException(ex, 100, StringTable.GetString2(582882));
      }
   }
   #endregion
   // end of file Save()

   #region void MarkChanged(object sender, EventArgs e)

   void MarkChanged(object? sender, EventArgs e)
   {
      settingsChanged = true;
   }

   #endregion
   // end of file MarkChanged()

   #region void OpenWebServiceAuthentication(object sender, EventArgs e)

   void OpenWebServiceAuthentication(object? sender, EventArgs e)
   {
      // The dialog is seeded with the existing credentials. Only OK copies them back and marks the
      // form changed, so Cancel leaves the profile as it was.
      WebServiceAuthenticationFrm WebAuthenificationFrm = new(currentProfile.WSCredentials);

      if (WebAuthenificationFrm.ShowDialog(this) == DialogResult.OK)
      {
         currentProfile.WSCredentials = WebAuthenificationFrm.WebAuthentication;

         MarkChanged(sender, e);
      }

   }

   #endregion
   // end of file OpenWebServiceAuthentication()

   #region void UpdateAuthenticationButton(object sender, EventArgs e)

   private void UpdateAuthenticationButton(object? sender, EventArgs e)
   {
      WebAuthOption? selectedRow = (WebAuthOption?)authComboBox.SelectedItem;

      if (selectedRow != null)
      {
         // ENotSet disables the settings button and clears stored credentials. Windows or Forms
         // enable it. Any other value leaves the button unchanged, but the change is still marked.
         if (selectedRow.EnumMember == EWebAuthentication.ENotSet)
         {
            authSettingsButton.Enabled = false;

            currentProfile.WSCredentials = null;
         }
         else if (selectedRow.EnumMember == EWebAuthentication.EWindows || selectedRow.EnumMember == EWebAuthentication.EForms)
         {
            authSettingsButton.Enabled = true;
         }

         MarkChanged(sender, e);
      }
   }

   #endregion
   // end of file UpdateAuthenticationButton()

   #region void GenerateCommunicationKey(object sender, EventArgs e)

   void GenerateCommunicationKey(object? sender, EventArgs e)
   {
      // Each generated key is a string-table prefix, a random part and a string-table suffix,
      // written straight into the editor that the matching key property reads.
      DatabaseServer.Text = string.Concat(StringTable.GetString2(530865), StrUtils.RandomKey(), StringTable.GetString2(530838));

      MarkChanged(sender, e);
   }

   #endregion
   // end of file GenerateCommunicationKey()

   #region void GenerateAdminKey(object sender, EventArgs e)

   void GenerateAdminKey(object? sender, EventArgs e)
   {
      // Of the three generators, only this one calls ResetRandom before RandomKey.
      StrUtils.ResetRandom();

      DatabaseName.Text = string.Concat(StringTable.GetString2(530824), StrUtils.RandomKey(), StringTable.GetString2(530813));

      MarkChanged(sender, e);
   }

   #endregion
   // end of file GenerateAdminKey()

   #region void GenerateDataKey(object sender, EventArgs e)

   void GenerateDataKey(object? sender, EventArgs e)
   {
      secretKeyEdit.Text = string.Concat(StringTable.GetString2(530783), StrUtils.RandomKey(), StringTable.GetString2(530753));

      MarkChanged(sender, e);
   }

   #endregion
   // end of file GenerateDataKey()

   #region void ValidateAndSave(object sender, EventArgs e)

   void ValidateAndSave(object? sender, EventArgs e)
   {
      // An empty input box stops here with an error, before anything is sent.
      if (string.IsNullOrEmpty(gridFilterEdit.Text))
      {
         XtraMessageBox.Show(this, StringTable.GetString2(530726), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
         return;
      }

      // All stored keys are resent together with the new one, so the call receives the whole set,
      // not just the addition.
      string allKeys = GetAllLicenseKeys();

      if (AddLicenseKeys(allKeys))
         MarkChanged(sender, e);
   }

   #endregion
   // end of ValidateAndSave()

   #region void ActivateLicense(object sender, EventArgs e)

   void ActivateLicense(object? sender, EventArgs e)
   {
      string? message = null;

      if (string.IsNullOrEmpty(adminKeyEdit.Text))
      {
         XtraMessageBox.Show(this, StringTable.GetString2(530028), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
         return;
      }

      // The key is trimmed before use. licInfo is passed by ref, so the call can fill in messages
      // and the expiry date on both success and failure.
      string licenseKey = adminKeyEdit.Text.Trim();

      ILicenseInfo licInfo = new LicenseInfo();

      if (webUtils.ActivatePortalLicense(currentProfile, licenseKey, ref licInfo))
      {
         QLM.Internal.LicenseCheck licenseCheck = new();

         // After activation succeeds, a string-table substring is removed from the key before
         // local validation against currentProfile.
         licenseKey = licenseKey.Replace(StringTable.GetString2(529975), "");

         ValidateLicenseKey(currentProfile, licenseCheck, licenseKey);

         message = licInfo.InfoMessage;

         // InfoMessage is preferred. WarningMessage is used only when InfoMessage is null or
         // empty.
         if (string.IsNullOrEmpty(message))
         {
            message = licInfo.WarningMessage;
         }

         // An expiry line is appended only for a future date, so a past or default DateTime adds
         // nothing.
         if (licInfo.ExpiryDate > DateTime.Now)
         {
            DateTime expiryDate = licInfo.ExpiryDate;

            message += string.Format(StringTable.GetString2(529961), expiryDate.ToString(StringTable.GetString2(529933)));
         }

         XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

         MarkChanged(sender, e);
         return;
      }

      // The failure path shows InfoMessage without the warning fallback and uses a different
      // format string for the expiry line.
      message = licInfo.InfoMessage;

      if (licInfo.ExpiryDate > DateTime.Now)
      {
         DateTime expiryDate = licInfo.ExpiryDate;

         message += string.Format(StringTable.GetString2(530427), expiryDate.ToString(StringTable.GetString2(529933)));
      }

      XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
   }

   #endregion
   // end of file ActivateLicense()

   #region void DeactivateLicense(object sender, EventArgs e)

   void DeactivateLicense(object? sender, EventArgs e)
   {
      string message = string.Empty;

      if (string.IsNullOrEmpty(adminKeyEdit.Text))
      {
         XtraMessageBox.Show(this, StringTable.GetString2(530358), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
         return;
      }

      // The call fills message on both outcomes. Only on success are the editor and the profile's
      // stored PortalLicenseKey cleared.
      if (webUtils.ReleasePortalLicense(currentProfile, adminKeyEdit.Text.Trim(), ref message))
      {
         adminKeyEdit.Text = string.Empty;

         currentProfile.PortalLicenseKey = string.Empty;

         XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

         MarkChanged(sender, e);
         return;
      }

      XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
   }

   #endregion
   // end of file DeactivateLicense()

   #region void OpenLink(object sender, EventArgs e)

   void OpenLink(object? sender, EventArgs e)
   {
      // Opens a fixed string-table URL in the default browser.
      IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(530274), "", false, ProcessWindowStyle.Normal, true);
   }

   #endregion
   // end of file OpenLink()

   #endregion
   // end of file Event handlers

   #region Methods

   #region string GetAllLicenseKeys()

   string GetAllLicenseKeys()
   {
      // Trimmed activation keys are each followed by a string-table separator, and blank ones are
      // skipped. The trimmed new key comes last without a trailing separator, so stored " A " and
      // "B" plus new "C" give A, sep, B, sep, C.
      string allKeys = string.Empty;

      foreach (ILicenseInfo licInfo in portalLicenseKeyList)
      {
         string licenseKey = licInfo.ActivationKey.Trim();

         if (!string.IsNullOrEmpty(licenseKey))
         {
            allKeys += licenseKey;
            allKeys += StringTable.GetString2(530755);
         }
      }

      allKeys += gridFilterEdit.Text.Trim();

      return allKeys;
   }

   #endregion
   // end of file GetAllLicenseKeys()

   #region bool ContainsLicenseKey(string license)

   bool ContainsLicenseKey(string license)
   {
      foreach (ILicenseInfo licInfo in portalLicenseKeyList)
      {
         // The comparison ignores case, and stored keys are trimmed, so "abc" matches a stored
         // "ABC ".
         if (string.Compare(licInfo.ActivationKey.Trim(), license, true) == 0)
            return true;
      }

      return false;
   }

   #endregion
   // end of file ContainsLicenseKey()

   #region bool AddLicenseKeys(string allKeys)

   bool AddLicenseKeys(string allKeys)
   {
      string? errorMsg = null;
      bool result = false;
      string message = string.Empty;

      // Empty input counts as success without any server call.
      if (string.IsNullOrEmpty(allKeys))
         return true;

      try
      {
         QLM.Internal.LicenseCheck licenseCheck = new();

         char[] separators = { ',', ';' };

         // A string-table substring is removed from the whole string first. Then comma and
         // semicolon are passed to ReplaceChars with ';' as the replacement.
         allKeys = allKeys.Replace(StringTable.GetString2(530121), "");

         allKeys = StrUtils.ReplaceChars(allKeys, separators, ';');

         if (webUtils.ActivatePortalCALs(currentProfile, allKeys, true, ref message))
         {
            // A key already in the list is still sent, but it adds no second grid row.
            if (!ContainsLicenseKey(gridFilterEdit.Text.Trim()))
            {
               ILicenseInfo licInfo = licenseCheck.GetLicenseInfo(string.Empty, gridFilterEdit.Text.Trim(), ref errorMsg);

               portalLicenseKeyList.Add(licInfo);

               // The grid's data source is reassigned before the view is refreshed.
               licenseGrid.DataSource = portalLicenseKeyList;

               UpdateLicenseGridView();
            }

            // The input is cleared only on success, so after a failure the user can correct the
            // text.
            gridFilterEdit.Text = "";

            result = true;

            XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else
         {
            XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      catch (Exception ex)
      {
         // The error shows the processed key string, which includes every stored key, together
         // with the exception message.
         XtraMessageBox.Show(this, string.Format(StringTable.GetString2(530118), allKeys, ex.Message), TelroNex.PRODUCT_NAME,
            MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      return result;
   }

   #endregion
   // end of file AddLicenseKeys()

   #region FindComboItemIndex() int FindComboItemIndex(string entry, ComboBoxEdit a)

   int FindComboItemIndex(string? entry, ComboBoxEdit a)
   {
      // Returns the zero-based index of the first item whose trimmed text equals the trimmed
      // entry, with case counted. Items "A" and "B " with entry " B" give 1. A null entry, no
      // match or an exception gives -1, and an exception is also logged.
      int count = 0;

      try
      {
         if (entry == null)
            return -1;

         entry = entry.Trim();

         IEnumerator myEnumerator = a.Properties.Items.GetEnumerator();

         try
         {
            while (myEnumerator.MoveNext())
            {
               if (string.Compare(myEnumerator.Current.ToString()!.Trim(), entry, false) == 0)
                  return count;

               count += 1; // no match found, indexvalue of next item
            }
         }
         finally
         {
            (myEnumerator as IDisposable)?.Dispose();
         }
      }
      catch (Exception ex)
      {
         TelroNex.m_evtLog.WriteException(ex, 80, StringTable.GetString2(529842));
      }

      return -1;
   }

   #endregion
   // end of file FindComboItemIndex()

   #region void BrowseProductsXml(object sender, EventArgs e)

   void BrowseProductsXml(object? sender, EventArgs e)
   {
      string? outputBoxMsg = null;

      // The message produced by the setup routine is discarded here.
      AutomaticConfigurationSetUp(true, false, ref outputBoxMsg);
   }

   #endregion
   // end of file BrowseProductsXml()

   #region void ValidateFiles(object sender, EventArgs e)

   void ValidateFiles(object? sender, EventArgs e)
   {
      string outputBoxMsg = string.Empty;
      string searchesMsg = string.Empty;

      try
      {
         // The wait cursor is restored in finally even if a check throws. In that case the summary
         // box after it is skipped.
         Cursor.Current = Cursors.WaitCursor;

         AutomaticConfigurationSetUp(false, true, ref outputBoxMsg);

         CheckSearchesFile(ref searchesMsg);
      }
      finally
      {
         Cursor.Current = Cursors.Default;
      }

      // The two results are joined with a string-table separator into one message.
      XtraMessageBox.Show(this, string.Concat(outputBoxMsg, StringTable.GetString2(529149), searchesMsg), TelroNex.PRODUCT_NAME);
   }

   #endregion
   // end of file ValidateFiles()

#endregion Methods
}

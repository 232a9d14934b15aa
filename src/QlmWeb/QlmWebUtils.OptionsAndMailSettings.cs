/*
 * Lets the user edit the application's options and mail settings, saves them, and pushes the mail
 * settings to the license server. LoadOptions seeds an options dialog from Properties.Settings and
 * from the shared SMTP, Graph and Gmail sender objects on TelroNex. On OK it copies the dialog's
 * values and the sender objects' current values back into the settings and saves them. For SMTP
 * and Graph, when the user chose to apply settings to the server, a change check first compares
 * the saved settings with the sender objects, and only on a difference does a Validate method send
 * the values to the server. The Apply methods work the other way, reading server properties into a
 * given sender object.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PelreBex;
using QlmLicenseLib;
using QlmControls;
using QlmServerUtils;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        #region Options

        /// <summary>
        /// Shows the options dialog modally and, only when it returns OK, writes the results into
        /// settings and into QlmApp's dashboard fields. Any other dialog result leaves the settings
        /// untouched. startPageName is passed through to the dialog unchanged.
        /// </summary>
        public void LoadOptions(string startPageName)
        {
            // The error strings filled by the Validate calls are only used for the message boxes
            // below.
            string smtpPassword = String.Empty;
            int value;
            string smtpError = null, graphMailError = null, gmailError = null;
            try
            {
                Properties.Settings settings = Properties.Settings.Default;
                OptionsFrm opt = new OptionsFrm(
                    parentForm,
                    this,
                    settings.queriesXmlFile,
                    settings.backupFolder,
                    settings.emailTemplatesFolder,
                    startPageName,
                    settings.qlmPortalUrl,
                    settings.startQLMAgent,
                    settings.RecentOrders,
                    settings.UpcomingMaintenanceRenewals,
                    settings.ActiveUserThreshold,
                    TelroNex.smtpSender,
                    TelroNex.soGraphMail,
                    TelroNex.soGmail,
                    settings.filterCommonFields,
                    settings.filterCommonFieldsCustomer,
                    settings.emailDateFormat,
                    settings.useAgentAsService,
                    settings.overwriteLocalEmailTemplate,
                    settings.doNotSendEmptyEmails,
                    settings.allowExpiryDateOnPermanentLicense,
                    settings.skipSpecialDailyTasks,
                    settings.GraphMailImages,
                    settings.GmailImages,
                    settings.displayProductPropertiesInColumns
                    );
                // Only DialogResult.OK has a case, so Cancel or closing the window falls through
                // the switch and saves nothing.
                switch (opt.ShowDialog(parentForm))
                {
                    // Each chained assignment below stores the dialog's value in settings and in
                    // the matching QlmApp field, so the running dashboard uses the new counts
                    // without a restart.
                    case DialogResult.OK:
                        // Lire les options
                        settings.RecentOrders = value = opt.RecentOrders;
                        QlmApp.dashboardRecentOrders = value;
                        settings.UpcomingMaintenanceRenewals = value = opt.UpcomingRenewals;
                        QlmApp.dashboardUpcomingRenewals = value;
                        settings.ActiveUserThreshold = value = opt.ActiveUserThreshold;
                        QlmApp.activeCustomerThreshold = value;
                        settings.queriesXmlFile = opt.QueriesXmlFile;
                        settings.backupFolder = opt.BackupFolder;
                        settings.emailTemplatesFolder = opt.EmailTemplatesFolder;
                        settings.qlmPortalUrl = opt.AffiliatesPortalUrl;
                        settings.startQLMAgent = opt.StartQLMAgent;
                        settings.useAgentAsService = opt.UseAgentAsService;
                        settings.overwriteLocalEmailTemplate = opt.OverwriteLocalEmailTemplates;
                        settings.doNotSendEmptyEmails = opt.DoNotSendEmptyEmails;
                        settings.skipSpecialDailyTasks = opt.SkipSpecialDailyTasks;
                        settings.allowExpiryDateOnPermanentLicense = opt.AllowExpiryDateOnPermanentLicense;
                        settings.displayProductPropertiesInColumns = opt.DisplayProductPropertiesInColumns;
                        settings.applySMTPSettingsToServer = opt.ApplySMTPSettingsToServer;
                        settings.applyMicrosoftGraphApiSettingsToServer = opt.ApplyGraphApiSettingsToServer;
                        settings.applyGmailApiSettingsToServer = opt.ApplyGmailApiSettingsToServer;

                        // SMTP is checked before settings.SmtpHost and the other SMTP values are
                        // overwritten below. SmtpSettingsChanged compares the saved settings with
                        // TelroNex.smtpSender, so once they are written the check would always
                        // find no difference.
                        if (opt.ApplySMTPSettingsToServer)
                        {
                            if (SmtpSettingsChanged())
                            {
                                if (!ValidateSmtpLicense(out smtpError))
                                {
                                    // A server rejection only shows the error. The local settings
                                    // are still updated and saved below.
                                    MessageBox.Show(parentForm, smtpError, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        // These values come from the shared smtpSender that was passed to the
                        // dialog, not from opt. They are saved whether or not the server accepted
                        // them.
                        settings.SmtpHost = TelroNex.smtpSender.SmtpServer;
                        settings.SmtpUserId = TelroNex.smtpSender.UserName;
                        settings.SmtpFrom = TelroNex.smtpSender.UserEmail;
                        settings.SmtpPort = TelroNex.smtpSender.SmtpPort;
                        // The password is saved only in encrypted form. With no logon password the
                        // saved value is an empty string, not the encrypted form of an empty
                        // string.
                        smtpPassword = String.Empty;
                        if (!String.IsNullOrEmpty(TelroNex.smtpSender.LogonPassword))
                        {
                            smtpPassword = PelreBex.IsCrypt.Encrypt(TelroNex.smtpSender.LogonPassword, TelroNex.ISGUIDE);
                        }
                        settings.SmtpPassword = smtpPassword;
                        settings.SmtpSslEnabled = TelroNex.smtpSender.SmtpRequiresSSL;

                        // Graph is validated before its values are stored below, for the same
                        // reason as SMTP: the change check reads the old saved values.
                        if (opt.ApplyGraphApiSettingsToServer)
                        {
                            if (GraphMailSettingsChanged())
                            {
                                if (!ValidateGraphMailLicense(out graphMailError))
                                {
                                    MessageBox.Show(parentForm, graphMailError, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }

                        settings.GraphMailDirectoryId = TelroNex.soGraphMail.TenantID;
                        settings.GraphMailApplicationId = TelroNex.soGraphMail.ClientID;
                        settings.GraphMailImages = opt.GraphApiImageHandling;
                        // An empty Graph client secret skips this assignment, so the previously
                        // saved encrypted secret is kept rather than cleared.
                        if (!String.IsNullOrEmpty(TelroNex.soGraphMail.ClientSecret))
                        {
                            settings.GraphMailAccessSecret = PelreBex.IsCrypt.Encrypt(TelroNex.soGraphMail.ClientSecret, TelroNex.ISGUIDE);
                        }
                        settings.GraphMailEmailSender = TelroNex.soGraphMail.SenderEmail;

                        // Gmail values are stored without any server validation or change check in
                        // this method. As with Graph, an empty client secret keeps the old saved
                        // secret.
                        settings.GmailImages = opt.GmailApiImageHandling;
                        if (!String.IsNullOrEmpty(TelroNex.soGmail.ClientSecret))
                        {
                            settings.GmailAccessSecret = PelreBex.IsCrypt.Encrypt(TelroNex.soGmail.ClientSecret, TelroNex.ISGUIDE);
                        }
                        settings.GmailCredentialUserEmail = TelroNex.soGmail.SenderEmail;

                        // Save runs only on the OK path. An exception thrown earlier jumps to the
                        // catch, so no settings are saved, although some QlmApp fields may already
                        // have been changed.
                        settings.Save();
                        break;  // DialogResult.OK
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with event code 125 and not rethrown, so the caller gets
                // no sign that saving failed.
                TelroNex.m_evtLog.WriteException(ex, 125, StringTable.GetString2(474098));
            }
        }
        /// <summary>
        /// Returns true at the first saved SMTP setting that differs from TelroNex.smtpSender, and
        /// false only if all of them match. LoadOptions calls it before it overwrites those
        /// settings.
        /// </summary>
        private bool SmtpSettingsChanged()
        {
            #region SmtpWithError

            Properties.Settings settings = Properties.Settings.Default;
            if (settings.SmtpHost != TelroNex.smtpSender.SmtpServer)
            {
                return true;
            }
            if (settings.SmtpUserId != TelroNex.smtpSender.UserName)
            {
                return true;
            }
            if (settings.SmtpFrom != TelroNex.smtpSender.UserEmail)
            {
                return true;
            }
            if (settings.SmtpPort != TelroNex.smtpSender.SmtpPort)
            {
                return true;
            }
            // The sender's UserName is compared with two different stored settings, SmtpUserId and
            // smtpUserName, and both must match for the result to be false.
            if (settings.smtpUserName != TelroNex.smtpSender.UserName)
            {
                return true;
            }
            // The current password is encrypted the same way LoadOptions stores it, empty staying
            // empty, and is compared with the stored ciphertext. A match is found only when
            // Encrypt gives the same text for the same input.
            string smtpPassword = string.Empty;
            if (!String.IsNullOrEmpty(TelroNex.smtpSender.LogonPassword))
            {
                smtpPassword = PelreBex.IsCrypt.Encrypt(TelroNex.smtpSender.LogonPassword, TelroNex.ISGUIDE);
            }
            if (settings.SmtpPassword != smtpPassword)
            {
                return true;
            }
            if (settings.SmtpSslEnabled != TelroNex.smtpSender.SmtpRequiresSSL)
            {
                return true;
            }
            // smtpEnabled is compared here, but LoadOptions does not write it, so it keeps
            // whatever value was saved before.
            if (settings.smtpEnabled != TelroNex.smtpSender.Enabled)
            {
                return true;
            }
            return false;

            #endregion
        }
        /// <summary>
        /// Works like SmtpSettingsChanged for the Graph sender. ImageHandling is compared as its
        /// integer value because the setting is stored as an int.
        /// </summary>
        private bool GraphMailSettingsChanged()
        {
            #region GMWithError

            Properties.Settings settings = Properties.Settings.Default;
            if (settings.GraphMailDirectoryId != TelroNex.soGraphMail.TenantID)
            {
                return true;
            }
            if (settings.GraphMailApplicationId != TelroNex.soGraphMail.ClientID)
            {
                return true;
            }
            if (settings.GraphMailImages != (int)TelroNex.soGraphMail.ImageHandling)
            {
                return true;
            }
            if (settings.GraphMailEmailSender != TelroNex.soGraphMail.SenderEmail)
            {
                return true;
            }
            // Unlike LoadOptions, the secret is encrypted even when it is empty, so the result
            // depends on how Encrypt treats an empty or null string.
            string clientSecret = PelreBex.IsCrypt.Encrypt(TelroNex.soGraphMail.ClientSecret, TelroNex.ISGUIDE);
            if (settings.GraphMailAccessSecret != clientSecret)
            {
                return true;
            }
            return false;

            #endregion
        }
        /// <summary>
        /// Same first-difference check for the Gmail sender, covering client ID, image handling,
        /// sender email, the service-account flag and the encrypted client secret.
        /// </summary>
        private bool GmailSettingsChanged()
        {
            #region GmailWithError

            Properties.Settings settings = Properties.Settings.Default;
            if (settings.gmailApiClientID != TelroNex.soGmail.ClientID)
            {
                return true;
            }
            if (settings.GmailImages != (int)TelroNex.soGmail.ImageHandling)
            {
                return true;
            }
            if (settings.GmailCredentialUserEmail != TelroNex.soGmail.SenderEmail)
            {
                return true;
            }
            if (settings.gmailApiUseServiceAccount != TelroNex.soGmail.UseServiceAccount)
            {
                return true;
            }
            string password = PelreBex.IsCrypt.Encrypt(TelroNex.soGmail.ClientSecret, TelroNex.ISGUIDE);
            if (settings.GmailAccessSecret != password)
            {
                return true;
            }
            return false;

            #endregion
        }
        /// <summary>
        /// Valider les paramètres SMTP auprès de la licence.
        /// </summary>
        internal bool ValidateSmtpLicense(out string errorMessage)
        {
            errorMessage = String.Empty;
            // Builds one wrapping element holding one item per SMTP property, each item with its
            // value converted to a string. The fragment is then sent to the server in one call.
            PelreBex.IsXmlArgument xml = new PelreBex.IsXmlArgument();
            xml.AddFullElement(StringTable.GetString2(484531));
            // The flag is written in lower case, "true" or "false". bool.Parse in
            // ApplySmtpSettings accepts that form when it is read back.
            bool useSsl = TelroNex.smtpSender.SmtpRequiresSSL;
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(482275), useSsl.ToString().ToLower(), StringTable.GetString2(486877)).WriteTo(xml);
            // The logon password is taken from the sender object as it is, not from the encrypted
            // value kept in settings.
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(484550), TelroNex.smtpSender.LogonPassword, StringTable.GetString2(484605)).WriteTo(xml);
            int port = TelroNex.smtpSender.SmtpPort;
            // The port is sent as a decimal string, for example 587 becomes "587", which int.Parse
            // in ApplySmtpSettings turns back into a number.
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(484385), port.ToString(), StringTable.GetString2(484863)).WriteTo(xml);
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(484851), TelroNex.smtpSender.UserEmail, StringTable.GetString2(484605)).WriteTo(xml);
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(484596), TelroNex.smtpSender.UserName, StringTable.GetString2(484605)).WriteTo(xml);
            // UserName is written a second time under a different key, so the server gets the same
            // value under both names.
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(486804), TelroNex.smtpSender.UserName, StringTable.GetString2(484605)).WriteTo(xml);
            new IsXmlItem(StringTable.GetString2(482289), StringTable.GetString2(484589), TelroNex.smtpSender.SmtpServer, StringTable.GetString2(484605)).WriteTo(xml);
            xml.EndFullElement();
            // The license is created for the current web service profile. Success and the error
            // message both come from SetServerProperties, which overwrites the empty errorMessage
            // set at the start.
            return CreateLicense(this.CurrentWebServiceProfile).SetServerProperties(String.Empty, xml.GetStringFragment(), out errorMessage);
        }

        /// <summary>
        /// Charger les paramètres SMTP enregistrés dans la licence.
        /// </summary>
        internal void ApplySmtpSettings(PelreBex.SmtpSender so)
        {
            // Reads each SMTP property from the server one call at a time and assigns it to so
            // straight away.
            string errorMessage = null, useSsl = null, port = null;
            try
            {
                QlmLicenseLib.QlmLicense qlmLicense = CreateLicense(this.CurrentWebServiceProfile);
                // Each call overwrites errorMessage, and its value is never checked. A failed read
                // only shows up if the returned string later fails to parse.
                useSsl = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(483376), StringTable.GetString2(483381), out errorMessage);
                // If useSsl is not "true" or "false" in any letter case, bool.Parse throws and the
                // catch is reached before any other field of so has been set.
                so.SmtpRequiresSSL = bool.Parse(useSsl);
                so.UserEmail = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(483376), StringTable.GetString2(483715), out errorMessage);
                so.UserName = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(483376), StringTable.GetString2(560657), out errorMessage);
                // UserName is assigned twice from two different keys, and the value from this
                // second call is the one that remains.
                so.UserName = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(483376), StringTable.GetString2(563989), out errorMessage);
                port = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(483376), StringTable.GetString2(491514), out errorMessage);
                // A port that is not numeric, or that is out of int range, throws here after the
                // SSL flag, email and user name have already been set, so so is left partly
                // updated and SmtpServer unchanged.
                so.SmtpPort = int.Parse(port);
                so.SmtpServer = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(483376), StringTable.GetString2(567511), out errorMessage);
            }
            catch (Exception ex)
            {
                // Failures are logged with event code 450 and swallowed. The caller cannot tell a
                // full update from a partial one.
                TelroNex.m_evtLog.WriteException(ex, 450, StringTable.GetString2(567480));
            }
        }

        /// <summary>
        /// Valider les paramètres Graph Mail auprès de la licence.
        /// </summary>
        internal bool ValidateGraphMailLicense(out string errorMessage)
        {
            errorMessage = String.Empty;
            PelreBex.IsXmlArgument xml = new PelreBex.IsXmlArgument();
            xml.AddFullElement(StringTable.GetString2(565881));
            new IsXmlItem(StringTable.GetString2(567356), StringTable.GetString2(565806), TelroNex.soGraphMail.TenantID, StringTable.GetString2(565939)).WriteTo(xml);
            new IsXmlItem(StringTable.GetString2(567356), StringTable.GetString2(567322), TelroNex.soGraphMail.ClientID, StringTable.GetString2(565939)).WriteTo(xml);
            new IsXmlItem(StringTable.GetString2(567356), StringTable.GetString2(565847), TelroNex.soGraphMail.ClientSecret, StringTable.GetString2(565813)).WriteTo(xml);
            new IsXmlItem(StringTable.GetString2(567356), StringTable.GetString2(565866), TelroNex.soGraphMail.SenderEmail, StringTable.GetString2(565939)).WriteTo(xml);
            // The enum is sent as its integer value. For example, a member whose value is 1 goes
            // to the server as "1".
            int imagesEmbedding = (int)TelroNex.soGraphMail.ImageHandling;
            new IsXmlItem(StringTable.GetString2(567356), StringTable.GetString2(565926), imagesEmbedding.ToString(), StringTable.GetString2(565893)).WriteTo(xml);
            xml.EndFullElement();
            // Like the SMTP version, this sends the fragment through the current profile's
            // license, and the result and error come from SetServerProperties.
            return CreateLicense(this.CurrentWebServiceProfile).SetServerProperties(String.Empty, xml.GetStringFragment(), out errorMessage);
        }

        /// <summary>
        /// Charger les paramètres Graph Mail enregistrés dans la licence.
        /// </summary>
        internal void ApplyGraphMailSettings(PelreBex.SoGraphMail so)
        {
            // Fills so from the Graph server properties in order. A failure partway leaves the
            // fields that were already assigned in place.
            string errorMessage = null, imagesEmbedding = null;
            try
            {
                QlmLicenseLib.QlmLicense qlmLicense = CreateLicense(this.CurrentWebServiceProfile);
                so.TenantID = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(566226), StringTable.GetString2(576495), out errorMessage);
                so.ClientID = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(566226), StringTable.GetString2(572562), out errorMessage);
                so.ClientSecret = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(566226), StringTable.GetString2(576981), out errorMessage);
                so.SenderEmail = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(566226), StringTable.GetString2(572740), out errorMessage);
                imagesEmbedding = qlmLicense.GetServerProperty(String.Empty, StringTable.GetString2(566226), StringTable.GetString2(572705), out errorMessage);
                // Enum.Parse accepts the numeric string written by ValidateGraphMailLicense, for
                // example "1", as well as a member name. An empty or unrecognised string throws
                // after the other four fields have been set.
                so.ImageHandling = (PelreBex.ImagesEmbedding)Enum.Parse(typeof(PelreBex.ImagesEmbedding), imagesEmbedding);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with event code 455 and not rethrown.
                TelroNex.m_evtLog.WriteException(ex, 455, StringTable.GetString2(576457));
            }
        }
        #endregion
    }
}

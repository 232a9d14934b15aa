/*
 * Activates, reactivates, verifies and releases licenses, working against a remote licensing
 * service and a signed license file stored on disk. The public activation methods are mostly thin
 * overloads that fill in default arguments and pass them down to a few core routines. Each core
 * routine shows the nag dialog and refreshes the online license, then encrypts the sensitive
 * argument with the shared communication key. It then calls either the .NET Core endpoint through
 * the extension helpers or the SOAP client, and the SOAP branch can retry older operations when a
 * newer one fails with one particular HResult. Key-based activation and reactivation parse the
 * reply and, on success, download the license file. ReadActivatedLicenseFile and ReadLicenseXml
 * later read that file and check its RSA signature, and VerifyActivatedLicenseFile goes online
 * only when the cached copy is missing, fails that check or has certain status values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Net;
using QlmLicenseLib.QlmWebService;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Local Functions

        /// <summary>
        /// Starts an executable. When bWait is true it blocks until the process exits and returns
        /// its exit code. Otherwise it returns -1 as soon as the process has started, so -1 from a
        /// non-waiting call says nothing about how the process ended. A null or empty
        /// workingDirectory leaves the start info's default directory in place.
        /// </summary>
        private int RunProcess(string exeFilename, string args, bool bWait, bool elevatedPrivileges, string workingDirectory)
        {
            Process proc;
            ProcessStartInfo ps = new ProcessStartInfo();
            ps.Arguments = args;
            ps.FileName = exeFilename;
            if (string.IsNullOrEmpty(workingDirectory) == false)
            {
                ps.WorkingDirectory = workingDirectory;
            }
            ps.WindowStyle = ProcessWindowStyle.Normal;
            // The "runas" verb only takes effect when the process is launched through the shell,
            // which is why UseShellExecute is set to true together with it. Windows then asks for
            // elevation before the program runs.
            if (elevatedPrivileges == true)
            {
                ps.Verb = "runas";
                ps.UseShellExecute = true;
            }
            else
            {
                // The non-elevated path clears the verb but does not set UseShellExecute, so that
                // property keeps its framework default.
                ps.Verb = string.Empty;
            }
            proc = new Process();
            proc.StartInfo = ps;
            // Exceptions thrown by Start, such as those for an executable that cannot be launched,
            // are not caught here and reach the caller.
            proc.Start();
            if (bWait == true)
            {
                proc.WaitForExit();
                // ExitCode is read only after WaitForExit has returned, which is when the exit
                // code is available.
                return proc.ExitCode;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Activates through each binding that the license settings report. The two checks are
        /// independent, so a license bound to both the service address and the pipe gets two
        /// activation attempts, address first. The text of each failure is appended to errorMessage
        /// with no separator and is also logged. When both succeed, or neither binding applies,
        /// errorMessage stays empty.
        /// </summary>
        private void EnsureActivated(string webServiceUrl, string activationKey, string computerID, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (LicenseSettingsUtils.IsBoundToSvcAddress(this))
            {
                // Only the returned flag decides failure. On success the reply in activateResponse
                // is discarded.
                if (this.ActivateLicense(
                    webServiceUrl,
                    activationKey,
                    computerID,
                    out string activateResponse) == false)
                {
                    errorMessage = string.Concat(errorMessage, activateResponse);
                    QlmLicense.LogEvent(1, 710, Resources._757, string.Format(Resources._745, activateResponse));
                }
            }

            if (LicenseSettingsUtils.IsBoundToSvcWfp(this))
            {
                // The pipe variant receives no computerID, unlike the address-bound call above.
                if (this.ActivateLicenseFromPipe(
                   webServiceUrl,
                   activationKey,
                   out string activateResponse) == false)
                {
                    errorMessage = string.Concat(errorMessage, activateResponse);
                    QlmLicense.LogEvent(1, 715, Resources._757, string.Format(Resources._741, activateResponse));
                }
            }
        }

        /// <summary>
        /// Reactivates the key on the service. When the reply parses as a successful result, it
        /// also refreshes the local license file by downloading it. The response out parameter
        /// holds the raw service reply, or an error response built from a WebException.
        /// </summary>
        public void ReactivateLicense(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            response = string.Empty;
            // The nag dialog and the online-license refresh run before any request, in this order,
            // even if the request later fails.
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // Only the activation key is encrypted with the communication key. Computer ID,
                // machine name, product and version values are sent as they are.
                string activationKeyEncrypted = wsUtils.EncryptData(activationKey,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                // Logs the key, the computer ID and the machine name before the request is made.
                // The matching entry further down records the parse error once the reply is in.
                QlmLicense.LogEvent(4,
                    795,
                    Resources._745,
                    string.Format(Resources._798, activationKey, computerID, Environment.MachineName));

                // UseNetCoreServer picks the transport for this URL. The extension helper posts to
                // the URL returned by GetWebServiceUrl, while the other branch builds a SOAP
                // client from the URL and this instance's GUID.
                if (UseNetCoreServer(webServiceUrl))
                {
                    // Environment.MachineName is sent as the computer name here.
                    // ReactivateLicenseEx instead takes the name from its caller.
                    response = QlmLicenseWebServiceExtensions.ReactivateLicenseEx2(this, GetWebServiceUrl(webServiceUrl),
                        activationKeyEncrypted,
                        computerID,
                        Environment.MachineName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmHardware.GetFirstCPUID_Obsolete(),
                        Version);

                }
                else
                {
                    // Reading .Result blocks until the SOAP task finishes, and any failure of the
                    // task comes out of .Result wrapped in an AggregateException.
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        // send request to the cloud-based server
                        response = client.ReactivateLicenseEx2Async(
                            QlmWebServiceUtils.soapExtension,
                            activationKeyEncrypted,
                            computerID,
                            Environment.MachineName,
                            ProductID,
                            MajorVersion,
                            MinorVersion,
                            qlmHardware.GetFirstCPUID_Obsolete(),
                            Version).Result.response;
                    }
                    catch (System.AggregateException ex)
                    {
                        // Only an aggregate exception with exactly this HResult triggers the retry
                        // through ReactivateLicenseExAsync. That older operation takes neither the
                        // machine name nor the library Version. Aggregate failures with any other
                        // HResult are swallowed, so response stays empty.
                        if (ex.HResult == -2146233088)
                        {
                            response = client.ReactivateLicenseExAsync(
                                QlmWebServiceUtils.soapExtension,
                                activationKeyEncrypted,
                                computerID,
                                ProductID,
                                MajorVersion,
                                MinorVersion,
                                qlmHardware.GetFirstCPUID_Obsolete()).Result.response;
                        }
                    }
                }
                // retrieve the response
                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = string.Empty;
                // ParseResults fills licenseInfo and errorMessage from the reply. The license file
                // is downloaded only when it returns true, and the download's own error text is
                // ignored, so response still holds the reactivation reply even if saving the file
                // fails.
                if (this.ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    // save the response to the local file
                    this.DownloadLicenseFileFromServer(webServiceUrl, activationKey, computerID, out string ignoreError);
                }

                // This entry is logged whether or not parsing succeeded. The message it records is
                // empty when ParseResults reported no error.
                QlmLicense.LogEvent(4,
                    796,
                    Resources._745,
                    string.Format(Resources._799, activationKey, computerID, errorMessage));
            }
            catch (WebException ex)
            {
                // Only a WebException is turned into an error response, labelled with this
                // method's name from reflection. Exceptions of other types propagate to the
                // caller.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Works like ReactivateLicense, except that the caller supplies the computer name and no
        /// log entries are written. On the .NET Core branch a null CPU ID is replaced by an empty
        /// string before sending.
        /// </summary>
        public void ReactivateLicenseEx(string webServiceUrl, string activationKey, string computerID, string computerName, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string activationKeyEncrypted = wsUtils.EncryptData(activationKey,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ReactivateLicenseEx(this, GetWebServiceUrl(webServiceUrl),
                        activationKeyEncrypted,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmHardware.GetFirstCPUID_Obsolete() ?? string.Empty);

                }
                else
                {
                    // The SOAP branch follows the same order as ReactivateLicense: the Ex2
                    // operation first, and the older operation only on the one fallback HResult.
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        // send request to the cloud-based server
                        response = client.ReactivateLicenseEx2Async(
                            QlmWebServiceUtils.soapExtension,
                            activationKeyEncrypted,
                            computerID,
                            computerName,
                            ProductID,
                            MajorVersion,
                            MinorVersion,
                            qlmHardware.GetFirstCPUID_Obsolete(),
                            Version).Result.response;
                    }
                    catch (System.AggregateException ex)
                    {
                        // The older operation has no computer-name parameter, so computerName is
                        // not sent on this retry. Aggregate failures with other HResult values
                        // leave response empty.
                        if (ex.HResult == -2146233088)
                        {
                            response = client.ReactivateLicenseExAsync(
                                    QlmWebServiceUtils.soapExtension,
                                    activationKeyEncrypted,
                                    computerID,
                                    ProductID,
                                    MajorVersion,
                                    MinorVersion,
                                    qlmHardware.GetFirstCPUID_Obsolete()).Result.response;
                        }
                    }
                }
                // As in ReactivateLicense, a reply that parses successfully causes the license
                // file to be downloaded, and any download error is discarded.
                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = string.Empty;
                if (this.ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    // save the response to the local file
                    this.DownloadLicenseFileFromServer(webServiceUrl, activationKey, computerID, out string ignoreError);
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes an error response, and it is labelled with this
                // method's name. Other exceptions reach the caller.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Use this method to read the current activated license file from disk.
        /// </summary>
        /// <returns>In XML format. Normally used with VerifyActivatedLicenseFile().
        /// This operation does not connect to online web service to retrieve the response.
        /// </returns>
        public string ReadActivatedLicenseFile()
        {
            string licenseFileContents = string.Empty;
            // With no configured license path, ReportError fills licenseFileContents, and that
            // value is returned in place of file content.
            if (string.IsNullOrEmpty(LicenseFilePath))
            {
                LicenseSettingsUtils.ReportError(this, StringTable.GetString2(677608), StringTable.GetString2(676648), 0, out licenseFileContents);
                return licenseFileContents;
            }

            // The configured path goes through ResolveDataFolder before any file access, so the
            // file that is read may sit somewhere other than the literal path.
            string licenseFile = ResolveDataFolder(LicenseFilePath, false);
            try
            {
                // A missing file is not treated as an error. The method then returns an empty
                // string, which VerifyActivatedLicenseFile takes to mean there is no cached
                // license.
                if (File.Exists(licenseFile))
                {
                    licenseFileContents = File.ReadAllText(licenseFile, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                // Read failures are logged with the file name and exception message instead of
                // being thrown. The contents stay empty because the assignment happens only after
                // a successful read.
                QlmLicense.LogEvent(1, 735, Resources._291, string.Format(Resources._167, licenseFile, ex.Message));
            }
            return licenseFileContents;
        }

        /// <summary>
        /// Determines if currently activated license file is present and valid
        /// </summary>
        public ILicenseInfo VerifyActivatedLicenseFile(string activationKey, string computerKey, string computerID, out string errorMessage)
        {
            // errorMessage starts empty and is overwritten by each later step, so on return it
            // holds the message from the last step that ran.
            errorMessage = string.Empty;
            ILicenseInfo licenseInfoReturned = null;

            // 1. First check local (cached) license
            string licenseFileContents = ReadActivatedLicenseFile();
            if (String.IsNullOrEmpty(licenseFileContents) == false)
            {
                // The cached XML must pass the signature check inside ReadLicenseXml. If it fails,
                // the result comes back with Status Error and is dropped so that the service is
                // asked instead.
                licenseInfoReturned = this.ReadLicenseXml(licenseFileContents, computerID, out errorMessage);
                if (licenseInfoReturned.Status == ReturnStatus.Error)
                {
                    // the stored license is corrupted, we need
                    // to request a new license from the service
                    licenseInfoReturned = null;
                }
                else if ((licenseInfoReturned.LicenseStatus == 16) ||
                    (licenseInfoReturned.LicenseStatus == 0) ||
                    (licenseInfoReturned.LicenseStatus == 8) ||
                    (licenseInfoReturned.LicenseStatus == 64) ||
                    (licenseInfoReturned.LicenseStatus == 256) ||
                    (licenseInfoReturned.LicenseStatus == 2048))
                {
                    // A cached license with any of the listed LicenseStatus values is also dropped
                    // in favour of the service. A cached license with any other status is returned
                    // as it is, and its keys are not compared with the arguments.
                    licenseInfoReturned = null;
                }
            }

            // This online path runs only when no cached license was accepted. It passes an empty
            // URL to EnsureActivated.
            if (licenseInfoReturned == null)
            {
                // 2. Then verify the license from cloud service
                this.EnsureActivated(string.Empty, activationKey, computerID, out errorMessage);

                // The file is read again after the activation step so that a license just written
                // to disk is the one checked. The errorMessage from EnsureActivated is replaced by
                // the one from ReadLicenseXml.
                licenseFileContents = ReadActivatedLicenseFile();

                licenseInfoReturned = this.ReadLicenseXml(licenseFileContents, computerID, out errorMessage);

                // Keys are compared with every dash removed, so "ABCD-EFGH" and "ABCDEFGH" count
                // as equal. Apart from that, the string comparison is exact and case-sensitive.
                string returnedActivationKey = licenseInfoReturned.ActivationKey.Replace("-", "");
                string returnedComputerKey = licenseInfoReturned.ComputerKey.Replace("-", "");
                string expectedActivationKey = activationKey.Replace("-", "");
                string expectedComputerKey = computerKey.Replace("-", "");
                // A mismatched activation key returns null, and the message gives both keys
                // without dashes. The computer key is checked only when the activation key
                // matches.
                if (returnedActivationKey != expectedActivationKey)
                {
                    errorMessage = string.Format(Resources._948, expectedActivationKey, returnedActivationKey);
                    return null;
                }

                // A mismatched computer key also returns null, with both dash-free computer keys
                // in the message.
                if (returnedComputerKey != expectedComputerKey)
                {
                    errorMessage = string.Format(Resources._949, expectedComputerKey, returnedComputerKey);
                    return null;
                }
            }

            // Returns either the accepted cached license or the license read after activation that
            // passed both key checks.
            return licenseInfoReturned;
        }

        /// <summary>
        /// Reads a license file, given a filename. The license file is a license file embedded with a signature.
        /// </summary>
        public ILicenseInfo ReadLicenseFile(string licenseFile, string computerID, out string errorMessage)
        {
            errorMessage = string.Empty;
            // If anything fails before the XML can be parsed, this object is returned marked
            // Error. Otherwise ReadLicenseXml supplies the result.
            ILicenseInfo licenseInfo = new LicenseInfo();
            licenseInfo.Status = ReturnStatus.NotSet;
            // StreamReader is created with byte-order-mark detection turned on and UTF-8 as the
            // fallback, so files saved with a UTF-16 BOM are still decoded correctly.
            try
            {
                // open and read license file content
                using (StreamReader readerLicenseFile = new StreamReader(licenseFile,
                        Encoding.UTF8, true))
                {
                    string licenseXml = readerLicenseFile.ReadToEnd();

                    // Signature checking and parsing are left to ReadLicenseXml, so reading a file
                    // and passing its text directly give the same result for the same content.
                    licenseInfo = this.ReadLicenseXml(licenseXml, computerID, out errorMessage);

                }
            }
            catch (Exception ex)
            {
                // Failures to open or read the file, such as a missing file or an invalid path,
                // are reported through Status Error and the exception message, not as an
                // exception. The same message is placed in errorMessage and on the returned
                // object.
                errorMessage = ex.Message;
                licenseInfo.Status = ReturnStatus.Error;
                licenseInfo.ErrorMessage = errorMessage;
            }

            return licenseInfo;
        }

        /// <summary>
        /// Reads a license file, given a license xml content. The license file is a license file embedded with a signature.
        /// </summary>
        public ILicenseInfo ReadLicenseXml(string licenseXml, string computerID, out string errorMessage)
        {
            errorMessage = string.Empty;
            ILicenseInfo licenseInfo = new LicenseInfo();
            // NotSet marks an object that has not yet been loaded. It stays that way only if
            // LoadLicenseXml leaves the status unchanged.
            licenseInfo.Status = ReturnStatus.NotSet;

            // open and read license file content
            try
            {
                // The signature is checked against this instance's RsaPublicKey before any content
                // is loaded. A document that fails the check is never parsed into licenseInfo, and
                // the validator's message becomes its error text.
                if (this.ValidateSignature(licenseXml, this.RsaPublicKey, out errorMessage) == true)
                {
                    licenseInfo.LoadLicenseXml(licenseXml, computerID);
                }
                else
                {
                    licenseInfo.Status = ReturnStatus.Error;
                    licenseInfo.ErrorMessage = errorMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the signature check or from loading is turned into Status
                // Error carrying the exception message, so callers can test Status rather than
                // catch exceptions.
                errorMessage = ex.Message;
                licenseInfo.Status = ReturnStatus.Error;
                licenseInfo.ErrorMessage = errorMessage;
            }

            return licenseInfo;
        }


        /// <summary>
        /// Resolves the license file path and increments the product activation count recorded
        /// against that file. It returns true when the increment succeeds. When the increment
        /// throws, it formats the file name and exception message into errorMessage, logs it and
        /// returns false.
        /// </summary>
        private bool TryVerifyActivatedFile(out string errorMessage)
        {
            errorMessage = string.Empty;
            bool retVal = false;

            if (string.IsNullOrEmpty(LicenseFilePath))
            {
                LicenseSettingsUtils.SetLastError(this, StringTable.GetString2(676112));
                retVal = true;
                return retVal;
            }

            string licenseFile = ResolveDataFolder(LicenseFilePath, false);
            try
            {
                // retVal becomes true only if IncreaseProductActivationCount returns without
                // throwing.
                ProductActivationUtils.IncreaseProductActivationCount(licenseFile);
                retVal = true;
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(Resources._107, licenseFile, ex.Message);
                QlmLicense.LogEvent(1, 740, Resources._291, errorMessage);
            }

            return retVal;
        }

        /// <summary>
        /// First of a chain of overloads that each add one default before calling the next. This
        /// one supplies an empty affiliate ID.
        /// </summary>
        public void ActivateLicense(string webServiceUrl, string activationKey, string computerID, string computerName, string qlmVersion, string userData1, out string response)
        {
            this.ActivateLicenseEx(webServiceUrl, activationKey, computerID, computerName, qlmVersion, userData1, string.Empty, out response);
        }

        public void ActivateLicenseEx(string webServiceUrl, string activationKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, out string response)
        {
            // Supplies an empty email, so the activation is not tied to a user.
            this.ActivateLicenseForUser(webServiceUrl, activationKey, string.Empty, computerID, computerName, qlmVersion, userData1, affiliateID, out response);
        }

        public void ActivateLicenseForUser(string webServiceUrl,
            string activationKey,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            out string response)
        {
            // The computer type is detected locally here, and privacy consent is passed as false.
            EComputerType computerType = this.GetComputerType();

            this.ActivateLicenseForUserEx2(webServiceUrl,
                activationKey,
                email,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                computerType,
                false,
                out response);
        }

        /// <summary>
        /// Same as ActivateLicenseForUser, except that the caller chooses the computer type.
        /// Privacy consent is still passed as false.
        /// </summary>
        public void ActivateLicenseForUserEx(string webServiceUrl,
            string activationKey,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            EComputerType computerType,
            out string response)
        {
            response = string.Empty;

            this.ActivateLicenseForUserEx2(webServiceUrl,
                activationKey,
                email,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                computerType,
                false,
                out response);
        }

        /// <summary>
        /// Defaults incrementActivationCount to true before calling ActivateLicenseForUserEx3.
        /// </summary>
        public void ActivateLicenseForUserEx2(string webServiceUrl,
            string activationKey,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            EComputerType computerType,
            bool privacyConsent,
            out string response)
        {
            response = string.Empty;

            this.ActivateLicenseForUserEx3(webServiceUrl,
                activationKey,
                email,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                computerType,
                privacyConsent,
                true,
                out response);
        }

        /// <summary>
        /// Passes an empty enforceProductProperties value to the core routine.
        /// </summary>
        public void ActivateLicenseForUserEx3(string webServiceUrl,
            string activationKey,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            EComputerType computerType,
            bool privacyConsent,
            bool incrementActivationCount,
            out string response)
        {
            response = string.Empty;

            this.ActivateLicenseForUserCore(webServiceUrl,
                activationKey,
                email,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                computerType,
                privacyConsent,
                incrementActivationCount,
                string.Empty,
                out response);
        }

        /// <summary>
        /// The only public overload that forwards a caller-supplied enforceProductProperties value.
        /// In every other respect it matches ActivateLicenseForUserEx3.
        /// </summary>
        public void ActivateLicenseForUserEx4(string webServiceUrl,
            string activationKey,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            EComputerType computerType,
            bool privacyConsent,
            bool incrementActivationCount,
            string enforceProductProperties,
            out string response)
        {
            this.ActivateLicenseForUserCore(webServiceUrl,
                activationKey,
                email,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                computerType,
                privacyConsent,
                incrementActivationCount,
                enforceProductProperties,
                out response);
        }

        /// <summary>
        /// Shared implementation behind all key-based activation overloads. It validates the key,
        /// encrypts it and sends the request over the chosen transport. A reply that parses
        /// successfully causes the license file to be downloaded, and response always carries the
        /// raw reply or an error response.
        /// </summary>
        private void ActivateLicenseForUserCore(string webServiceUrl,
            string activationKey,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            EComputerType computerType,
            bool privacyConsent,
            bool incrementActivationCount,
            string enforceProductProperties,
            out string response)
        {
            response = string.Empty;

            // A null or empty key returns an error response built without an exception. This
            // happens before the nag dialog, the refresh or any network call.
            if (string.IsNullOrEmpty(activationKey) == true)
            {
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, null, webServiceUrl);
                return;
            }

            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // As in reactivation, only the activation key is encrypted. Email, computer
                // details and user data are sent as given.
                string activationKeyEncrypted = wsUtils.EncryptData(activationKey,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                // The .NET Core branch sends the full parameter set in one call and has no
                // fallback. A null CPU ID is replaced by an empty string.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ActivateKeyForUserEx5(this, GetWebServiceUrl(webServiceUrl),
                        activationKeyEncrypted,
                        email,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmVersion,
                        userData1,
                        affiliateID,
                        (int)computerType,
                        privacyConsent,
                        qlmHardware.GetFirstCPUID_Obsolete() ?? string.Empty,
                        incrementActivationCount,
                        enforceProductProperties);

                }
                else
                {
                    // The SOAP branch tries up to three operations, newest first. It moves to the
                    // next one only when the current one fails with the fallback HResult.
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        response = client.ActivateKeyForUserEx5Async(
                            QlmWebServiceUtils.soapExtension,
                            activationKeyEncrypted,
                            email,
                            computerID,
                            computerName,
                            ProductID,
                            MajorVersion,
                            MinorVersion,
                            qlmVersion,
                            userData1,
                            affiliateID,
                            (int)computerType,
                            privacyConsent,
                            qlmHardware.GetFirstCPUID_Obsolete(),
                            incrementActivationCount,
                            enforceProductProperties).Result.response;

                    }
                    catch (System.AggregateException ex)
                    {
                        // First fallback: ActivateKeyForUserEx4, which takes the same values
                        // except enforceProductProperties.
                        if (ex.HResult == -2146233088)
                        {
                            try
                            {
                                response = client.ActivateKeyForUserEx4Async(QlmWebServiceUtils.soapExtension,
                                    activationKeyEncrypted,
                                    email,
                                    computerID,
                                    computerName,
                                    ProductID,
                                    MajorVersion,
                                    MinorVersion,
                                    qlmVersion,
                                    userData1,
                                    affiliateID,
                                    (int)computerType,
                                    privacyConsent,
                                    qlmHardware.GetFirstCPUID_Obsolete(),
                                    incrementActivationCount).Result.response;
                            }
                            catch (System.AggregateException ex1)
                            {
                                // Second fallback: the oldest ActivateKeyForUser, which takes no
                                // computer type, privacy consent, CPU ID or increment flag. At
                                // either level, an aggregate failure with a different HResult is
                                // swallowed and response stays empty.
                                if (ex1.HResult == -2146233088)
                                {
                                    response = client.ActivateKeyForUserAsync(QlmWebServiceUtils.soapExtension,
                                    activationKeyEncrypted,
                                    email,
                                    computerID,
                                    computerName,
                                    ProductID,
                                    MajorVersion,
                                    MinorVersion,
                                    qlmVersion,
                                    userData1,
                                    affiliateID).Result.response;
                                }
                            }
                        }

                    }
                }

                // save the response to the local file
                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = string.Empty;
                // Only a reply that ParseResults accepts leads to a download. A rejected reply is
                // still returned unchanged through response.
                if (this.ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    this.DownloadLicenseFileFromServer(webServiceUrl, activationKey, computerID, out string ignoreError);
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes an error response. Other exception types propagate.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Activates by matching a named field instead of an activation key. Only the field name is
        /// encrypted, and the field value is sent as given. The reply is returned raw: it is
        /// neither parsed nor followed by a license download, and the SOAP branch has no fallback
        /// operation.
        /// </summary>
        public void ActivateLicenseByField(string webServiceUrl,
            string fieldName,
            string fieldValue,
            string email,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            EComputerType computerType,
            out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string encryptedFieldName = wsUtils.EncryptData(fieldName,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ActivateKeyByField(this, GetWebServiceUrl(webServiceUrl),
                        encryptedFieldName,
                        fieldValue,
                        email,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmVersion,
                        userData1,
                        affiliateID,
                        (int)computerType);
                }
                else
                {
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    // Any failure of the SOAP task comes out of .Result as an AggregateException,
                    // which the WebException handler below does not catch.
                    response = client.ActivateKeyByFieldAsync(
                        QlmWebServiceUtils.soapExtension,
                        encryptedFieldName,
                        fieldValue,
                        email,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmVersion,
                        userData1,
                        affiliateID,
                        (int)computerType).Result.response;
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes an error response labelled with this method's name.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Sends an authorization-code request for an email and mobile number and returns the
        /// service's raw reply. The email is the only encrypted value. Nothing is parsed or stored
        /// locally.
        /// </summary>
        public void RequestAuthorizationCodeForActivation(string webServiceUrl,
            string email,
            string mobile,
            string computerID,
            out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string encryptedEmail = wsUtils.EncryptData(email,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.RequestAuthorizationCodeForActivation(this, GetWebServiceUrl(webServiceUrl),
                        encryptedEmail,
                        mobile,
                        computerID,
                        ProductID,
                        MajorVersion,
                        MinorVersion);
                }
                else
                {
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    // Both calls send the mobile number.
                    response = client.RequestAuthorizationCodeForActivationAsync(
                        QlmWebServiceUtils.soapExtension,
                        encryptedEmail, mobile,
                        computerID,
                        ProductID,
                        MajorVersion,
                        MinorVersion).Result.response;
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Works like RequestAuthorizationCodeForActivation, with two additions: the auth provider
        /// enum, sent as its integer value, and an access token. Both are sent unencrypted.
        /// </summary>
        public void RequestAuthorizationCodeForActivationEx(string webServiceUrl,
            string email,
            string mobile,
            string computerID,
            EAuthProvider authProvider,
            string accessToken,
            out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string encryptedEmail = wsUtils.EncryptData(email,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.RequestAuthorizationCodeForActivationEx(this, GetWebServiceUrl(webServiceUrl),
                        encryptedEmail,
                        mobile,
                        computerID,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        (int)authProvider,
                        accessToken);
                }
                else
                {
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    response = client.RequestAuthorizationCodeForActivationExAsync(
                        QlmWebServiceUtils.soapExtension,
                        encryptedEmail,
                        mobile,
                        computerID,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        (int)authProvider,
                        accessToken).Result.response;
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Passes an empty email to ActivateLicenseByAuthorizationCodeEx.
        /// </summary>
        public void ActivateLicenseByAuthorizationCode(string webServiceUrl,
            string authorizationCode,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            out string response)
        {
            response = string.Empty;

            this.ActivateLicenseByAuthorizationCodeEx(webServiceUrl,
                authorizationCode,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                string.Empty,
                out response);
        }

        /// <summary>
        /// Defaults incrementActivationCount to true before calling
        /// ActivateLicenseByAuthorizationCodeEx2.
        /// </summary>
        public void ActivateLicenseByAuthorizationCodeEx(string webServiceUrl,
            string authorizationCode,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            string email,
            out string response)
        {
            response = string.Empty;

            this.ActivateLicenseByAuthorizationCodeEx2(webServiceUrl,
                authorizationCode,
                computerID,
                computerName,
                qlmVersion,
                userData1,
                affiliateID,
                email,
                true,
                out response);
        }

        /// <summary>
        /// Activates using an authorization code in place of an activation key. Only the code is
        /// encrypted. The reply is returned without parsing, and no license file is downloaded
        /// here.
        /// </summary>
        public void ActivateLicenseByAuthorizationCodeEx2(string webServiceUrl,
            string authorizationCode,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            string email,
            bool incrementActivationCount,
            out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                EComputerType computerType = this.GetComputerType();

                // The authorization code is the only encrypted value. The email, the CPU ID and
                // the increment flag are sent as given.
                string authorizationCodeEncrypted = wsUtils.EncryptData(authorizationCode,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ActivateKeyByAuthorizationCodeEx2(this, GetWebServiceUrl(webServiceUrl),
                        authorizationCodeEncrypted,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmVersion,
                        userData1,
                        affiliateID,
                        0,
                        email,
                        qlmHardware.GetFirstCPUID_Obsolete() ?? string.Empty,
                        incrementActivationCount);
                }
                else
                {
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);


                    response = client.ActivateKeyByAuthorizationCodeEx2Async(
                            QlmWebServiceUtils.soapExtension,
                            authorizationCodeEncrypted,
                            computerID,
                            computerName,
                            ProductID,
                            MajorVersion,
                            MinorVersion,
                            Version,
                            userData1,
                            affiliateID,
                            (int)computerType,
                            email,
                            qlmHardware.GetFirstCPUID_Obsolete(),
                            incrementActivationCount).Result.response;
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes an error response. Other exceptions, including
                // aggregate failures from the SOAP task, reach the caller.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Activates using a username and password. The password is encrypted with the
        /// communication key and the username is sent as given. The raw reply is returned through
        /// response, with no parsing or license download.
        /// </summary>
        public void ActivateLicenseByBasicAuthentication(string webServiceUrl,
            string username,
            string password,
            string computerID,
            string computerName,
            string qlmVersion,
            string userData1,
            string affiliateID,
            bool incrementActivationCount,
            out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                EComputerType computerType = this.GetComputerType();

                string passwordEncrypted = wsUtils.EncryptData(password,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                // A null CPU ID is replaced by an empty string only on the .NET Core branch.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ActivateKeyByBasicAuthentication(this, GetWebServiceUrl(webServiceUrl),
                        username,
                        passwordEncrypted,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        qlmVersion,
                        userData1,
                        affiliateID,
                        0,
                        qlmHardware.GetFirstCPUID_Obsolete() ?? string.Empty,
                        incrementActivationCount);
                }
                else
                {
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    response = client.ActivateKeyByBasicAuthenticationAsync(
                        QlmWebServiceUtils.soapExtension,
                        username,
                        passwordEncrypted,
                        computerID,
                        computerName,
                        ProductID,
                        MajorVersion,
                        MinorVersion,
                        Version,
                        userData1,
                        affiliateID,
                        (int)computerType,
                        qlmHardware.GetFirstCPUID_Obsolete(),
                        incrementActivationCount).Result.response;
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes an error response labelled with this method's name.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Sends only the credentials, with no product or computer data, and returns the raw reply.
        /// The password is encrypted and the username is not. The nag dialog and the refresh still
        /// run first.
        /// </summary>
        public void AuthenticateUser(string webServiceUrl, string username, string password, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();

            // Specify a URL to connect to
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string passwordEncrypted = wsUtils.EncryptData(password,
                    wsUtils.CommunicationEncryptionKey,
                    encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.AuthenticateUser(this, GetWebServiceUrl(webServiceUrl),
                        username,
                        passwordEncrypted);
                }
                else
                {
                    QlmService client = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    response = client.AuthenticateUserAsync(
                        QlmWebServiceUtils.soapExtension,
                        username,
                        passwordEncrypted).Result.response;
                }
            }
            catch (WebException ex)
            {
                // Only a WebException becomes an error response. Any other exception propagates.
                response = ConstructErrorResponse(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Passes an empty computer key to the five-argument overload.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            response = string.Empty;

            this.ReleaseLicense(webServiceUrl, activationKey, computerID, string.Empty, out response);
        }

        /// <summary>
        /// Passes the fixed flags true and false to the seven-argument ReleaseLicense overload.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, out string response)
        {
            response = string.Empty;

            this.ReleaseLicense(webServiceUrl, activationKey, computerID, computerKey, true, false, out response);
        }

        #endregion
    }
}

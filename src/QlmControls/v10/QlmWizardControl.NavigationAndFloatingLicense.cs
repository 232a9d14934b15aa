/*
 * Handles the wizard's page navigation, its licence-status checks, its close, minimize and back
 * buttons, and loading a floating licence from a database path or a floating server. A history
 * list of visited pages drives the Back button: GoToPage appends to it, and RemovePageFromHistory
 * trims it. LoadFloatingLicense first checks the path with ValidateFloatingDatabase, then builds
 * floatingLicense, reads hub info, opens the database and registers a seat. It reports the result
 * through floatingLicenseMessage and the OnQlmRegisterFloatingLicense event.
 * ActivateFloatingLicense and GetActivationStatus use the floatingLicense, floatingLicenseDbPath
 * and activationKey left by that load, so they depend on it having run first.
 */
using QlmLicenseLib;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        #region Pages Processing (Open, Resize, ...)

        /// <summary>
        /// Removes only the first matching entry. The break is required because changing
        /// pageHistory while the foreach is still enumerating it would throw on the next iteration.
        /// If the page is not in the history, nothing changes, and any exception is swallowed.
        /// </summary>
        private void RemovePageFromHistory(QlmWizardPage pg)
        {
            try
            {
                foreach (QlmWizardPage page in pageHistory)
                {
                    if (page == pg)
                    {
                        pageHistory.Remove(page);
                        break;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets the visible step of the wizard
        /// </summary>
        /// <param name="wizardPage">Zero based control step to display</param>
        /// <returns>reference to the new page</returns>
        internal QlmWizardPage GoToPage(int wizardPage)
        {
            // Shows page index wizardPage. The index must be valid in wizardPages, or the lookup throws.
            if (currentPageIndex != wizardPage)
            {
                currentPageIndex = wizardPage;
            }

            // The same index also picks the entry below, so currentPage and the history always
            // agree. A null entry in wizardPages becomes currentPage but is never shown.
            currentPage = wizardPages[wizardPage];

            // Appends only when the page differs from the last entry, so reopening the current
            // page adds no duplicate. With a history of [A, B], GoToPage(B) leaves it unchanged,
            // while GoToPage(A) makes it [A, B, A].
            if ((pageHistory.Count == 0) || (pageHistory[pageHistory.Count - 1] != wizardPages[wizardPage]))
            {
                pageHistory.Add(wizardPages[wizardPage]);
            }

            // Back is enabled only when there is an earlier page to return to, meaning at least
            // two history entries.
            this.EnableBackButton(this.pageHistory.Count > 1);


            if (currentPage != null)
            {
                // BringToFront and Show run before OnOpenPage, so the page is already visible when
                // its open logic runs.
                currentPage.BringToFront();
                currentPage.Show();
                currentPage.OnOpenPage();
            }
            return currentPage;
        }

        /// <summary>
        /// Shows the given page (one of wizardPages); a page the wizard does not hold is ignored.
        /// </summary>
        internal QlmWizardPage SelectPage(QlmWizardPage page)
        {
            int index = wizardPages.IndexOf(page);
            // IndexOf gives -1 for a page not in the list, and then the current page is returned
            // unchanged without any navigation.
            return index < 0 ? currentPage : GoToPage(index);
        }

        /// <summary>
        /// The licence state the pages ask for, read from the status bits of the last validation
        /// (licenseStatus holds ELicenseStatus flags).
        /// </summary>
        internal bool IsEvaluation => HasStatus(ELicenseStatus.EKeyDemo);

        internal bool IsExpired => HasStatus(ELicenseStatus.EKeyExpired);

        internal bool IsDisabled => HasStatus(ELicenseStatus.EKeyRevoked);

        /// <summary>
        /// True when any one of the five failure flags is set in licenseStatus.
        /// </summary>
        internal bool IsInvalid => HasStatus(ELicenseStatus.EKeyInvalid) || HasStatus(ELicenseStatus.EKeyProductInvalid)
            || HasStatus(ELicenseStatus.EKeyVersionInvalid) || HasStatus(ELicenseStatus.EKeyTampered) || HasStatus(ELicenseStatus.EKeyMachineInvalid);

        /// <summary>
        /// False when no license object exists yet; otherwise the license itself decides from its
        /// LicenseType.
        /// </summary>
        internal bool IsFloating => license != null && license.IsLicenseTypeAFloatingLicense(license.LicenseType);

        private bool HasStatus(ELicenseStatus flag)
        {
            // Requires every bit of the flag to be set, not just some of them. With a hypothetical
            // flag value of 4 and a licenseStatus of 5, 5 & 4 = 4, so the result is true.
            return (licenseStatus & (int)flag) == (int)flag;
        }

        internal void EnableBackButton(bool enable)
        {
            backButton.Enabled = enable;
        }

        /// <summary>
        /// Makes the page at the given step the one shown: every page is hidden, then that step is
        /// opened (a step outside the list leaves all pages hidden).
        /// </summary>
        private void HideAllTabs(int stepIndex)
        {
            foreach (QlmWizardPage page in wizardPages)
            {
                if (page != null)
                {
                    page.Hide();
                }
            }
            // The range and null checks keep GoToPage from throwing on a bad index, which would
            // leave the wizard with no page showing.
            if (stepIndex >= 0 && stepIndex < wizardPages.Count && wizardPages[stepIndex] != null)
            {
                GoToPage(stepIndex);
            }
        }

        internal bool IsLastPage(QlmWizardPage page)
        {
            // An empty page list gives false for any page, including null.
            return wizardPages.Count > 0 && wizardPages[wizardPages.Count - 1] == page;
        }

        internal bool ContainsPage(QlmWizardPage page)
        {
            return wizardPages.Contains(page);
        }

        /// <summary>
        /// Back while the current page is busy: the wizard steps back one page.
        /// </summary>
        protected virtual void OnBack(object sender, EventArgs e)
        {
            // Routes to StepBack; subclasses can override OnBack to change what Back does.
            StepBack();
        }

        #endregion

        #region Buttons (Back, Next, ...)

        private void HandleCloseRequested(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // A registered closeHandler replaces the default behaviour completely, and the
                // return skips closing the form.
                if (this.closeHandler != null)
                {
                    this.closeHandler();
                    return;
                }

                // FindForm is null when the control has no hosting form; the cast or Close then
                // throws, and the catch swallows it, so the click does nothing.
                if (this.CanCloseParentForm())
                {
                    try
                    {
                        ((Form)this.FindForm()).Close();
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void HandleMinimizeRequest(object sender, System.EventArgs e)
        {
            // As with close, failing to find the hosting form is swallowed and the window stays as
            // it is.
            try
            {
                ((Form)this.FindForm()).WindowState = FormWindowState.Minimized;
            }
            catch
            {
            }
        }

        private void HandleNavigationClick(object sender, System.EventArgs e)
        {
            if (currentPage != null)
            {
                // An idle page handles Back itself; in any other state, the wizard-level OnBack
                // steps back instead.
                if (currentPage.CurrentState == eDialogState.Idle)
                {
                    currentPage.OnBack();
                    return;
                }
            }

            this.OnBack(sender, e);
        }

        #endregion

        private bool ActivateFloatingLicense()
        {
            // Returns true when floating licences are disabled or no floatingLicense has been
            // loaded. In those cases there is nothing to activate.
            if (this.IsFloatingLicenseEnabled())
            {
                if (this.floatingLicense != null)
                {
                    // IsTrialAvailable acts as the "already registered" flag here, so
                    // RegisterLicense runs only until it succeeds once.
                    if (!IsTrialAvailable)
                    {
                        IsTrialAvailable = this.floatingLicense.RegisterLicense(
                            this.activationKey, this.computerKey, this.GetLicenseIdentifier(this.computerKey));
                    }

                    // The floating location is pushed to the license whether or not registration
                    // just succeeded. The result is the registration state.
                    license.SetFloatingLicenseLocation(string.Empty,
                        this.activationKey, this.floatingLicenseDbPath, out _);

                    return IsTrialAvailable;
                }
            }

            return true;
        }

        /// Validates the floating license database path
        private bool ValidateFloatingDatabase(string floatingLicenseDb, out string message)
        {
            // message is set only by this empty-path check. Every later failure is reported
            // through floatingLicenseMessage, the register event and message boxes instead.
            message = string.Empty;

            bool floatingLicenseAdded = true;

            if (string.IsNullOrEmpty(floatingLicenseDb))
            {
                message = Strings.FLEXLM_FLOATPATH;
                return false;
            }

            // The normalised file name is used for every check below, not the caller's raw string.
            floatingLicenseDb = FloatingDb.GetDbFileName(floatingLicenseDb);

            // Only file databases are checked here. Other kinds skip straight to the final return,
            // which is always true.
            if (this.IsFileDatabase(floatingLicenseDb))
            {
                // Paths that do not start with the fixed prefix are resolved through a
                // configuration file. An exception while looking it up is treated the same as
                // finding none.
                if (!floatingLicenseDb.StartsWith(StringTable.GetString2(232583)))
                {
                    string configurationFile = string.Empty;
                    try
                    {
                        configurationFile = FloatingDb.GetConfigurationFilePath(this, floatingLicenseDb);
                    }
                    catch
                    {
                    }

                    if (string.IsNullOrEmpty(configurationFile))
                    {
                        // With no configuration file, the user decides: No fails the check, and
                        // Yes continues with the unresolved path.
                        if (MessageBox.Show(this, Strings.FLEXLMCON_MSG1, Strings.FLEXLM_APPNAME, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                        {
                            floatingLicenseMessage = Strings.FLEXLMCON_MSG1;
                            // The event carries no arguments, so listeners have to read the
                            // outcome from floatingLicenseMessage, which is set just before.
                            this.OnQlmRegisterFloatingLicense(null, null);
                            return false;
                        }
                    }
                    else
                    {
                        floatingLicenseDb = configurationFile;
                    }
                }

                // The existence check applies to the resolved configuration path when one was
                // found, and otherwise to the original path.
                if (!File.Exists(floatingLicenseDb))
                {
                    string message2 = string.Format(Strings.FLEXLMCON_MSG3, floatingLicenseDb);

                    floatingLicenseMessage = message2;
                    this.OnQlmRegisterFloatingLicense(null, null);

                    MessageBox.Show(this, message2, Strings.FLEXLM_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                    return false;
                }
            }

            return floatingLicenseAdded;
        }

        /// <summary>
        /// Validates the path, builds a server-backed or client-backed floating license object,
        /// reads hub info, opens the database and registers a seat. It returns true only when the
        /// database opens. floatingLicenseStatus always ends equal to the return value, and floatingLicenseMessage plus the status
        /// event always report the outcome.
        /// </summary>
        internal bool LoadFloatingLicense(string floatingLicenseDb, out string message)
        {
            bool returnValue = false;

            // Reset before anything else, so every early return leaves the status false.
            floatingLicenseStatus = false;
            QlmTrace.Info(4, 180, StringTable.GetString2(232909), string.Format(StringTable.GetString2(232815), floatingLicenseDb));
            message = string.Empty;

            if (!ValidateFloatingDatabase(floatingLicenseDb, out message))
                return false;

            // Server-hosted databases get a connection-typed object from FloatingDb.Create;
            // anything else gets a local QlmFloatingLicenseMgr.
            if (FloatingDb.IsOnQlmFloatingServer(this, floatingLicenseDb))
            {
                floatingLicense = FloatingDb.Create(
                    floatingLicenseDb, this.floatingDbPassword,
                    FloatingDb.GetFloatingConnectionType(this, floatingLicenseDb), license, computerID);
            }
            else
            {
                // A local database file that is missing is handed to SetFloatingClientDbPath. If
                // that throws, the load stops, returning false with the exception text as the
                // message.
                if (!File.Exists(floatingLicenseDb))
                {
                    try
                    {
                        FloatingDb.SetFloatingClientDbPath(floatingLicenseDb);
                        QlmTrace.Info(4, 185, StringTable.GetString2(232909), string.Format(StringTable.GetString2(232774), floatingLicenseDb));
                    }
                    catch (Exception e1)
                    {
                        message = FloatingDb.ExceptionMsg(e1);
                        MessageBox.Show(this, FloatingDb.ExceptionMsg(e1), this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                floatingLicense = new QlmFloatingLicenseMgr(
                    computerID, floatingLicenseDb, string.Empty, license);
            }

            QlmTrace.Enabled = false;
            // The path is stored before the database is opened, so ActivateFloatingLicense sees it
            // even if initialisation fails below.
            floatingLicenseDbPath = floatingLicenseDb;
            string errorMessage = string.Empty;

            try
            {
                // This first call only supplies the initial share-licence flag, and the server
                // info below can still turn it on.
                bool isShareLicense = FloatingDb.GetQlmFloatingClientSeats(this);
                string hubProductName, shareLicenseID, hubServerVersion;
                string shareLicenseSurrogate, hubComputerID, licenseID;

                if (floatingLicense.GetFloatingServerInfo(out hubProductName, out hubServerVersion, out shareLicenseID, out shareLicenseSurrogate, out hubComputerID, out licenseID))
                {
                    // A share ID together with its surrogate marks the trial as available. Without
                    // both, CheckForSAAS(true) runs instead.
                    if (!string.IsNullOrEmpty(shareLicenseID) &&
                        !string.IsNullOrEmpty(shareLicenseSurrogate))
                    {
                        IsTrialAvailable = true;

                        QlmTrace.Info(4, 190, StringTable.GetString2(232909),
                            string.Format(StringTable.GetString2(230464), shareLicenseID, hubServerVersion));
                    }
                    else
                    {
                        QlmTrace.Info(4, 190, StringTable.GetString2(232909),
                            string.Format(StringTable.GetString2(230302), hubServerVersion));

                        this.CheckForSAAS(true);
                    }

                    // A hub product name sets the status true provisionally. Without one, the
                    // database is opened in share mode.
                    if (!string.IsNullOrEmpty(hubProductName))
                    {
                        floatingLicenseStatus = true;
                    }
                    else
                    {
                        isShareLicense = true;
                    }
                }

                if (IsTrialAvailable)
                {
                    // The seat query is repeated only when both the trial and the hub product were
                    // found; its result is not used here.
                    if (floatingLicenseStatus)
                    {
                        FloatingDb.GetQlmFloatingClientSeats(this);
                    }
                }

                bool seatValid;

                // seatValid reports whether this machine holds a valid seat. Only then is the
                // activation key taken from the database.
                if (floatingLicense.InitializeDb(floatingLicenseDb, this.floatingDbPassword, isShareLicense, out seatValid, out errorMessage))
                {
                    if (seatValid)
                    {
                        activationKey = floatingLicense.GetActivationKey();
                    }

                    // A seat is registered only when the client-seat query returns true.
                    if (FloatingDb.GetQlmFloatingClientSeats(this))
                    {
                        this.RegisterFloatingSeat();
                    }

                    returnValue = true;

                    message = Strings.FLEXLM_FLOATINGOK;
                    floatingLicenseMessage = message;
                    // Set here before the event fires, so listeners already see success.
                    floatingLicenseStatus = returnValue;
                    this.OnQlmRegisterFloatingLicense(null, null);
                }
                else
                {
                    message = string.Concat(Strings.FLEXLM_BADKEY, errorMessage);
                    floatingLicenseMessage = message;
                    this.OnQlmRegisterFloatingLicense(null, null);
                }
            }
            catch (Exception e)
            {
                // On any exception, returnValue stays false. The error is sent to listeners, shown
                // to the user and returned in message.
                floatingLicenseMessage = FloatingDb.ExceptionMsg(e);

                this.OnQlmRegisterFloatingLicense(null, null);

                MessageBox.Show(
                    this, FloatingDb.ExceptionMsg(e), Strings.FLEXLM_APPNAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                message = FloatingDb.ExceptionMsg(e);
            }

            // Covers the failure branch, where only the message was set, so the status matches the
            // return value on every path that reaches here.
            floatingLicenseStatus = returnValue;
            return returnValue;
        }

        /// <summary>
        /// Returns true only when the database opens and FloatingDb reports the old floating
        /// licence format. An empty path, a failed open or an exception all give false. As a side
        /// effect, floatingLicense is replaced in every case except the empty path.
        /// </summary>
        internal bool TryLoadFloatingLicense(string floatingLicenseDb, out string message)
        {
            bool seatValid;

            bool isOldFloatingLicense = false;

            try
            {
                message = string.Empty;

                if (string.IsNullOrEmpty(floatingLicenseDb))
                {
                    return false;
                }

                floatingLicenseDb = FloatingDb.GetDbFileName(floatingLicenseDb);

                if (FloatingDb.IsOnQlmFloatingServer(this, floatingLicenseDb))
                {
                    floatingLicense = FloatingDb.Create(
                        floatingLicenseDb, this.floatingDbPassword,
                        FloatingDb.GetFloatingConnectionType(this, floatingLicenseDb), license, computerID);
                }
                else
                {
                    // Unlike LoadFloatingLicense, the local manager is built without the path,
                    // which goes to InitializeDb instead. Share mode is always off.
                    floatingLicense = new QlmFloatingLicenseMgr(
                        computerID, license);
                }

                if (floatingLicense.InitializeDb(floatingLicenseDb, this.floatingDbPassword, false, out seatValid, out message))
                {
                    isOldFloatingLicense = FloatingDb.IsOldFloatingLicense(floatingLicense);
                }
            }
            catch (Exception e)
            {
                floatingLicenseMessage = FloatingDb.ExceptionMsg(e);

                this.OnQlmRegisterFloatingLicense(null, null);

                MessageBox.Show(
                    this, FloatingDb.ExceptionMsg(e), Strings.FLEXLM_APPNAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

                message = FloatingDb.ExceptionMsg(e);
            }

            return isOldFloatingLicense;
        }


        private QlmLicenseLib.QlmActivationStatus GetActivationStatus(out string message)
        {
            message = string.Empty;
            // Needs floatingLicense to have been created by one of the load methods, since it is
            // used without a null check.
            return floatingLicense.IsFloatingLicenseActivated(this.computerID, out message);
        }

        private bool IsRecognizedDatabasePath(string floatingLicenseDb)
        {
            try
            {
                // The extension is lower-cased and compared by prefix against two table strings.
                // Any exception, such as from a null extension, gives false.
                string extension = Path.GetExtension(floatingLicenseDb).ToLower();

                if (extension.StartsWith(StringTable.GetString2(229854)) || extension.StartsWith(StringTable.GetString2(229781)))
                    return true;
            }
            catch
            {
            }
            return false;
        }

        private bool MatchesDatabaseKind(string floatingLicenseDb)
        {
            // Unlike its neighbours, this has no try block, so exceptions from Path.GetExtension
            // reach the caller.
            if (Path.GetExtension(floatingLicenseDb).ToLower().StartsWith(StringTable.GetString2(229746)))
                return true;
            return false;
        }

        private bool IsLocalDatabasePath(string floatingLicenseDb)
        {
            try
            {
                string extension = Path.GetExtension(floatingLicenseDb).ToLower();

                if (extension.StartsWith(StringTable.GetString2(229751)) || extension.StartsWith(StringTable.GetString2(229724)))
                    return true;

                // Besides the extension, a prefix on the whole lower-cased path also counts as a
                // match.
                if (floatingLicenseDb.ToLower().StartsWith(StringTable.GetString2(229677)))
                    return true;
            }
            catch
            {
            }
            return false;
        }

        private string GetDatabaseFileName(string floatingLicenseDb)
        {
            string message = string.Empty;

            if (this.IsFileDatabase(floatingLicenseDb))
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so this picks the
                // table string matching the process bitness for file databases.
                if (IntPtr.Size * 8 != 64)
                {
                    message = StringTable.GetString2(237254);
                }
                else
                {
                    message = StringTable.GetString2(237277);
                }
            }
            else
            {
                message = StringTable.GetString2(237230);
            }

            return message;
        }

        private string ToShortPathName(string localPath)
        {
            int result;
            string a = null;
            System.IntPtr buffer = System.IntPtr.Zero;
            try
            {
                int bufferSize = 0;
                // Info level 1 asks for the universal (network) name of a mapped path. The first
                // call only learns the needed size, and 234 is the Win32 "more data" code that
                // reports it.
                result = WNetGetUniversalName(localPath, 1, (IntPtr)IntPtr.Size, ref bufferSize);
                if (result != 234)
                {
                    // Any other result, such as for a path that is not on a network drive, is
                    // thrown as a Win32Exception.
                    throw new Win32Exception(result);
                }

                buffer = Marshal.AllocHGlobal(bufferSize);
                result = WNetGetUniversalName(localPath, 1, buffer, ref bufferSize);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }
                // The returned structure starts with a pointer, so the text is read from just past
                // it. The Substring then cuts at the first null character.
                a = Marshal.PtrToStringUni(new IntPtr(buffer.ToInt64() + IntPtr.Size), bufferSize);
                a = a.Substring(0, a.IndexOf('\0'));
            }
            finally
            {
                // Runs even when a call throws. FreeHGlobal on IntPtr.Zero does nothing, which
                // covers a failure before allocation.
                Marshal.FreeHGlobal(buffer);
            }
            return a;
        }

        #region Events

        private void HandleBackClick(object sender, EventArgs e)
        {
            this.GoBackOnePage();
        }

        private void HandleBackMouseLeave(object sender, EventArgs e)
        {
        }

        private void HandleQuietEvent(object sender, EventArgs e)
        {
        }

        private void HandleSizeChanged(object sender, EventArgs e)
        {
            // Every resize re-lays out the wizard through RefreshWizard.
            this.RefreshWizard();
        }

        private void UpdateNavigationButtons()
        {
            // Each visible button among Finish and Cancel gets a width factor of 1. Cancel shown
            // alone is also anchored to the top left.
            if (ButtonFinish.Visible && ButtonCancel.Visible)
            {
                this.AdjustButtonWidth(ButtonFinish, 1d);
                this.AdjustButtonWidth(ButtonCancel, 1d);
                return;
            }

            if (ButtonFinish.Visible)
            {
                this.AdjustButtonWidth(ButtonFinish, 1d);
                return;
            }

            if (ButtonCancel.Visible)
            {
                this.AdjustButtonWidth(ButtonCancel, 1d);
                ButtonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                ButtonCancel.Visible = true;
            }
        }

        #endregion

    }
}

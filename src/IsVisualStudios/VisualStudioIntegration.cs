/*
 * Detects installed Visual Studio versions from registry keys, per-user data folders and the setup
 * configuration API. It then either drives each version's DTE automation object to place a control
 * DLL in a named toolbox tab, or runs the version's vsixInstaller.exe to install or remove an
 * extension. The ref IsBool flags that LocateAllVisualStudios fills are the same ones that
 * ConfigureVisualStudio, AddWpfControlToToolbox and RemoveWpfControlFromToolbox read to pick
 * versions. Each DTE session runs inside its own instance: the constructor registers that instance
 * as the thread's COM message filter and Dispose revokes it, so rejected automation calls are
 * retried during that window. InstallControl launches a devenv process, finds the new one by
 * comparing snapshots of process IDs, and Cleanup quits and kills it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EnvDTE;
using EnvDTE80;
using PelreBex;
using Microsoft.VisualStudio.Setup.Configuration;

using Microsoft.Win32;

using System.Security.Principal;
using System.Security.AccessControl;
using Thread = System.Threading.Thread;
using Process = System.Diagnostics.Process;

namespace IsVisualStudios
{
    /// <summary>
    /// Adds toolbox items to the installed Visual Studio versions through the automation model,
    /// and installs or removes a Visual Studio extension using the .VSIX file.
    /// </summary>
    public class VisualStudioIntegration : IOleMessageFilter, IDisposable
    {
        #region oleMessageFilterStuff

        /// <summary>
        /// Binds the OLE32 function that installs a message filter for the calling thread and
        /// returns the previously installed filter through oldFilter; message filters only take
        /// effect on single-threaded apartment threads.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CoRegisterMessageFilter(
             IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

        #endregion

        #region Constructor
        /// <summary>
        /// Registering here keeps the filter active from construction until Dispose, so each DTE
        /// call in ConfigureVisualStudio and UnConfigureVisualStudio sits inside a using block
        /// around a new instance.
        /// </summary>
        public VisualStudioIntegration()
        {
            Register();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Opens a new automation instance of the Visual Studio version named by the ProgID and
        /// makes sure a tab called tabName exists. It then adds the control DLL, unless forceCreate
        /// is false and an item named in controlNames is already in the tab. forceCreate true
        /// deletes and recreates the tab. Setup exceptions are logged and rethrown, while failures
        /// inside the add loop are only logged. Once the DTE exists, the finally block quits Visual
        /// Studio and kills its process on every path.
        /// </summary>
        public void InstallControl(string tabName, string ctrlPath, List<string> controlNames, string visualStudioVersion, bool forceCreate)
        {
            // Declared before the try so the finally block can pass them to Cleanup; they stay
            // null on the early return below, which makes Cleanup do nothing.
            DTE dte = null;
            Process devEnvProcess = null;

            // Whatever the caller passes, ctrlPath becomes Redistrib\net4.0\QlmControls.dll under
            // TelroNex.InstallDir, and this is the path that gets logged, checked with File.Exists
            // and added to the toolbox.
            ctrlPath = Path.Combine(TelroNex.InstallDir,@"Redistrib\net4.0\QlmControls.dll");
            
            try
            {
                TelroNex.m_evtLog.WriteInformation($"Starting to install controls in tab {tabName}. Path: {ctrlPath}, VStudio: {visualStudioVersion}", 20070, THIS_MODULE);
                // GetTypeFromProgID returns null instead of throwing when a ProgID such as
                // VisualStudio.DTE.17.0 isn't registered, so a version without its automation
                // server is logged and skipped.
                Type vsIntegrationType = Type.GetTypeFromProgID(visualStudioVersion);
                if (vsIntegrationType == null)
                {
                    TelroNex.m_evtLog.WriteError($"Error in GetTypeFromProgID for tab {tabName}. Path: {ctrlPath}, VStudio: {visualStudioVersion}", 20075, THIS_MODULE);
                    return;
                }

                // The snapshot of running devenv IDs must be taken before CreateInstance starts a
                // new devenv, so FindNewDevEnvProcessID can tell the launched process apart from
                // instances that were already open.
                LoadDevEnvProcesses();
                // CreateInstance on the DTE ProgID starts a Visual Studio process hosting the
                // automation object; from here on, Cleanup has something to close.
                dte = (DTE)Activator.CreateInstance(vsIntegrationType, true);
                devEnvProcess = FindNewDevEnvProcessID();

                // The toolbox window's Object property exposes the ToolBox automation interface
                // used to look up and create tabs.
                ToolBox toolbox = (ToolBox)dte.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox).Object;
                
                ToolBoxTab tab = FindTab(toolbox, tabName);

                // toolboxItems is null when the tab wasn't found; it is read again below each time
                // a tab is created.
                ToolBoxItems toolboxItems = tab?.ToolBoxItems;
                if (tab == null)
                {
                    TelroNex.m_evtLog.WriteInformation($"Tab {tabName} was not found. Creating a new one.", 20085, THIS_MODULE);
                    
                    // Creates the tab when no existing tab matched the name exactly; the new tab
                    // starts with no items.
                    tab = toolbox.ToolBoxTabs.Add(tabName);

                    toolboxItems = tab?.ToolBoxItems;
                }
                else
                {
                    if (!forceCreate)
                    {
                        TelroNex.m_evtLog.WriteInformation($"Tab {tabName} was found. Updating it.", 20090, THIS_MODULE);

                        // With an existing tab and no forceCreate, a single matching item name is
                        // enough to treat the tab as already installed. The return still runs the
                        // finally block, so the launched Visual Studio is shut down.
                        if (ControlsExistInTab(toolboxItems, controlNames))
                        {
                            TelroNex.m_evtLog.WriteInformation($"Skipped creating of toolbox {tabName} because toolbox items already exist. VStudio: {visualStudioVersion}", 20030, THIS_MODULE);
                            return;
                        }
                    }
                    else
                    {
                        // delete the toolbox
                        TelroNex.m_evtLog.WriteInformation($"Tab {tabName} was found. Deleting it then recreating it.", 20095, THIS_MODULE);

                        // Deleting and then adding a tab of the same name gives an empty tab, so
                        // the add loop below runs against a fresh item list.
                        tab.Delete();
                        tab = toolbox.ToolBoxTabs.Add(tabName);

                        toolboxItems = tab?.ToolBoxItems;
                    }
                }

                // Visual Studio may not always create a project when a new solution is opened.
                TelroNex.m_evtLog.WriteInformation($"Creating dummy project to install controls in tab {tabName}. Path: {ctrlPath}, VStudio: {visualStudioVersion}", 20034, THIS_MODULE);

                // GetTempFileName creates a uniquely named empty file, and only its base name is
                // kept as the dummy project's folder name. For example, tmp5F2A.tmp gives tmp5F2A.
                // Because GetTempPath ends with a separator, plain concatenation gives the temp
                // folder plus tmp5F2A.
                string templateFileName = Path.GetFileNameWithoutExtension(Path.GetTempFileName());
                string templatePathAndName = String.Format("{0}{1}", Path.GetTempPath(), templateFileName);
                
                // GetProjectTemplate is a member of Solution2, so the solution is cast to that
                // interface before templates are looked up.
                Solution2 soln = dte.Solution as Solution2;
                // Resolves the full path of the C# Windows application project template installed
                // with this Visual Studio version.
                string template = soln.GetProjectTemplate("WindowsApplication.zip", "CSharp");

                // The last argument false adds the project to the currently open solution instead
                // of closing it and starting a new one.
                soln.AddFromTemplate(template, templatePathAndName, "dummyproj", false);

                // Now switch to the tab where we want to create the control.
                // This will force a new control to be created.
                // Otherwise, VS will just add it to the previously selected toolbox tab.
                tab.Activate();

                // Allows up to three add attempts with a five-second pause after each failed one,
                // so a tab that never accepts the item costs about fifteen seconds of sleep plus
                // any waiting inside ControlsExistInTab.
                int maxRetries = 3;
                int retries = 0;
                int sleepTime = 5000;

                while (retries < maxRetries)
                {
                    try
                    {
                        // A missing control DLL ends the loop at once without retrying, and the
                        // method then finishes without an exception.
                        if (File.Exists(ctrlPath))
                        {
                            // Adds the DLL at ctrlPath in the .NET component format to the tab
                            // activated above.
                            ToolBoxItem newTBT = toolboxItems.Add("MyUserControl", ctrlPath, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                            
                            // A non-null item counts as success and leaves the retry loop.
                            if (newTBT != null)
                            {
                                TelroNex.m_evtLog.WriteInformation($"Toolbox item created successfully for {visualStudioVersion}.", 200205, THIS_MODULE);
                                break;
                            }
                            else
                            {
                                // sometimes add fails the first time, but does not throw an exception. Wait and check.
                                if (ControlsExistInTab(toolboxItems, controlNames))
                                {
                                    TelroNex.m_evtLog.WriteInformation($"Toolbox item created successfully for {visualStudioVersion}.", 200210, THIS_MODULE);
                                    break;
                                }

                                // Reached only when Add returned null and no listed control name
                                // showed up in the tab; this attempt counts toward the three.
                                TelroNex.m_evtLog.WriteWarning($"Could not create toolbox item for {visualStudioVersion}", 200215, THIS_MODULE);
                                Thread.Sleep(sleepTime);
                                retries++;
                            }
                        }
                        else
                        {
                            TelroNex.m_evtLog.WriteError($"Adding toolbox item in tab {tabName} failed for VS {visualStudioVersion}. The path {ctrlPath} does not exist", 20060, THIS_MODULE);
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception uses up an attempt and is logged, not rethrown. For
                        // example, throws on attempts one and two followed by success on the third
                        // cost about ten seconds of sleep. After three failures the loop ends and
                        // InstallControl returns normally, so callers see no error from these
                        // failures.
                        retries++;
                        Thread.Sleep(sleepTime);
                        TelroNex.m_evtLog.WriteException(ex, $"Exception installing controls in tab {tabName}. Path: {ctrlPath}, VStudio: {visualStudioVersion}", 20040, THIS_MODULE);
                    }
                }
                
               
            }
            catch (Exception ex)
            {
                // Only failures outside the retry loop, such as DTE creation or tab handling,
                // reach here; they are rethrown so ConfigureVisualStudio can mark that version as
                // failed.
                TelroNex.m_evtLog.WriteException(ex, $"Exception installing controls in tab {tabName}. Path: {ctrlPath}, VStudio: {visualStudioVersion}", 20045, THIS_MODULE);
                throw ex;
            }
            finally
            {
                // Runs on success, early return and exception alike.
                Cleanup(dte, devEnvProcess);
            }
        }

        /// <summary>
        /// Closes the solution without saving, so the dummy project isn't written, and asks Visual
        /// Studio to quit. After a half-second pause it kills the devenv process started for this
        /// session. Kill errors are ignored because the process may already have exited after Quit.
        /// Any other error is logged and followed by a five-second pause instead of being rethrown.
        /// </summary>
        private void Cleanup(DTE dte, Process devEnvProcess)
        {
            try
            {
                if (dte != null)
                {
                    dte.Solution.Close(false);
                    dte.Quit();
                    
                    Thread.Sleep(500);
                    if (devEnvProcess != null)
                    {
                        try
                        {
                            devEnvProcess.Kill();
                        }
                        catch (Exception)
                        {
                            // ignore
                        }
                    }
                    // Releasing the runtime callable wrapper drops the runtime's reference to the
                    // DTE object after Visual Studio has been told to quit.
                    Marshal.ReleaseComObject(dte);
                }
            }
            catch(Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, $"Exception cleaning up objects", 20065, THIS_MODULE);
                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Starts an automation instance for the ProgID, activates and deletes the named tab, and
        /// releases the DTE object. Every failure is swallowed. An unregistered ProgID makes
        /// GetTypeFromProgID return null and CreateInstance throw, and a missing tab makes
        /// ToolBoxTabs.Item throw, so this never reports an error to UnConfigureVisualStudio.
        /// </summary>
        public void UninstallControl(string tabName, string visualStudioVersion)
        {
            try
            {
                DTE dte = (DTE)Activator.CreateInstance(Type.GetTypeFromProgID(visualStudioVersion), true);
                ToolBox toolbox = (ToolBox)dte.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox).Object;
                ToolBoxTab tab = toolbox.ToolBoxTabs.Item(tabName);
                tab.Activate();
                tab.Delete();
                Marshal.ReleaseComObject(dte);
            }
            catch (Exception)
            {
                // Ignore
            }
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Returns a folder expected to hold devenv.exe and vsixInstaller.exe for a version such as
        /// "17.0", or null when none is found. The registry InstallDir value is returned as stored,
        /// while a path from the setup API gets Common7\IDE appended.
        /// </summary>
        public static string GetVisualStudioInstallationPath(string version)
        {
            // Tries to get the installation path of the visual studio devenv.exe executable.
            // Looks in the registry first, then queries the setup configuration API.
            string installationPath = null;
            // On 64-bit Windows, a 32-bit Visual Studio writes its keys under Wow6432Node, so that
            // view is read first and the native view is the fallback. Registry.GetValue returns
            // the supplied default of null when the key or value is missing.
            if (Environment.Is64BitOperatingSystem)
            {
                installationPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\VisualStudio\" + version, "InstallDir", null);
            }
            if (string.IsNullOrEmpty(installationPath))
            {
                installationPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\VisualStudio\" + version, "InstallDir", null);
            }
            if (string.IsNullOrEmpty(installationPath))
            {
                // If VS 2022 not correctly installed, VS Registry Entries may not have a key for "InstallDir".
                // Use API for this case
                TelroNex.m_evtLog.WriteInformation($"The path to Visual Studio {version} was not found in the registry. Trying API.", 20100, THIS_MODULE);
                try
                {
                    // Creates the setup configuration COM class from its CLSID; if that class
                    // isn't registered, a COMException is raised and caught below.
                    var setupConfiguration = (SetupConfiguration)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("177F0C4A-1CD3-4DE7-A32C-71DBBB9FA36D")));
                    var enumInstances = setupConfiguration.EnumAllInstances();
                    _ = (ISetupHelper)setupConfiguration;
                    int fetched;
                    ISetupInstance[] arr = new ISetupInstance[1];

                    // Reads instances one at a time; fetched drops to zero when the enumeration is
                    // exhausted, which ends the loop.
                    do
                    {
                        enumInstances.Next(1, arr, out fetched);

                        if (fetched > 0)
                        {
                            installationPath = arr[0].GetInstallationPath();
                            string installationVersion = arr[0].GetInstallationVersion();
                            TelroNex.m_evtLog.WriteInformation($"Found path to Visual Studio {version}: installationPath: {installationPath}, installationVersion: {installationVersion}", 20105, THIS_MODULE);

                            // Compares only the first two characters of each string. So "17.0"
                            // matches an installation version like "17.8.1", and "16.0" matches
                            // "16.11.2".
                            if (!string.IsNullOrEmpty(installationPath) && string.Compare(installationVersion, 0, version, 0, 2) == 0)
                            {
                                TelroNex.m_evtLog.WriteInformation($"Match Found - Path to Visual Studio {version}: installationPath: {installationPath}, installationVersion: {installationVersion}", 20110, THIS_MODULE);
                                break;
                            }
                            TelroNex.m_evtLog.WriteInformation($"Not a match - Path to Visual Studio {version}: installationPath: {installationPath}, installationVersion: {installationVersion}", 20115, THIS_MODULE);
                        }
                    }
                    while (fetched > 0);
                    if (!string.IsNullOrEmpty(installationPath))
                    {
                        // The setup API reports the installation root, so Common7\IDE is appended
                        // to reach the folder that holds vsixInstaller.exe.
                        installationPath = Path.Combine(installationPath, @"Common7\IDE");
                    }
                }
                catch (COMException)
                {
                    // The message goes to the console rather than the event log, and
                    // installationPath is returned as it stands.
                    Console.WriteLine("The query API is not registered. Assuming no instances are installed.");
                }
            }
            return installationPath;
        }

        /// <summary>
        /// Reports an install whenever IsRegistryKey.GetKey returns a key for the path under
        /// topKey; the key's values aren't read.
        /// </summary>
        private static bool IsVSInstalled(RegistryKey topKey, string key)
        {
            RegistryKey keyMachine = IsRegistryKey.GetKey(topKey, key);
            if (keyMachine != null)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Create and Remove ToolBox For All Visual Studio Versions

        /// <summary>
        /// Fills each flag that is still IsNotSet by probing the version's Setup key under HKLM and
        /// then HKCU. Flags passed in as IsTrue or IsFalse are left alone, so a caller can force or
        /// suppress a version. A probe that finds nothing leaves the flag at IsNotSet, since this
        /// method only ever assigns IsTrue. Errors from the per-user folder checks are gathered
        /// into errorMessage, and nothing is thrown.
        /// </summary>
        public static void LocateAllVisualStudios(DotNetVersion dotNetVersion, 
          ref IsBool vs8Found, ref IsBool vs9Found, ref IsBool vs10Found, ref IsBool vs11Found,
          ref IsBool vs12Found, ref IsBool vs14Found, ref IsBool vs15Found, ref IsBool vs16Found, ref IsBool vs17Found,
          out string errorMessage)
        {
            // Starts empty so callers can test it with IsNullOrEmpty after the call.
            errorMessage = string.Empty;

            // VS 2005: DotNet Version 2 only
            if (vs8Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\8.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\8.0\Setup"))
                {
                    // Tests the DotNet2 bit of the mask. DotNet2 (1) or DotNetAll (3) passes,
                    // while DotNet4 (2) gives 2 & 1 = 0 and leaves VS 2005 unflagged even when its
                    // keys exist.
                    if ((dotNetVersion & DotNetVersion.DotNet2) == DotNetVersion.DotNet2)
                    {
                        vs8Found = IsBool.IsTrue;
                    }
                }
            }

            // VS 2008: DotNet Version 2 only
            if (vs9Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\9.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\9.0\Setup"))
                {
                    // Same bit test as for VS 2005.
                    if ((dotNetVersion & DotNetVersion.DotNet2) == DotNetVersion.DotNet2)
                    {
                        vs9Found = IsBool.IsTrue;
                    }
                }
            }

            // VS 2010
            if (vs10Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\10.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\10.0\Setup"))
                {
                    vs10Found = IsBool.IsTrue;
                }
            }

            // VS 2012
            if (vs11Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\11.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\11.0\Setup"))
                {
                    vs11Found = IsBool.IsTrue;
                }
            }

            // VS 2013
            if (vs12Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\12.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\12.0\Setup"))
                {
                    vs12Found = IsBool.IsTrue;
                }
            }

            // VS 2015
            if (vs14Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\14.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\14.0\Setup"))
                {
                    vs14Found = IsBool.IsTrue;
                }
            }
            
            // VS 2017
            if (vs15Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\15.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\15.0\Setup"))
                {
                    vs15Found = IsBool.IsTrue;
                }
                // When neither Setup key exists, checks the current user's local application data.
                // A folder named 15.0_ plus a suffix that contains privateregistry.bin counts as
                // an installation for this user.
                if (vs15Found != IsBool.IsTrue)
                {
                    string vsDataDir = Environment.ExpandEnvironmentVariables(@"%localappdata%\Microsoft\VisualStudio\");
                    try
                    {
                        // want to see if the current user is using VS 2017
                        if (Directory.Exists(vsDataDir))
                        {
                            string[] aDirs = Directory.GetDirectories(vsDataDir, "15.0_*");
                            if (aDirs != null)
                            {
                                foreach (string str in aDirs)
                                {
                                    if (File.Exists(Path.Combine(str, "privateregistry.bin")))
                                    {
                                        vs15Found = IsBool.IsTrue;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Each fragment ends with a space so messages from later versions stay
                        // separated.
                        errorMessage += $"Error detecting Visual Studio 15 installation. Error: {ex.Message}. ";
                    }
                }
            }

            // VS 2019
            if (vs16Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\16.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\16.0\Setup"))
                {
                    vs16Found = IsBool.IsTrue;
                }
                // Same per-user folder check as for VS 2017, using the 16.0_ prefix.
                if (vs16Found != IsBool.IsTrue)
                {
                    string vsDataDir = Environment.ExpandEnvironmentVariables(@"%localappdata%\Microsoft\VisualStudio\");
                    try
                    {
                        // want to see if the current user is using VS 2019
                        if (Directory.Exists(vsDataDir))
                        {
                            string[] aDirs = Directory.GetDirectories(vsDataDir, "16.0_*");
                            if (aDirs != null)
                            {
                                foreach (string str in aDirs)
                                {
                                    if (File.Exists(Path.Combine(str, "privateregistry.bin")))
                                    {
                                        vs16Found = IsBool.IsTrue;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += $"Error detecting Visual Studio 16 installation. Error: {ex.Message}. ";
                    }
                }
            }

            // VS 2022
            if (vs17Found == IsBool.IsNotSet)
            {
                if (IsVSInstalled(Registry.LocalMachine, @"Software\Microsoft\VisualStudio\17.0\Setup") ||
                    IsVSInstalled(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\17.0\Setup"))
                {
                    vs17Found = IsBool.IsTrue;
                }
                // Same per-user folder check as for VS 2017, using the 17.0_ prefix.
                if (vs17Found != IsBool.IsTrue)
                {
                    string vsDataDir = Environment.ExpandEnvironmentVariables(@"%localappdata%\Microsoft\VisualStudio\");
                    try
                    {
                        // want to see if the current user is using VS 2022
                        if (Directory.Exists(vsDataDir))
                        {
                            string[] aDirs = Directory.GetDirectories(vsDataDir, "17.0_*");
                            if (aDirs != null)
                            {
                                foreach (string str in aDirs)
                                {
                                    if (File.Exists(Path.Combine(str, "privateregistry.bin")))
                                    {
                                        vs17Found = IsBool.IsTrue;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += $"Error detecting Visual Studio 17 installation. Error: {ex.Message}. ";
                    }
                }
            }
        }


        /// <summary>
        /// For each flag equal to IsTrue, from VS 2005 to VS 2022 in order, runs InstallControl
        /// against that version's DTE ProgID inside a fresh instance, so the message filter is
        /// registered for that session only. Each version has its own try, so one failing version
        /// doesn't stop the rest. A failure turns that flag to IsFalse and adds to errorMessage,
        /// and the collected messages are thrown together at the end.
        /// </summary>
        public static void ConfigureVisualStudio(string tabName, DotNetVersion dotNetVersion, string controlsDll, List<string> controlNames, bool forceCreate,
         ref IsBool vs8Found, ref IsBool vs9Found, ref IsBool vs10Found, ref IsBool vs11Found,
          ref IsBool vs12Found, ref IsBool vs14Found, ref IsBool vs15Found, ref IsBool vs16Found, ref IsBool vs17Found)
        {
            try
            {
                // Collects one fragment per failed version. For example, failures in 2019 and 2022
                // give "Exception configuring Visual Studio 2019: ...Exception configuring Visual
                // Studio 2022: ...". The 2005 and 2008 fragments start with a space.
                var errorMessage = string.Empty;
                if (vs8Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2005", 20120, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.8.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += " Exception configuring Visual Studio 2005: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2005 ", 20125, THIS_MODULE);

                        // Setting IsFalse after a failure tells the caller, through the ref flag,
                        // which versions were not configured.
                        vs8Found = IsBool.IsFalse;
                    }
                }
                if (vs9Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2008", 20130, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.9.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += " Exception configuring Visual Studio 2008: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2008 ", 20135, THIS_MODULE);

                        vs9Found = IsBool.IsFalse;
                    }
                }
                if (vs10Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2010", 20140, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.10.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2010: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2010 ", 20145, THIS_MODULE);

                        vs10Found = IsBool.IsFalse;
                    }
                }
                if (vs11Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2012", 20150, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.11.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2012: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2012 ", 20155, THIS_MODULE);

                        vs11Found = IsBool.IsFalse;
                    }
                }
                if (vs12Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2013", 20160, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.12.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2013: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2013 ", 20165, THIS_MODULE);

                        vs12Found = IsBool.IsFalse;
                    }
                }
                if (vs14Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2015", 20170, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.14.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2015: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2015 ", 20175, THIS_MODULE);

                        vs14Found = IsBool.IsFalse;
                    }
                }
                if (vs15Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2017", 20180, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            TelroNex.m_evtLog.WriteInformation($"Starting configuration of Visual Studio 2017", 20181, THIS_MODULE);
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.15.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2017: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2017 ", 20185, THIS_MODULE);

                        vs15Found = IsBool.IsFalse;
                    }
                }
                if(vs16Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2019", 20190, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            TelroNex.m_evtLog.WriteInformation($"Starting configuration of Visual Studio 2019", 20191, THIS_MODULE);
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.16.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2019: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2019 ", 20195, THIS_MODULE);

                        vs16Found = IsBool.IsFalse;
                    }
                }
                if (vs17Found == IsBool.IsTrue)
                {
                    try
                    {
                        TelroNex.m_evtLog.WriteInformation($"Configuring Visual Studio 2022", 20192, THIS_MODULE);
                        using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                        {
                            TelroNex.m_evtLog.WriteInformation($"Starting configuration of Visual Studio 2022", 20193, THIS_MODULE);
                            vsInt.InstallControl(tabName, controlsDll, controlNames, "VisualStudio.DTE.17.0", forceCreate);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += "Exception configuring Visual Studio 2022: " + ex.Message;
                        TelroNex.m_evtLog.WriteException(ex, $"Exception configuring Visual Studio 2022 ", 20196, THIS_MODULE);

                        vs17Found = IsBool.IsFalse;
                    }
                }
                // Thrown only after every flagged version has been attempted, so versions
                // configured earlier stay configured.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    throw new Exception(errorMessage);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each version from 8.0 to 17.0, removes the tab when the current user's VisualStudio
        /// key for that version has a non-empty VisualStudioLocation value. Each version gets its
        /// own instance so the message filter covers its automation calls. UninstallControl
        /// swallows its own failures, so only errors from the registry reads can stop the sequence.
        /// </summary>
        public static void UnConfigureVisualStudio(string tabName, string controlsDll)
        {
            try
            {
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    // A non-empty VisualStudioLocation under HKCU is the only test used to decide
                    // that this version should have its tab removed.
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\8.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.8.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\9.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.9.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\10.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.10.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\11.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.11.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\12.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.12.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\14.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.14.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\15.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.15.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\16.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.16.0");
                    }
                }
                using (VisualStudioIntegration vsInt = new VisualStudioIntegration())
                {
                    string strVsPath = IsRegistryKey.GetStringValue(Registry.CurrentUser, @"Software\Microsoft\VisualStudio\17.0",
                     "VisualStudioLocation");
                    if (!string.IsNullOrEmpty(strVsPath))
                    {
                        vsInt.UninstallControl(tabName, "VisualStudio.DTE.17.0");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Installs a VSIX package with the vsixInstaller.exe of one Visual Studio version, after
        /// first uninstalling the earlier package by its ID. Each true flag overwrites
        /// installationPath, so the newest flagged version wins: with VS 2015 and VS 2022 flagged,
        /// the 17.0 path is used. IsBool converts implicitly to bool in these tests.
        /// </summary>
        public static void AddWpfControlToToolbox(string vsixFile, 
          ref IsBool vs11Found, ref IsBool vs12Found, ref IsBool vs14Found, ref IsBool vs15Found, ref IsBool vs16Found, ref IsBool vs17Found)
        {
            string installationPath = string.Empty;
            if (vs11Found)
            {
                installationPath = GetVisualStudioInstallationPath("11.0");
            }
            if (vs12Found)
            {
                installationPath = GetVisualStudioInstallationPath("12.0");
            }
            if (vs14Found)
            {
                installationPath = GetVisualStudioInstallationPath("14.0");
            }
            if (vs15Found)
            {
                installationPath = GetVisualStudioInstallationPath("15.0");
            }
            if (vs16Found)
            {
                installationPath = GetVisualStudioInstallationPath("16.0");
            }
            if (vs17Found)
            {
                installationPath = GetVisualStudioInstallationPath("17.0");
            }
            // Stops with only a log entry when no usable folder was found, including when no flag
            // is true and installationPath is still empty.
            if (string.IsNullOrEmpty(installationPath) ||
                !Directory.Exists(installationPath))
            {
                TelroNex.m_evtLog.WriteInformation($"The path to Visual Studio [{installationPath}] is empty or not found.", 20035, THIS_MODULE);
                return;
            }
            string fullPathToVsixInstaller = Path.Combine(installationPath, "vsixInstaller.exe");
            if (!File.Exists(fullPathToVsixInstaller))
            {
                TelroNex.m_evtLog.WriteError($"The path to the VSIX Installer [{fullPathToVsixInstaller}] is empty or not found.", 20040, THIS_MODULE);
                return;
            }

            // The removal waits for its own installer process to exit, so the install below starts
            // only after any previous copy of the extension is gone.
            RemoveWpfControlFromToolbox(@"QlmWpfControlsVsix4.bratelor.a7e7cca5-e2ce-40f2-9c98-36e609394777",
              ref vs11Found, ref vs12Found, ref vs14Found, ref vs15Found, ref vs16Found, ref vs17Found);

            // Quotes are stripped from the file path, then the path is wrapped in one pair so a
            // path with spaces stays a single argument. /quiet suppresses the installer's UI, and
            // /logFile names the log it writes.
            string strArgs = $"/quiet \"{vsixFile?.Replace("\"", string.Empty)}\" /logFile:qlm.vsix.log";
            TelroNex.m_evtLog.WriteInformation($"Launched process {fullPathToVsixInstaller} with args {strArgs} ", 20045, THIS_MODULE);
            // Process.Start can return null when no new process is started, hence the
            // null-conditional; otherwise WaitForExit blocks until the installer finishes.
            Process.Start(new ProcessStartInfo(fullPathToVsixInstaller, strArgs) { WindowStyle = ProcessWindowStyle.Normal })?.WaitForExit();
        }

        /// <summary>
        /// Picks the installer path the same way as AddWpfControlToToolbox, then runs it with
        /// /uninstall for the given extension ID and blocks until it exits. It returns silently
        /// when no path or installer is found.
        /// </summary>
        public static void RemoveWpfControlFromToolbox(string vsixID,
           ref IsBool vs11Found, ref IsBool vs12Found, ref IsBool vs14Found, ref IsBool vs15Found, ref IsBool vs16Found, ref IsBool vs17Found)
        {
            string installationPath = string.Empty;
            if (vs11Found)
            {
                installationPath = GetVisualStudioInstallationPath("11.0");
            }
            if (vs12Found)
            {
                installationPath = GetVisualStudioInstallationPath("12.0");
            }
            if (vs14Found)
            {
                installationPath = GetVisualStudioInstallationPath("14.0");
            }
            if (vs15Found)
            {
                installationPath = GetVisualStudioInstallationPath("15.0");
            }
            if (vs16Found)
            {
                installationPath = GetVisualStudioInstallationPath("16.0");
            }
            if (vs17Found)
            {
                installationPath = GetVisualStudioInstallationPath("17.0");
            }
            if (string.IsNullOrEmpty(installationPath))
            {
                return;
            }
            string fullPathToVsixInstaller = Path.Combine(installationPath, "vsixInstaller.exe");
            if (!File.Exists(fullPathToVsixInstaller))
            {
                return;
            }
            string strArgs = $"/quiet /uninstall:\"{vsixID?.Replace("\"", string.Empty)}\"";
            Process.Start(new ProcessStartInfo(fullPathToVsixInstaller, strArgs) { WindowStyle = ProcessWindowStyle.Normal })?.WaitForExit();
        }
        #endregion

        #region IOleMessageFilter

        /// <summary>
        /// COM calls this when the thread receives an incoming call; returning 0 accepts the call
        /// for normal handling.
        /// </summary>
        public int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
        {
            //Return the flag SERVERCALL_ISHANDLED.
            return 0;
        }

        #region OleCallsPendingMessageHandling

        /// <summary>
        /// COM calls this when Visual Studio rejects an outgoing automation call. A reject type of
        /// 2 means the server is busy and asks for a retry, so returning 200 makes COM repeat the
        /// same call after 200 milliseconds. Any other type returns -1, which cancels the call and
        /// passes the rejection back to the caller.
        /// </summary>
        public int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            if (dwRejectType == 2)
            // flag = SERVERCALL_RETRYLATER.
            {
                // Retry the call after 200 milliseconds.
                return 200;
            }
            // Too busy; cancel call.
            return -1; 
        }

        /// <summary>
        /// COM calls this when a window message arrives while an outgoing call is pending;
        /// returning 2 asks COM to wait and leave the message to default processing.
        /// </summary>
        public int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            //Return the flag PENDINGMSG_WAITDEFPROCESS.
            return 2; 
        }

        #endregion

        #endregion


        #region Private Methods
        /// <summary>
        /// Installs this object as the calling thread's message filter; any exception from the call
        /// is discarded.
        /// </summary>
        void Register()
        {
            try
            {
                IOleMessageFilter newFilter = this;
                IOleMessageFilter oldFilter = null;
                CoRegisterMessageFilter(newFilter, out oldFilter);
            }
            catch { }
        }

        /// <summary>
        /// Passing null unregisters the message filter for the thread; Dispose calls this so the
        /// filter lives only as long as the instance.
        /// </summary>
        void Revoke()
        {
            try
            {
                IOleMessageFilter newFilter = null;
                IOleMessageFilter oldFilter = null;
                CoRegisterMessageFilter(newFilter, out oldFilter);
            }
            catch { }
        }


        /// <summary>
        /// Searches the tab collection in order for an exact, case-sensitive name match. The first
        /// match wins, and null means no tab of that name exists.
        /// </summary>
        private EnvDTE.ToolBoxTab FindTab(EnvDTE.ToolBox toolbox, string tabName)
        {
            EnvDTE.ToolBoxTab tabFound = null;
            foreach (EnvDTE.ToolBoxTab tbxTab in toolbox.ToolBoxTabs)
            {
                if (tbxTab.Name == tabName)
                {
                    tabFound = tbxTab;
                    break;
                }
            }
            return tabFound;
        }

        /// <summary>
        /// Wraps the item scan in up to five attempts, sleeping three seconds after each exception,
        /// since reading the toolbox through COM can throw. A false result means either that no
        /// listed name was found or that every attempt failed. The worst case is fifteen seconds of
        /// sleep.
        /// </summary>
        private static bool ControlsExistInTab(EnvDTE.ToolBoxItems toolboxItems, List<string> controlNames)
        {
            try
            {
                int maxRetries = 5;
                for (int retries = 0; retries < maxRetries; retries++)
                {
                    try
                    {
                        return _ControlsExistInTab(toolboxItems, controlNames);
                    }
                    catch (Exception ex)
                    {
                        TelroNex.m_evtLog.WriteException(ex, $"Error in ControlsExistInTab.", 20219, THIS_MODULE);
                        Thread.Sleep(3000);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, $"Error in ControlsExistInTab.", 20220, THIS_MODULE);
            }

            return false;
        }
        /// <summary>
        /// Returns true as soon as any item's name equals any name in controlNames, so one match is
        /// enough. An empty tab or an empty list gives false, and the comparison is exact and
        /// case-sensitive.
        /// </summary>
        private static bool _ControlsExistInTab(EnvDTE.ToolBoxItems toolboxItems, List<string> controlNames)
        {
            foreach (EnvDTE.ToolBoxItem item in toolboxItems)
            {
                foreach (string strControlName in controlNames)
                {

                    if (item.Name == strControlName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the stored set with the IDs of the devenv processes running now; if an error
        /// occurs, it is logged and the set keeps whatever was added before it.
        /// </summary>
        void LoadDevEnvProcesses()
        {
            try
            {
                devEnvProcessIDs.Clear();
                Process[] devEnvProcesses = Process.GetProcessesByName("devenv");
                if(devEnvProcesses != null)
                {
                    foreach (Process process in devEnvProcesses)
                    {
                        devEnvProcessIDs.Add(process.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, $"Error in LoadDevEnvProcesses.", 20080, THIS_MODULE);
            }
        }
        /// <summary>
        /// Returns the first devenv process whose ID wasn't in the snapshot from
        /// LoadDevEnvProcesses. It returns null when every running devenv was already there, and
        /// then Cleanup kills nothing.
        /// </summary>
        Process FindNewDevEnvProcessID()
        {
            Process[] devEnvProcesses = Process.GetProcessesByName("devenv");
            if (devEnvProcesses != null)
            {
                foreach (Process process in devEnvProcesses)
                {
                    if (!devEnvProcessIDs.Contains(process.Id))
                    {
                        return process;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Per-instance snapshot shared by LoadDevEnvProcesses and FindNewDevEnvProcessID; it is
        /// cleared on each load, so only the latest snapshot counts.
        /// </summary>
        HashSet<int> devEnvProcessIDs = new HashSet<int>();
        /// <summary>
        /// Source name passed with every log entry written from this class.
        /// </summary>
        const string THIS_MODULE = "VisualStudioIntegration";
        #endregion

        #region Public Definitions
        /// <summary>
        /// Bit flags where DotNetAll equals DotNet2 | DotNet4, so a test with &amp; on one bit
        /// accepts either that single value or DotNetAll.
        /// </summary>
        public enum DotNetVersion
        {
            DotNet2 = 0x0001,
            DotNet4 = 0x0002,
            DotNetAll = 0x0003
        }
        #endregion


        #region IDisposable Support
        /// <summary>
        /// Revokes the message filter first, then forces a collection and waits for finalizers, so
        /// COM wrappers not released explicitly, such as toolbox and tab objects, can be finalized.
        /// Any exception is swallowed, so leaving a using block never throws from here.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.Revoke();

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch
            {
            }
        }
        #endregion
    }
}

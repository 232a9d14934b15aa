/*
 * Sets up and removes Visual Studio integration by passing paths under a caller-supplied base
 * folder to the VisualStudioIntegration helper. EnableVisualStudioIntegration builds an ini path
 * and three relative resource paths. It lets LocateAllVisualStudios fill nine tri-state flags,
 * passes them by ref to ConfigureVisualStudio, then hands six of them to AddWpfControlToToolbox
 * with a second ini path. DisableVisualStudioIntegration calls UnConfigureVisualStudio for two
 * target names, each with two ini files. Both methods catch and log exceptions through
 * TelroNex.m_evtLog instead of rethrowing, so callers get no failure signal.
 */
namespace QlmUIUtils
{
    using System;
    using System.Collections.Generic;
    using PelreBex;
    using IsVisualStudios;

    /// <summary>
    /// This class provides methods to integrate Dot NET Client DLL files to
    /// Microsoft Visual Studio.
    /// </summary>
    public class QlmVStudioIntegration
    {
        /// <summary>
        /// Source identifier passed to every log call in EnableVisualStudioIntegration;
        /// DisableVisualStudioIntegration writes the same text as a literal in its error log.
        /// </summary>
        private const string m_mmmId = "QlmVStudioIntegration"; 
        #region Visual Studio Integration

        /// <summary>
        /// The method enables Visual Studio integration.
        /// </summary>
        /// <param name="baseFolder"></param>
        public static void EnableVisualStudioIntegration(string baseFolder)
        {
            // Starts null and is set only through the out argument of LocateAllVisualStudios.
            string causeMessage = null;
            try
            {
                // Entry is logged with event id 15, and the finally block logs the exit with
                // 21020, whether the method returns normally or through the outer catch.
                TelroNex.m_evtLog.WriteInformation("EnableVisualStudioIntegration", 15, m_mmmId);

                string iniFilePath = string.Empty; string productName = string.Empty;

                // create the list of resource locations
                List<string> locList = new List<string>(3);
                locList.Add("..\\Dot Net DLL\\ClsDll");
                locList.Add("..\\VB6 ActiveX Components\\ChildDbDll\\childsl.dbf");
                locList.Add("..\\Python Client DLL");

                // Each flag starts as IsNotSet and travels by ref through the calls below, so each
                // call sees the values the previous one left.
                IsBool activateDotNet = IsBool.IsNotSet, enableAllActTasks = IsBool.IsNotSet;
                IsBool enableDiagnosticsTask = IsBool.IsNotSet;
                IsBool enableSetEnterpriseInhConstantTask = IsBool.IsNotSet;
                IsBool enableShareLicRequestsTask = IsBool.IsNotSet;
                IsBool enableShareResResponsesTask = IsBool.IsNotSet;
                IsBool enableShareResRequestsTask = IsBool.IsNotSet;
                IsBool enableRequestResourcesTask = IsBool.IsNotSet;
                IsBool enableShareLicFilesTask = IsBool.IsNotSet;

                // baseFolder is combined without any check, so "C:\App" gives
                // "C:\App\ActsDotNet.ini".
                iniFilePath = Path.Combine(baseFolder, "ActsDotNet.ini");
                productName = "ActiveXLibName";

                // The list is rebuilt here with the same three entries, so the earlier contents
                // never reach ConfigureVisualStudio; it always receives exactly these three relative
                // paths.
                locList.Clear();
                locList.Add("..\\Dot Net DLL\\ClsDll");
                locList.Add("..\\VB6 ActiveX Components\\ChildDbDll\\childsl.dbf");
                locList.Add("..\\Python Client DLL");

                // This inner try keeps a failure in locating or configuring from skipping the
                // toolbox step below. Such an exception is logged with id 21030 and execution
                // continues.
                try
                {
                    // Only these two flags are reset, and they already hold IsNotSet at this
                    // point, like the other seven.
                    activateDotNet = IsBool.IsNotSet;
                    enableAllActTasks = IsBool.IsNotSet;

                    // Every flag goes in as IsNotSet; any problem the call reports comes back as
                    // text in causeMessage rather than as an exception.
                    VisualStudioIntegration.LocateAllVisualStudios(VisualStudioIntegration.DotNetVersion.DotNet4, ref activateDotNet,
                        ref enableAllActTasks, ref enableDiagnosticsTask, ref enableSetEnterpriseInhConstantTask,
                        ref enableShareLicRequestsTask, ref enableShareResResponsesTask,
                        ref enableShareResRequestsTask, ref enableRequestResourcesTask, ref enableShareLicFilesTask,
                        out causeMessage);

                    // A cause message is only logged, never thrown, so ConfigureVisualStudio still
                    // runs with whatever values the read left in the flags.
                    if (!string.IsNullOrEmpty(causeMessage))
                    {
                        TelroNex.m_evtLog.WriteError(causeMessage, 21045, m_mmmId);
                    }

                    // The true argument and the three-entry list go in together with the flags,
                    // which may be changed again by ref for the toolbox call.
                    VisualStudioIntegration.ConfigureVisualStudio(productName, VisualStudioIntegration.DotNetVersion.DotNet4, iniFilePath, locList, true,
                        ref activateDotNet, ref enableAllActTasks, ref enableDiagnosticsTask,
                        ref enableSetEnterpriseInhConstantTask, ref enableShareLicRequestsTask,
                        ref enableShareResResponsesTask, ref enableShareResRequestsTask,
                        ref enableRequestResourcesTask, ref enableShareLicFilesTask);
                }
                catch (Exception ex)
                {
                    TelroNex.m_evtLog.WriteException(ex, "Failed to update Visual Studio integration", 21030, m_mmmId);
                }

                // get activation setting from file, if it exists
                string detFilePath = Path.Combine(baseFolder, "DotNetAct.ini");
                // The WPF controls go to the toolbox of the versions (2012 and later) whose flags
                // the configuration above left set.
                VisualStudioIntegration.AddWpfControlToToolbox(detFilePath, ref enableSetEnterpriseInhConstantTask,
                    ref enableShareLicRequestsTask, ref enableShareResResponsesTask,
                    ref enableShareResRequestsTask, ref enableRequestResourcesTask, ref enableShareLicFilesTask);

                // An exception from AddWpfControlToToolbox or from code outside the inner try
                // reaches the outer catch. It is logged with id 21005 and not rethrown.
                return;
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, "Failed to update Visual Studio integration", 21005, m_mmmId);
                return;
            }
            finally
            {
                TelroNex.m_evtLog.WriteInformation("EnableVisualStudioIntegration", 21020, m_mmmId);
            }
        }

        /// <summary>
        /// The method restores the previous Visual Studio integration.
        /// </summary>
        /// <param name="baseFolder"></param>
        public static void DisableVisualStudioIntegration(string baseFolder)
        {
            string sourceFile2 = null;
            try
            {
                // Both source paths come from baseFolder with no existence check, so a missing
                // folder only shows up inside UnConfigureVisualStudio.
                string sourceFile1 = Path.Combine(baseFolder, "IsQlmLicenseMgr.ini");

                sourceFile2 = Path.Combine(baseFolder, "DotNetAct.ini");
                // The four UnConfigureVisualStudio calls run in order; the first exception skips
                // the remaining ones and goes straight to the catch.
                string firstTarget = "VisualStudioTarget1";
                VisualStudioIntegration.UnConfigureVisualStudio(firstTarget, sourceFile1);
                VisualStudioIntegration.UnConfigureVisualStudio(firstTarget, sourceFile2);

                // The two path variables are reused for the second target's pair of files.
                sourceFile1 = Path.Combine(baseFolder, "ClientDllSource.ini");
                sourceFile2 = Path.Combine(baseFolder, "ClientDllTarget.ini");
                string secondTarget = "VisualStudioTarget2";
                VisualStudioIntegration.UnConfigureVisualStudio(secondTarget, sourceFile1);
                VisualStudioIntegration.UnConfigureVisualStudio(secondTarget, sourceFile2);

                return;
            }
            catch (Exception ex)
            {
                // The exception is logged with id 21010 and swallowed. Unlike the enable path,
                // there is no finally block, so no exit message is logged.
                TelroNex.m_evtLog.WriteException(ex, "Failed to restore Visual Studio integration",
                    21010, "QlmVStudioIntegration");
            }
        }
        #endregion
    }
}

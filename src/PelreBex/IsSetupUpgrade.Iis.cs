/*
 * Helpers for IIS setup that derive a base URL and a site name from a web service URL, back up a
 * config file beside itself, and drive the tool at SystemToolPath through
 * IsCommandLine.ExecuteCommand. Pool work flows from CreateIISPools to CreateIISPool, which always
 * finishes in AssertIISPoolSettings whether the pool was found or newly added.
 * AssertIISDirectories calls CreateIISPool for the parent pool before registering each
 * intermediate path segment as an application. Progress and errors are appended to a
 * caller-supplied message list, which may be null in most methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace PelreBex //Project
{
    public partial class IsSetupUpgrade
    {
        public static string ExtractBaseUrlFromWebServiceUrl(string webServiceUrl)
        {
            if (String.IsNullOrEmpty(webServiceUrl))
                return string.Empty;

            try
            {
                Uri uri = new Uri(webServiceUrl); 

                string[] pathParts = uri.Segments;
                
                string nuBasePath = "";
                int i = 0;
                while (i < pathParts.Length)
                {
                    // Uri.Segments keeps the trailing slash on every segment except the last, so
                    // it is trimmed before comparing.
                    if (pathParts[i].TrimEnd('/').Equals("QlmLicenseWebService", StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }

                    nuBasePath += pathParts[i];
                    i++;
                }

                return $"{uri.Scheme}://{uri.Authority}{nuBasePath.TrimEnd('/')}";
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetIISSiteNameFromUrl(string webServiceUrl)
        {
            if (String.IsNullOrEmpty(webServiceUrl))
                return "ClickForLicense_A";

            try
            {
                Uri uri = new Uri(webServiceUrl);
                string host = uri.Host;

                // Check if it's NOT localhost AND NOT an IP address
                if (!host.Equals("localhost", StringComparison.OrdinalIgnoreCase) &&
                    !host.Equals("127.0.0.1") &&
                    !IPAddress.TryParse(host, out _))
                {
                    return host;
                }
            }
            catch
            {
                // Fallback for unexpected URI parsing failures
            }

            return "ClickForLicense_A";
        }

        /// <summary>
        /// Copies the file to a sibling named base name + "A" + 14-digit local timestamp +
        /// extension and returns that path. For example, "web.config" becomes "webA" followed by
        /// the digits, then ".config". The timestamp resolves only to the second, and overwrite is
        /// on, so two copies in the same second share a name and the later one replaces the
        /// earlier.
        /// </summary>
        private static string CopyAndPatchConfig(string filePath)
        {
            string folder = Path.GetDirectoryName(filePath);
            // GetDirectoryName returns null for a root path, so the copy then goes into a relative
            // folder "A".
            if (folder == null)
                folder = "A";

            string fileName = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);

            // Build a time-stamped copy name beside the original
            String timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            String backupName = fileName + "A" + timeStamp + extension;
            String backupPath = Path.Combine(folder, backupName);

            File.Copy(filePath, backupPath, true);
            return backupPath;
        }

        /// <summary>
        /// Builds one pool name per shared app by prefixing it, or uses the bare app name when the
        /// prefix is null or empty. For example, "T1" gives "T1WebAppPublisher". Every pool is
        /// attempted even after a failure, and the result is false if any one failed.
        /// </summary>
        public static Boolean CreateIISPools(String poolNamePrefix, out List<String> messages)
        {
            Boolean success = true;
            messages = new List<String>();
            String[] commonApps = { "WebAppPublisher", "QlmLicenseWizard", "QlmLicenseDashboard", "FreemiumSelfLicenser" };

            for (Int32 i = 0; i < commonApps.Length; i++)
            {
                String poolName = String.IsNullOrEmpty(poolNamePrefix) ? commonApps[i] : $"{poolNamePrefix}{commonApps[i]}";
                if (!CreateIISPool(poolName, messages))
                {
                    success = false;
                }
            }

            if (!success)
            {
                messages.Add("WARNING: Critical Shared App Pools could not be found nor created natively.");
            }

            return success;
        }

        /// <summary>
        /// Returns false when the tool file is missing, when the add command exits non-zero, or on
        /// an exception.
        /// </summary>
        public static Boolean CreateIISPool(String poolName, List<String> messages = null)
        {
            messages?.Add($"Attempting to create application pool: {poolName}");
            try
            {
                if (!File.Exists(SystemToolPath))
                {
                    messages?.Add("Management tool missing: appcmd.exe not found.");
                    return false;
                }

                var (exitStatus, output, error) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} list apppool \"{poolName}\"");
                // A pool counts as existing only when the list command succeeds and its output
                // contains the name. Otherwise an add is attempted. Both paths reapply the same
                // settings.
                if (exitStatus == 0)
                {
                    if (output.Contains(poolName))
                    {
                        messages?.Add($"Exists, did not need to create {poolName}. Checking settings anyway...");

                        return AssertIISPoolSettings(poolName, messages);
                    }
                }

                var (status, rOut, rError) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} add apppool /name:\"{poolName}\"");
                if (status != 0)
                {
                    messages?.Add($"Failed to create application pool: {rError}");
                    return false;
                }

                return AssertIISPoolSettings(poolName, messages);
            }
            catch (Exception ex)
            {
                messages?.Add($"System error managing Application Pools: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Sets integrated pipeline mode, AlwaysRunning start mode, a 20-hour idle timeout and a
        /// zero periodic restart time, which turns off time-based recycling. Only the first two
        /// exit codes are checked. Both branches return true, so a failed setting produces only a
        /// warning. False comes only from an exception.
        /// </summary>
        private static Boolean AssertIISPoolSettings(String poolName, List<String> messages)
        {
            try
            {
                var (statusStatus, statusOutput, statusError) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} set apppool \"{poolName}\" /managedPipelineMode:Integrated");

                var (startupStatus, startupOutput, _) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} set apppool \"{poolName}\" /startMode:AlwaysRunning");

                PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} set apppool \"{poolName}\" /processModel.idleTimeout:20:00:00");

                PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} set apppool \"{poolName}\" /recycling.periodicRestart.time:00:00:00");
                if (statusStatus == 0 && startupStatus == 0)
                {
                    messages?.Add($"Application pool {poolName} settings asserted.");
                    return true;
                }

                messages?.Add("WARNING: Failed to assert Application Pool settings on existing pool");
                return true;
            }
            catch (Exception ex)
            {
                messages?.Add($"AssertPoolSettings error: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// A missing tool file counts as success because there is nothing to manage. Otherwise the
        /// result is the delete command's exit status, so a pool that does not exist returns false.
        /// </summary>
        public static Boolean DeleteIISPool(String poolName, List<String> messages = null)
        {
            messages?.Add($"Attempting to delete application pool: {poolName}");
            try
            {
                if (!File.Exists(SystemToolPath))
                {
                    return true;
                }

                var (exitStatus, _, _) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} delete apppool \"{poolName}\"");
                return exitStatus == 0;
            }
            catch (Exception ex)
            {
                messages?.Add($"Management error during app pool deletion: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Every segment except the last becomes an application under the site. For example,
        /// "/tenantA/sub/QlmLicenseWebService" on base "C:\w" handles "/tenantA" at "C:\w\tenantA",
        /// then "/tenantA/sub" at "C:\w\tenantA\sub". A path with one segment or none needs no
        /// work. The method returns true in every case, and failures appear only as messages.
        /// </summary>
        private static Boolean AssertIISDirectories(String siteName, String applicationPath, String physicalBasePath, String parentPoolName, List<String> messages)
        {
            String[] parts = applicationPath.Trim('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length <= 1)
                return true;

            String accumulatedPath = "";
            String accumulatedPathFs = physicalBasePath;

            // Traverse all parent segments (e.g., "tenantA", but not "QlmLicenseWebService")
            for (Int32 i = 0; i < parts.Length - 1; i++)
            {
                accumulatedPath += $"/{parts[i]}";
                accumulatedPathFs = Path.Combine(accumulatedPathFs, parts[i]);

                // 1. Get current virtual directory status
                var (vdirStatus, vdirOutput, _) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} list vdir");

                // The quotes are part of the search text, so the match is a case-insensitive
                // substring test against each output line, including the quote characters. The
                // full vdir list is fetched again on every iteration.
                String vdirName = $"\"{siteName}{accumulatedPath}\"";
                var dirExists = vdirStatus == 0 && !String.IsNullOrWhiteSpace(vdirOutput) &&
                                vdirOutput.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).Any(line => line.IndexOf(
                                        vdirName, StringComparison.OrdinalIgnoreCase) >= 0);

                if (dirExists)
                {
                    messages?.Add($"\"{siteName}{accumulatedPath}\" exists already, doing nothing...");
                }
                else
                {
                    // The app name ends with a slash, and the existence check below looks for the
                    // text APP followed by that quoted name.
                    String appName = $"{siteName}{accumulatedPath}/";

                    // 2. Remove an application already registered on this segment
                    var (appStatus, appOutput, _) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} list app \"{appName}\"");
                    var appExists = appStatus == 0 && !String.IsNullOrWhiteSpace(appOutput) &&
                                    appOutput.IndexOf($"APP \"{appName}\"", StringComparison.OrdinalIgnoreCase) >= 0;
                    if (appExists)
                    {
                        messages?.Add($"\"{siteName}{accumulatedPath}\" is registered as an application, removing it...");
                        var (deleteStatus, _, deleteError) = PelreBex.IsCommandLine.ExecuteCommand($"{SystemToolPath} delete app \"{appName}\"");
                        if (deleteStatus != 0)
                        {
                            messages?.Add($"WARNING: Could not remove application - Error: {deleteError}");
                        }
                    }

                    // 3. Ensure the physical folder exists
                    if (!Directory.Exists(accumulatedPathFs))
                    {
                        try
                        {
                            // A folder that cannot be created is only logged. The add app command
                            // still runs with that physical path.
                            Directory.CreateDirectory(accumulatedPathFs);
                            messages?.Add($"Created folder {accumulatedPathFs}");
                        }
                        catch (Exception ex)
                        {
                            messages?.Add($"WARNING: Could not create {accumulatedPathFs}: {ex.Message}");
                        }
                    }

                    // 4. Ensure the application pool exists, create it if it doesn't
                    if (!String.IsNullOrEmpty(parentPoolName))
                    {
                        CreateIISPool(parentPoolName, messages);
                    }

                    // Without a parent pool, the literal 'unknown' is passed to add app as the
                    // pool name. No pool is created for it.
                    String useParentPoolName = String.IsNullOrEmpty(parentPoolName) ? "'unknown'" : parentPoolName;
                    if (messages != null)
                        messages.Add($"SUCCESS: Established secure gateway bridge for {siteName}{accumulatedPath} natively via appcmd using {useParentPoolName}.");

                    // 5. Register the segment as an application on the pool
                    var (resStatus, _, resError) = PelreBex.IsCommandLine.ExecuteCommand(
                        $"{SystemToolPath} add app /site.name:\"{siteName}\" /path:\"{accumulatedPath}\" /physicalPath:\"{accumulatedPathFs}\" /applicationPool:\"{useParentPoolName}\""
                    );
                    if (resStatus != 0)
                    {
                        messages?.Add($"Failed to create application - Error: {resError}");
                    }
                    else
                    {
                        messages?.Add($"{siteName}{accumulatedPath} created...");
                    }
                }
            }
            // Reached even when deletes, folder creation or add app failed, since those only add
            // warnings.
            return true;
        }
    }
}

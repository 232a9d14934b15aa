/*
 * Gathers hardware, operating-system and session facts from WMI, the registry, Active Directory
 * and environment variables, and turns them into identifiers for binding a license to one machine.
 * Nearly every probe first asks Utils.HasWindowsRuntime, runs one WMI query, reads string
 * properties through ExtractWqlField and swallows failures, so callers get an empty string or
 * false instead of an exception. GetUniqueSystemIdentifier1, GetUniqueSystemIdentifierEx3 and
 * GetUniqueCombinedSystemIdentifier call those probes in a fixed priority order. They filter each
 * candidate through IsValidIdentifier1 or IsValidIdentifier2, which test it against per-instance
 * reject lists filled by the constructor and AddInvalidUniqueSystemIdentifiers, and against the
 * exception list set through UniqueSystemIdentifierExceptions. The remaining members are
 * standalone helpers for subnet membership, value comparison and a country lookup over HTTP.
 */
#nullable enable
using PelreBex;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Management;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Text.Json.Nodes;

namespace QlmLicenseLib
{
    /// <summary>
    /// Exposed to COM under a fixed ProgId and Guid, so COM clients that registered this class
    /// depend on both staying unchanged. Each instance holds its own reject and exception lists, so
    /// validation results depend on what was added to the instance the caller uses.
    /// </summary>
    [System.Serializable]
    [System.Runtime.InteropServices.ProgId("Bratelor.QlmHardware")]
    [System.Runtime.InteropServices.Guid("81E3115F-9F8C-47C8-9AB6-2DA6F317CF01")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class QlmHardware : IQlmHardware
    {
        /// <summary>
        /// Query text and property names shared by the probes. Queries given WQL_ROOT_CIMV2 name
        /// the namespace explicitly, while searchers built from a query string alone run against
        /// the searcher's default scope.
        /// </summary>
        const string WQL_ROOT_CIMV2 = "root\\CIMV2";
        const string WQL_SELECT_COMPUTER_SYSTEM = "SELECT * FROM Win32_ComputerSystem";
        const string WQL_SELECT_OPERATING_SYSTEM = "SELECT * FROM Win32_OperatingSystem";
        const string WQL_MANUFACTURER = "Manufacturer";
        const string WQL_MICROSOFT = "microsoft";
        const string WQL_VMWARE = "vmware";
        const string WQL_MODEL = "Model";
        const string WQL_VIRTUALBOX = "virtualbox";
        const string WQL_SELECT_PROCESSOR = "Select * FROM WIN32_Processor";
        const string WQL_PROCESSOR_ID = "ProcessorId";
        const string WQL_LOGICAL_DISK = "Win32_LogicalDisk";
        const string WQL_COMPUTER_SYSTEM_PRODUCT = "ComputerSystemProduct ";
        const string WQL_NAME = "Name";
        const string WQL_VOLUME_SERIAL_NUMBER = "VolumeSerialNumber";
        const string WQL_MAC_ADDRESS = "MACAddress";
        const string WQL_SELECT_BIOS = "Select * FROM Win32_BIOS";
        const string WQL_SERIAL_NUMBER = "SerialNumber";
        const string WQL_SELECT_BASEBOARD = "Select * FROM Win32_Baseboard";
        /// <summary>
        /// Only adapters whose NetConnectionStatus holds a value are returned. The MAC helpers take
        /// them in the order WMI yields them, so the "first" MAC address means first in that order.
        /// </summary>
        const string WQL_SELECT_NETWORK_ADAPTER = "select * from Win32_NetworkAdapter where NetConnectionStatus <> null";

        /// <summary>
        /// Used by IsValidIdentifier1 after lower-casing: a candidate is rejected if it begins with
        /// any StartsWith1 entry, contains any Contains1 entry, or equals any ExactMatch1 entry
        /// ignoring case. AddInvalidUniqueSystemIdentifiers appends to StartsWith1 at run time.
        /// </summary>
        private List<string> invalidUniqueSystemIdentifiersStartsWith1;
        private List<string> invalidUniqueSystemIdentifiersContains1;
        private List<string> invalidUniqueSystemIdentifiersExactMatch1;
        /// <summary>
        /// Used by IsValidIdentifier2 on top of the first set. These are tested against the
        /// identifier as the caller passed it, not lower-cased, except the exact-match list, which
        /// ignores case.
        /// </summary>
        private List<string> invalidUniqueSystemIdentifiersStartsWith2;
        private List<string> invalidUniqueSystemIdentifiersContains2;
        private List<string> invalidUniqueSystemIdentifiersExactMatch2;
        /// <summary>
        /// Lower-cased entries parsed from exceptionsUniqueSystemIdentifiersCsv by the
        /// UniqueSystemIdentifierExceptions setter. The list stays null until a non-empty value is
        /// assigned, and IsTrustedException treats null as an empty list.
        /// </summary>
        private List<string> exceptionsUniqueSystemIdentifiers;
        private string exceptionsUniqueSystemIdentifiersCsv;

        /// <summary>
        /// Fills the reject lists. Each instance gets its own lists, so additions made through
        /// AddInvalidUniqueSystemIdentifiers affect only that instance.
        /// </summary>
        public QlmHardware()
        {
            // Prefix matches run on the lower-cased identifier. A board string such as "To be
            // filled by O.E.M." becomes "to be filled by o.e.m." and is rejected by the "to be
            // filled" entry.
            invalidUniqueSystemIdentifiersStartsWith1 = new List<string>
            {
                "base",
                "none",
                "not",
                "invalid",
                "to be filled",
                "type2",
                "default",
                "tobefilled",
            };

            invalidUniqueSystemIdentifiersContains1 = new List<string>
            {
                "12345678",
                "XXXXXXXX",
                "NULL",
            };

            invalidUniqueSystemIdentifiersExactMatch1 = new List<string>
            {
            };

            // Entries are written in lower case, and IsValidIdentifier2 tests them against the
            // caller's text with case-sensitive StartsWith and Contains. For example
            // "00000000ab12" is rejected by the "00000000" prefix.
            invalidUniqueSystemIdentifiersStartsWith2 = new List<string>
            {
                "n/a",
                "oemchassisserialnumber",
                "00000000" ,
                "xxxxxxxx",
            };

            invalidUniqueSystemIdentifiersContains2 = new List<string>
            {
                "xxxxxxxx",
                "null",
                "defaultstring",
            };

            // Compared ignoring case, so "OEM" or "Serial#" are rejected here whatever their
            // casing, even though both pass the first set of checks.
            invalidUniqueSystemIdentifiersExactMatch2 = new List<string>
            {
                "oem",
                "chassisserialnumber",
                "serial#",
                "0"
            };
        }

        /// <summary>
        /// Applies to each Win32_ComputerSystem record the same tests as RunningOnHyperV,
        /// RunningOnVMWare, RunningOnVirtualBox and RunningOnKVM, and stops at the first hit. For
        /// example a Manufacturer of "Microsoft Corporation" with a Model of "Virtual Machine"
        /// lowers to values containing "microsoft" and "virtual", so the result is true. Returns
        /// false without the Windows runtime and when the WMI query fails.
        /// </summary>
        public bool RunningOnVM()
        {
            var foundVM = false;

            if (!Utils.HasWindowsRuntime())
            {
                return false;
            }

            // The enumerator is disposed when the try is left. Any exception, including a failed
            // connection, lands in the empty catch and leaves foundVM as it was.
            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM).Get().GetEnumerator();
                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;

                    // ExtractWqlField returns an empty string rather than null, so ToLower and
                    // Contains do not throw when a property is missing. An empty Manufacturer
                    // leaves only the model test for "virtualbox" able to match.
                    var manufacturer = ExtractWqlField(queryObj, WQL_MANUFACTURER).ToLower();
                    var model = ExtractWqlField(queryObj, WQL_MODEL).ToLower();

                    if (string.IsNullOrEmpty(manufacturer) == false)
                    {
                        if (manufacturer.Contains(WQL_MICROSOFT) && model.Contains("virtual"))
                        {
                            foundVM = true;

                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(manufacturer) == false)
                    {
                        if (manufacturer.Contains(WQL_VMWARE))
                        {
                            foundVM = true;

                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(model) == false)
                    {
                        if (model.Contains(WQL_VIRTUALBOX))
                        {
                            foundVM = true;

                            break;
                        }
                    }

                    // Needs both values non-empty and comes last, so it is reached only when the
                    // three earlier tests all miss for this record.
                    if (!string.IsNullOrEmpty(manufacturer) && !string.IsNullOrEmpty(model))
                    {
                        if (manufacturer.Contains("red hat") && model.Contains("kvm"))
                        {
                            foundVM = true;

                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return foundVM;
        }

        /// <summary>
        /// True when any Win32_ComputerSystem record's Manufacturer contains "vmware" after
        /// lower-casing. False on non-Windows runtimes or after any WMI failure.
        /// </summary>
        public bool RunningOnVMWare()
        {
            var foundVM = false;

            if (!Utils.HasWindowsRuntime())
            {
                return false;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;

                    if (ExtractWqlField(queryObj, WQL_MANUFACTURER).ToLower().Contains(WQL_VMWARE))
                    {
                        foundVM = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return foundVM;
        }

        /// <summary>
        /// Requires both a Manufacturer containing "microsoft" and a Model containing "virtual".
        /// Records with an empty Manufacturer are skipped, and the continue statements move on to
        /// the next record rather than ending the search.
        /// </summary>
        public bool RunningOnHyperV()
        {
            var foundVM = false;

            if (!Utils.HasWindowsRuntime())
            {
                return false;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM).Get().GetEnumerator();
                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;

                    var manufacturer = ExtractWqlField(queryObj, WQL_MANUFACTURER).ToLower();
                    var model = ExtractWqlField(queryObj, WQL_MODEL).ToLower();

                    if (string.IsNullOrEmpty(manufacturer) == false)
                    {
                        if (manufacturer.Contains(WQL_MICROSOFT) == false)
                            continue;

                        if (model.Contains("virtual") == false)
                            continue;

                        foundVM = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return foundVM;
        }

        /// <summary>
        /// Looks only at Model, lower-cased, for "virtualbox"; the manufacturer is not consulted.
        /// </summary>
        public bool RunningOnVirtualBox()
        {
            var foundVM = false;

            if (!Utils.HasWindowsRuntime())
            {
                return false;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;

                    if (ExtractWqlField(queryObj, WQL_MODEL).ToLower().Contains(WQL_VIRTUALBOX))
                    {
                        foundVM = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return foundVM;
        }

        /// <summary>
        /// Needs both Manufacturer and Model non-empty, with Manufacturer containing "red hat" and
        /// Model containing "kvm". A record whose model says "kvm" but whose manufacturer is empty
        /// or different does not match.
        /// </summary>
        public bool RunningOnKVM()
        {
            var foundVM = false;

            if (!Utils.HasWindowsRuntime())
            {
                return false;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_COMPUTER_SYSTEM).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    var manufacturer = ExtractWqlField(queryObj, WQL_MANUFACTURER).ToLower();
                    var model = ExtractWqlField(queryObj, WQL_MODEL).ToLower();

                    if (string.IsNullOrEmpty(manufacturer) == false && string.IsNullOrEmpty(model) == false)
                    {
                        if (manufacturer.Contains("red hat") == false)
                            continue;

                        if (model.Contains("kvm") == false)
                            continue;

                        foundVM = true;

                        break;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return foundVM;
        }

        /// <summary>
        /// Delegates to IsTerminalServer.IsRunningOnTerminalServer and turns any exception it
        /// throws into false. Unlike the WMI probes, it does not check Utils.HasWindowsRuntime
        /// first.
        /// </summary>
        public bool RunningOnTerminalServer()
        {
            bool onTerminalServer = false;
            try
            {
                onTerminalServer = IsTerminalServer.IsRunningOnTerminalServer();
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return onTerminalServer;
        }

        public string GetLoggedInUser(out string errorMessage)
        {
            errorMessage = string.Empty;
            string loggedInUser = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

            if (principal != null)
            {
                loggedInUser = principal.Identity.Name;
            }

            if (string.IsNullOrEmpty(loggedInUser))
            {
                errorMessage = "Unable to obtain Windows principal identity.";
            }

            return loggedInUser;
        }

        /// <summary>
        /// Builds "&lt;session id&gt;_&lt;client name&gt;_&lt;user&gt;" from IsTerminalServer and
        /// the process identity, e.g. "3_WS01_CORP\svc". Returns an empty string when not on a
        /// terminal server. Without the Windows runtime the user part is empty, leaving a trailing
        /// underscore such as "3_WS01_".
        /// </summary>
        public string GetTerminalServerUniqueIdentifier()
        {
            var result = string.Empty;

            if (RunningOnTerminalServer())
            {
                int sessionId = IsTerminalServer.GetTerminalServerSessionID();
                var remoteAddress = IsTerminalServer.GetTerminalServerClientNameWTSAPI();
                var userName = string.Empty;

                if (Utils.HasWindowsRuntime())
                {
                    userName = new WindowsPrincipal(WindowsIdentity.GetCurrent()).Identity.Name;
                }

                result = $"{sessionId}_{remoteAddress}_{userName}";
            }

            return result;
        }

        /// <summary>
        /// This method is Obsolete AND UNSUPPORTED.
        /// </summary>
        /// <returns></returns>
        public string GetFirstCPUID_Obsolete()
        {
            // Returns the first non-empty ProcessorId across Win32_Processor records, so later
            // processor records are ignored. Empty when no record has one or the query fails.
            string result = "";

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_SELECT_PROCESSOR)
                                                .Get()
                                                .GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    result = ExtractWqlField(queryObj, WQL_PROCESSOR_ID);
                    if (string.IsNullOrEmpty(result) != true)
                        return result;
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        /// <summary>
        /// This method is Obsolete AND UNSUPPORTED.
        /// </summary>
        /// <returns></returns>
        public string GetCPUIDs_Obsolete()
        {
            // Joins every non-empty ProcessorId with semicolons and no trailing separator, so two
            // records give "ID1;ID2". The separator is added only once result already holds a
            // value, so records without an id never produce ";;".
            string result = "";

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_SELECT_PROCESSOR)
                                                .Get()
                                                .GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    string id = ExtractWqlField(queryObj, WQL_PROCESSOR_ID);

                    if (string.IsNullOrEmpty(id) != true)
                    {
                        if (string.IsNullOrEmpty(result) != true)
                            result += ";";

                        result += id;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }
            return result;
        }

        /// <summary>
        /// Returns the VolumeSerialNumber of the first logical disk, in WMI order, that has a Name
        /// and a non-empty serial. Only disks with DriveType 0, 1, 3 or 5 are considered, over an
        /// explicit localhost root\CIMV2 scope. The inner try means one disk whose properties
        /// cannot be read is skipped instead of ending the search, and the serial is passed through
        /// Utils.RemoveNewLines.
        /// </summary>
        public string GetFirstVolumeSerialNumber()
        {
            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                ManagementScope ms = new ManagementScope(@"\\localhost\ROOT\CIMV2");
                ObjectQuery objectQuery = new ObjectQuery("SELECT * FROM Win32_LogicalDisk Where DriveType = 0 or DriveType = 1 or DriveType = 3 Or DriveType = 5");

                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(ms, objectQuery).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    try
                    {
                        if (string.IsNullOrEmpty(ExtractWqlField(queryObj, WQL_NAME)) == false)
                        {
                            var volumeSerialNumber = ExtractWqlField(queryObj, WQL_VOLUME_SERIAL_NUMBER);

                            if (string.IsNullOrEmpty(volumeSerialNumber) == false)
                            {
                                return Utils.RemoveNewLines(volumeSerialNumber);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        /// <summary>
        /// Same walk as GetFirstVolumeSerialNumber, but over every Win32_LogicalDisk instance with
        /// no DriveType filter and no per-disk try. It returns the serial without
        /// Utils.RemoveNewLines.
        /// </summary>
        private string FirstVolumeSerialNumber()
        {
            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementClass(WQL_LOGICAL_DISK).GetInstances().GetEnumerator();

                string volumeSerialNumber = string.Empty;

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    if (string.IsNullOrEmpty(ExtractWqlField(queryObj, WQL_NAME)) == false)
                    {
                        volumeSerialNumber = ExtractWqlField(queryObj, WQL_VOLUME_SERIAL_NUMBER);
                        if (string.IsNullOrEmpty(volumeSerialNumber) == false)
                        {
                            return volumeSerialNumber;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds the first logical disk whose Name equals volumeName ignoring case, so "c:" matches
        /// "C:", and returns its VolumeSerialNumber even if that is empty. A name without the
        /// colon, such as "C", matches nothing and yields an empty string.
        /// </summary>
        public string GetVolumeSerialNumber(string volumeName)
        {
            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementClass(WQL_LOGICAL_DISK).GetInstances().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    if (string.Compare(ExtractWqlField(queryObj, WQL_NAME), volumeName, true) == 0)
                    {
                        return ExtractWqlField(queryObj, WQL_VOLUME_SERIAL_NUMBER);
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads UUID from Win32_ComputerSystemProduct over an explicitly connected localhost
        /// scope. The loop overwrites id on each record, so the last record's UUID wins. If a UUID
        /// value is null, ToString throws, the catch ends the walk, and whatever id held before is
        /// returned.
        /// </summary>
        public string GetSMBiosUUID()
        {
            string id = string.Empty;
            string hostName = "localhost";

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                ManagementScope scope = new(string.Format(@"\\{0}\root\CIMV2", hostName), null);
                // Connect runs before the query, so a missing namespace or an access failure
                // throws here and is caught, leaving id empty.
                scope.Connect();

                ObjectQuery query = new("SELECT UUID FROM Win32_ComputerSystemProduct");

                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(scope, query).Get().GetEnumerator();
                while (searcher.MoveNext())
                {
                    id = searcher.Current["UUID"].ToString();
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return Utils.RemoveNewLines(id);
        }

        /// <summary>
        /// Returns the first physical MAC Address.
        /// </summary>
        public string GetFirstMACAddress()
        {
            return GetFirstMACAddress(false);
        }

        /// <summary>
        /// Returns the first physical MAC Address.
        /// stripSeparator: Whether or not to remove the dash or colon.
        /// </summary>
        public string GetFirstMACAddress(bool stripSeparator)
        {
            // Takes the MACAddress of the first queued adapter that reports one; adapters with no
            // MACAddress are skipped. With stripSeparator true, every ':' and '-' is removed, so a
            // dash-separated address becomes twelve hex digits.
            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                // GetNetworkAdapters has already copied the WMI results into a Queue. Enumerating
                // here does not depend on the WMI enumerator, which was disposed inside that
                // helper.
                var queryMembers = GetNetworkAdapters().GetEnumerator();
                queryMembers.Reset();

                string[]? toRemove = null;

                while (queryMembers.MoveNext())
                {
                    var queryObj = (ManagementObject)queryMembers.Current;

                    try
                    {
                        var result = ExtractWqlField(queryObj, WQL_MAC_ADDRESS);
                        if (string.IsNullOrEmpty(result) == false)
                        {
                            if (stripSeparator == true)
                            {
                                toRemove = [":", "-"];
                                result = RemoveChars(result, toRemove);
                            }

                            return result;
                        }
                    }
                    catch (Exception)
                    {
                        // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
                    }
                }
            }
            catch (Exception)
            {

            }

            return string.Empty;
        }

        /// <summary>
        /// Removes each string in toRemove from input in array order by repeated Replace. A null
        /// input makes Replace throw; the exception is caught and the input is returned as given.
        /// </summary>
        private string RemoveChars(string input, string[] toRemove)
        {
            try
            {
                for (var i = 0; i < toRemove.Length; i++)
                    input = input.Replace(toRemove[i], "");

            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }
            return input;
        }

        /// <summary>
        /// Same result as GetMACAddresses(false), whose own runtime check repeats the one made
        /// here.
        /// </summary>
        public string GetMACAddresses()
        {
            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            return GetMACAddresses(false);
        }

        /// <summary>
        /// Returns a semi-colon seperated list of all available MAC Addresses
        /// </summary>
        /// <param name="stripSeparator">Wheter or not to remove the dash or colon</param>
        /// <returns></returns>
        public string GetMACAddresses(bool stripSeparator)
        {
            string[]? toRemove = null;

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            var result = string.Empty;

            try
            {
                var queryMembers = GetNetworkAdapters().GetEnumerator();
                queryMembers.Reset();

                while (queryMembers.MoveNext())
                {
                    var queryObj = (ManagementObject)queryMembers.Current;

                    try
                    {
                        var macAddress = ExtractWqlField(queryObj, WQL_MAC_ADDRESS);
                        if (string.IsNullOrEmpty(macAddress) == false)
                        {
                            // A semicolon is written only before the second and later addresses,
                            // so three adapters give "A;B;C" with no trailing separator. Separator
                            // stripping is applied to each address before it is appended.
                            if (string.IsNullOrEmpty(result) != true)
                                result += ";";

                            if (stripSeparator == true)
                            {
                                toRemove = [":", "-"];
                                macAddress = RemoveChars(macAddress, toRemove);
                            }

                            result += macAddress;
                        }
                    }
                    catch (Exception)
                    {
                        // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Gets the BIOS serial number from WMI.
        /// </summary>
        /// <returns>Returns the serial number from WMI. Can return a empty string value if an error occurs.</returns>
        public string GetBiosUuid()
        {
            // Takes the first non-empty SerialNumber in WMI order and passes it through
            // Utils.RemoveNewLines. GetBIOSSerialNumberEx reads the same property, but unlike it
            // this method keeps internal spaces and reports no error.
            string id = "";

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_SELECT_BIOS).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    id = ExtractWqlField(queryObj, WQL_SERIAL_NUMBER);

                    if (string.IsNullOrEmpty(id) == false)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return Utils.RemoveNewLines(id);
        }

        /// <summary>
        /// Discards the error message from GetMotherBoardSerialNumberEx, so the caller sees only
        /// the serial or an empty string.
        /// </summary>
        public string GetMotherBoardSerialNumber()
        {
            var motherBoardSerialNumberException = string.Empty;
            return GetMotherBoardSerialNumberEx(out motherBoardSerialNumberException);
        }

        /// <summary>
        /// Gets MotherBoard SerialNumber from WMI.
        /// </summary>
        /// <returns>Returns the SerialNumber from WMI. Can return a empty string value if an error occurs.</returns>
        public string GetMotherBoardSerialNumberEx(out string errorMessage)
        {
            // Reads the first non-empty SerialNumber from Win32_Baseboard, passes it through
            // Utils.RemoveNewLines and strips every space, so "AB 12 34" becomes "AB1234". When
            // every record is empty, the last, empty value is returned with no error. Only an
            // exception fills errorMessage, apart from the fixed message for a non-Windows
            // runtime.
            string id = "";
            errorMessage = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                errorMessage = "GetMotherBoardSerialNumber: Unsupported operating system.";
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_SELECT_BASEBOARD).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    id = ExtractWqlField(queryObj, WQL_SERIAL_NUMBER);

                    if (string.IsNullOrEmpty(id) == false)
                    {
                        id = Utils.RemoveNewLines(id);
                        id = id.Replace(" ", string.Empty);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return id;
        }

        /// <summary>
        /// Discards the error message from GetSystemEnclosureSerialNumberEx and returns only the
        /// serial or an empty string.
        /// </summary>
        public string GetSystemEnclosureSerialNumber()
        {
            var systemEnclosureSerialNumberException = string.Empty;
            return GetSystemEnclosureSerialNumberEx(out systemEnclosureSerialNumberException);
        }

        /// <summary>
        /// Gets System Enclosure Serial Number from WMI.
        /// </summary>
        /// <returns>Returns Serial Number from WMI. Can return a empty string value if an error occurs.</returns>
        public string GetSystemEnclosureSerialNumberEx(out string errorMessage)
        {
            // Same pattern as GetMotherBoardSerialNumberEx, but against Win32_SystemEnclosure. It
            // takes the first non-empty SerialNumber, passes it through Utils.RemoveNewLines,
            // removes spaces and puts any exception text in errorMessage.
            string id = "";
            errorMessage = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                errorMessage = "GetSystemEnclosureSerialNumberEx: operating system not sipported. ";
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator mosSearch = new ManagementObjectSearcher(@"Select * FROM Win32_SystemEnclosure").Get().GetEnumerator();

                while (mosSearch.MoveNext())
                {
                    var moGetInfo = (ManagementObject)mosSearch.Current;
                    id = ExtractWqlField(moGetInfo, WQL_SERIAL_NUMBER);

                    if (string.IsNullOrEmpty(id) == false)
                    {
                        id = Utils.RemoveNewLines(id);
                        id = id.Replace(" ", string.Empty);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return id;
        }

        /// <summary>
        /// Discards the error message from GetBIOSSerialNumberEx and returns only the serial or an
        /// empty string.
        /// </summary>
        public string GetBIOSSerialNumber()
        {
            var biosSerialNumberException = string.Empty;
            return GetBIOSSerialNumberEx(out biosSerialNumberException);
        }

        /// <summary>
        /// Gets BIOS Serial Number from WMI.
        /// </summary>
        /// <returns>Returns Serial Number from WMI. Can return a empty string value if an error occurs.</returns>
        public string GetBIOSSerialNumberEx(out string errorMessage)
        {
            // Reads the same Win32_BIOS SerialNumber that GetBiosUuid returns, but also removes
            // spaces. For a raw value "AB 12", GetBiosUuid keeps "AB 12" while this method returns
            // "AB12".
            string id = "";
            errorMessage = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                errorMessage = "GetBIOSSerialNumberEx: operating system not supported. ";
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator mosSearch = new ManagementObjectSearcher(WQL_SELECT_BIOS).Get().GetEnumerator();

                while (mosSearch.MoveNext())
                {
                    var moGetInfo = (ManagementObject)mosSearch.Current;
                    id = ExtractWqlField(moGetInfo, WQL_SERIAL_NUMBER);
                    if (string.IsNullOrEmpty(id) == false)
                    {
                        id = Utils.RemoveNewLines(id);
                        id = id.Replace(" ", string.Empty);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return id;
        }

        /// <summary>
        /// Discards the error message from GetComputerSystemSerialNumberEx and returns only the
        /// value or an empty string.
        /// </summary>
        public string GetComputerSystemSerialNumber()
        {
            var exception = string.Empty;
            return GetComputerSystemSerialNumberEx(out exception);
        }

        /// <summary>
        /// Gets Computer System Serial Number from WMI.
        /// </summary>
        /// <returns>Returns Serial Number from WMI. Can return a empty string value if an error occurs.</returns>
        public string GetComputerSystemSerialNumberEx(out string errorMessage)
        {
            // Uses the IdentifyingNumber of Win32_ComputerSystemProduct. It applies the same
            // newline and space clean-up and error reporting as the other Ex serial readers.
            string id = "";
            errorMessage = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                errorMessage = "GetComputerSystemSerialNumberEx: operating system not supported. ";
                return string.Empty;
            }

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator mosSearch = new ManagementObjectSearcher(@"Select * FROM Win32_ComputerSystemProduct").Get().GetEnumerator();

                while (mosSearch.MoveNext())
                {
                    var moGetInfo = (ManagementObject)mosSearch.Current;
                    id = ExtractWqlField(moGetInfo, "IdentifyingNumber");
                    if (string.IsNullOrEmpty(id) == false)
                    {
                        id = Utils.RemoveNewLines(id);
                        id = id.Replace(" ", string.Empty);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            return id;
        }

        /// <summary>
        /// Returns the Active Directory domain the computer belongs to. On a machine that is not
        /// joined, Domain.GetComputerDomain throws; its message goes to errorMessage and the result
        /// is empty.
        /// </summary>
        public string GetActiveDirectoryComputerDomain(out string errorMessage)
        {
            errorMessage = string.Empty;
            var domainName = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                Domain? computerDomain = Domain.GetComputerDomain();
                if (computerDomain != null)
                {
                    domainName = computerDomain.Name;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return domainName;
        }

        /// <summary>
        /// Uses Domain.GetCurrentDomain, which follows the current user's security context rather
        /// than the machine's. A process run under a local account can therefore fail here while
        /// GetActiveDirectoryComputerDomain succeeds.
        /// </summary>
        public string GetActiveDirectoryAppDomain(out string errorMessage)
        {
            errorMessage = string.Empty;

            if (!Utils.HasWindowsRuntime())
            {
                return string.Empty;
            }

            try
            {
                Domain? appDomain = Domain.GetCurrentDomain();
                if (appDomain != null)
                {
                    return appDomain.Name;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Environment.MachineName needs no Windows runtime check. The identifier chains use it as
        /// the container identity and as the last fallback.
        /// </summary>
        public string GetMachineName()
        {
            return Environment.MachineName;
        }

        private static bool APIIsWindows()
        {
            // True on any Windows NT family platform, judged only from
            // Environment.OSVersion.Platform.
            return (Environment.OSVersion.Platform == PlatformID.Win32NT);
        }

        /// <summary>
        /// Returns the Win32_OperatingSystem Caption when WMI yields a non-empty one. Otherwise it
        /// reads the productName value under HKLM Software\Microsoft\Windows NT\CurrentVersion.
        /// Registry value names are matched without case, so productName finds a value stored as
        /// ProductName.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public string GetOperatingSystem()
        {
            string operatingSystemCaption = "";

            // Taken before the WMI step because the registry fallback below picks its reader by
            // runtime.
            var isnetcore = Utils.IsNetCore();

            if (!Utils.HasWindowsRuntime())
                return string.Empty;

            try
            {
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(WQL_ROOT_CIMV2, WQL_SELECT_OPERATING_SYSTEM).Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;

                    operatingSystemCaption = ExtractWqlField(queryObj, "Caption");
                    if (string.IsNullOrEmpty(operatingSystemCaption) == false)
                        break;
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            // STEP 2 - fall back to registry scan.
            if (!string.IsNullOrEmpty(operatingSystemCaption))
                return operatingSystemCaption;

            try
            {
                if (isnetcore)
                {
                    // On .NET Core the value is read through NativeRegistry.ReadValue64Bit rather
                    // than Microsoft.Win32.Registry.
                    operatingSystemCaption = NativeRegistry.ReadValue64Bit(RegHive.HKEY_LOCAL_MACHINE, @"Software\Microsoft\Windows NT\CurrentVersion", "productName");
                }

                // The !isnetcore test means .NET Core relies only on the native reader; if that
                // returns nothing, no second attempt is made. A missing key makes OpenSubKey
                // return null, so GetValue throws and the caught exception leaves the caption
                // empty.
                if (string.IsNullOrEmpty(operatingSystemCaption) && !isnetcore)
                {
                    operatingSystemCaption = (string)Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion").GetValue("productName");
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }
            return operatingSystemCaption;
        }

        /// <summary>
        /// Returns the startname of the Win32_Service whose name equals serviceName, or an empty
        /// string when none matches or WMI fails. Without the Windows runtime it returns null.
        /// </summary>
        public string GetServiceLogonInfo(string serviceName)
        {
            if (!Utils.HasWindowsRuntime())
            {
                return null;
            }

            try
            {
                // Backslashes are doubled and single quotes escaped before the name goes inside
                // the quoted WQL literal. A name like a'b becomes a\'b and does not end the string
                // early; a null name becomes an empty one.
                var escapedServiceName = (serviceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

                using ManagementObjectSearcher s = new ManagementObjectSearcher(string.Format("select name, startname from Win32_Service where name = '{0}'", escapedServiceName));

                using ManagementObjectCollection.ManagementObjectEnumerator searcher = s.Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    // Only the first matching service is read. A null startname makes ToString
                    // throw, and the catch turns that into an empty result.
                    return searcher.Current["startname"].ToString();
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        public string GetUSBSerialNumber()
        {
            // Assembly.GetCallingAssembly names the assembly of the method that called this one.
            // The serial returned is therefore that of the USB disk holding the caller's binaries,
            // if there is one.
            var licenseFilePath = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            return GetUSBSerialNumber(licenseFilePath);
        }

        /// <summary>
        /// Maps path to its root with Path.GetPathRoot and looks for a USB Win32_DiskDrive whose
        /// drive letter matches on the first character, ignoring case. For "E:\apps\lic" the root
        /// is "E:\", and a disk whose letter comes back as "e:" matches. The serial then comes from
        /// the Win32_PhysicalMedia instance tagged with that disk's DeviceID.
        /// </summary>
        public string GetUSBSerialNumber(string path)
        {
            if (!Utils.HasWindowsRuntime())
            {
                return null;
            }

            try
            {
                var drive = Path.GetPathRoot(path);
                using ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'").Get().GetEnumerator();

                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    var d = searcher.Current["DeviceID"]?.ToString();

                    // Keyed by the disk's DeviceID; its SerialNumber is read only for the disk
                    // whose letter matches. A null SerialNumber makes ToString throw, and the
                    // caught exception yields an empty string.
                    ManagementObject mobPhysicalMedia = new ManagementObject("Win32_PhysicalMedia.Tag='" + d + "'");

                    if (string.Compare(GetDriveLetter(queryObj), 0, drive, 0, 1, true) == 0)
                    {
                        return mobPhysicalMedia[WQL_SERIAL_NUMBER].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        /// <summary>
        /// Follows the WMI associations from disk to partition to logical disk and returns the Name
        /// of the first logical disk found, such as "E:". Partitions without a logical disk are
        /// passed over, and both association queries wait with no timeout. Any failure yields an
        /// empty string, which then matches no drive in GetUSBSerialNumber.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        private string GetDriveLetter(ManagementObject mobDisk)
        {
            try
            {
                var query = new ManagementObjectSearcher("Associators of {Win32_DiskDrive.DeviceID='" + mobDisk.Properties["DeviceID"].Value.ToString() + "'}where AssocClass=Win32_DiskDriveToDiskPartition");
                query.Options.Timeout = ManagementOptions.InfiniteTimeout;

                using ManagementObjectCollection.ManagementObjectEnumerator searcher = query.Get().GetEnumerator();
                while (searcher.MoveNext())
                {
                    var queryObj = (ManagementObject)searcher.Current;
                    // Debug.Print calls are compiled only into DEBUG builds, so their arguments,
                    // including the BootPartition read, are evaluated only there.
                    Debug.Print("DeviceID: {0}  BootPartition: {1}", queryObj.Properties["DeviceID"].Value.ToString(), queryObj.Properties["BootPartition"].Value.ToString());

                    ManagementObjectSearcher partition = new ManagementObjectSearcher("Associators of {Win32_DiskPartition.DeviceID='" + queryObj.Properties["DeviceID"].Value.ToString() + "'} where AssocClass=Win32_LogicalDiskToPartition");
                    partition.Options.Timeout = ManagementOptions.InfiniteTimeout;

                    using ManagementObjectCollection.ManagementObjectEnumerator searcher2 = partition.Get().GetEnumerator();
                    while (searcher2.MoveNext())
                    {
                        var prop = searcher2.Current;
                        return prop.Properties[WQL_NAME].Value.ToString();
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return string.Empty;
        }

        /// <summary>
        /// Copies every adapter returned by WQL_SELECT_NETWORK_ADAPTER into a Queue in WMI order,
        /// so callers can walk the objects after the searcher and enumerator are disposed. A
        /// failure part way keeps the adapters already queued; a failure at the start gives an
        /// empty queue.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        private Queue GetNetworkAdapters()
        {
            Queue Que_ManagementObjects = new Queue();
            try
            {
                using var skWmiSearcher = new ManagementObjectSearcher(WQL_SELECT_NETWORK_ADAPTER);
                using ManagementObjectCollection.ManagementObjectEnumerator Moc_NetworkAdapters = skWmiSearcher.Get().GetEnumerator();
                while (Moc_NetworkAdapters.MoveNext())
                {
                    var Mo_ManagementObject = (ManagementObject)Moc_NetworkAdapters.Current;
                    Que_ManagementObjects.Enqueue(Mo_ManagementObject);
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return Que_ManagementObjects;
        }

        /// <summary>
        /// Unboxes the property as bool. A null value, a missing property or a value of another
        /// type all end as false.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        private bool Get_PropertyAvailable(ManagementObject Mgmt_Object, string Str_PropertyName)
        {

            var ret = false;
            try
            {
                if (Mgmt_Object != null)
                {
                    var obj = Mgmt_Object.GetPropertyValue(Str_PropertyName);
                    if (obj != null)
                    {
                        ret = (bool)obj;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return ret;
        }

        /// <summary>
        /// Unboxes the property as uint, which needs the stored type to be exactly UInt32. A value
        /// held as another integer type throws and the method returns 0, as it does for null or
        /// missing properties.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        private uint Get_PropertyUInt32Value(ManagementObject Mgmt_Object, string Str_PropertyName)
        {

            uint Int16_ReturnValue = 0;
            try
            {
                if (Mgmt_Object != null)
                {
                    var obj = Mgmt_Object.GetPropertyValue(Str_PropertyName);
                    if (obj != null)
                    {
                        Int16_ReturnValue = (uint)obj;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return Int16_ReturnValue;
        }

        /// <summary>
        /// Every probe reads string properties through this helper. It returns an empty string for
        /// a null object, a property WMI does not have, a null value, or a value that is not a
        /// string, so callers can chain ToLower or Contains without null checks. A numeric
        /// property, for example, fails the string cast and comes back empty.
        /// </summary>
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        private string ExtractWqlField(ManagementObject Mgmt_Object, string Str_PropertyName)
        {
            object obj;
            var returnValue = string.Empty;

            try
            {
                if (Mgmt_Object != null)
                {
                    obj = Mgmt_Object.GetPropertyValue(Str_PropertyName);
                    if (obj != null)
                    {
                        returnValue = (string)obj;
                    }
                }
            }
            catch (Exception)
            {
                returnValue = string.Empty;
            }

            // Guarantees the result is never null, whichever path set returnValue.
            if (returnValue == null)
            {
                returnValue = string.Empty;
            }

            return returnValue;
        }

        /// <summary>
        /// Rejects null or whitespace, then lower-cases the text. It rejects anything of two
        /// characters or fewer, anything starting with a StartsWith1 entry, anything containing a
        /// Contains1 entry and anything equal to an ExactMatch1 entry. Survivors are finally
        /// rejected if they equal a configured exception entry. So "ab" and "Default string" return
        /// false, while "MB7Q2K" returns true when no exceptions are configured.
        /// </summary>
        public bool IsValidIdentifier1(string identifier)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(identifier))
                {
                    return false;
                }

                // Normalize the identifier.
                identifier = Utils.RemoveNewLines(identifier.ToLower());

                // The checks below see the lower-cased text returned by Utils.RemoveNewLines. That
                // same lowered value is what IsTrustedException compares against the lower-cased
                // exception list.
                if (identifier.Length <= 2)
                {
                    return false;
                }

                // Check StartsWith
                foreach (var untrusted in invalidUniqueSystemIdentifiersStartsWith1)
                {
                    if (identifier.StartsWith(untrusted))
                    {
                        return false;
                    }
                }

                // Check Contains
                foreach (var untrusted in invalidUniqueSystemIdentifiersContains1)
                {
                    if (identifier.Contains(untrusted))
                    {
                        return false;
                    }
                }

                // Check Exact
                foreach (var untrusted in invalidUniqueSystemIdentifiersExactMatch1)
                {
                    if (string.Compare(untrusted, identifier, true) == 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            // Also reached when a check above throws, so an exception during matching leaves the
            // decision to the exception list alone.
            if (IsTrustedException(identifier) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds a second set of reject lists once IsValidIdentifier1 passes. These checks run on
        /// the identifier as passed, since the lowering inside IsValidIdentifier1 is local to it.
        /// StartsWith and Contains here are case-sensitive, while the exact match ignores case. For
        /// example "n/a-001" passes the first set but is rejected by the "n/a" prefix.
        /// </summary>
        public bool IsValidIdentifier2(string identifier)
        {
            try
            {
                // A1 - Apply the basic identifier checks first.
                if (IsValidIdentifier1(identifier) == false)
                {
                    return false;
                }

                // A2 - Check against the blacklist. Values not in the blacklist are qualified as valid.
                // A2.1 - StartsWith ....
                foreach (var id in invalidUniqueSystemIdentifiersStartsWith2)
                {
                    if (identifier.StartsWith(id))
                    {
                        return false;
                    }
                }

                // A2.2 - Check whether ID contains a invalid pattern e.g. sample or invalid!
                foreach (var id in invalidUniqueSystemIdentifiersContains2)
                {
                    if (identifier.Contains(id))
                    {
                        return false;
                    }
                }

                // A3.1 - Check whether ID exactly matches an invalid pattern e.g. not applicable etc.
                foreach (var id in invalidUniqueSystemIdentifiersExactMatch2)
                {
                    if (string.Compare(id, identifier, true) == 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return true;
        }

        /// <summary>
        /// Returns false when identifier equals, ordinally and with case, one of the parsed
        /// exception entries, and true otherwise, including when no exceptions were ever set.
        /// IsValidIdentifier1 treats false as a rejection. Matching relies on both sides being
        /// lower case: the setter lowers the entries, and IsValidIdentifier1 passes its lowered
        /// text.
        /// </summary>
        private bool IsTrustedException(string identifier)
        {
            // Check Trusted exceptions.
            try
            {
                if (exceptionsUniqueSystemIdentifiers != null)
                {
                    foreach (string csv in exceptionsUniqueSystemIdentifiers)
                    {
                        if (string.Equals(identifier, csv))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return true;
        }

        /// <summary>
        /// Parses into a list.
        /// e.g.: VM-SNH-018c64882b8abf121fee36fb54465edb,VM-SPECIAL-021845878Abe879
        /// </summary>
        public string UniqueSystemIdentifierExceptions
        {
            // Returns the raw text last assigned, not a form rebuilt from the parsed list.
            get { return exceptionsUniqueSystemIdentifiersCsv; }
            set 
            {
                exceptionsUniqueSystemIdentifiersCsv = value;

                // Splits on commas only, with no trimming, so "A, B" stores "a" and " b", and " b"
                // only matches an identifier beginning with a space. A null or empty value updates
                // the text but leaves the list from the previous non-empty assignment in place.
                if (string.IsNullOrEmpty(value) == false)
                {
                    var temp = value.Split(',');
                    exceptionsUniqueSystemIdentifiers = [];

                    foreach (var csv in temp)
                    {
                        exceptionsUniqueSystemIdentifiers.Add(csv.ToLower());
                    }
                }
            }
        }

        /// <summary>
        /// Lazy Identifier.
        /// </summary>
        /// <returns></returns>
        public string GetUniqueSystemIdentifier1()
        {
            // Tries sources in a fixed order and returns the first one that passes
            // IsValidIdentifier1. The order is the machine name inside a container, then the
            // Win32_BIOS serial from GetBiosUuid when a VM is detected, then the motherboard,
            // system enclosure, BIOS and computer system serials, the first volume serial and the
            // first MAC address. On a VM whose BIOS serial is "0", the length check rejects it and
            // the motherboard serial is tried next.
            string systemId = string.Empty;

            // Inside a container the machine name is used as is, with no IsValidIdentifier1 check;
            // an empty name falls through to the hardware probes.
            if (RunningInDockerContainer())
            {
                systemId = GetMachineName();
                if (string.IsNullOrEmpty(systemId) == false)
                {
                    return systemId;
                }
            }

            if (RunningOnVM())
            {
                systemId = GetBiosUuid();
                if (IsValidIdentifier1(systemId))
                {
                    return systemId;
                }
            }

            // Each step below validates the value fetched by the step before it. A valid value is
            // returned; otherwise the next source is fetched, so the chain stops at the first
            // valid value.
            systemId = GetMotherBoardSerialNumber();
            if (!IsValidIdentifier1(systemId))
            {
                systemId = GetSystemEnclosureSerialNumber();
            }
            else
            {
                return systemId;
            }

            if (!IsValidIdentifier1(systemId))
            {
                systemId = GetBIOSSerialNumber();
            }
            else
            {
                return systemId;
            }

            if (!IsValidIdentifier1(systemId))
            {
                systemId = GetComputerSystemSerialNumber();
            }
            else
            {
                return systemId;
            }

            if (!IsValidIdentifier1(systemId))
            {
                systemId = GetFirstVolumeSerialNumber();
            }
            else
            {
                return systemId;
            }

            if (!IsValidIdentifier1(systemId))
            {
                systemId = GetFirstMACAddress();
            }
            else
            {
                return Utils.RemoveNewLines(systemId);
            }

            // The machine name is the last resort and is returned whether or not it would pass
            // validation.
            if (!IsValidIdentifier1(systemId))
            {
                systemId = GetMachineName();
            }

            return Utils.RemoveNewLines(systemId);
        }

        /// <summary>
        /// Concatenates every source whose flag IsBindingIncluded finds in licenseBinding and whose
        /// value passes validation. Each value is followed by "::", in the fixed order below
        /// regardless of flag order. With the motherboard and computer name flags set and values
        /// "MB7Q2K" and "HOST01", the result is "MB7Q2K::HOST01::", trailing separator included. A
        /// source that fails validation is left out with no placeholder, and with no valid source
        /// the result is empty.
        /// </summary>
        public string GetUniqueCombinedSystemIdentifier(int licenseBinding)
        {
            var systemIdentifier = string.Empty;

            var normalizeSeparator = "::";

            var temp = string.Empty;

            // This flag contributes the value of GetBiosUuid, read from the Win32_BIOS
            // SerialNumber property.
            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.SystemManagementBiosUuid))
            {
                temp = GetBiosUuid();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            // The motherboard serial is checked with IsValidIdentifier1 only, so it is not tested
            // against the second reject lists that the other sources go through.
            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.MotherBoardSerialNumber))
            {
                temp = GetMotherBoardSerialNumber();

                if (IsValidIdentifier1(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.SystemEnclosureSerialNumber))
            {
                temp = GetSystemEnclosureSerialNumber();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.BIOSSerialNumber))
            {
                temp = GetBIOSSerialNumber();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.ComputerSystemSerialNumber))
            {
                temp = GetComputerSystemSerialNumber();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.VolumeSerialNumber))
            {
                temp = GetFirstVolumeSerialNumber();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.MacAddress))
            {
                temp = GetFirstMACAddress();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            if (Utils.IsBindingIncluded(licenseBinding, (int)ECombinedLicenseBinding.ComputerName))
            {
                temp = GetMachineName();

                if (IsValidIdentifier2(temp))
                {
                    systemIdentifier += temp + normalizeSeparator;
                }
            }

            return Utils.RemoveNewLines(systemIdentifier);
        }

        /// <summary>
        /// Gets the first available BIOS UUID, MotherBoard SN, System Enclosure SN, BIOS SN, Computer System SN the first available Volume SN and then the first available MAC Address.
        /// </summary>
        public string GetUniqueSystemIdentifier2()
        {
            // Runs the full chain through GetUniqueSystemIdentifierEx2 and drops the decision log.
            var decisionLog = string.Empty;
            return GetUniqueSystemIdentifierEx2(out decisionLog);
        }

        public string GetUniqueSystemIdentifierEx2(out string decisionLog)
        {
            // Passes ECombinedLicenseBinding.All to GetUniqueSystemIdentifierEx3 and hands back
            // its decision log.
            return GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding.All, out decisionLog);
        }

        /// <summary>
        /// Walks the same sources as GetUniqueSystemIdentifier1, but each step runs only when
        /// IsBindingIncluded finds its flag in combinedLicenseBinding, and hardware values must
        /// pass IsValidIdentifier2. Each step appends a note to loggingBuffer. When no step returns
        /// early, the value fetched by the last step that ran is returned; with no step enabled it
        /// is empty.
        /// </summary>
        public string GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding combinedLicenseBinding, out string decisionLog)
        {
            string id = string.Empty;
            string errorMessage;

            decisionLog = string.Empty;
            var loggingBuffer = new StringBuilder();

            try
            {
                // Use the machine name when running in a Docker container.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.DockerContainer))
                {
                    // A container whose machine name is empty logs nothing and falls through to
                    // the hardware steps.
                    if (RunningInDockerContainer())
                    {
                        id = GetMachineName();
                        if (string.IsNullOrEmpty(id) == false)
                        {
                            loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Using DockerContainer SN: {0}. ", id);
                            return id;
                        }
                    }
                    else
                    {
                        loggingBuffer.Append("GetUniqueSystemIdentifier2: Not running in DockerContainer. ");
                    }
                }

                // Use BiosUUID if running in VM.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.SystemManagementBiosUuid))
                {
                    // GetBiosUuid is tried only on a detected VM; on a physical machine this step
                    // just logs. The BIOS serial step below still reads the same Win32_BIOS
                    // property, with spaces removed.
                    if (RunningOnVM())
                    {
                        id = GetBiosUuid();

                        if (IsValidIdentifier2(id) == false)
                        {
                            loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: VM BIOS UUID rejected: {0}. ", id);
                        }
                        else
                        {
                            loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Detected VM - Extracted BiosUUID: {0}. ", id);
                            return id;
                        }
                    }
                    else
                    {
                        loggingBuffer.Append("GetUniqueSystemIdentifier2: Not running in VM. ");
                    }
                }

                // Try MotherBoard SN.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.MotherBoardSerialNumber))
                {
                    // The Ex readers return their exception text through errorMessage, and that
                    // text is written into the rejection note, so the log shows why a value came
                    // back empty.
                    id = GetMotherBoardSerialNumberEx(out errorMessage);
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Motherboard SN rejected: {0}. Error: {1}", id, errorMessage);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted Motherboard SN: {0}.", id);
                        return id;
                    }
                }

                // Try System Enclosure SN.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.SystemEnclosureSerialNumber))
                {
                    id = GetSystemEnclosureSerialNumberEx(out errorMessage);
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: System Enclosure SN rejected: {0}. Error: {1}", id, errorMessage);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted System Enclosure SN: {0}. ", id);
                        return id;
                    }
                }

                // Try BIOS SN.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.BIOSSerialNumber))
                {
                    id = GetBIOSSerialNumberEx(out errorMessage);
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: BIOD SN rejected: {0}. Error: {1}", id, errorMessage);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted BIOS SN: {0}. ", id);
                        return id;
                    }
                }

                // Try Computer System SN.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.ComputerSystemSerialNumber))
                {
                    id = GetComputerSystemSerialNumberEx(out errorMessage);
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Computer System SN rejected: {0}. Error: {1} ", id, errorMessage);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted Computer System SN: {0}. ", id);
                        return id;
                    }
                }

                // Try Get first volume SN.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.VolumeSerialNumber))
                {
                    id = GetFirstVolumeSerialNumber();
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: First Volume SN rejected: {0}. ", id);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted First Volume SN: {0}. ", id);
                        // Volume serial and MAC results go through Utils.RemoveNewLines before
                        // returning; the serial-number steps return values their Ex readers
                        // already cleaned.
                        return Utils.RemoveNewLines(id);
                    }
                }

                // Try Get first MAC address.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.MacAddress))
                {
                    id = GetFirstMACAddress();
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: First MAC address rejected: {0}. ", id);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted First Mac Address: {0}. ", id);
                        return Utils.RemoveNewLines(id);
                    }
                }

                // Try to get ComputerName as a last resort.
                if (Utils.IsBindingIncluded((int)combinedLicenseBinding, (int)ECombinedLicenseBinding.ComputerName))
                {
                    // The computer name is not returned inside this block; accepted or rejected,
                    // it reaches the final return as id.
                    id = GetMachineName();
                    if (IsValidIdentifier2(id) == false)
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Computer Name rejected: {0}. ", id);
                    }
                    else
                    {
                        loggingBuffer.AppendFormat("GetUniqueSystemIdentifier2: Extracted Computer Name: {0}. ", id);
                    }
                }

                return Utils.RemoveNewLines(id);
            }
            finally
            {
                // Runs on every return path, so decisionLog holds the notes written up to the
                // point of exit, including after the early returns above.
                decisionLog = loggingBuffer.ToString();
            }
        }

        public bool IsRunningAsUwp()
        {
            // Always false; no packaging check is made.
            return false;
        }

        /// <summary>
        /// Folds the OS version into major + minor/10 and is true at or below 6.1. Version 6.1
        /// gives 6 + 0.1 = 6.1 and returns true, 6.2 returns false, and 10.0 returns false. The
        /// result depends on the version Environment.OSVersion reports to the running process.
        /// </summary>
        private bool ShouldUsePowerShellOnly
        {
            get
            {
                int major = Environment.OSVersion.Version.Major;
                int minor = Environment.OSVersion.Version.Minor;
                return major + minor / 10d <= 6.1;
            }
        }

        /// <summary>
        /// Appends to the StartsWith1 prefix list, so every candidate that begins with identifier
        /// is rejected by IsValidIdentifier1 and, through it, IsValidIdentifier2. Candidates are
        /// lower-cased before that test, so an entry containing upper-case letters matches nothing.
        /// Null or empty input is ignored, and duplicates are accepted and simply tested twice.
        /// </summary>
        public void AddInvalidUniqueSystemIdentifiers(string identifier)
        {
            if (string.IsNullOrEmpty(identifier) == false)
            {
                try
                {
                    invalidUniqueSystemIdentifiersStartsWith1.Add(identifier);
                }
                catch (Exception)
                {
                    // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
                }
            }
        }

        /// <summary>
        /// The identity of the Docker binding: the machine (container) name when running in a
        /// container, else empty (as GetComputerIDEx1 binds it).
        /// </summary>
        public string GetDockerContainerInfo()
        {
            // Depends only on the QLM_RUNNING_IN_DOCKER_CONTAINER variable read by
            // RunningInDockerContainer.
            return RunningInDockerContainer() ? GetMachineName() : string.Empty;
        }

        /// <summary>
        /// Reads the QLM_RUNNING_IN_DOCKER_CONTAINER environment variable and parses it with
        /// bool.Parse, which ignores case and surrounding white space, so "True" or " true " give
        /// true. Other text such as "1" or "yes" throws and is caught, giving false, as does an
        /// unset variable. Nothing beyond this variable is checked.
        /// </summary>
        public bool RunningInDockerContainer()
        {
            var isDockerContainer = false;

            var runningInDockerContainer = Environment.GetEnvironmentVariable("QLM_RUNNING_IN_DOCKER_CONTAINER");

            if (string.IsNullOrEmpty(runningInDockerContainer) == false)
            {
                try
                {
                    isDockerContainer = bool.Parse(runningInDockerContainer);
                }
                catch (Exception)
                {
                    // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
                }
            }
            return isDockerContainer;
        }

        /// <summary>
        /// True when both values stand for the same date and time (QlmProductProperties enforcing a
        /// "datetime" property); text that is not a date is compared as text.
        /// </summary>
        public bool CompareValues(string value1, string value2)
        {
            // The date comparison applies only when both strings parse as dates under the
            // invariant culture. Otherwise the comparison is ordinal and case-sensitive, so "abc"
            // and "ABC" differ. Two different texts for the same instant compare equal, and two
            // nulls fail the date parse but compare equal as text.
            DateTime d1, d2;
            if (DateTime.TryParse(value1, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d1) &&
                DateTime.TryParse(value2, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d2))
                return d1 == d2;
            return string.Equals(value1, value2, StringComparison.Ordinal);
        }

        /// <summary>
        /// subnetMask is CIDR text of the form network/prefix. The first prefix/8 whole bytes must
        /// match, and the next byte is compared under a mask of its top prefix%8 bits. For prefix
        /// 26, byteCount is 3 and bitCount 2, so the mask is 192: a fourth byte of 77 masks to 64
        /// against a network byte of 0 and fails, while 45 masks to 0 and matches. Bad text, a
        /// missing "/", mixed IPv4 and IPv6, or a prefix longer than the address all end as false.
        /// </summary>
        public bool IsInSubnet(string ipAddress, string subnetMask)
        {
            var result = false;

            try
            {
                IPAddress address = IPAddress.Parse(ipAddress);

                IPAddress? network = IPAddress.Parse(subnetMask.Split('/')[0]);
                var prefixLength = int.Parse(subnetMask.Split('/')[1]);

                byte[] addressBytes = address.GetAddressBytes();
                byte[] networkBytes = network.GetAddressBytes();

                if (addressBytes.Length != networkBytes.Length)
                {
                    throw new ArgumentException("Length of IP address and subnet mask do not match.");
                }

                int byteCount = prefixLength / 8;
                int bitCount = prefixLength % 8;

                for (int i = 0; i < byteCount; i++)
                {
                    if (addressBytes[i] != networkBytes[i])
                    {
                        return false;
                    }
                }

                if (bitCount > 0)
                {
                    // 255 << (8 - bitCount) places bitCount ones at the top of the byte, and & 255
                    // drops the bits shifted past it, so bitCount 3 gives 224.
                    int mask = (255 << (8 - bitCount)) & 255;
                    if ((addressBytes[byteCount] & mask) != (networkBytes[byteCount] & mask))
                    {
                        return false;
                    }
                }

                result = true;
            }
            catch
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }

            return result;
        }

        /// <summary>
        /// Fetches url with a new HttpClient, blocks on the task's Result and reads the whole body
        /// as text. Any failure, including a non-success status that makes GetStreamAsync throw,
        /// returns an empty string.
        /// </summary>
        private string RetrieveResponse(string url)
        {
            try
            {
                using Stream? stream = new System.Net.Http.HttpClient().GetStreamAsync(url).Result;
                using StreamReader? reader = new StreamReader(stream);
                return reader.ReadToEnd();
            }
            catch (Exception)
            {
                // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
            }
            return string.Empty;
        }

        /// <summary>
        /// Requests "{serviceUrl}/{ipAddress}?access_key={apiKey}" and hands the raw body back
        /// through json whether or not a country is found. serviceUrl and ipAddress must both be
        /// non-empty, or no request is made. An empty body, unparsable JSON, or a success field
        /// that is missing or false all give an empty result.
        /// </summary>
        public string GetGeographicLocation(string serviceUrl, string ipAddress, string apiKey, out string json)
        {
            json = string.Empty;

            if (!string.IsNullOrEmpty(serviceUrl) && !string.IsNullOrEmpty(ipAddress))
            {
                try
                {
                    new System.Net.Http.HttpClient();
                    var url = string.Format("{0}/{1}?access_key={2}", serviceUrl, ipAddress, apiKey);
                    json = RetrieveResponse(url);
                    if (string.IsNullOrEmpty(json) == false)
                    {
                        var jn = JsonNode.Parse(json);
                        if (jn != null)
                        {
                            // For a JSON true, JsonNode.ToString yields "true", which
                            // bool.TryParse accepts. A missing field gives null, which fails the
                            // parse.
                            var success = bool.TryParse(jn["success"]?.ToString(), out var successValue) && successValue;
                            if (success)
                            {
                                // If success is true but country_code is absent, ToString on the
                                // null node throws, and the catch turns that into an empty result.
                                return jn["country_code"]!.ToString();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // We keep dependencies at the bare minimum, hence no logger attached to this assembly.
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Ordered stages numbered 0 to 6, from Initial to Completed, so a later stage always
        /// carries a larger value.
        /// </summary>
        private enum ProbeStep : int
        {
            Initial = 0,
            Reading = 1,
            Validating = 2,
            Parsing = 3,
            Comparing = 4,
            Resolving = 5,
            Completed = 6,
        }
    }
}

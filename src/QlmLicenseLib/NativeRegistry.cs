/*
 * Wraps advapi32 registry calls so string values can be read and written, and keys deleted, in a
 * chosen 32-bit or 64-bit registry view. The view comes from a RegSAM flag that each method ORs
 * into its access mask. Reads open the key with query rights, fetch the raw value through a
 * two-call size-then-data query, and turn it into a string. Writes create or open the key and
 * store an ANSI string. Each public method opens and closes its own handle, so no state is shared
 * between calls.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;

namespace QlmLicenseLib
{
    internal static class NativeRegistry
    {
        [DllImport("Advapi32.dll")]
        private static extern uint RegOpenKeyEx(UIntPtr hKey,
                                  string lpSubKey,
                                  uint ulOptions,
                                  int samDesired,
                                  out UIntPtr phkResult);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegDeleteKeyEx(UIntPtr hKey, string lpSubKey, int samDesired, uint Reserved);

        [DllImport("Advapi32.dll")]
        private static extern uint RegCloseKey(UIntPtr hKey);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern uint RegQueryValueEx(UIntPtr hKey, string lpValueName,
                                           int lpReserved, ref RegistryValueKind lpType,
                                           IntPtr lpData, ref int lpcbData);
        /// <summary>
        /// Both strings are marshalled as single-byte ANSI, so cbData must be the ANSI byte length,
        /// which AnsiByteCount supplies.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegSetValueEx(UIntPtr hKey, [MarshalAs(UnmanagedType.LPStr)] string lpValueName, int Reserved, RegistryValueKind dwType, [MarshalAs(UnmanagedType.LPStr)] string lpData, int cbData);

        /// <summary>
        /// The disposition output reports whether the key was newly created or already existed,
        /// using the KeyDisposition values below.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegCreateKeyEx(
                                     UIntPtr hKey,
                                     string lpSubKey,
                                     uint dwReserved,
                                     string lpClass,
                                     uint dwOptions,
                                     int samDesired,
                                     IntPtr lpSecurityAttributes,
                                     out UIntPtr phkResult,
                                     out KeyDisposition lpdwDisposition);

        // Read a string from the 64 bit hive.
        [SupportedOSPlatform("windows")]
        public static string ReadValue64Bit(UIntPtr inHive, string inKeyName, string inPropertyName)
        {
            return ReadValue(inHive, inKeyName, RegSAM.WOW64_64Key, inPropertyName);
        }

        // Read a string from the 32 bit hive.
        [SupportedOSPlatform("windows")]
        public static string ReadValue32Bit(UIntPtr inHive, string inKeyName, string inPropertyName)
        {
            return ReadValue(inHive, inKeyName, RegSAM.WOW64_32Key, inPropertyName);
        }

        // Allow the caller to specify which hive to us (32 or 64) 
        [SupportedOSPlatform("windows")]
        public static string ReadValue(UIntPtr inHive, string inKeyName, RegSAM in32or64, string inPropertyName)
        {
            // Starting from an empty string means a missing value, an unsupported type or a caught
            // exception all return "" rather than null.
            string ret = string.Empty;
            UIntPtr hKey = UIntPtr.Zero;
            try
            {
                // Combining QueryValue with the view flag makes the open read-only and pins it to
                // the requested 32-bit or 64-bit view.
                uint value = RegOpenKeyEx(inHive, inKeyName, 0, ((int)RegSAM.QueryValue | (int)in32or64), out hKey);
                // The value comes back untyped, so a DWORD of 5 becomes "5" through ToString,
                // while value types the helper does not handle stay "".
                object res = RegQueryStringValue(hKey, inPropertyName);
                if (res != null)
                {
                    ret = res.ToString();
                }
                return ret;
            }
            catch (Exception e)
            {
                Utils.DebugLog(1, 0, "NativeRegistry", e.Message);
                // for now eat the exception
                return ret;
            }
            finally
            {
                // The handle is closed only if it was set, and this runs on both the return and
                // the exception paths.
                if ((UIntPtr.Zero != hKey))
                {
                    RegCloseKey(hKey);
                }
            }
        }

        [SupportedOSPlatform("windows")]
        public static bool WriteValue(UIntPtr inHive, string inKeyName, RegSAM in32or64, string inPropertyName, string value)
        {
            bool ret = false;
            UIntPtr hKey = UIntPtr.Zero;
            try
            {
                // Open or create the key for write access...
                KeyDisposition lpdw = KeyDisposition.REG_CREATED_NEW_KEY;
                // The value of lpdw set above is overwritten by the out parameter and is not used
                // afterwards.
                int lwsErr = RegCreateKeyEx(
                    inHive, inKeyName,
                    0, string.Empty, 0, 0x20006 | (int)in32or64,
                    IntPtr.Zero, out hKey, out lpdw);
                // Not this function returns 0 on success...
                if (lwsErr != 0)
                {
                    // A nonzero status from create or open returns false without attempting the
                    // write.
                    return ret;
                }

                RegistryValueKind regValueKind = RegistryValueKind.String;
                // AnsiByteCount is evaluated before the native call, so a null value throws
                // ArgumentNullException here; with no catch it reaches the caller after the
                // finally closes the key.
                ret = (0 == RegSetValueEx(hKey, inPropertyName, 0, regValueKind, value, AnsiByteCount(value)));

            }
            finally
            {
                if ((UIntPtr.Zero != hKey))
                {
                    RegCloseKey(hKey);
                }
            }
            return ret;
        }

        // Size in bytes of the string as marshalled to ANSI, including the terminating null.
        private static int AnsiByteCount(string s)
        {
            // Null is rejected here because marshalling needs a real string to measure.
            if (s == null) throw new ArgumentNullException(nameof(s));
            // The string is marshalled rather than measured with Length because characters can map
            // to a different number of bytes in the ANSI code page.
            IntPtr p = Marshal.StringToHGlobalAnsi(s);
            try
            {
                int n = 0;
                while (Marshal.ReadByte(p, n) != 0) n++;
                // The count includes the terminator; for example, "abc" gives 3 nonzero bytes plus
                // 1, so the result is 4.
                return n + 1;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        // Delete the key from either the 32 or 64 bit view.
        public static long OpenKeyResult(UIntPtr inHive, string inKeyName, RegSAM in32or64)
        {
            uint res = 0;
            long errCode = 0;
            // The key is removed only from the view named by in32or64, and the raw Win32 status is
            // returned, with 0 meaning success.
            errCode = RegDeleteKeyEx(
                inHive,             // Registry hive.
                inKeyName,            // Registry key name to be Delete
                0xF003F | (int)in32or64,          // All access
                res);
            return errCode;
        }

        [SupportedOSPlatform("windows")]
        // This gets the value back untyped - caller has to parse it
        private static object RegQueryStringValue(UIntPtr hKey, string valName)
        {
            RegistryValueKind lpType = new RegistryValueKind();
            IntPtr lpData = IntPtr.Zero;
            // A byte count of zero makes the first query a size probe that fills in both the type
            // and the required buffer length.
            Int32 lpcbData = 0;

            try
            {
                lpType = RegistryValueKind.Unknown;

                // Call RegQueryValueEx() to find out the lpData type and the lpcbData required buffer size:
                RegQueryValueEx(hKey, valName, 0, ref lpType, IntPtr.Zero, ref lpcbData);

                // A zero size from the probe, such as when the value does not exist, ends the
                // lookup before anything is allocated.
                if (lpcbData == 0) return null;

                // Allocate memory to values and call RegQueryValueEx() to retrieve the lpData member:
                lpData = Marshal.AllocHGlobal(lpcbData);

                // A second status check covers a value that changes or vanishes between the two
                // queries.
                if (RegQueryValueEx(hKey, valName, 0, ref lpType, lpData, ref lpcbData) != 0) return null;

                switch (lpType)
                {
                    // The stored bytes are read back as an ANSI string up to the first null.
                    case RegistryValueKind.String:
                        // string values:
                        return Marshal.PtrToStringAnsi(lpData);
                    // DWORD and QWORD values are boxed as int and long, so callers receive numbers
                    // rather than strings.
                    case RegistryValueKind.DWord:
                        return Marshal.ReadInt32(lpData);
                    case RegistryValueKind.QWord:
                        return Marshal.ReadInt64(lpData);
                    // Other kinds, such as multi-string, expandable string or binary, fall through
                    // and yield null.
                    default:
                        break;
                }
            }
            finally
            {
                // The buffer is freed on every exit, including the early return after the second
                // query.
                if (lpData != IntPtr.Zero) Marshal.FreeHGlobal(lpData);
            }

            return null;
        }

        [Flags]
        public enum KeyDisposition : uint
        {
            REG_CREATED_NEW_KEY = 0x00000001,
            REG_OPENED_EXISTING_KEY = 0x00000002,
        }
    }
}

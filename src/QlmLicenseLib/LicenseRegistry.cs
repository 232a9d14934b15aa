/*
 * Stores, finds and deletes a license key string kept as the default value of a registry key, in
 * the per-user and per-machine hives and in both the 32-bit and 64-bit registry views. Every
 * public method builds the same key path first: a root (the caller's override, or a default from
 * the string table), then the product name, then a fixed leaf segment from the string table. The
 * methods then work through the hives chosen by EStoreKeysOptions flags or by a machine-first
 * preference. Reads try the managed Registry API first, then NativeRegistry view-specific readers
 * picked by process bitness, and FindLicenseKey tries DiagnoseLicenseKey last. Most failures come
 * back as out flags, an accumulated errorMessage and numbered debug-log events, because most
 * exceptions are caught inside.
 */
using PelreBex;
namespace QlmLicenseLib
{
    /// <summary>
    /// Marks every member as Windows-only for the platform analyzer, since all of them reach the
    /// Windows registry.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal class LicenseRegistry
    {
        const string RegistryStoreName = "IsRegistryStore";
        private const string ClsidKeyPath = "Software\\Classes\\CLSID";
        private const string ElevationKeyName = "Elevation";
        /// <summary>
        /// Root-key handles for NativeRegistry.OpenKeyResult; 2147483650 is 0x80000002 and
        /// 2147483649 is 0x80000001, the Win32 predefined handle values for HKEY_LOCAL_MACHINE and
        /// HKEY_CURRENT_USER that the field names give.
        /// </summary>
        public static System.UIntPtr LocalMachineKey = new System.UIntPtr(2147483650u);
        public static System.UIntPtr CurrentUserKey = new System.UIntPtr(2147483649u);
        /// <summary>
        /// Matches the literal 5 that RemoveLicenseKeys compares OpenKeyResult codes against, which
        /// is the Win32 access-denied error code.
        /// </summary>
        private const int AccessDeniedError = 5;

        /// <summary>
        /// Writes data into each hive selected by the flags in a. It tries a managed write in the
        /// process's own view and one NativeRegistry write in the other view, and reports a level
        /// as written if either succeeds; the return is true when at least one level got a write.
        /// </summary>
        public static bool StoreLicenseKey(string name, string data, EStoreKeysOptions a, bool write32BitEntries, string overrideKeyStoreRegistry, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
        {
            // result is never changed here, so each later "|= result" just sets the level flag to
            // true after a successful write.
            bool result = true;
            userLevelResult = false;
            machineLevelResult = false;
            errorMessage = string.Empty;
            string text;
            // A non-empty override replaces the default root. For example, override "Software\\X"
            // with name "App" gives "Software\\X\\App", and the next step appends the leaf
            // segment.
            if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
            {
                text = string.Concat(overrideKeyStoreRegistry, "\\", name);
            }
            else
            {
                text = string.Concat(StringTable.GetString2(624291), "\\", name);
            }
            text = string.Concat(text, "\\", StringTable.GetString2(624271));
            // Flags are tested with a mask, so a value holding both per-user and per-machine bits
            // runs both blocks, user first.
            if ((a & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
            {
                try
                {
                    // The managed write creates the key when it is missing; a false return is only
                    // logged, and the method goes on to the other view.
                    if (!SetRegistryValue(Microsoft.Win32.Registry.CurrentUser, text, "", data))
                    {
                        LogEvent(StringTable.GetString2(624249), text, overrideKeyStoreRegistry, 230);
                    }
                    else
                    {
                        userLevelResult |= result;
                    }
                    Microsoft.Win32.Registry.CurrentUser.OpenSubKey(text)?.Dispose();
                    // IntPtr.Size decides the branch. A 64-bit process adds a 32-bit-view write
                    // only when write32BitEntries is set, while a 32-bit process always adds an
                    // explicit 64-bit-view write.
                    if (Is64BitProcessCheck())
                    {
                        if (write32BitEntries)
                        {
                            string value;
                            // Only override paths are rewritten before the 32-bit write, by
                            // replacing one string-table substring with another; the default path
                            // is written as it is.
                            if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
                            {
                                value = text.Replace(StringTable.GetString2(624210), StringTable.GetString2(624203));
                            }
                            else
                            {
                                value = text;
                            }
                            if (!NativeRegistry.WriteValue(RegHive.HKEY_CURRENT_USER, value, RegSAM.WOW64_32Key, "", data))
                            {
                                // errorMessage grows by appending, so failures at the user and
                                // machine levels both end up in the one string the caller gets.
                                errorMessage += string.Format(StringTable.GetString2(624176), value, data);
                                LogEvent(errorMessage, value, overrideKeyStoreRegistry, 235);
                            }
                            else
                            {
                                userLevelResult |= result;
                            }
                        }
                    }
                    else
                    {
                        // This inner try keeps an exception from the 64-bit-view write local. It
                        // is only logged (event 241), and userLevelResult keeps any success from
                        // the managed write.
                        try
                        {
                            if (!NativeRegistry.WriteValue(RegHive.HKEY_CURRENT_USER, text, RegSAM.WOW64_64Key, "", data))
                            {
                                LogEvent(StringTable.GetString2(624628), text, overrideKeyStoreRegistry, 240);
                            }
                            else
                            {
                                userLevelResult |= result;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            LogEvent(string.Format(StringTable.GetString2(622960), ex.Message), text, overrideKeyStoreRegistry, 241);
                        }
                    }
                }
                catch (System.Exception ex2)
                {
                    errorMessage += string.Format(StringTable.GetString2(629704), ex2.Message);
                    LogEvent(errorMessage, text, overrideKeyStoreRegistry, 245);
                    userLevelResult = false;
                }
            }
            // Same sequence as the per-user block, aimed at HKLM, with its own event numbers (250
            // to 265) and its own outcome in machineLevelResult.
            if ((a & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
            {
                try
                {
                    if (!SetRegistryValue(Microsoft.Win32.Registry.LocalMachine, text, "", data))
                    {
                        LogEvent(StringTable.GetString2(629639), text, overrideKeyStoreRegistry, 250);
                    }
                    else
                    {
                        machineLevelResult |= result;
                    }
                    // The same bitness rule as the user level decides whether the second write
                    // goes to the 32-bit or the 64-bit view.
                    if (Is64BitProcessCheck())
                    {
                        if (write32BitEntries)
                        {
                            string value2;
                            if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
                            {
                                value2 = text.Replace(StringTable.GetString2(624210), StringTable.GetString2(624203));
                            }
                            else
                            {
                                value2 = text;
                            }
                            if (!NativeRegistry.WriteValue(RegHive.HKEY_LOCAL_MACHINE, value2, RegSAM.WOW64_32Key, "", data))
                            {
                                errorMessage += string.Format(StringTable.GetString2(629585), text, data);
                                LogEvent(errorMessage, value2, overrideKeyStoreRegistry, 255);
                            }
                            else
                            {
                                machineLevelResult |= result;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            if (!NativeRegistry.WriteValue(RegHive.HKEY_LOCAL_MACHINE, text, RegSAM.WOW64_64Key, "", data))
                            {
                                LogEvent(StringTable.GetString2(629529), text, overrideKeyStoreRegistry, 260);
                            }
                            else
                            {
                                machineLevelResult |= result;
                            }
                        }
                        catch (System.Exception ex3)
                        {
                            LogEvent(string.Format(StringTable.GetString2(628861), ex3.Message), text, overrideKeyStoreRegistry, 261);
                        }
                    }
                }
                catch (System.Exception ex4)
                {
                    errorMessage += string.Format(StringTable.GetString2(628774), ex4.Message);
                    LogEvent(errorMessage, text, overrideKeyStoreRegistry, 265);
                    machineLevelResult = false;
                }
            }
            // For example, with only the per-user flag, a failed managed write and a successful
            // 32-bit-view write, userLevelResult is true, so this returns true.
            return userLevelResult || machineLevelResult;
        }

        /// <summary>
        /// Writes data at each selected level through both the managed API and the 32-bit-view
        /// writer. Success flags start true and turn false only when an exception escapes, so the
        /// return values of the two writes do not affect the outcome.
        /// </summary>
        public static bool VerifyLicenseKey(string name, string data, EStoreKeysOptions a, string overrideKeyStoreRegistry, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
        {
            bool result = true;
            // Both level flags start true, so a level not chosen in a, or a level whose writes
            // returned false without throwing, still reports true.
            userLevelResult = true;
            machineLevelResult = true;
            errorMessage = string.Empty;
            string text;
            if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
            {
                text = string.Concat(overrideKeyStoreRegistry, "\\", name);
            }
            else
            {
                text = string.Concat(StringTable.GetString2(628288), "\\", name);
            }
            text = string.Concat(text, "\\", StringTable.GetString2(628279));
            if ((a & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
            {
                try
                {
                    // SetRegistryValue catches its own exceptions, so in this block only the
                    // NativeRegistry write can reach the catch below.
                    SetRegistryValue(Microsoft.Win32.Registry.CurrentUser, text, "", data);
                    NativeRegistry.WriteValue(RegHive.HKEY_CURRENT_USER, text, RegSAM.WOW64_32Key, "", data);
                }
                catch (System.Exception)
                {
                    // The per-user failure appends a fixed message without the exception text,
                    // while the machine-level failure below formats ex2.Message into its message.
                    errorMessage += StringTable.GetString2(628257);
                    userLevelResult = false;
                    result = false;
                }
            }
            if ((a & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
            {
                try
                {
                    SetRegistryValue(Microsoft.Win32.Registry.LocalMachine, text, "", data);
                    NativeRegistry.WriteValue(RegHive.HKEY_LOCAL_MACHINE, text, RegSAM.WOW64_32Key, "", data);
                }
                catch (System.Exception ex2)
                {
                    errorMessage += string.Format(StringTable.GetString2(628688), ex2.Message);
                    machineLevelResult = false;
                    result = false;
                }
            }
            // With neither flag set in a, nothing is written and this returns true.
            return result;
        }

        /// <summary>
        /// User-first lookup: FindLicenseKey without the machine preference, so HKCU is searched
        /// before HKLM.
        /// </summary>
        public static string GetLicenseKey(string name, string overrideKeyStoreRegistry)
        {
            return FindLicenseKey(name, false, overrideKeyStoreRegistry);
        }

        /// <summary>
        /// Looks for the key level by level, stopping at the first non-empty value. With
        /// favorMachineLevelLicenseKey the order is: machine registry, a machine-level reader, user
        /// registry, then a user-level reader. Without it, user comes first and machine second.
        /// Which reader is used depends on Is64BitProcessCheck(). The event numbers tell
        /// apart which step missed or hit. Returns an empty string when nothing is found.
        /// </summary>
        public static string FindLicenseKey(string name, bool favorMachineLevelLicenseKey, string overrideKeyStoreRegistry)
        {
            // Stays empty unless some step finds a string value; that empty value is what a total
            // miss returns.
            string licenseKey = string.Empty;
            string regPath = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(overrideKeyStoreRegistry))
                {
                    regPath = string.Concat(StringTable.GetString2(627966), "\\", name);
                }
                else
                {
                    regPath = string.Concat(overrideKeyStoreRegistry, "\\", name);
                }
                regPath = string.Concat(regPath, "\\", StringTable.GetString2(627772));
                if (favorMachineLevelLicenseKey)
                {
                    // OpenSubKey yields null for a missing key, and "as string" yields null for a
                    // value that is not a string, so both cases become an empty string and count
                    // as a miss.
                    licenseKey = (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath)?.GetValue("") as string ?? string.Empty);
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        LogEvent(StringTable.GetString2(627766), regPath, overrideKeyStoreRegistry, 5);
                        // The managed read used the process's own view, so the fallback reads the
                        // other one: the 32-bit view from a 64-bit process, and the 64-bit view
                        // from a 32-bit process.
                        if (Is64BitProcessCheck())
                        {
                            LogEvent(StringTable.GetString2(628197), regPath, overrideKeyStoreRegistry, 10);
                            licenseKey = ReadLicenseKeyFrom32BitView(name, true, overrideKeyStoreRegistry);
                        }
                        else
                        {
                            LogEvent(StringTable.GetString2(628049), regPath, overrideKeyStoreRegistry, 130);
                            licenseKey = ReadLicenseKeyFrom64BitView(name, true, overrideKeyStoreRegistry);
                        }
                        // Only after both machine-level reads come back empty does the search move
                        // to the user level.
                        if (string.IsNullOrEmpty(licenseKey))
                        {
                            licenseKey = (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath)?.GetValue("") as string ?? string.Empty);
                            if (string.IsNullOrEmpty(licenseKey))
                            {
                                LogEvent(StringTable.GetString2(627976), regPath, overrideKeyStoreRegistry, 15);
                                if (Is64BitProcessCheck())
                                {
                                    LogEvent(StringTable.GetString2(628197), regPath, overrideKeyStoreRegistry, 20);
                                    licenseKey = ReadLicenseKeyFrom32BitView(name, false, overrideKeyStoreRegistry);
                                }
                                else
                                {
                                    LogEvent(StringTable.GetString2(628049), regPath, overrideKeyStoreRegistry, 130);
                                    licenseKey = ReadLicenseKeyFrom64BitView(name, false, overrideKeyStoreRegistry);
                                }
                            }
                            else
                            {
                                LogEvent(StringTable.GetString2(627416), regPath, overrideKeyStoreRegistry, 25);
                            }
                        }
                    }
                    else
                    {
                        LogEvent(StringTable.GetString2(627355), regPath, overrideKeyStoreRegistry, 30);
                    }
                }
                else
                {
                    // In the user-first order, HKCU is tried the same way first: a managed read,
                    // then the other view, and only then HKLM.
                    licenseKey = (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath)?.GetValue("") as string ?? string.Empty);
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        LogEvent(StringTable.GetString2(627976), regPath, overrideKeyStoreRegistry, 35);
                        if (Is64BitProcessCheck())
                        {
                            LogEvent(StringTable.GetString2(628197), regPath, overrideKeyStoreRegistry, 40);
                            licenseKey = ReadLicenseKeyFrom32BitView(name, false, overrideKeyStoreRegistry);
                        }
                        else
                        {
                            LogEvent(StringTable.GetString2(628049), regPath, overrideKeyStoreRegistry, 135);
                            licenseKey = ReadLicenseKeyFrom64BitView(name, false, overrideKeyStoreRegistry);
                        }
                        if (string.IsNullOrEmpty(licenseKey))
                        {
                            licenseKey = (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPath)?.GetValue("") as string ?? string.Empty);
                            if (string.IsNullOrEmpty(licenseKey))
                            {
                                LogEvent(StringTable.GetString2(627766), regPath, overrideKeyStoreRegistry, 45);
                                if (Is64BitProcessCheck())
                                {
                                    LogEvent(StringTable.GetString2(628197), regPath, overrideKeyStoreRegistry, 50);
                                    licenseKey = ReadLicenseKeyFrom32BitView(name, true, overrideKeyStoreRegistry);
                                }
                                else
                                {
                                    LogEvent(StringTable.GetString2(628049), regPath, overrideKeyStoreRegistry, 140);
                                    licenseKey = ReadLicenseKeyFrom64BitView(name, true, overrideKeyStoreRegistry);
                                }
                            }
                            else
                            {
                                LogEvent(StringTable.GetString2(634645), regPath, overrideKeyStoreRegistry, 185);
                            }
                        }
                    }
                    else
                    {
                        LogEvent(StringTable.GetString2(627416), regPath, overrideKeyStoreRegistry, 55);
                    }
                }
            }
            catch
            {
            }
            // A last attempt through a further reader, made only when the search found nothing and
            // the process is 64-bit. It is handed the caller's preference unchanged.
            if (string.IsNullOrEmpty(licenseKey) && Is64BitProcessCheck())
            {
                LogEvent(StringTable.GetString2(628197), "", overrideKeyStoreRegistry, 66);
                licenseKey = DiagnoseLicenseKey(name, favorMachineLevelLicenseKey, overrideKeyStoreRegistry);
            }
            return licenseKey;
        }

        /// <summary>
        /// Like FindLicenseKey but read-only and registry-only. It reads the two hives in the
        /// preferred order through NativeRegistry and logs each miss or hit. Key values are
        /// masked to their last four characters before they reach the log. Exceptions are
        /// swallowed, and the result is whatever was found, or empty.
        /// </summary>
        public static string DiagnoseLicenseKey(string name, bool favorMachineLevelLicenseKey, string overrideKeyStoreRegistry)
        {
            string licenseKey = string.Empty;
            try
            {
                string licenseRegPath;
                if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
                {
                    licenseRegPath = string.Concat(overrideKeyStoreRegistry, "\\", name);
                }
                else
                {
                    licenseRegPath = string.Concat(StringTable.GetString2(633449), "\\", name);
                }
                licenseRegPath = string.Concat(licenseRegPath, "\\", StringTable.GetString2(632365));
                if (favorMachineLevelLicenseKey)
                {
                    licenseKey = NativeRegistry.ReadValue64Bit(RegHive.HKEY_LOCAL_MACHINE, licenseRegPath, "");
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        LogEvent(StringTable.GetString2(632336), licenseRegPath, overrideKeyStoreRegistry, 65);
                        licenseKey = NativeRegistry.ReadValue64Bit(RegHive.HKEY_CURRENT_USER, licenseRegPath, "");
                        if (string.IsNullOrEmpty(licenseKey))
                        {
                            LogEvent(StringTable.GetString2(632793), licenseRegPath, overrideKeyStoreRegistry, 70);
                        }
                        else
                        {
                            LogEvent(StringTable.GetString2(632711) + MaskLicenseKey(licenseKey), licenseRegPath, overrideKeyStoreRegistry, 75);
                        }
                    }
                    else
                    {
                        LogEvent(StringTable.GetString2(632651), licenseRegPath, overrideKeyStoreRegistry, 80);
                    }
                }
                else
                {
                    licenseKey = NativeRegistry.ReadValue64Bit(RegHive.HKEY_CURRENT_USER, licenseRegPath, "");
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        LogEvent(StringTable.GetString2(632014), licenseRegPath, overrideKeyStoreRegistry, 85);
                        licenseKey = NativeRegistry.ReadValue64Bit(RegHive.HKEY_LOCAL_MACHINE, licenseRegPath, "");
                        if (string.IsNullOrEmpty(licenseKey))
                        {
                            LogEvent(StringTable.GetString2(631959), licenseRegPath, overrideKeyStoreRegistry, 90);
                        }
                        else
                        {
                            LogEvent(StringTable.GetString2(632651), licenseRegPath, overrideKeyStoreRegistry, 95);
                        }
                    }
                    else
                    {
                        LogEvent(StringTable.GetString2(631889) + MaskLicenseKey(licenseKey), licenseRegPath, overrideKeyStoreRegistry, 100);
                    }
                }
            }
            catch
            {
            }
            // Returns the value found, or the empty string when both hives missed or a read threw.
            return licenseKey;
        }

        /// <summary>
        /// Reads the stored license key from the 64-bit registry view of the HKCU or HKLM registry hive.
        /// </summary>
        /// <param name="machineLevelLicenseKey">true if stored in the HKLM registry hive, false if in HKCU</param>
        public static string ReadLicenseKeyFrom64BitView(string name, bool machineLevelLicenseKey, string overrideKeyStoreRegistry)
        {
            // Passes read64 = true so ReadLicenseKeyRegistry uses NativeRegistry.ReadValue64Bit.
            return ReadLicenseKeyRegistry(name, machineLevelLicenseKey, overrideKeyStoreRegistry, true);
        }

        /// <summary>
        /// Reads the stored license key from the 32-bit registry view of the HKCU or HKLM registry hive.
        /// </summary>
        /// <param name="machineLevelLicenseKey">true if stored in the HKLM registry hive, false if in HKCU</param>
        public static string ReadLicenseKeyFrom32BitView(string name, bool machineLevelLicenseKey, string overrideKeyStoreRegistry)
        {
            // Passes read64 = false so ReadLicenseKeyRegistry uses NativeRegistry.ReadValue32Bit.
            return ReadLicenseKeyRegistry(name, machineLevelLicenseKey, overrideKeyStoreRegistry, false);
        }

        /// <summary>
        /// Reads one hive in one view. read64 picks the 64-bit view reader over the 32-bit reader
        /// of NativeRegistry. machineLevelLicenseKey picks HKLM over HKCU. Returns an empty
        /// string when nothing is found or a read throws.
        /// </summary>
        public static string ReadLicenseKeyRegistry(string name, bool machineLevelLicenseKey, string overrideKeyStoreRegistry, bool read64)
        {
            // Stays empty when the selected read finds nothing or throws.
            string licenseKey = string.Empty;
            try
            {
                string licenseRegPath;
                // Same path rule as the other methods: the override root or the default root, then
                // name, then the fixed leaf segment.
                if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
                {
                    licenseRegPath = string.Concat(overrideKeyStoreRegistry, "\\", name);
                }
                else
                {
                    licenseRegPath = string.Concat(StringTable.GetString2(632238), "\\", name);
                }
                licenseRegPath = string.Concat(licenseRegPath, "\\", StringTable.GetString2(632178));
                if (machineLevelLicenseKey)
                {
                    if (read64)
                    {
                        licenseKey = NativeRegistry.ReadValue64Bit(RegHive.HKEY_LOCAL_MACHINE, licenseRegPath, "");
                    }
                    else
                    {
                        licenseKey = NativeRegistry.ReadValue32Bit(RegHive.HKEY_LOCAL_MACHINE, licenseRegPath, "");
                    }
                    // Machine-level hits are logged without the key value, while user-level hits
                    // below add the masked key.
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        LogEvent(StringTable.GetString2(632072), licenseRegPath, overrideKeyStoreRegistry, 105);
                    }
                    else
                    {
                        LogEvent(StringTable.GetString2(631505), licenseRegPath, overrideKeyStoreRegistry, 110);
                    }
                }
                else
                {
                    if (read64)
                    {
                        licenseKey = NativeRegistry.ReadValue64Bit(RegHive.HKEY_CURRENT_USER, licenseRegPath, "");
                    }
                    else
                    {
                        licenseKey = NativeRegistry.ReadValue32Bit(RegHive.HKEY_CURRENT_USER, licenseRegPath, "");
                    }
                    // For HKCU only, an empty first read falls back to the 32-bit reader; when
                    // read64 was false, this is a second read of the same view.
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        licenseKey = NativeRegistry.ReadValue32Bit(RegHive.HKEY_CURRENT_USER, licenseRegPath, "");
                    }
                    if (string.IsNullOrEmpty(licenseKey))
                    {
                        LogEvent(StringTable.GetString2(631467), licenseRegPath, overrideKeyStoreRegistry, 115);
                    }
                    else
                    {
                        LogEvent(StringTable.GetString2(631402) + MaskLicenseKey(licenseKey), licenseRegPath, overrideKeyStoreRegistry, 120);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logs the exception text with event 0 and an empty path, then returns whatever
                // licenseKey held before the throw.
                LogEvent(ex.Message, string.Empty, overrideKeyStoreRegistry, 0);
            }
            return licenseKey;
        }

        /// <summary>
        /// Removes the stored license keys by deleting their entries from the computer's registry.
        /// </summary>
        public static bool RemoveLicenseKeys(string name, string overrideKeyStoreRegistry, EStoreKeysOptions a, out string errorMessage)
        {
            // Starts true and is set false on each recorded failure, except in the outer per-user
            // handler below.
            bool result = true;
            string text = string.Empty;
            string text2 = string.Empty;
            errorMessage = string.Empty;
            if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
            {
                text = string.Concat(overrideKeyStoreRegistry, "\\", name);
            }
            else
            {
                text = string.Concat(StringTable.GetString2(631720), "\\", name);
            }
            text = string.Concat(text, "\\", StringTable.GetString2(631693));
            // The per-user block runs first. Unlike the machine block, it never returns early, so
            // the machine block still runs afterwards when its flag is set.
            if ((a & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
            {
                long num;
                try
                {
                    // A 64-bit process takes only NativeRegistry.OpenKeyResult calls on both views
                    // here, while a 32-bit process calls DeleteSubKeyTree first.
                    if (Is64BitProcessCheck())
                    {
                        num = 0L;
                        try
                        {
                            // The returned code is compared with 5, the access-denied value held
                            // in AccessDeniedError; that code is logged and sets result false,
                            // while other codes are ignored.
                            num = NativeRegistry.OpenKeyResult(CurrentUserKey, text, RegSAM.WOW64_32Key);
                            if (num == 5)
                            {
                                text2 = string.Format(StringTable.GetString2(631614), num);
                                errorMessage += text2;
                                LogEvent(text2, text, overrideKeyStoreRegistry, 205);
                                result = false;
                            }
                        }
                        catch (System.Exception ex0)
                        {
                            text2 = string.Format(StringTable.GetString2(641597), ex0.Message);
                            errorMessage += text2;
                            LogEvent(text2, text, overrideKeyStoreRegistry, 145);
                            result = false;
                        }
                        // This try is separate from the 32-bit one, so the 64-bit view is still
                        // checked after a failure in the 32-bit view.
                        try
                        {
                            num = NativeRegistry.OpenKeyResult(CurrentUserKey, text, RegSAM.WOW64_64Key);
                            if (num == 5)
                            {
                                text2 = string.Format(StringTable.GetString2(642014), num);
                                errorMessage += text2;
                                LogEvent(text2, text, overrideKeyStoreRegistry, 210);
                                result = false;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            text2 = string.Format(StringTable.GetString2(641180), ex.Message);
                            errorMessage += text2;
                            LogEvent(text2, text, overrideKeyStoreRegistry, 150);
                            result = false;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Passing false stops DeleteSubKeyTree from throwing when the key does
                            // not exist, so only real failures, such as denied access, reach the
                            // catch.
                            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(text, false);
                        }
                        catch (System.Exception ex2)
                        {
                            text2 = string.Format(StringTable.GetString2(641102), ex2.Message);
                            errorMessage += text2;
                            LogEvent(text2, text, overrideKeyStoreRegistry, 155);
                            result = false;
                        }

                        try
                        {
                            num = 0L;
                            // After the managed delete, a 32-bit process also checks the 64-bit
                            // view for access denied.
                            num = NativeRegistry.OpenKeyResult(CurrentUserKey, text, RegSAM.WOW64_64Key);
                            if (num == 5)
                            {
                                text2 = string.Format(StringTable.GetString2(641533), num);
                                errorMessage += text2;
                                LogEvent(text2, text, overrideKeyStoreRegistry, 210);
                                result = false;
                            }
                        }
                        catch (System.Exception ex3)
                        {
                            text2 = string.Format(StringTable.GetString2(641460), ex3.Message);
                            errorMessage += text2;
                            LogEvent(text2, text, overrideKeyStoreRegistry, 190);
                            result = false;
                        }
                    }
                }
                catch (System.Exception ex4)
                {
                    text2 = string.Format(StringTable.GetString2(641370), ex4.Message);
                    errorMessage += text2;
                    LogEvent(text2, text, overrideKeyStoreRegistry, 175);
                }
            }
            if ((a & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
            {
                try
                {
                    // In a 64-bit process this branch always returns, from either the try or the
                    // catch, so the code after it (the managed delete and its follow-up) runs only
                    // in a 32-bit process.
                    if (Is64BitProcessCheck())
                    {
                        long num;
                        num = 0L;
                        try
                        {
                            num = NativeRegistry.OpenKeyResult(LocalMachineKey, text, RegSAM.WOW64_32Key);
                            if (num == 5)
                            {
                                text2 = string.Format(StringTable.GetString2(640764), num);
                                errorMessage += text2;
                                LogEvent(text2, text, overrideKeyStoreRegistry, 215);
                                result = false;
                            }
                        }
                        catch (System.Exception ex9)
                        {
                            text2 = string.Format(StringTable.GetString2(640678), ex9.Message);
                            errorMessage += text2;
                            LogEvent(text2, text, overrideKeyStoreRegistry, 160);
                            result = false;
                        }
                        try
                        {
                            num = NativeRegistry.OpenKeyResult(LocalMachineKey, text, RegSAM.WOW64_64Key);
                            if (num == 5)
                            {
                                text2 = string.Format(StringTable.GetString2(640588), num);
                                errorMessage += text2;
                                LogEvent(text2, text, overrideKeyStoreRegistry, 220);
                                result = false;
                            }
                            // Returns here whether or not access was denied, so result reflects
                            // both levels up to this point.
                            return result;
                        }
                        catch (System.Exception ex5)
                        {
                            text2 = string.Format(StringTable.GetString2(641017), ex5.Message);
                            errorMessage += text2;
                            LogEvent(text2, text, overrideKeyStoreRegistry, 165);
                            result = false;
                            return result;
                        }
                    }
                    try
                    {
                        // Reached only from a 32-bit process; like the per-user delete, a missing
                        // key does not throw.
                        Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(text, false);
                    }
                    catch (System.Exception ex6)
                    {
                        text2 = string.Format(StringTable.GetString2(638986), ex6.Message);
                        errorMessage += text2;
                        LogEvent(text2, text, overrideKeyStoreRegistry, 170);
                        result = false;
                    }

                    try
                    {
                        // The return code of this call is not checked; only an exception marks
                        // failure (event 195).
                        NativeRegistry.OpenKeyResult(LocalMachineKey, text, RegSAM.WOW64_64Key);
                    }
                    catch (System.Exception ex7)
                    {
                        text2 = string.Format(StringTable.GetString2(641017), ex7.Message);
                        errorMessage += text2;
                        LogEvent(text2, text, overrideKeyStoreRegistry, 195);
                        result = false;
                    }
                }
                catch (System.Exception ex8)
                {
                    text2 = string.Format(StringTable.GetString2(639439), ex8.Message);
                    errorMessage += text2;
                    LogEvent(text2, text, overrideKeyStoreRegistry, 180);
                    result = false;
                }
            }
            // There is no per-level output: one false from either level makes the whole call
            // report false, with the details in errorMessage.
            return result;
        }

        /// <summary>
        /// Writes a string value under the hive, creating the key when it is missing; false when
        /// the registry refuses the write.
        /// </summary>
        private static bool SetRegistryValue(Microsoft.Win32.RegistryKey hive, string keyPath, string valueName, string data)
        {
            try
            {
                // CreateSubKey opens the key or creates it along the whole path, and the using
                // block releases the handle on every path out.
                using (Microsoft.Win32.RegistryKey key = hive.CreateSubKey(keyPath))
                {
                    if (key == null)
                        return false;
                    key.SetValue(valueName, data);
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception, such as denied access to HKLM, becomes a false return, so callers
                // never see a throw from this method.
                return false;
            }
        }

        private static bool Is32BitProcess()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the test splits the
            // two exactly.
            if (IntPtr.Size >= 8)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only when pointers are 8 bytes. Callers use it to decide which registry view the
        /// managed API already covered and which one still needs an explicit NativeRegistry call.
        /// </summary>
        private static bool Is64BitProcessCheck()
        {
            if (IntPtr.Size >= 8)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends one debug-log entry at level 4 with the given event number. The message comes from
        /// a string-table format filled with msg and, in overrideKeyMsg, the registry path
        /// involved.
        /// </summary>
        private static void LogEvent(string msg, string overrideKeyMsg, string overrideKeyStoreRegistry, int eventID)
        {
            // Both branches make the same call, so the override does not change what is logged.
            if (!string.IsNullOrEmpty(overrideKeyStoreRegistry))
            {
                Utils.DebugLog(4, eventID, StringTable.GetString2(647028), string.Format(StringTable.GetString2(647012), msg, overrideKeyMsg));
            }
            else
            {
                Utils.DebugLog(4, eventID, StringTable.GetString2(647028), string.Format(StringTable.GetString2(647012), msg, overrideKeyMsg));
            }
        }

        /// <summary>
        /// Keeps a key out of the log except for its last four characters. For example,
        /// "ABCD-1234-WXYZ" becomes "****WXYZ".
        /// </summary>
        private static string MaskLicenseKey(string licenseKey)
        {
            // Keys of four characters or fewer, and empty or null input, become just "****", so a
            // short key is never shown in full.
            if (string.IsNullOrEmpty(licenseKey) || licenseKey.Length <= 4)
            {
                return "****";
            }
            return "****" + licenseKey.Substring(licenseKey.Length - 4);
        }
    }
}

using QlmLicenseLib;
using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// Hive handles passed directly as hKey to the advapi32 imports.
    /// </summary>
    public static class RegHive
    {
        // Some of the key values are 32 bit values when passed have to be casted to Uint
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(2147483650u);
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(2147483649u);
    }
}

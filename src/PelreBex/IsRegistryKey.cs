/*
 * Wraps Windows registry reads, writes and deletes behind static helpers that return a fallback
 * value instead of throwing, and converts registry values to and from display strings. Each helper
 * first checks for a Windows NT platform and otherwise returns null, an empty string or the
 * caller's default. The subkey overloads open the subkey and pass it on to the matching open-key
 * overload, so typed getters all end in GetValue(key, name). Exceptions are caught and handed to
 * TelroNex with a distinct number per call site. The Convert methods need no registry access and
 * turn DWORD, string, binary and multi-string values into text and back.
 */
namespace PelreBex
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// Summary description for Registry.
    /// </summary>
    public class IsRegistryKey
    {
        /// <summary>
        /// Passed as the section argument to every TelroNex call made with it.
        /// </summary>
        const string _section = "IsRegistryKey";
        /// <summary>
        /// Separator written after each element by ConvertMultiStringToString and searched for by
        /// ConvertStringToMultiString.
        /// </summary>
        const string a_strAmpersandToken = "&#";

        /// <summary>
        /// Opens the subkey writable; if it does not exist, nothing is written and no key is
        /// created.
        /// </summary>
        public static void SetValue(RegistryKey topkey, string subkey, string name, Object keyValue)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return;
            }

            RegistryKey key = topkey.OpenSubKey(subkey, true);
            if (key != null)
                SetValue(key, name, keyValue);
        }

        public static void SetValue(RegistryKey key, string name, Object keyValue)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return;
            }

            try
            {
                // A null keyValue writes nothing.
                if (keyValue != null)
                {
                    string strType = keyValue.GetType().ToString();
                    // Booleans are stored as the integer 1 or 0 (Convert.ToInt32(true) is 1),
                    // which GetBoolValue turns back into a bool through Convert.ToBoolean.
                    if (strType == "System.Boolean")
                    {
                        int nValue = Convert.ToInt32(keyValue);
                        key.SetValue(name, nValue);
                    }
                    else
                    {
                        key.SetValue(name, keyValue);
                    }
                }
            }
            catch (ArgumentNullException ex0)
            {
                TelroNex.WriteException(ex0, string.Format("key={0}, name={1}", key.Name, name), 5, _section);
            }
            catch (ArgumentException ex1)
            {
                TelroNex.WriteException(ex1, string.Format("key={0}, name={1}", key.Name, name), 10, _section);
            }
            catch (ObjectDisposedException ex2)
            {
                TelroNex.WriteException(ex2, string.Format("key={0}, name={1}", key.Name, name), 15, _section);
            }
            catch (UnauthorizedAccessException ex3)
            {
                TelroNex.WriteException(ex3, string.Format("key={0}, name={1}", key.Name, name), 20, _section);
            }
            catch (System.Security.SecurityException ex4)
            {
                TelroNex.WriteException(ex4, string.Format("key={0}, name={1}", key.Name, name), 25, _section);
            }
            catch (Exception ex5)
            {
                TelroNex.WriteException(ex5, string.Format("key={0}, name={1}", key.Name, name), 30, _section);
            }
        }

        /// <summary>
        /// Opens read-only and returns null when the subkey is missing or opening throws; the
        /// caller owns the returned key.
        /// </summary>
        public static RegistryKey GetKey(RegistryKey topkey, string subkey)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return null;
            }

            try
            {
                return topkey.OpenSubKey(subkey, false);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("key={0}", subkey), 120, _section);
            }

            return null;
        }

        /// <summary>
        /// A missing subkey or value yields null.
        /// </summary>
        public static Object GetValue(RegistryKey topkey, string subkey, string name)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return null;
            }

            try
            {
                RegistryKey key = topkey.OpenSubKey(subkey, false);
                if (key != null)
                    return GetValue(key, name);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("key={0}, name={1}", subkey, name), 35, _section);
            }

            return null;
        }

        /// <summary>
        /// RegistryKey.GetValue returns null for a missing name; failures are written with
        /// WriteInformation rather than WriteException and also give null.
        /// </summary>
        public static Object GetValue(RegistryKey key, string name)
        {
            Object oValue = null;

            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return null;
            }

            try
            {
                oValue = key.GetValue(name);
            }
            catch (ArgumentException ex0)
            {
                TelroNex.WriteInformation(ex0, "IsRegistryKey.GetValue()", 40, _section);
            }
            catch (ObjectDisposedException ex1)
            {
                TelroNex.WriteInformation(ex1, "IsRegistryKey.GetValue()", 45, _section);
            }
            catch (System.Security.SecurityException ex2)
            {
                TelroNex.WriteInformation(ex2, "IsRegistryKey.GetValue()", 50, _section);
            }
            catch (Exception ex3)
            {
                TelroNex.WriteInformation(ex3, "IsRegistryKey.GetValue()", 55, _section);
            }

            return oValue;
        }

        public static String GetStringValue(RegistryKey topkey, string subkey, string name)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return string.Empty;
            }

            try
            {
                RegistryKey key = topkey.OpenSubKey(subkey);
                if (key != null)
                    return GetStringValue(key, name);
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, string.Format("Exception getting value of {0}\\{1}, {2}",
                    topkey.Name, subkey, name), 60, _section);
            }

            return string.Empty;
        }

        /// <summary>
        /// Any non-string value, such as a DWORD, fails the cast, which is caught, so the result is
        /// an empty string, as it is for a missing value.
        /// </summary>
        public static String GetStringValue(RegistryKey key, string name)
        {
            string strValue = string.Empty;

            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return string.Empty;
            }

            try
            {
                strValue = (string)GetValue(key, name);
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, string.Format("Exception getting value of {0}, {1}",
                    key.Name, name), 65, _section);
            }

            if (strValue == null)
                strValue = string.Empty;

            return strValue;
        }

        public static int GetIntValue(RegistryKey topkey, string subkey, string name, int nDefault)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return nDefault;
            }

            try
            {
                RegistryKey key = topkey.OpenSubKey(subkey);
                if (key != null)
                    return GetIntValue(key, name, nDefault);
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, string.Format("Exception getting value of {0}\\{1}, {2}",
                    topkey.Name, subkey, name), 70, _section);
            }

            return nDefault;
        }

        /// <summary>
        /// The unboxing cast needs a stored Int32: a string "5" or a 64-bit value throws, is
        /// caught, and leaves ret at nDefault.
        /// </summary>
        public static int GetIntValue(RegistryKey key, string name, int nDefault)
        {
            int ret = nDefault;

            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return nDefault;
            }

            try
            {
                Object oValue = GetValue(key, name);
                if (oValue != null)
                {
                    ret = (int)oValue;
                }
                else
                {
                    ret = nDefault;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, "GetIntValue", 75, _section);
            }

            return ret;
        }

        /// <summary>
        /// Shorthand for GetIntValue with a default of 0.
        /// </summary>
        public static int GetIntValue(RegistryKey key, string name)
        {
            return GetIntValue(key, name, 0);
        }

        public static bool GetBoolValue(RegistryKey topkey, string subkey, string name, bool bDefault)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return bDefault;
            }

            try
            {
                RegistryKey key = topkey.OpenSubKey(subkey);
                if (key != null)
                    return GetBoolValue(key, name, bDefault);
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, string.Format("Exception getting value of {0}\\{1}, {2}",
                    topkey.Name, subkey, name), 80, _section);
            }

            return bDefault;
        }

        /// <summary>
        /// Convert.ToBoolean maps an int 0 to false and any other int to true, and parses the
        /// strings "True"/"False"; a string such as "1" throws and nDefault is kept.
        /// </summary>
        public static bool GetBoolValue(RegistryKey key, string name, bool bDefault)
        {
            bool ret = bDefault;

            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return bDefault;
            }

            try
            {
                Object oValue = GetValue(key, name);
                if (oValue != null)
                {
                    ret = Convert.ToBoolean(oValue);
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, string.Format("Exception getting value of {0}, {1}",
                    key.Name, name), 85, _section);
            }

            return ret;
        }

        /// <summary>
        /// Opens writable; DeleteValue throws for a missing name, which is caught and logged, so
        /// deleting an absent value is harmless to the caller.
        /// </summary>
        public static void Delete(RegistryKey topkey, string subkey, string name)
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return;
            }

            try
            {
                RegistryKey key = topkey.OpenSubKey(subkey, true);
                if (key != null)
                    key.DeleteValue(name);
            }
            catch (Exception ex)
            {
                TelroNex.WriteInformation(ex, "Delete", 90, _section);
            }
        }

        /// <summary>
        /// Only Int32, string, byte[] and string[] produce text; null or any other type returns an
        /// empty string, since the starting "REG_DWORD" never matches "System.Int32".
        /// </summary>
        public static string ConvertToString(Object oValue)
        {
            string strValue = string.Empty;
            string strType = "REG_DWORD";
            try
            {
                if (oValue != null)
                {
                    strType = oValue.GetType().ToString();
                }

                if (strType == "System.Int32")
                {
                    strType = "REG_DWORD";
                    if (oValue != null)
                        strValue = string.Format("0x{0:x8}", oValue);
                }
                else if (strType == "System.String")
                {
                    strType = "REG_SZ";
                    if (oValue != null)
                    {
                        strValue = oValue.ToString();
                    }
                }
                else if (strType == "System.Byte[]")
                {
                    strType = "REG_BINARY";
                    strValue = ConvertBinaryToString(oValue);
                }
                else if (strType == "System.String[]")
                {
                    strType = "REG_MULTI_SZ";
                    strValue = ConvertMultiStringToString(oValue);
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, @"ConvertToString", 95, @"IsRegistryKey");
            }

            return strValue;
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits and a space, so {0x0A, 0xFF} gives "0a ff "
        /// with a trailing space; an empty array gives "".
        /// </summary>
        public static string ConvertBinaryToString(Object oValue)
        {
            string strValue = string.Empty;

            try
            {
                byte[] aBuffer = (byte[])oValue;

                for (int nIndex = 0; nIndex < aBuffer.Length; nIndex++)
                    strValue += string.Format("{0:x2} ", aBuffer[nIndex]);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, @"ConvertBinaryToString", 100, @"IsRegistryKey");
            }

            return strValue;
        }

        /// <summary>
        /// Reads two hex digits per byte with no prefix or separators: "0aff" has length 4, makes a
        /// 2-byte array and yields {10, 255}. A string shorter than 2 characters returns null.
        /// </summary>
        public static byte[] ConvertStringToBinary(string strValue)
        {
            int nLength = strValue.Length;
            if (nLength < 2)
            {
                return null;
            }

            byte[] aBinary = new byte[nLength / 2];

            try
            {
                for (int n0 = 0, n1 = 0; n0 < nLength; n0 += 2, n1++)
                {
                    string strHex = strValue.Substring(n0, 2);
                    // AllowHexSpecifier parses the pair as hexadecimal but accepts no "0x" prefix.
                    int nBuffer = int.Parse(strHex, System.Globalization.NumberStyles.AllowHexSpecifier);

                    aBinary[n1] = Convert.ToByte(nBuffer);
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, @"ConvertStringToBinary", 105, @"IsRegistryKey");
            }

            return aBinary;
        }

        /// <summary>
        /// Every element, including the last, is followed by the token, so {"a","b"} gives
        /// "a&amp;#b&amp;#" and an empty array gives "".
        /// </summary>
        public static string ConvertMultiStringToString(Object oValue)
        {
            string strValue = string.Empty;

            try
            {
                Array aList = (Array)oValue;

                for (int n0 = 0; n0 < aList.Length; n0++)
                {
                    strValue += Convert.ToString(aList.GetValue(n0));
                    strValue += a_strAmpersandToken;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, @"ConvertMultiStringToString", 110, @"IsRegistryKey");
            }

            return strValue;
        }

        /// <summary>
        /// The first loop counts token occurrences to size the array; the second cuts out the text
        /// before each token. "a&amp;#b&amp;#" has two tokens and gives {"a","b"}. Text after the
        /// last token is not kept. A null input throws inside the try, is logged, and null is
        /// returned.
        /// </summary>
        public static Object ConvertStringToMultiString(string strValue)
        {
            object oValue = null;

            try
            {
                int n0 = 0, n1 = 0;
                while ((n0 = strValue.IndexOf(a_strAmpersandToken, n0)) != -1)
                {
                    n1++;
                    // Advancing by one past the match keeps IndexOf from finding the same token
                    // again.
                    n0++;
                }

                Array aList = Array.CreateInstance(typeof(string), n1);

                int nStart = 0;
                n0 = 0;

                for (int nIndex = 0; (n0 = strValue.IndexOf(a_strAmpersandToken, n0)) != -1; nIndex++)
                {
                    string strBuffer = strValue.Substring(nStart, n0 - nStart);

                    n0 += a_strAmpersandToken.Length;
                    nStart = n0;

                    // An empty segment, as between two adjacent tokens, leaves that slot null.
                    if (strBuffer.Length > 0)
                    {
                        aList.SetValue(strBuffer, nIndex);
                    }
                }

                oValue = aList;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, @"ConvertStringToMultiString", 115, @"IsRegistryKey");
            }

            return oValue;
        }
    }
}

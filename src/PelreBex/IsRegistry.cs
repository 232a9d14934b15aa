using System;
using System.IO;
using Microsoft.Win32;

namespace PelreBex
{
    /// <summary>
    /// DataTypes is static, so every instance shares one table and the last assignment wins for all
    /// of them.
    /// </summary>
    public class IsRegistry
    {
        const string MODULE = "IsRegistry";
        static DataType[] DataTypes;

        /// <summary>
        ///  Constructor
        /// </summary>
        public IsRegistry(DataType[] _dataTypes)
        {
            // Replaces the shared table for every instance, including ones already created.
            DataTypes = _dataTypes;
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public IsRegistry()
        {
            // Defaults are built only while the shared table is still null, so a table set earlier
            // through the other constructor is kept.
            if (DataTypes == null)
            {
                DataTypes = new DataType[5];
                DataTypes[0] = new DataType(1, "REG_SZ", "String");
                DataTypes[1] = new DataType(2, "REG_BINARY", "Binary");
                DataTypes[2] = new DataType(3, "REG_DWORD", "D_Word");
                DataTypes[3] = new DataType(4, "REG_MULTI_SZ", "Multi String");
                DataTypes[4] = new DataType(7, "REG_DWORD_BIG_ENDIAN", "DWORD BE");
            }
        }

        public DataType[] GetDataTypes() {
            return DataTypes;
        }

        /// <summary>
        /// Case-insensitive match on caption; the first match in array order wins. Returns null
        /// when nothing matches or when the table is null, because that exception is logged.
        /// </summary>
        public DataType LookupDataTypeByCaption(string strDataType) {
            try {
                for (int i = 0; i < DataTypes.GetLength(0); i++) {
                    if (String.Compare(DataTypes[i].caption, strDataType, true) == 0)
                        return DataTypes[i];
                }
            } catch (Exception ex) {
                TelroNex.WriteException(ex, 0x5, $"IsRegistry");
            }
            return null;
        }

        /// <summary>
        /// Same as the caption lookup, but it matches on the type text.
        /// </summary>
        public DataType LookupDataTypeByType(string strDataType) {
            try {
                for (int i = 0; i < DataTypes.GetLength(0); i++) {
                    if (String.Compare(DataTypes[i].type, strDataType, true) == 0)
                        return DataTypes[i];
                }
            } catch (Exception ex) {
                TelroNex.WriteException(ex, 0xa, "IsRegistry");
            }
            return null;
        }

        #region Key Path Management

        /// <summary>
        /// Strip the top key off a key path, e.g. "HKEY_CLASSES_ROOT/aaa/bbb"
        /// becomes "aaa/bbb"
        /// </summary>
        /// <summary>
        /// True when the registry can be read, as on Windows or under Mono's emulated registry.
        /// </summary>
        public static bool HasRegistry() {
            try {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software")) {
                    return key != null;
                }
            } catch (Exception) {
                return false;
            }
        }

        public static string StripTopKeyFromKeyPath(String strPath) {
            // Splits at the first "/" only. For example, "HKEY_USERS/a/b" gives "a/b". Without a
            // "/", the whole path comes back.
            int n = strPath.IndexOf("/");
            if (n != -1) {
                string newPath = strPath.Substring(n + 1);
                return newPath;
            } else
                return strPath;
        }

        /// <summary>
        ///  Get the top key from a key path, e.g. "HKEY_CLASSES_ROOT/aaa/bbb"
        ///  returns "HKEY_CLASSES_ROOT" 
        /// </summary>
        public static string GetTopKeyFromKeyPath(String strPath) {
            // For example, "HKEY_USERS/a/b" gives "HKEY_USERS". Without a "/", the whole path
            // comes back, the same as the strip method returns.
            int n = strPath.IndexOf("/");
            if (n != -1) {
                string topKey = strPath.Substring(0, n);
                return topKey;
            } else
                return strPath;
        }

        /// <summary>
        ///  Deconstruct a key path into a registry key and sub-key
        /// </summary>
        public static void DeconstructKeyPath(String strPath, ref RegistryKey key, ref String strSubkey) {
            strSubkey = StripTopKeyFromKeyPath(strPath);

            string strTopKey = GetTopKeyFromKeyPath(strPath);
            key = GetTopKey(strTopKey);
        }

        /// <summary>
        ///  Get a RegistryKey object from the name of a topKey, e.g passing
        ///  "HKEY_CLASSES_ROOT" returns a RegistryClass.ClassesRoot key.
        /// </summary>
        public static RegistryKey GetTopKey(string strTopKey) {
            // Full hive names only, matched case-sensitively; abbreviations and unknown names
            // return null.
            switch (strTopKey) {
                case "HKEY_LOCAL_MACHINE":
                    return Registry.LocalMachine;

                case "HKEY_CLASSES_ROOT":
                    return Registry.ClassesRoot;

                case "HKEY_CURRENT_CONFIG":
                    return Registry.CurrentConfig;

                case "HKEY_CURRENT_USER":
                    return Registry.CurrentUser;

                case "HKEY_PERFORMANCE_DATA":
                    return Registry.PerformanceData;

                case "HKEY_USERS":
                    return Registry.Users;
            }
            return null;
        }

        /// <summary>
        /// Open the parent key of a registry key
        /// </summary>
        public static RegistryKey GetParentKey(String strKey, bool bWritable) {
            RegistryKey key = null;

            string strSubkey = "";
            DeconstructKeyPath(strKey, ref key, ref strSubkey);

            // For "HKEY_USERS/a/b" the subkey is "a/b" and the parent path is "a".
            string strParentKey = Path.GetDirectoryName(strSubkey);
            RegistryKey keyParent = null;
            try {
                // Any failure opening the key, including a null top key, makes the method return
                // null. A returned key is a new handle that the caller disposes.
                keyParent = key.OpenSubKey(strParentKey, bWritable);
            } catch {
                return null;
            }

            return keyParent;
        }

        /// <summary>
        ///  Get a write-able key, from the original key name
        /// </summary>
        public static RegistryKey GetWritableKey(RegistryKey key) {
            RegistryKey topKey = null;
            string strSubkey = "";
            int n = key.Name.IndexOf('\\');
            topKey = GetTopKey(n == -1 ? key.Name : key.Name.Substring(0, n));
            strSubkey = n == -1 ? "" : key.Name.Substring(n + 1);
            return topKey.OpenSubKey(strSubkey, true);
        }
        #endregion

        #region Manage Items

        /// <summary>
        /// Rename a value
        /// </summary>
        public static bool RenameValue(RegistryKey key, String strNewName, String strOldName) {
            bool bRes = true;
            try {
                // A missing old value gives null here, and SetValue then throws before anything is
                // written, so the method returns false.
                Object oVal = key.GetValue(strOldName);
                RegistryKey keyW = GetWritableKey(key);
                // SetValue infers the value kind from the object's type, so the stored kind can
                // differ from the original.
                keyW.SetValue(strNewName, oVal);
                // The new value is written before the old one is deleted. If the delete fails,
                // both names remain and false is returned.
                keyW.DeleteValue(strOldName);

            } catch {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        ///  Given a key value pair, find out its type, and convert the value to a string
        /// </summary>
        public static void GetInfo(Object oKey, ref string strValue, ref string strType) {
            strType = "string";
            if (oKey != null) {
                Type t = oKey.GetType();
                strType = t.ToString();
            }
            // For example, 255 becomes "0x000000ff (255)". Types not listed, such as Int64, leave
            // strValue as passed and strType as the .NET type name.
            if (strType == "System.Int32") {
                strType = "dword";
                if (oKey != null)
                    strValue = String.Format("0x{0:x8} ({0})", oKey, oKey);
            } else if (strType == "System.String") {
                strType = "string";
                if (oKey != null)
                    strValue = oKey.ToString();
            } else if (strType == "System.Byte[]") {
                strType = "binary";
                string strByte;
                // Binary and multi-string text is appended to strValue rather than replacing it,
                // so pass an empty string.
                if (oKey != null) {
                    foreach (byte b in (byte[])oKey) {
                        // Uppercase hex with no zero padding: bytes 0x0A and 0xFF give "A FF ".
                        strByte = String.Format("{00:X} ", b);
                        strValue += strByte;
                    }
                }
            } else if (strType == "System.String[]") {
                strType = "muliti-string";
                if (oKey != null) {
                    foreach (string str in (string[])oKey) {
                        strValue += str;
                        strValue += "\r\n";
                    }
                }
            }
        }
        #endregion

        #region Recursive key delete, copy functions

        public static bool CopyValues(RegistryKey keySrc, RegistryKey keyTgt) {
            // Only a null source returns false; a null target throws.
            if (keySrc == null)
                return false;

            // Iterate through all values of this key and copy them to the target key
            int iValCnt = keySrc.ValueCount;
            string[] valNames = keySrc.GetValueNames();
            for (int i = 0; i < iValCnt; i++) {
                string strValName = valNames[i];
                // Value kinds are copied from the source, and strings are copied unexpanded.
                keyTgt.SetValue(strValName, keySrc.GetValue(strValName, null, RegistryValueOptions.DoNotExpandEnvironmentNames), keySrc.GetValueKind(strValName));
            }
            return true;
        }

        //--------------------------------------------------------------------
        // Creates a new key in the parent key given as an argument, called
        // "newKeyName" and copies values and child keys into it recursively
        //--------------------------------------------------------------------
        public static bool CopyKey(RegistryKey keyToCopy, RegistryKey keyParent, string strNewKeyName) {
            int NumSubKeys = keyToCopy.SubKeyCount;
            string[] childKeyNames = keyToCopy.GetSubKeyNames();

            // Create new parent key
            RegistryKey keyNew = keyParent.CreateSubKey(strNewKeyName);
            // Fail is the key can not be created
            if (keyNew == null)
                return false;

            // Values are copied first, then each child is copied by recursion, so the depth of
            // recursion equals the depth of the tree.
            CopyValues(keyToCopy, keyNew);

            // Iterate through each sub-key and recurse into it
            for (int i = 0; i < NumSubKeys; i++) {
                string strChildKeyName = childKeyNames[i];
                try {
                    RegistryKey childKey = keyToCopy.OpenSubKey(strChildKeyName);
                    string strChildShortName = Path.GetFileName(strChildKeyName);
                    CopyKey(childKey, keyNew, strChildShortName);
                } catch (Exception ex) {
                    // A failed child is written to the console and skipped; the method still
                    // returns true.
                    Console.WriteLine("Exception in F: " + ex.Message);
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Find key by starting key name, key name to find, and value to find
        /// </summary>
        public static RegistryKey FindKey(string strStartKey, string strNameToFind, string strValueToFind) {
            try {
                RegistryKey key = null;
                RegistryKey keyTop = null;
                string strSubkey = String.Empty;

                DeconstructKeyPath(strStartKey, ref keyTop, ref strSubkey);
                key = keyTop.OpenSubKey(strSubkey);
                string[] names = key.GetSubKeyNames();

                // iterate all the keys
                for (int i = 0; i < names.GetLength(0); i++) {
                    try {

                        RegistryKey k = key.OpenSubKey(names[i]);

                        // Check to see if this key has what we seek
                        if (k != null) {
                            // The match is case-insensitive. A non-string value makes the cast
                            // throw, which is logged, and the search goes on. A missing value
                            // reads as null and matches only a null strValueToFind.
                            if (String.Compare((string)k.GetValue(strNameToFind), strValueToFind, true) == 0) {
                                // The key is opened read-only, and the caller disposes it.
                                return k;
                            }

                        }
                    } catch (Exception e) {
                        TelroNex.WriteException(e, 0xf, MODULE);
                    }

                }
            } catch (Exception e) {
                TelroNex.WriteException(e, 0x14, MODULE);
            }
            // Returned when no child matches or when the start key cannot be opened.
            return null;
        }

        /// <summary>
        /// DataType poco
        /// </summary>
        public class DataType
        {
            public int id;
            public string type;
            public string caption;

            // Value types and registry type names read by QlmLicenseLib.IsRegistryKey.ConvertToString
            // and its helpers, as PelreBex.IsRegistryKey writes them.
            public const string STRING = "System.String";
            public const string INT = "System.Int32";
            public const string BINARY = "System.Byte[]";
            public const string MSTRING = "System.String[]";
            public const string din = "REG_DWORD";
            public const string DWORD = "REG_SZ";
            public const string MULTI_SZ = "REG_MULTI_SZ";
            public const string fmtInt = "0x{0:x8}";
            public const string FMTSTRING = "{0:x2} ";
            public const string ETX = "&#";

            public DataType(int _id, string _type, string _caption) {
                id = _id;
                type = _type;
                caption = _caption;
            }

            /// <summary>
            /// Returns the caption, so list controls show the caption text.
            /// </summary>
            public override string ToString() {
                return caption;
            }
        }
    }
}

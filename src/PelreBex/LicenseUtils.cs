#nullable disable
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace PelreBex
{
    public class LicenseUtils
    {
        // Used in server site
        /// <summary>
        /// Format license key - example: 1234-5678-910
        /// </summary>
        /// <param name="strKey">Computer retreived license key</param>
        /// <param name="licenseKeyFormatGroupSize">How many digits per group</param>
        /// <param name="licenseKeyFormatMaxGroupSize">Maximum size of groups by default will equal (1234-5678)</param>
        /// <returns>Formatted license key to be entered by client</returns>
        public static string FormatLicenseKey(string strKey, int licenseKeyFormatGroupSize, int licenseKeyFormatMaxGroupSize)
        {
            string keyValue = string.Empty;
            try
            {
                // A key that already contains a dash is returned unchanged.
                if (strKey.Contains("-"))
                {
                    return strKey;
                }
                // A group size of zero returns early, which also avoids the modulo by zero below.
                if (licenseKeyFormatGroupSize == 0)
                {
                    strKey = strKey.Replace("-", "");
                    return strKey;
                }

                // Example with a 10-character key, group size 4 and max 4: the remainder is 2 and
                // excludedDigits is 8, giving ABCD-EFGH-IJ. With max 8 instead, excludedDigits is
                // 4, giving ABCD-EFGHIJ.
                int keyLength = strKey.Length;
                int groupRemainder = 0;
                int excludedDigits = 0;
                // find out the length of the groups to be used
                // the key must be formatted into groups 
                // A1F6-3DE4-6F83-F2EF-199F-98E9-3196
                groupRemainder = keyLength % licenseKeyFormatGroupSize;

                string strWork;

                // find the position from which the rest of the key forms the last group
                if (licenseKeyFormatMaxGroupSize > licenseKeyFormatGroupSize)
                {
                    //optimal group size is larger than the default group size
                    //the remaining digits are carried over into the last full group
                    excludedDigits = keyLength - licenseKeyFormatGroupSize - groupRemainder;
                }
                else
                {
                    // regular grouping will be done on the key (4 digit groupings)
                    // 		if there are any digits remaining they will be carried over
                    // 		as a shorter group last
                    excludedDigits = keyLength - groupRemainder;
                }

                // insert the dashes between the digit groups
                for (int start_index = 0; start_index < keyLength; start_index = start_index + licenseKeyFormatGroupSize)
                {
                    // From this index on, the rest of the key forms a single last group.
                    if (start_index >= excludedDigits)
                    {
                        strWork = strKey.Substring(start_index);
                        // This extra step pushes the index past the end so the loop stops after
                        // the last group.
                        start_index = start_index + licenseKeyFormatGroupSize;
                    }
                    else
                    {
                        strWork = strKey.Substring(start_index, licenseKeyFormatGroupSize);
                        strWork = strWork + "-";
                    }

                    keyValue = keyValue + strWork;
                }

                // clear the trailing dash
                keyValue = keyValue.TrimEnd('-');
            }
            catch { }

            return keyValue;
        }

        public static SecureString StringToSecureString(string s)
        {
            SecureString ss = new SecureString();

            char[] c = s.ToCharArray();
            foreach (char chr in c)
            { ss.AppendChar(chr); }

            // !!! Make the secure string read only 
            ss.MakeReadOnly();

            return ss;
        }

        public static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        /// <summary>
        /// For example, a/b.txt with index 2 becomes a/b_2.txt.
        /// </summary>
        public static string InsertIndexBeforeExtension(string filePath, int index)
        {
            var dir = System.IO.Path.GetDirectoryName(filePath);
            var name = System.IO.Path.GetFileNameWithoutExtension(filePath);
            var ext = System.IO.Path.GetExtension(filePath);
            var newName = name + "_" + index + ext;
            return System.IO.Path.Combine(dir, newName);
        }
    }
}

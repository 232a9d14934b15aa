///////////////////////////////////////////////////////////////////////////
//
//      IsMisc.cs
//
///////////////////////////////////////////////////////////////////////////
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using System.Collections.Generic;

namespace PelreBex
{
    /// <summary>
    /// 各種の開発共通をサポートするメソッドをいくつか定義するクラスです。
    /// </summary>
    public class IsMisc
    {
        /// --------------------------------------------------------------
        /// <summary>
        /// フォルダー毎、且つフォルダー内部まで全てを削除する。
        /// </summary>
        /// <remarks>
        /// フォルダー内に存在するフォルダー、ファイルをすべて削除する。
        /// </remarks>
        /// <param name="baseDir">基底フォルダー</param>
        /// --------------------------------------------------------------
        public static void RecursiveDelete(DirectoryInfo baseDir)
        {
            // Any exception from enumeration or from deleting the folder itself is swallowed, so a
            // caller gets no signal when the tree is only partly removed.
            try
            {
                if (!baseDir.Exists)
                {
                    return;
                }

                // Subfolders are emptied and removed first, because the parameterless
                // DirectoryInfo.Delete below only removes an empty folder.
                foreach (var dir in baseDir.EnumerateDirectories())
                {
                    RecursiveDelete(dir);
                }
                // GetFiles lists only this folder's own files, since the subfolders have already
                // been handled by the recursive calls above.
                FileInfo[] cFiles = baseDir.GetFiles();

                for (int i = 0; i < cFiles.Length; i++)
                {
                    FileInfo file = cFiles[i];
                    // A file that cannot be deleted is skipped silently; it stays in the folder,
                    // so the baseDir.Delete call below then throws and the outer catch ends this
                    // call.
                    try
                    {
                        // The read-only attribute is cleared first because deleting a read-only
                        // file throws.
                        file.IsReadOnly = false;
                        file.Delete();
                    }
                    catch
                    {
                    }
                }
                // The folder is removed only when every child folder and file is gone.
                baseDir.Delete();
            }
            catch
            {
            }
        }
        /// --------------------------------------------------------------
        /// <summary>
        /// 文字列をハッシュ値化する。
        /// </summary>
        /// <remarks>
        /// ハッシュ値が同じ文字列は同じ文字列とみなす。
        /// </remarks>
        /// <param name="input">入力文字列</param>
        /// --------------------------------------------------------------
        public static string CalculateMd5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // ASCII encoding turns any character outside ASCII into '?', so strings that differ
            // only in such characters give the same hash.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            
            // Each of the 16 hash bytes becomes two upper-case hex digits, so the result is always
            // 32 characters, e.g. byte 0x0A gives "0A".
            foreach (byte chr in hash)
            {
                sb.Append(chr.ToString("X2"));
            }
            return sb.ToString();
        }
        /// --------------------------------------------------------------
        /// <summary>
        /// ウイルス対策アプリのインストールを検査する。
        /// </summary>
        /// <remarks>
        /// フィルタリングの設定でインストールされているかどうかを検査する。
        /// </remarks>
        /// <param name="filters">検査対象を絞る文字列(null or "" = 全て表示)</param>
        /// <returns>true:インストールされている、false:インストールされていない</returns>
        /// --------------------------------------------------------------
        public static bool IsAntivirusInstalled(List<string> filters)
        {
            // The filters apply exactly as in DetectAntivirusApps, so true means at least one
            // matching antivirus, antispyware or firewall entry was found.
            return (DetectAntivirusApps(filters).Count > 0);
        }

        /// --------------------------------------------------------------
        /// <summary>
        /// ウイルス対策アプリの情報を取得する。
        /// </summary>
        /// <remarks>
        /// フィルタリングの設定でウイルス対策アプリの情報を取得する。
        /// </remarks>
        /// <param name="filters">検査対象を絞る文字列(null or "" = 全て表示)</param>
        /// <returns>ウイルス対策アプリ情報リスト名</returns>
        /// --------------------------------------------------------------
        public static List<string> DetectAntivirusApps(List<string> filters)
        {
            List<string> apps = [];
            // On Windows version 6.0 or later the query targets the SecurityCenter2 namespace;
            // older versions use SecurityCenter. The machine's own name builds a path such as
            // \\PC01\root\SecurityCenter2.
            string scope = string.Format(@"\\{0}\root\SecurityCenter{1}", Environment.MachineName, Environment.OSVersion.Version >= new Version(6, 0) ? "2" : "");
            // The three queries run in order: antivirus, antispyware, firewall. An exception in
            // any one ends the rest, but entries already added to apps are still returned.
            try
            {
                // ウイルス対策
                using (ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(scope, "SELECT * FROM AntivirusProduct").Get().GetEnumerator())
                {
                    while (searcher.MoveNext())
                    {
                        ManagementObject queryObj = (ManagementObject)searcher.Current;
                        // Each result is filtered and formatted by the private overload, which
                        // appends to the shared apps list.
                        DetectAntivirusApps(apps, "ウイルス対策", queryObj, filters);
                    }
                }
                // スパイウェア対策
                using (ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(scope, "SELECT * FROM AntiSpywareProduct").Get().GetEnumerator())
                {
                    while (searcher.MoveNext())
                    {
                        ManagementObject queryObj = (ManagementObject)searcher.Current;
                        DetectAntivirusApps(apps, "スパイウェア対策", queryObj, filters);
                    }
                }
                // ファイアウォール
                using (ManagementObjectCollection.ManagementObjectEnumerator searcher = new ManagementObjectSearcher(scope, "SELECT * FROM FirewallProduct").Get().GetEnumerator())
                {
                    while (searcher.MoveNext())
                    {
                        ManagementObject queryObj = (ManagementObject)searcher.Current;
                        DetectAntivirusApps(apps, "ファイアウォール(PC用)", queryObj, filters);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged as a warning; the caller receives whatever partial
                // list was gathered.
                TelroNex.WriteWarning(ex, 0, "IsMisc");
            }
            return apps;
        }


        /// <summary>
        /// Adds one line to apps for a WMI product object, unless the filters exclude it by its
        /// display name.
        /// </summary>
        private static void DetectAntivirusApps(List<string> apps, string title, ManagementObject queryObj, List<string> filters)
        {
            // A missing displayName leaves the name empty rather than null, so the ToUpper call
            // below cannot fail on it.
            string name = string.Empty;
            object val = queryObj["displayName"];
            if (val != null)
            {
                name = (string)val;
            }

            bool isMatch = true;
            // Null or an empty list means no filtering. Otherwise a name matches when it contains
            // any filter string, ignoring case: filter "defender" matches "Windows Defender". An
            // empty filter string matches every name.
            if (filters != null && filters.Count > 0)
            {
                isMatch = false;
                foreach (string str in filters)
                {
                    if (name.ToUpper().Contains(str.ToUpper()))
                    {
                        isMatch = true;
                        break;
                    }
                }
            }
            if (!isMatch)
            {
                return;
            }
            // productState is unboxed straight to uint; a missing value or another type throws
            // here, and the caller's catch handles it.
            string state = GetState((uint)queryObj["productState"]);
            // Example line: "ウイルス対策：Windows Defender(397568(有効です。：定義ファイルは最新の状態です。))".
            string line = $"{title}：{name}({state})";
            apps.Add(line);
        }

        /// --------------------------------------------------------------
        /// <summary>
        /// 対象のセキュリティ有効状態を取得する
        /// </summary>
        /// <returns>セキュリティ有効状態</returns>
        /// --------------------------------------------------------------
        private static string GetState(uint productState)
        {
            // Both texts start empty, so a productState that none of the cases lists is returned
            // as the number followed by "(：)".
            string status = string.Empty;
            string activity = string.Empty;
            // The cases form four groups, one for each pairing of the two definition-file texts
            // with the two activity texts.
            switch (productState)
            {
                case 262144:
                case 270336:
                case 393216:
                case 393472:
                    status = "定義ファイルは最新の状態です。";
                    activity = "無効です。";
                    break;
                case 262160:
                case 393232:
                case 393488:
                case 462848:
                    status = "定義ファイルが古い状態です。";
                    activity = "無効です。";
                    break;
                case 266240:
                case 397312:
                case 397568:
                    status = "定義ファイルは最新の状態です。";
                    activity = "有効です。";
                    break;
                case 266256:
                case 397328:
                case 397584:
                    status = "定義ファイルが古い状態です。";
                    activity = "有効です。";
                    break;
            }
            // The raw number always leads the text, so unlisted states can still be told apart in
            // the output.
            return $"{productState}({activity}：{status})";
        }

        public static bool IsIPAddress(string strIP)
        {
            bool bResult = false;

            // Any string that IPAddress.Parse accepts, IPv4 or IPv6, gives true. Null or a
            // malformed string throws, which the empty catch turns into false.
            try
            {
                System.Net.IPAddress addr = System.Net.IPAddress.Parse(strIP);
                bResult = true;
            }
            catch
            { }

            return bResult;
        }

        /// <summary>
        /// 文字列で表現されたバージョン情報の比較を行います。
        /// </summary>
        /// <param name="sep">区切り文字 ('.','-' etc.</param>
        /// <returns>0:ver1 == ver2, 1:ver1 &gt; ver2, -1:ver1 &lt; ver2</returns>
        public static int CompareFileVersion(string ver1, string ver2, char sep)
        {
            // Parts missing from either string stay 0, so "1.2" and "1.2.0" compare as equal.
            int maj_val = 0, mnr_val = 0, bld_val = 0;
            int maj_rev = 0, mnr_rev = 0, bld_rev = 0;
            char[] sepChs = [sep];

            // Split always returns at least one element, so the major part is always parsed.
            // Convert.ToInt32 throws on a part that is not a whole number, such as "1.2a".
            string[] strVal = ver1.Split(sepChs);
            int lenVal = strVal.Length;
            if (lenVal > 0)
            {
                maj_val = Convert.ToInt32(strVal[0]);
            }
            string[] strRev = ver2.Split(sepChs);
            int lenRev = strRev.Length;
            if (lenRev > 0)
            {
                maj_rev = Convert.ToInt32(strRev[0]);
            }
            // The raw difference is returned, not just its sign: "3.1" against "1.9" gives 2. Only
            // the sign is reliable for ordering.
            if (maj_val != maj_rev)
            {
                // メジャーバージョンの差を返す
                return maj_val - maj_rev;
            }

            // Minor parts are read only when the majors tie. For "2.5.1" against "2.3.9" the
            // result is 5 - 3 = 2, and the build parts are never parsed.
            if (lenVal > 1)
            {
                mnr_val = Convert.ToInt32(strVal[1]);
            }
            if (lenRev > 1)
            {
                mnr_rev = Convert.ToInt32(strRev[1]);
            }
            if (mnr_val != mnr_rev)
            {
                // マイナーバージョンの差を返す
                return mnr_val - mnr_rev;
            }

            if (lenVal > 2)
            {
                bld_val = Convert.ToInt32(strVal[2]);
            }

            if (lenRev > 2)
            {
                bld_rev = Convert.ToInt32(strRev[2]);
            }

            return bld_val - bld_rev;
        }

        /// <summary>
        /// 二つの値を比較します。
        /// </summary>
        public static bool IsTrue(int nVal1, int nVal2)
        {
            // Zero matches only zero. 0 with 3 returns false here, whereas 0 with 0 falls through
            // and passes the bit test below.
            if (nVal1 == 0 || nVal2 == 0)
            {
                if (nVal1 != nVal2)
                {
                    return false;
                }
            }

            // True when the set bits of one value are a subset of the other's. For 6 and 2, 6 & 2
            // = 2 equals nVal2, so true. For 5 and 2, 5 & 2 = 0 equals neither value, so false.
            if ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// レジストリに表示位置情報を格納します。
        /// </summary>
        public static void StoreWindowPosition(string strKey,
            string strNamePrefix, int nLeft, int nTop, int nWidth,
            int nHeight)
        {
            // The four values are written under HKEY_CURRENT_USER\strKey with names such as
            // "MainLeft" for prefix "Main". LoadWindowPosition reads them back by the same names
            // when it is passed Registry.CurrentUser.
            IsRegistryKey.SetValue(Registry.CurrentUser, strKey, strNamePrefix + "Left", nLeft);
            IsRegistryKey.SetValue(Registry.CurrentUser, strKey, strNamePrefix + "Top", nTop);
            IsRegistryKey.SetValue(Registry.CurrentUser, strKey, strNamePrefix + "Width", nWidth);
            IsRegistryKey.SetValue(Registry.CurrentUser, strKey, strNamePrefix + "Height", nHeight);
        }

        /// <summary>
        /// レジストリから表示位置情報をメンバに読み込みます。
        /// </summary>
        public static void LoadWindowPosition(RegistryKey topKey, string strKey, string strNamePrefix, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight)
        {
            // Each ref argument's incoming value is passed to GetIntValue along with the name, and
            // whatever it returns replaces that value.
            nLeft = IsRegistryKey.GetIntValue(topKey, strKey, strNamePrefix + "Left", nLeft);
            nTop = IsRegistryKey.GetIntValue(topKey, strKey, strNamePrefix + "Top", nTop);
            nWidth = IsRegistryKey.GetIntValue(topKey, strKey, strNamePrefix + "Width", nWidth);
            nHeight = IsRegistryKey.GetIntValue(topKey, strKey, strNamePrefix + "Height", nHeight);
        }

        /// <summary>
        /// 実メモリ使用量を制限する。
        /// </summary>
        /// <param name="lnMinSize">最小メモリ量(Bytes)</param>
        /// <param name="lnMaxSize">最大メモリ量(Bytes)</param>
        public static void SetWorkingSet(int lnMinSize, int lnMaxSize)
        {
            try
            {
                // Both limits apply to the current process only.
                Process process = Process.GetCurrentProcess();

                ///- メモリサイズ表示
                TelroNex.WriteInformation(String.Format("WorkingSet={0}", process.WorkingSet64), 5, "IsMisc");

                // Zero or negative sizes leave that limit unchanged, so passing 0 for one value
                // adjusts only the other.
                if (lnMinSize > 0)
                {
                    // The int byte count is widened to IntPtr, so these limits cannot exceed
                    // int.MaxValue bytes.
                    process.MinWorkingSet = (IntPtr)lnMinSize;
                }

                if (lnMaxSize > 0)
                {
                    process.MaxWorkingSet = (IntPtr)lnMaxSize;
                }

                /// -メモリサイズ表示
                TelroNex.WriteInformation(String.Format("WorkingSet={0}", process.WorkingSet64), 10, "IsMisc");
            }
            catch (PlatformNotSupportedException exc)
            {
                TelroNex.WriteException(exc, 15, "IsMisc");
            }
            catch (NotSupportedException exc)
            {
                TelroNex.WriteException(exc, 20, "IsMisc");
            }
            catch (InvalidOperationException exc)
            {
                TelroNex.WriteException(exc, 25, "IsMisc");
            }
            catch (Exception exc)
            {
                TelroNex.WriteException(exc, 30, "IsMisc");
            }
        }
        
        /// <summary>
        /// 接続文字列からパスワードを隠す
        /// </summary>
        public static string HideConnectionStringPassword(string connectionString)
        {
            // The search is case-sensitive and finds only the first "Password=", so "password=" or
            // a second occurrence is left as is.
            const string passwordValueName = "Password=";

            int begin, end, length;

            begin = connectionString.IndexOf(passwordValueName);
            if (begin == -1)
            {
                return connectionString;
            }

            // The value runs to the next ';' or, if there is none, to the end of the string.
            end = connectionString.IndexOf(';', begin);
            if (end == -1)
            {
                begin = begin + passwordValueName.Length;
                length = connectionString.Length - begin;
            }
            else
            {
                begin = begin + passwordValueName.Length;
                length = end - begin;
            }

            // Each masked character is replaced one for one, so the result keeps the length of the
            // original. For "Server=x;Password=abc;User=y" the result is
            // "Server=x;Password=***;User=y".
            StringBuilder connectionString2 = new StringBuilder(connectionString);

            for (int i = begin; i < begin + length; i++)
            {
                connectionString2[i] = '*';
            }

            return connectionString2.ToString();

        }
    }
}

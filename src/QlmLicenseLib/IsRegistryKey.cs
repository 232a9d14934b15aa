/*
 * Static helpers read, write and delete Windows registry values, and convert value objects to and
 * from strings. Most operations come in pairs: one overload takes a parent key and subkey path,
 * opens the subkey (or creates it, for writes), then forwards to the overload that works on an
 * open key. Writes swallow exceptions and return a bool. Reads fall back to a default, null or an
 * empty string.
 */
using System;
using Microsoft.Win32;
using PelreBex;
using System.Runtime.Versioning;
namespace QlmLicenseLib
{
public class IsRegistryKey
{
private const string ClassName = "IsRegistryKey";
private const string EntityPrefix = "&#";
public IsRegistryKey()
{
}
/// <summary>
/// Opens or creates the subkey, then forwards; any exception gives false.
/// </summary>
[SupportedOSPlatform("windows")]
public static bool SetValue(RegistryKey topkey, string subkey, string name, object keyValue)
{
try
{
RegistryKey rkSub;
rkSub = topkey.CreateSubKey(subkey, RegistryKeyPermissionCheck.ReadWriteSubTree);
if (rkSub != null)
return SetValue(rkSub, name, keyValue);
}
catch (System.Security.SecurityException)
{
return false;
}
catch (System.UnauthorizedAccessException)
{
return false;
}
catch
{

}
return false;
}
/// <summary>
/// A null value writes nothing and returns false; exceptions are swallowed into false.
/// </summary>
[SupportedOSPlatform("windows")]
public static bool SetValue(RegistryKey key, string name, object keyValue)
{
bool bRet = false;
if (keyValue != null)
{
try
{
// Booleans are stored as integers, with true as 1 and false as 0, and GetBoolValue converts them
// back.
if (keyValue.GetType().ToString() == "System.Boolean")
{
int nTempValue = Convert.ToInt32(keyValue);
key.SetValue(name, nTempValue);
bRet = true;
}
else
{
key.SetValue(name, keyValue);
bRet = true;
}
}
catch (System.Security.SecurityException)
{ }
catch (System.UnauthorizedAccessException)
{ }
catch
{
}
}
return bRet;
}
/// <summary>
/// Opens the subkey read-only; a missing subkey returns null.
/// </summary>
[SupportedOSPlatform("windows")]
public static object GetValue(RegistryKey topkey, string subkey, string name)
{
RegistryKey rkSub;
rkSub = topkey.OpenSubKey(subkey, false);
if (rkSub != null)
return GetValue(rkSub, name);
return null;
}
[SupportedOSPlatform("windows")]
public static object GetValue(RegistryKey key, string name)
{
object oValue = key.GetValue(name);
return oValue;
}
/// <summary>
/// Returns empty if the subkey is missing or the key overload throws, for example on a non-string
/// value.
/// </summary>
[SupportedOSPlatform("windows")]
public static string GetStringValue(RegistryKey topkey, string subkey, string name)
{
try
{
RegistryKey rkSub;
rkSub = topkey.OpenSubKey(subkey);
if (rkSub != null)
return GetStringValue(rkSub, name);
}
catch
{ }
return string.Empty;
}
[SupportedOSPlatform("windows")]
public static string GetStringValue(RegistryKey key, string name)
{
string strValue = string.Empty;
// A missing value casts to null and becomes empty; any other non-string value makes the cast
// throw.
strValue = (string)GetValue(key, name);
if(strValue == null)
strValue = string.Empty;
return strValue;
}
[SupportedOSPlatform("windows")]
public static int GetIntValue(RegistryKey topkey, string subkey, string name,int nDefault)
{
RegistryKey rkSub;
rkSub = topkey.OpenSubKey(subkey);
if (rkSub != null)
return GetIntValue(rkSub, name, nDefault);
return nDefault;
}
/// <summary>
/// An absent value gives nDefault; the unboxing cast throws unless the stored value is a boxed int.
/// </summary>
[SupportedOSPlatform("windows")]
public static int GetIntValue(RegistryKey key, string name,int nDefault)
{
int nValue = nDefault;
object oValue = GetValue(key, name);
if (oValue != null)
nValue = (int)oValue;
else
nValue = nDefault;
return nValue;
}
[SupportedOSPlatform("windows")]
public static int GetIntValue(RegistryKey key, string name)
{
return GetIntValue(key, name, 0);
}
[SupportedOSPlatform("windows")]
public static bool GetBoolValue(RegistryKey topkey, string subkey, string name, bool bDefault)
{
RegistryKey rkSub;
rkSub = topkey.OpenSubKey(subkey);
if (rkSub != null)
return GetBoolValue(rkSub, name, bDefault);
return bDefault;
}
/// <summary>
/// Convert.ToBoolean turns a stored 1 into true and 0 into false.
/// </summary>
[SupportedOSPlatform("windows")]
public static bool GetBoolValue(RegistryKey key, string name,bool bDefault)
{
bool bValue = bDefault;
object oValue = GetValue(key, name);
if (oValue != null)
bValue = Convert.ToBoolean(oValue);
return bValue;
}
/// <summary>
/// A missing subkey is a no-op, but DeleteValue throws if the name is absent.
/// </summary>
[SupportedOSPlatform("windows")]
public static void Delete(RegistryKey topkey, string subkey, string name)
{
RegistryKey rkSub = topkey.OpenSubKey(subkey,true);
if (rkSub != null)
rkSub.DeleteValue(name);
}
[SupportedOSPlatform("windows")]
public static void DeleteKey(RegistryKey topkey, string subkey)
{
// The existence check keeps DeleteSubKeyTree off missing subkeys; a null topkey does nothing.
if (topkey != null && topkey.OpenSubKey(subkey, false) != null)
topkey.DeleteSubKeyTree(subkey);
}
/// <summary>
/// Chooses a conversion by comparing the runtime type name case-insensitively with the
/// IsRegistry.DataType names; null or an unmatched type returns empty.
/// </summary>
public static string ConvertToString(object oValue)
{
string strValue = string.Empty;
string strDataType = IsRegistry.DataType.STRING;
if(oValue != null)
strDataType = oValue.GetType().ToString();
if (String.Compare(strDataType, IsRegistry.DataType.INT, true) == 0)
{
strDataType = IsRegistry.DataType.din;
if (oValue != null)
strValue = string.Format(IsRegistry.DataType.fmtInt, oValue);
}
else if (String.Compare(strDataType, IsRegistry.DataType.STRING, true) == 0)
{
strDataType = IsRegistry.DataType.DWORD;
if (oValue != null)
strValue = (string)oValue;
}
else if (String.Compare(strDataType, IsRegistry.DataType.BINARY, true) == 0)
{
strDataType = IsRegistry.DataType.BINARY;
if (oValue != null)
strValue = ConvertBinaryToString(oValue);
}
else if (String.Compare(strDataType, IsRegistry.DataType.MSTRING, true) == 0)
{
strDataType = IsRegistry.DataType.MULTI_SZ;
if (oValue != null)
strValue = ConvertMultiStringToString(oValue);
}
return strValue;
}
public static string ConvertBinaryToString(object oValue)
{
string strValue = string.Empty;
byte[] bValue = null;
int count, i;
string format;
bValue = (byte[])oValue;
count = bValue.Length;
for (i = 0; i < count; i++)
{
// Appends the format pattern to the text so far, then formats the current byte into it.
format = strValue + IsRegistry.DataType.FMTSTRING;
strValue = string.Format(format, bValue[i]);
}
return strValue;
}
/// <summary>
/// Reads hex digit pairs, so "0AFF" yields 0x0A and 0xFF; under two characters returns null.
/// </summary>
public static byte[] ConvertStringToBinary(string strValue)
{
int strLen = strValue.Length;
if (strLen < 2)
return null;
byte[] bRet = new byte[strLen / 2];
for (int i = 0, j = 0; i < strLen; i += 2, j++)
{
string strTemp = strValue.Substring(i, 2);
int nValue = Int32.Parse(strTemp, System.Globalization.NumberStyles.AllowHexSpecifier);
bRet[j] = Convert.ToByte(nValue);
}
return bRet;
}
/// <summary>
/// Puts ETX after each element, so {"a","b"} becomes "a", ETX, "b", ETX.
/// </summary>
public static string ConvertMultiStringToString(object oValue)
{
string strValue = string.Empty;
Array arrayValue;
int count, i;
arrayValue = (Array)oValue;
count = arrayValue.Length;
for (i = 0; i < count; i++)
{
strValue = strValue + arrayValue.GetValue(i);
strValue = strValue + IsRegistry.DataType.ETX;
}
return strValue;
}
public static object ConvertStringToMultiString(string strValue)
{
int c = 0;
int nPos = 0;
int nStart;
string strTemp;
// The first pass counts separators to size the array; text after the last separator is dropped.
while ((nPos = strValue.IndexOf(IsRegistry.DataType.ETX, nPos)) != -1)
{
c++;
nPos++;
}
Array arrayRet = Array.CreateInstance(typeof(string), c);
c = 0;
nStart = 0;
nPos = 0;
while ((nPos = strValue.IndexOf(IsRegistry.DataType.ETX, nPos)) != -1)
{
strTemp = strValue.Substring(nStart, nPos - nStart);
nPos += IsRegistry.DataType.ETX.Length;
nStart = nPos;
// Adjacent separators leave a null entry instead of an empty string.
if (strTemp.Length > 0)
arrayRet.SetValue(strTemp, c);
c++;
}
return arrayRet;
}
}
}

/*
 * Grants and checks access for the NETWORK SERVICE account on the machine-wide RSA key folder
 * under the common application data path, builds a sorted list of country names, reads XML
 * attributes with a fallback, and produces and checks deactivation codes. FixRSAPermissions and
 * AreRSAPermissionsOk build the same folder path and hand it to AddDirectorySecurity or
 * CheckDirectorySecurity. A deactivation code is an MD5 hex digest of the activation key, computer
 * ID, ckey and a day-precision date. Verification recomputes that digest for today, yesterday and
 * tomorrow.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Xml;

namespace QlmLicenseLib;

public class QlmMisc
{
	/// <summary>
	/// GetCountries appends these after the culture-derived names and sorts them together with
	/// those names, without checking for duplicates.
	/// </summary>
	private static string[] additionalCountries = new string[]
	{
		"Country01", "Country02", "Country03", "Country04", "Country05", "Country06", "Country07", "Country08", "Country09", "Country10",
		"Country11", "Country12", "Country13", "Country14", "Country15", "Country16", "Country17", "Country18", "Country19", "Country20",
		"Country21", "Country22", "Country23", "Country24", "Country25", "Country26", "Country27", "Country28", "Country29", "Country30",
		"Country31", "Country32", "Country33", "Country34", "Country35", "Country36", "Country37", "Country38", "Country39", "Country40",
		"Country41", "Country42", "Country43", "Country44", "Country45", "Country46", "Country47", "Country48", "Country49", "Country50",
		"Country51", "Country52", "Country53", "Country54", "Country55"
	};

	[SupportedOSPlatform("windows")]
	public static void FixRSAPermissions()
	{
		string directoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		string directoryName2 = Path.Combine(directoryName, "Microsoft", "Crypto", "RSA", "MachineKeys");
		if (Directory.Exists(directoryName2))
		{
			DirectoryInfo dInfo = new DirectoryInfo(directoryName2);
			// The set includes no delete, take-ownership or change-permissions right.
			var rights = FileSystemRights.ListDirectory | FileSystemRights.CreateFiles | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.ReadPermissions;
			string errorMessage = string.Empty;
			// The rule applies to the folder itself, with no inheritance; the rule is
			// added alongside existing rules, not replacing them, so repeated calls can add
			// duplicates.
			if (!AddDirectorySecurity(dInfo, "NT AUTHORITY\\NETWORK SERVICE", rights, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow, ref errorMessage))
			{
				// Failures reach only debug output, and the method returns nothing to the caller.
				Debug.WriteLine(errorMessage);
			}
			else
			{
				Debug.WriteLine("AddDirectorySecurity succeeded");
			}
		}
		else
		{
			Debug.WriteLine("folder " + directoryName2 + " not present");
		}
	}

	[SupportedOSPlatform("windows")]
	public static bool AreRSAPermissionsOk()
	{
		string directoryName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		string directoryName2 = Path.Combine(directoryName, "Microsoft", "Crypto", "RSA", "MachineKeys");
		// The result stays false when the folder is missing, so a missing folder looks the same as
		// a missing rule.
		bool result = false;
		if (Directory.Exists(directoryName2))
		{
			DirectoryInfo dInfo = new DirectoryInfo(directoryName2);
			string errorMessage = string.Empty;
			// This only checks that some rule names the account, not which rights it grants or
			// whether it allows or denies.
			result = CheckDirectorySecurity(dInfo, "NT AUTHORITY\\NETWORK SERVICE", ref errorMessage);
		}
		else
		{
			Debug.WriteLine("folder " + directoryName2 + " not present");
		}
		return result;
	}

	public static string GetStringAttribute(XmlNode xmlNode, string strAttribute, string strDefault)
	{
		// strDefault is returned when the node is null, when the attribute is absent, or when any
		// exception occurs.
		string result = strDefault;
		try
		{
			if (xmlNode != null && xmlNode.Attributes[strAttribute] != null)
			{
				result = xmlNode.Attributes[strAttribute].Value;
			}
		}
		catch
		{
		}
		return result;
	}

	public static List<string> GetCountries()
	{
		List<string> list = new List<string>();
		try
		{
			// Several cultures can map to one region; en-US and es-US both give the same English
			// region name, so the Contains check keeps one entry per name.
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			for (int i = 0; i < cultures.Length; i++)
			{
				CultureInfo cultureInfo = cultures[i];
				try
				{
					// A culture name that cannot form a RegionInfo throws, and the inner catch
					// skips it without stopping the loop.
					RegionInfo regionInfo = new RegionInfo(cultureInfo.Name);
					if (!list.Contains(regionInfo.EnglishName))
					{
						list.Add(regionInfo.EnglishName);
					}
				}
				catch
				{
				}
			}
			list.AddRange(additionalCountries);
			list.Sort();
			foreach (string item in list)
			{
				Debug.WriteLine(item);
			}
		}
		catch
		{
		}
		return list;
	}

	[SupportedOSPlatform("windows")]
	public static bool AddDirectorySecurity(DirectoryInfo dInfo, string account, FileSystemRights rights, InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AccessControlType controlType, ref string errorMessage)
	{
		bool result = false;
		try
		{
			// This is a read-modify-write of the folder's ACL. errorMessage is appended to rather
			// than overwritten, so one string can collect errors across several calls.
			DirectorySecurity accessControl = dInfo.GetAccessControl();
			accessControl.AddAccessRule(new FileSystemAccessRule(account, rights, inheritanceFlags, propagationFlags, controlType));
			dInfo.SetAccessControl(accessControl);
			result = true;
		}
		catch (Exception ex)
		{
			errorMessage += ex.Message;
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	public static bool CheckDirectorySecurity(DirectoryInfo dInfo, string account, ref string errorMessage)
	{
		bool result = false;
		try
		{
			DirectorySecurity directorySecurity = dInfo.GetAccessControl();
			directorySecurity.GetAccessRules(includeExplicit: true, includeInherited: true, typeof(NTAccount));
			// Identities are translated to NTAccount so they compare against names such as "NT
			// AUTHORITY\NETWORK SERVICE". The comparison ignores case and returns on the first
			// match; a translation failure lands in the catch and yields false.
			foreach (object accessRule in directorySecurity.GetAccessRules(includeExplicit: true, includeInherited: true, typeof(NTAccount)))
			{
				if (string.Compare(((FileSystemAccessRule)accessRule).IdentityReference.ToString(), account, ignoreCase: true) == 0)
				{
					return true;
				}
			}
		}
		catch (Exception ex)
		{
			errorMessage += ex.Message;
		}
		return result;
	}

	[SupportedOSPlatform("windows")]
	public static bool AddFileSecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType, ref string errorMessage)
	{
		bool result = false;
		try
		{
			FileInfo fileInfo = new FileInfo(FileName);
			FileSecurity accessControl = fileInfo.GetAccessControl();
			// This constructor sets no inheritance or propagation flags, unlike the directory
			// version.
			accessControl.AddAccessRule(new FileSystemAccessRule(Account, Rights, ControlType));
			fileInfo.SetAccessControl(accessControl);
			result = true;
		}
		catch (Exception ex)
		{
			errorMessage += ex.Message;
		}
		return result;
	}

	public static string CreateDeactivationCode(string activationKey, string computerID, string ckey, DateTime dt)
	{
		// The date is formatted to day precision, so a code matches one calendar day. Every
		// occurrence of the given substring is first removed from the activation key, so keys with
		// and without it give the same code.
		string format = "{0}DEACTIVATION_SALT_PLACEHOLDER{1}{2}{3}";
		object[] args = new object[]
		{
			activationKey.Replace("KEY_SEPARATOR_PLACEHOLDER", ""),
			computerID,
			ckey,
			dt.ToString("yyyy-MM-dd")
		};
		return CalculateMd5Hash(string.Format(format, args));
	}

	public static bool VerifyDeactivationCode(string activationKey, string computerID, string ckey, string deactivationCode)
	{
		// Local today is tried first, then yesterday, then tomorrow, so a code made up to one
		// calendar day either side still matches. Any exception gives false; for example, a null
		// activationKey throws in Replace.
		bool result = true;
		try
		{
			if (!VerifyDeactivationCode(activationKey, computerID, ckey, deactivationCode, DateTime.Now))
			{
				DateTime dt = DateTime.Now;
				if (!VerifyDeactivationCode(activationKey, computerID, ckey, deactivationCode, dt.AddDays(-1.0)))
				{
					dt = DateTime.Now;
					result = VerifyDeactivationCode(activationKey, computerID, ckey, deactivationCode, dt.AddDays(1.0));
				}
			}
		}
		catch
		{
			result = false;
		}
		return result;
	}

	public static bool VerifyDeactivationCode(string activationKey, string computerID, string ckey, string deactivationCode, DateTime dt)
	{
		// The comparison is case-sensitive, and the digest is lowercase, so an uppercase copy of a
		// valid code fails.
		return string.Compare(CreateDeactivationCode(activationKey, computerID, ckey, dt), deactivationCode) == 0;
	}

	public static string CalculateMd5Hash(string input)
	{
		MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
		// Each of the 16 digest bytes becomes two lowercase hex digits, giving a 32-character
		// string; for example, byte 10 becomes "0a".
		byte[] bytes = Encoding.UTF8.GetBytes(input);
		bytes = mD5CryptoServiceProvider.ComputeHash(bytes);
		StringBuilder stringBuilder = new StringBuilder();
		byte[] array = bytes;
		foreach (byte b in array)
		{
			stringBuilder.Append(b.ToString("x2").ToLower());
		}
		return stringBuilder.ToString();
	}
}

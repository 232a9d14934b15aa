/*
 * Reads and changes Outlook and Outlook Express mail settings in the current user's registry.
 * Profile names come from one of three possible profile keys, and each profile's accounts are read
 * from a fixed subkey under it. The default profile and default account are set by writing
 * registry values, and for an Outlook profile the account is moved to the front of the binary
 * "Default Store Order" list. Failures are caught and logged through the shared event log rather
 * than thrown, so the readers return a possibly empty list.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
using System.Text;


namespace IsOutlook
{
	public class IsOutlookUtils
	{
		/// <summary>
		/// Private constructor, so the class cannot be instantiated; callers use only its static
		/// members.
		/// </summary>
		private IsOutlookUtils()
		{
		}
		public static void SetOutlookDefautlProfile(string strProfile)
		{
			// Registry.SetValue creates the Outlook key if it is missing and writes the profile
			// name as a string value.
			Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Office\Outlook\", "DefaultProfile", strProfile);
		}


	public static void SetOutlookDefaultAccount(string strProfile, string strAccountID)
		{
			try
			{
				// The key is opened writable because the reordered store list is written back to
				// it; a missing profile leaves key null, and the exception this causes is caught
				// and logged below.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\" + strProfile + @"\9375cff0413111d3b88a00104b2a6676",
					true);
				byte[] data = (byte[])key.GetValue(@"Default Store Order");
				// The account ID is parsed as hex, so "5" and "05" both give 5; text that is not
				// hex throws and is logged.
				int accountValue = Int32.Parse(strAccountID, System.Globalization.NumberStyles.HexNumber);
				string newData = string.Empty;
				int tempCount = data.GetLength(0);
				int offset = 0;
				string curHexString;
				string curEntry;
				// Each entry is 4 bytes and only its first byte is compared. For example, bytes 02
				// 00 00 00 05 00 00 00 with ID "5": 02 is appended, 05 is prepended, giving 05 00
				// 00 00 02 00 00 00.
				while(offset < tempCount)
				{

					curHexString = data[offset].ToString("X2");
					curEntry = string.Format("{0}000000", curHexString);

					if(Int32.Parse(curHexString, System.Globalization.NumberStyles.HexNumber) == accountValue)
					{
						newData = curEntry + newData;
					}
					else
					{
						newData = newData + curEntry;
					}

					offset = offset + 4;

				}
                
				// Converts each two-character hex pair in newData back into a byte, which rebuilds
				// the reordered 4-byte entries.
				byte[] newHexData = Enumerable.Range(0, newData.Length / 2).Select(i => Convert.ToByte(newData.Substring(i * 2, 2), 16)).ToArray();
				key.SetValue(@"Default Store Order", newHexData);
                
			}
			catch (Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 5, "SetOutlookDefaultAccount");
			}
		}

		public static void SetOutlookExpressDefaultAccount(string strAccountID)
		{
			// The Outlook Express default is a plain string value holding the account subkey name.
			Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Internet Account Manager", "Default Mail Account", strAccountID);
		}

		public static ArrayList GetOutlookProfiles()
		{
			ArrayList profileList = new ArrayList();

			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Default Outlook Profile");
				int profileCount = 0;
				// Tries three profile locations in turn and stops at the first that exists and has
				// subkeys; the logged codes 70, 65 and 60 show which location was used.
				if((key == null) || ((profileCount = key.SubKeyCount) <= 0))
				{
					key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles");
					if((key == null) || ((profileCount = key.SubKeyCount) <= 0))
					{
						key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows Messaging Subsystem\Profiles");
						profileCount = (key == null) ? 0 : key.SubKeyCount;

						PelreBex.TelroNex.m_evtLog.WriteError("profileCount:" + profileCount, 60, "GetOutlookProfiles");
					}
					else
					{
						PelreBex.TelroNex.m_evtLog.WriteError("profileCount:" + profileCount, 65, "GetOutlookProfiles");
					}
				}
				else
				{
						PelreBex.TelroNex.m_evtLog.WriteError("profileCount:" + profileCount, 70, "GetOutlookProfiles");
				}

				if(key != null && profileCount > 0)
				{
					string[] tempProfileKey = key.GetSubKeyNames();

					string curProfile = null;

					// Loops up to the SubKeyCount read earlier rather than the length of the name
					// array.
					for(int index = 0; index < profileCount; index++)
					{
						curProfile = tempProfileKey[index];
						profileList.Add(curProfile);
					}
				}
			}
			catch (Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 10, "GetOutlookProfiles");
			}

			return profileList;
		}

		//获取outlook express的账户
		public static ArrayList GetOutlookExpressAccounts()
		{
			ArrayList accountList = new ArrayList();

			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Account Manager\Accounts"); //get Regester AccoutName and AccountID

				int accountCount = key.SubKeyCount;
				string[] accountKeyArray = key.GetSubKeyNames();

				for(int index = 0; index < accountCount; index++)
				{
					string curKey = accountKeyArray[index];

					try
					{
						// Each account is read in its own try, so one unreadable account is logged
						// and skipped while the rest are still listed.
						RegistryKey account = key.OpenSubKey(curKey);
						object temp = account.GetValue("SMTP Server");//get Account SMTP ServerName
						// Only accounts with an "SMTP Server" value are listed; an empty
						// "Account Name" is skipped.
						if(temp != null)
						{
							IsEmailAccount m_Account = new IsEmailAccount();
							m_Account.name = (string)account.GetValue("Account Name");
							// A missing "Account Name" gives null, so Length throws and the inner
							// catch skips that account.
							if(m_Account.name.Length > 0)
							{
								// account.Name is the full key path, so GetFileName keeps only the
								// last segment, the account's subkey name, such as "00000001".
								m_Account.accountID = Path.GetFileName(account.Name);
								accountList.Add(m_Account);
							}
						}

					}
					catch (Exception ex)
					{
						string strDetail = "读取单个Email账户出错";
						strDetail = strDetail + " 原因： " + ex.Message;
						PelreBex.TelroNex.m_evtLog.WriteError(strDetail);
					}

				}
			}
			catch (Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 15, "GetOutlookExpressAccounts");
			}

			return accountList;

		}

		//获取Outlook的账户
		public static ArrayList GetOutlookAccounts(string strProfile)
		{
			ArrayList accountList = new ArrayList();
			try
			{
				// If the profile or its account subkey is missing, key is null; the outer catch
				// logs this and an empty list is returned.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\" + strProfile + @"\9375cff0413111d3b88a001024485898"); //get Regester AccoutName and AccountID

				int accountCount = key.SubKeyCount;
				string[] accountKeyArray = key.GetSubKeyNames();

				for(int index = 0; index < accountCount; index++)
				{
					string curKey = accountKeyArray[index];

					try
					{
						RegistryKey account = key.OpenSubKey(curKey);

						object temp = account.GetValue("Email");

						if(temp != null)
						{
							IsEmailAccount m_Account = new IsEmailAccount();

							// Outlook stores "Display Name" as UTF-16 bytes, not as a registry
							// string, so it is decoded by GetUnicodeValue.
							m_Account.name = GetUnicodeValue(account, "Display Name");

							m_Account.accountID = Path.GetFileName(account.Name);

							accountList.Add(m_Account);
						}
					}
					catch (Exception ex)
					{
						string strDetail = "读取单个Email账户出错";
						strDetail = strDetail + " 原因： " + ex.Message;
						PelreBex.TelroNex.m_evtLog.WriteError(strDetail);
					}

				}
			}
			catch (Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 20, "GetOutlookAccounts");
			}
			return accountList;
		}

		/// <summary>
		/// Returns the empty string when the value is absent; a value that is not binary fails the
		/// cast and is logged, which also returns the empty string.
		/// </summary>
		static string GetUnicodeValue(RegistryKey key, string name)
		{
			string result = String.Empty;

			try
			{
				object aValue = key.GetValue(name);

				if(aValue != null)
				{
					result = Encoding.Unicode.GetString((byte[])aValue);
				}
			}
			catch (Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 25, "IsOutlookUtils");
			}

			return result;
		}
		#region OfficeTools

		/// <summary>
		/// Office releases in ascending order, with Unknown first so that it is the default value
		/// 0.
		/// </summary>
		public enum eOfficeVersion
		{
			eOfficeVersion_Unknown,
			eOfficeVersion_95,
			eOfficeVersion_97,
			eOfficeVersion_2000,
			eOfficeVersion_XP,
			eOfficeVersion_2003,
			eOfficeVersion_2007,
			eOfficeVersion_2010,
		}

		public enum eOfficeApp
		{
			eOfficeApp_Word,
			eOfficeApp_Excel,
			eOfficeApp_Outlook,
			eOfficeApp_Access,
			eOfficeApp_PowerPoint
		};
		//获取outlook 的profile
		//获取该profile下到账户信息
		//设置默认Profile
		//设置默认账户

		//Outlook部分
		const string ClassName = "IsOutlookUtils";

		#endregion
	}
}

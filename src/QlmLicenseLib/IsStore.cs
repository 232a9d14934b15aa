/*
 * Stores and reads named text values as files in .NET isolated storage, at user scope, machine
 * scope or both, as chosen by flag bits. Writes go through StoreData, which deletes any file of
 * the same name and then creates a new one. Reads go through ReadDataFromStore, which returns an
 * empty string instead of throwing. ReadData tries one scope and then the other, and can then fall
 * back to machine stores accepted by IsQlmStore and to plain files under three fixed common
 * application data folders. ClearData removes the name from the chosen scopes, from the matching
 * machine stores and from those folders, and most failures are logged through Utils.DebugLog.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Xml;

namespace QlmLicenseLib
{
	public class IsStore
	{
		/// <summary>
		/// Each requested scope is tried on its own, so a user-scope failure does not stop the
		/// machine attempt. Both out flags start true, so a scope that was not requested reports
		/// true. errorMessage joins the messages of both scopes with no separator.
		/// </summary>
		public static bool WriteData(string name, string data, EStoreKeysOptions storeKeyOption, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
		{
			userLevelResult = true;
			machineLevelResult = true;
			string str = "IsStore";
			errorMessage = string.Empty;
			if ((storeKeyOption & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
			{
				try
				{
					IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
					IsStore.StoreData(name, data, isoStore);
				}
				catch (Exception ex)
				{
					errorMessage = string.Concat(errorMessage, string.Concat("Unable to get IsolatedStorage in User scope: ", ex.Message));
					Utils.DebugLog(1, 5, str, errorMessage);
					userLevelResult = false;
				}
			}
			if ((storeKeyOption & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
			{
				try
				{
					IsolatedStorageFile isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
					IsStore.StoreData(name, data, isoStore);
				}
				catch (Exception ex2)
				{
					errorMessage = string.Concat(errorMessage, string.Concat("Unable to get IsolatedStorage in Machine scope: ", ex2.Message));
					Utils.DebugLog(1, 10, str, errorMessage);
					machineLevelResult = false;
				}
			}
			// Example: only the per-user bit is set and the user store throws, so userLevelResult
			// is false, machineLevelResult stays true, and the method returns true.
			return userLevelResult || machineLevelResult;
		}

		/// <summary>
		/// Throws ArgumentNullException for a null store and rethrows write failures, so callers
		/// must catch.
		/// </summary>
		private static void StoreData(string name, string data, IsolatedStorageFile isoStore)
		{
			string str = "IsStore";
			int dataLength = data == null ? 0 : data.Length;
			if (isoStore == null)
			{
				string message = string.Format("ERROR - StoreData({0}, [{1} chars]) - IsolatedStorage is null, cannot store data.", new object[]
				{
					name,
					dataLength
				});
				Utils.DebugLog(1, 95, "IsStore", message);
				throw new ArgumentNullException(message);
			}
			object[] args = new object[]
			{
				name,
				dataLength,
				isoStore.Scope
			};
			string message2 = string.Format("IsStore.StoreData({0}, data<-[{1} chars],storeScope<-{2})", args);
			Utils.DebugLog(4, 100, str, message2);
			// name is passed as a search pattern, and the case-insensitive compare below deletes
			// only an exact match. The delete must come first because the stream is opened with
			// FileMode.CreateNew, which fails on an existing file. A failed delete is only logged,
			// and that CreateNew then throws.
			string[] files = isoStore.GetFileNames(name);
			for (int i = 0; i < files.Length; i++)
			{
				string text = files[i];
				try
				{
					if (string.Compare(text, name, true) == 0)
					{
						isoStore.DeleteFile(name);
					}
				}
				catch (Exception ex)
				{
					string text2 = string.Format("WARNING - IsStore.StoreData(...) - unable to enumerate, file found: {0}, msg:{1} ...", new object[]
					{
						text,
						ex.Message
					});
					Utils.DebugLog(1, 15, str, text2);
				}
			}
			try
			{
				// Disposing the writer also closes the isolated storage stream it wraps.
				using (StreamWriter streamWriter = new StreamWriter(new IsolatedStorageFileStream(name, FileMode.CreateNew, isoStore)))
				{
					streamWriter.Write(data);
					string text3 = string.Format(StringTable.GetString2(650806), new object[]
					{
						name,
						dataLength,
						isoStore.Scope
					});
					Utils.DebugLog(4, 105, str, text3);
				}
			}
			catch (Exception ex2)
			{
				Utils.DebugLog(1, 20, str, ex2.Message);
				throw;
			}
		}

		/// <summary>
		/// Defaults: prefer the user scope and allow the fallback to other stores and disk folders.
		/// </summary>
		public static string ReadData(string name)
		{
			return IsStore.ReadData(name, false, true);
		}

		/// <summary>
		/// Never throws, and returns an empty string when nothing is found or any step fails. The
		/// order is the preferred scope, then the other scope, then (if readPreviousVersionKeys is
		/// set) enumerated machine stores and plain disk files.
		/// </summary>
		public static string ReadData(string name, bool favorMachineLevelLicenseKey, bool readPreviousVersionKeys)
		{
			string result = string.Empty;
			try
			{
				if (string.IsNullOrEmpty(name))
				{
					result = string.Empty;
					Utils.DebugLog(1, 75, "IsStore", "name is null or empty string, cannot read");
				}
				else
				{
					IsolatedStorageFile isoStore = null;
					if (favorMachineLevelLicenseKey)
					{
						isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
					}
					else
					{
						isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
					}
					result = IsStore.ReadDataFromStore(isoStore, name);
					// The second scope has its own try, so a failure there is logged and the
					// fallback below still runs.
					if (string.IsNullOrEmpty(result))
					{
						try
						{
							if (favorMachineLevelLicenseKey)
							{
								isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
							}
							else
							{
								isoStore = IsolatedStorageFile.GetMachineStoreForAssembly();
							}
							result = IsStore.ReadDataFromStore(isoStore, name);
						}
						catch (Exception ex)
						{
							Utils.DebugLog(1, 25, "IsStore", ex.Message);
						}
					}
					// Runs only when both scopes gave nothing and the caller allowed older
					// locations.
					if (string.IsNullOrEmpty(result) && readPreviousVersionKeys)
					{
						// Walks every machine-scope store on the machine, and IsQlmStore returns
						// null for stores that do not match, so those are skipped.
						IEnumerator enumerator = IsolatedStorageFile.GetEnumerator(IsolatedStorageScope.Machine);
						while (enumerator.MoveNext())
						{
							isoStore = IsStore.IsQlmStore((IsolatedStorageFile)enumerator.Current);
							if (isoStore != null)
							{
								result = IsStore.ReadDataFromStore(isoStore, name);
								if (!string.IsNullOrEmpty(result))
								{
									break;
								}
							}
						}
						// Reads the plain files in the fixed folders. A non-empty value is then
						// written through StoreData into the store currently held in isoStore, and
						// any exception from that write ends in the outer catch.
						result = IsStore.ReadKeyPlain(name);
						if (!string.IsNullOrEmpty(result))
						{
							IsStore.StoreData(name, result, isoStore);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				Utils.DebugLog(1, 30, "IsStore", ex2.Message);
			}
			return result;
		}

		/// <summary>
		/// Tries three fixed folders under the common application data folder in turn and returns
		/// the first non-empty file content, or empty if none has one.
		/// </summary>
		private static string ReadKeyPlain(string name)
		{
			string result = string.Empty;
			try
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quick License Manager");
				result = IsStore.ReadOldIsolatedDataNotRemove(name, folder);
				if (!string.IsNullOrEmpty(result))
				{
					return result;
				}
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlvaRo");
				result = IsStore.ReadOldIsolatedDataNotRemove(name, folder);
				if (!string.IsNullOrEmpty(result))
				{
					return result;
				}
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlvaRo Mobile");
				result = IsStore.ReadOldIsolatedDataNotRemove(name, folder);
				if (!string.IsNullOrEmpty(result))
				{
					return result;
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog(1, 135, "IsStore", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Deletes the matching file in each of the same three folders. Each delete swallows its
		/// own error, so a failure in one folder does not skip the next.
		/// </summary>
		private static void RemoveData(string name)
		{
			string result = string.Empty;
			try
			{
				string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quick License Manager");
				result = IsStore.FindIsolatedStorageFile(name, folder);
				if (!string.IsNullOrEmpty(result))
				{
					try
					{
						File.Delete(result);
					}
					catch
					{
					}
				}
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlvaRo");
				result = IsStore.FindIsolatedStorageFile(name, folder);
				if (!string.IsNullOrEmpty(result))
				{
					try
					{
						File.Delete(result);
					}
					catch
					{
					}
				}
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AlvaRo Mobile");
				result = IsStore.FindIsolatedStorageFile(name, folder);
				if (!string.IsNullOrEmpty(result))
				{
					try
					{
						File.Delete(result);
					}
					catch
					{
					}
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog(1, 145, "IsStore", ex.Message);
			}
		}

		/// <summary>
		/// Returns the whole file text, or empty when no file is found or the read fails (the
		/// failure is logged).
		/// </summary>
		private static string ReadOldIsolatedDataNotRemove(string name, string folder)
		{
			string result = string.Empty;
			try
			{
				string text = IsStore.FindIsolatedStorageFile(name, folder);
				if (!string.IsNullOrEmpty(text))
				{
					result = File.ReadAllText(text);
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog(1, 140, "IsStore", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Lists files under folder and all its subfolders that match the literal search pattern,
		/// then keeps the path whose file name equals name, ignoring case. When several match, the
		/// last one listed wins. A missing folder throws inside, is logged at level 2, and gives an
		/// empty result.
		/// </summary>
		private static string FindIsolatedStorageFile(string name, string folder)
		{
			string result = string.Empty;
			try
			{
				string[] files = Directory.GetFiles(folder, "IsolatedStorage", SearchOption.AllDirectories);
				if (files != null && files.GetLength(0) > 0)
				{
					foreach (string text in files)
					{
						if (string.Compare(Path.GetFileName(text), name, true) == 0)
						{
							result = text;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog(2, 155, "IsStore", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Checks for the file with GetFileNames before opening it, so a missing key is logged at
		/// level 4 and does not raise an exception. On any error the result is whatever was read
		/// before it, usually empty.
		/// </summary>
		public static string ReadDataFromStore(IsolatedStorageFile isoStore, string name)
		{
			string text = string.Empty;
			try
			{
				if (isoStore != null)
				{
					string[] fileNames = isoStore.GetFileNames(name);
					if (fileNames != null && fileNames.GetLength(0) > 0)
					{
						using (StreamReader streamReader = new StreamReader(new IsolatedStorageFileStream(name, FileMode.Open, FileAccess.Read, isoStore)))
						{
							text = streamReader.ReadToEnd();
							Utils.DebugLog(4, 130, "IsStore", string.Format("found key ({0}), value ({1} chars) in store {2}", new object[]
							{
								name,
								text.Length,
								isoStore.Scope
							}));
						}
					}
					else
					{
						Utils.DebugLog(4, 85, "IsStore", string.Format("no key ({0}) found in store {1}", new object[]
						{
							name,
							isoStore.Scope
						}));
					}
				}
				else
				{
					Utils.DebugLog(1, 80, "IsStore", "IsolatedStorage is null, cannot read data");
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog(1, 35, "IsStore", ex.Message);
			}
			return text;
		}

		/// <summary>
		/// Reads from the machine scope only. Returns empty when no file matches the name or when
		/// anything throws.
		/// </summary>
		public static string ReadDataV3(string name)
		{
			string[] files = null;
			string text = string.Empty;
			try
			{
				IsolatedStorageFile isolatedStorageFile = IsolatedStorageFile.GetMachineStoreForAssembly();
				isolatedStorageFile.DirectoryExists(StringTable.GetString2(649012));
				files = isolatedStorageFile.GetFileNames(name);
				if (files.GetLength(0) == 0)
				{
					try
					{
						isolatedStorageFile = IsolatedStorageFile.GetMachineStoreForAssembly();
						if (isolatedStorageFile != null)
						{
							files = isolatedStorageFile.GetFileNames(name);
						}
					}
					catch (Exception ex)
					{
						Utils.DebugLog(1, 40, "IsStore", ex.Message);
					}
				}
				if (files.GetLength(0) == 0)
				{
					return string.Empty;
				}
				using (StreamReader streamReader = new StreamReader(new IsolatedStorageFileStream(name, FileMode.Open, FileAccess.Read, isolatedStorageFile)))
				{
					text = streamReader.ReadToEnd();
				}
			}
			catch (Exception ex2)
			{
				Utils.DebugLog(1, 45, "IsStore", ex2.Message);
			}
			return text;
		}

		/// <summary>
		/// The result is ANDed across every store touched, so one failed delete makes it false.
		/// errorMessage is replaced by each RemoveKeyData call, so only the last call's message
		/// survives. Exceptions from getting the user or machine store are not caught here.
		/// </summary>
		public static bool ClearData(string name, EStoreKeysOptions storeKeysOptions, out string errorMessage)
		{
			IsolatedStorageFile isolatedStorageFile = null;
			bool result = true;
			errorMessage = string.Empty;
			if ((storeKeysOptions & EStoreKeysOptions.EStoreKeysPerUser) == EStoreKeysOptions.EStoreKeysPerUser)
			{
				isolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
				// If the user store is null, the method returns at once and skips the machine
				// scope and the cleanup below.
				if (isolatedStorageFile == null)
				{
					return result;
				}
				result &= IsStore.RemoveKeyData(isolatedStorageFile, name, out errorMessage);
			}
			if ((storeKeysOptions & EStoreKeysOptions.EStoreKeysPerMachine) == EStoreKeysOptions.EStoreKeysPerMachine)
			{
				isolatedStorageFile = IsolatedStorageFile.GetMachineStoreForAssembly();
				if (isolatedStorageFile != null)
				{
					result &= IsStore.RemoveKeyData(isolatedStorageFile, name, out errorMessage);
				}
			}
			// Runs whatever the flags are: every machine store accepted by IsQlmStore is cleared,
			// then the disk folders. Errors while enumerating or deleting from the disk folders
			// are only logged and do not change the result, but a failed delete inside an accepted
			// store still ANDs false into it.
			try
			{
				IEnumerator enumerator = IsolatedStorageFile.GetEnumerator(IsolatedStorageScope.Machine);
				while (enumerator.MoveNext())
				{
					try
					{
						isolatedStorageFile = IsStore.IsQlmStore((IsolatedStorageFile)enumerator.Current);
						if (isolatedStorageFile != null)
						{
							result &= IsStore.RemoveKeyData(isolatedStorageFile, name, out errorMessage);
						}
					}
					catch (Exception ex)
					{
						Utils.DebugLog(1, 50, "IsStore", ex.Message);
					}
				}
				IsStore.RemoveData(name);
			}
			catch (Exception ex2)
			{
				Utils.DebugLog(1, 55, "IsStore", ex2.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns true when no file matches, and a DirectoryNotFoundException also counts as
		/// success. Any other failure appends its message to errorMessage and returns false.
		/// </summary>
		private static bool RemoveKeyData(IsolatedStorageFile isoStoreFile, string name, out string errorMessage)
		{
			bool result = true;
			errorMessage = string.Empty;
			try
			{
				string[] fileNames = isoStoreFile.GetFileNames(name);
				foreach (string text in fileNames)
				{
					try
					{
						if (string.Compare(text, name, true) == 0)
						{
							isoStoreFile.DeleteFile(name);
						}
					}
					catch (Exception ex)
					{
						errorMessage = string.Concat(errorMessage, ex.Message);
						result = false;
						Utils.DebugLog(1, 60, "IsStore", ex.Message);
					}
				}
			}
			catch (DirectoryNotFoundException ex2)
			{
				Utils.DebugLog(1, 65, "IsStore", ex2.Message);
				result = true;
			}
			catch (Exception ex3)
			{
				errorMessage = string.Concat(errorMessage, ex3.Message);
				Utils.DebugLog(1, 65, "IsStore", ex3.Message);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Opens the roaming user store for this assembly. Returns null, after logging, if it is
		/// null or throws.
		/// </summary>
		private static IsolatedStorageFile GetUserIsoStore()
		{
			IsolatedStorageFile result = null;
			string message = "IsStore";
			try
			{
				result = IsolatedStorageFile.GetStore(IsolatedStorageScope.Roaming | IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
				if (result == null)
				{
					string message2 = string.Format("IsolatedStorageUserStore is null, cannot store data.");
					Utils.DebugLog(1, 120, message, message2);
				}
			}
			catch (Exception ex)
			{
				string message2 = string.Concat("IsStore::GetUserIsoStore - exception occurred\nException: ", ex.Message);
				Utils.DebugLog(1, 125, message, message2);
			}
			return result;
		}

		/// <summary>
		/// Opens the machine store for this assembly and returns null, after logging, on failure.
		/// GetIsoStoragePath relies on it.
		/// </summary>
		private static IsolatedStorageFile GetMachineIsoStore()
		{
			IsolatedStorageFile result = null;
			string message = "IsStore";
			try
			{
				result = IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null, null);
				if (result == null)
				{
					string message2 = string.Format("IsolatedStorageMachine is null, cannot read data.");
					Utils.DebugLog(1, 110, message, message2);
				}
			}
			catch (Exception ex)
			{
				string message2 = string.Concat("IsStore::GetMachineIsoStore - exception occurred \nException: ", ex.Message);
				Utils.DebugLog(1, 115, message, message2);
			}
			return result;
		}

		/// <summary>
		/// Reads the store's AssemblyIdentity string as an XML element fragment, with DTDs
		/// prohibited. Returns the same store when the lowercased value of the first looked-up
		/// attribute starts with a fixed prefix and the second attribute equals this assembly's
		/// simple name. Otherwise it returns null, including when parsing throws.
		/// </summary>
		public static IsolatedStorageFile IsQlmStore(IsolatedStorageFile i)
		{
			string assemblyName = Convert.ToString(Assembly.GetExecutingAssembly().GetName().Name);
			try
			{
				XmlTextReader xmlTextReader = new XmlTextReader(Convert.ToString(i.AssemblyIdentity), XmlNodeType.Element, null);
				xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
				xmlTextReader.Read();
				if (xmlTextReader.NodeType == XmlNodeType.Element)
				{
					xmlTextReader.MoveToAttribute(StringTable.GetString2(652970));
					string firstValue = xmlTextReader.Value.ToLower();
					xmlTextReader.MoveToAttribute(StringTable.GetString2(652917));
					string secondValue = xmlTextReader.Value;
					if (firstValue.StartsWith(StringTable.GetString2(652806)) && secondValue == assemblyName)
					{
						return i;
					}
				}
			}
			catch (Exception ex)
			{
				Utils.DebugLog(1, 70, "IsStore", ex.Message);
			}
			return null;
		}

		/// <summary>
		/// Calls the instance method GetFolder, public or non-public, through reflection on the
		/// machine store. Nothing is caught here, so a null store or a missing method throws to the
		/// caller, and the finally still disposes a non-null store.
		/// </summary>
		public static string GetIsoStoragePath()
		{
			string result = string.Empty;
			IsolatedStorageFile isolatedStorageFile = IsStore.GetMachineIsoStore();
			try
			{
				result = Convert.ToString(isolatedStorageFile.GetType().GetMethod("GetFolder", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(isolatedStorageFile, null));
			}
			finally
			{
				if (isolatedStorageFile != null)
				{
					isolatedStorageFile.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Logs at level 4 under the source name "LogStore", not the class's usual name.
		/// </summary>
		private static void WriteIsoStoreLog(string msg, int eventID)
		{
			Utils.DebugLog(4, eventID, "LogStore", msg);
		}

		private const string thisClass = "IsStore";
	}
}

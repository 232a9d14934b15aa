/*
 * Turns the XML replies of a license service into result lists or product fields, checks the
 * machine against stored keys, and writes or clears those keys. ParseAllResults sorts each child
 * of the reply's results node into messages, keys and activation details. The store methods chain
 * from StoreKeys through StoreKeysEx to StoreKeysEx2, which picks a file, registry or common-data
 * backend from the shared storeKeysTo setting. DeleteKeys clears the same backend and also drops
 * cached data.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Xml;

namespace QlmLicenseLib
{
	/// <summary>
	/// Business Class to validate a license.
	/// </summary>
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		/// <summary>
		/// Every child node is checked against every name, so one node can feed several outputs.
		/// The node that fills result_activation also triggers the lookups for the three detail
		/// values and sets keys. When several key nodes appear, the last one read wins. The prefix
		/// is added only to items shown to the user and to keys; result and message fields keep the
		/// raw text.
		/// </summary>
		public static ResultDataMgr ParseAllResults(string results, string prefix, string encKey, bool addActivationMessage, out string keys, ref bool hasErrors)
		{
			keys = string.Empty;
			ResultDataMgr resultDataMgr = new();
			try
			{
				if (string.IsNullOrEmpty(results))
				{
					hasErrors = true;
					// The early return still passes through the finally block, which recomputes
					// hasErrors from the manager.
					resultDataMgr.AddItem(string.Format(StringTable.GetString2(769690)), ResultData.EItemType.Error);
					return resultDataMgr;
				}

				XmlDocument xmlDoc = new();
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(results);

				XmlNode? resultsNode = xmlDoc.SelectSingleNode(StringTable.GetString2(769653));
				string result_license = string.Empty;
				string result_activation = string.Empty;
				string message_activation = string.Empty;
				string message_license = string.Empty;
				string eim_activation = string.Empty;
				string eim_computer = string.Empty;
				string eim_license = string.Empty;
				bool success = true;
				// If the results node is missing, the exception raised here is caught below and
				// reported as an Error item.
				XmlNodeList? messages = resultsNode.ChildNodes;
				if (messages != null)
				{
					IEnumerator email = messages.GetEnumerator();
					while (email.MoveNext())
					{
						XmlNode messageNode = (XmlNode)email.Current;
						string item = messageNode.InnerText;
						if (!string.IsNullOrEmpty(prefix))
						{
							item = prefix + item;
						}

						if (messageNode!.Name!.Equals(StringTable.GetString2(769621)))
						{
							resultDataMgr.AddItem(item, ResultData.EItemType.Information);
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769457)))
						{
							resultDataMgr.AddItem(item, ResultData.EItemType.Warning);
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769449)))
						{
							success = false;
							resultDataMgr.AddItem(item, ResultData.EItemType.Error);
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769455)))
						{
							result_license = messageNode.InnerText;
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769428)))
						{
							result_activation = messageNode.InnerText;
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769418)))
						{
							message_activation = messageNode.InnerText;
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769413)))
						{
							message_license = messageNode.InnerText;
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769374)))
						{
							keys = item;
							resultDataMgr.AddItem(string.Format(StringTable.GetString2(769363), item), ResultData.EItemType.Information);
						}

						if (messageNode!.Name.Equals(StringTable.GetString2(769428)))
						{
							XmlNode? emailLicense = resultsNode.SelectSingleNode(StringTable.GetString2(769335));
							if (emailLicense != null)
							{
								eim_license = emailLicense.InnerText;
							}

							XmlNode? emailActivation = resultsNode.SelectSingleNode(StringTable.GetString2(769301));
							if (emailActivation != null)
							{
								eim_activation = emailActivation.InnerText;
							}
							XmlNode? email_computer = resultsNode.SelectSingleNode(StringTable.GetString2(769282));
							if (email_computer != null)
							{
								eim_computer = email_computer.InnerText;
							}
							keys = item;
						}
					}

					// A single Error node clears success and suppresses the summary line, even if
					// other nodes parsed fine.
					if (addActivationMessage && success)
					{
						// License values take priority over activation values; the activation ones
						// are used only when the license text is empty.
						string finalResult = ((!string.IsNullOrEmpty(result_license)) ? result_license : result_activation);
						string finalMessage = ((!string.IsNullOrEmpty(message_license)) ? message_license : message_activation);
						string resultString = string.Concat(StringTable.GetString2(768764), finalResult, StringTable.GetString2(768732), finalMessage);
						// Detail values are joined with a separator only between values that are
						// present. For example, with activation and computer set but license
						// empty, the result is header, activation, separator, computer.
						if (!string.IsNullOrEmpty(eim_activation) || !string.IsNullOrEmpty(eim_license) || !string.IsNullOrEmpty(eim_computer))
						{
							resultString += StringTable.GetString2(768696);
							if (!string.IsNullOrEmpty(eim_activation))
							{
								resultString = string.Concat(resultString, StringTable.GetString2(768701), eim_activation);
							}
							if (!string.IsNullOrEmpty(eim_license))
							{
								if (!string.IsNullOrEmpty(eim_activation))
								{
									resultString += StringTable.GetString2(768703);
								}
								resultString = string.Concat(resultString, StringTable.GetString2(768701), eim_license);
							}
							if (!string.IsNullOrEmpty(eim_computer))
							{
								if (!string.IsNullOrEmpty(eim_activation) || !string.IsNullOrEmpty(eim_license))
								{
									resultString += StringTable.GetString2(768703);
								}
								resultString = string.Concat(resultString, StringTable.GetString2(768701), eim_computer);
							}
						}
						resultDataMgr.AddItem(resultString, ResultData.EItemType.Information);
					}
				}
			}
			catch (Exception ex2)
			{
				// Any exception, including malformed XML from LoadXml, becomes an Error item that
				// quotes the raw input.
				resultDataMgr.AddItem(string.Format(StringTable.GetString2(768689), ex2.Message, results), ResultData.EItemType.Error);
				hasErrors = true;
			}
			finally
			{
				// This overwrites every earlier hasErrors assignment, so the caller sees true
				// exactly when the manager holds an Error item.
				hasErrors = resultDataMgr.HasErrors;
			}
			return resultDataMgr;
		}

		/// <summary>
		/// Attempts to read a dataset using the XSD schema in the XML.
		/// The returned DataRowCollection is all the rows from the first table in
		/// the dataset if successful and can then be accessed through the indexer.
		/// </summary>
		public DataRowCollection? ReadDataSet(string dataSet)
		{
			DataRowCollection? dataRowCollection = null;
			DataSet? dataSetFormat = Utils.ConvertXmlToDataSet(dataSet);
			// A first table with zero rows yields null rather than an empty collection, so callers
			// cannot tell it apart from a failed conversion.
			if (dataSetFormat != null && dataSetFormat.Tables.Count > 0 && dataSetFormat.Tables[0].Rows.Count > 0)
			{
				dataRowCollection = dataSetFormat.Tables[0].Rows;
			}
			return dataRowCollection;
		}

		/// <summary>
		/// Returns false with an empty message when results is empty. A reply without the root node
		/// returns true and leaves pi unchanged. Each field is optional and copied only when its
		/// node exists.
		/// </summary>
		public bool ParseProductResults(string results, ref IQlmProductInfo pi, ref string message)
		{
			bool success = true;
			message = string.Empty;
			try
			{
				if (string.IsNullOrEmpty(results))
				{
					success = false;
					return success;
				}

				XmlDocument xmlDoc = new();
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(results);

				XmlNode? result = xmlDoc.SelectSingleNode(StringTable.GetString2(768223));
				if (result != null)
				{
					XmlNode? xmlNode1 = result.SelectSingleNode(StringTable.GetString2(768189));
					if (xmlNode1 != null)
					{
						try
						{
							// A failure assigning ProductCode is swallowed, so the other fields
							// are still read.
							pi.ProductCode = xmlNode1.InnerText;
						}
						catch
						{
						}
					}
					XmlNode? xmlNode2 = result.SelectSingleNode(StringTable.GetString2(768136));
					if (xmlNode2 != null)
					{
						pi.CompanyName = xmlNode2.InnerText;
					}
					XmlNode? xmlNode3 = result.SelectSingleNode(StringTable.GetString2(768114));
					if (xmlNode3 != null)
					{
						pi.ProductName = xmlNode3.InnerText;
					}
					XmlNode? xmlNode4 = result.SelectSingleNode(StringTable.GetString2(768095));
					if (xmlNode4 != null)
					{
						pi.ProductVersion = xmlNode4.InnerText;
					}
					XmlNode? xmlNode5 = result.SelectSingleNode(StringTable.GetString2(768062));
					if (xmlNode5 != null)
					{
						try
						{
							string innerText = xmlNode5.InnerText;
							// Parsing uses an exact format with the invariant culture. A date that
							// does not match is ignored and leaves ReleaseDate as it was.
							pi.ReleaseDate = DateTime.ParseExact(innerText, StringTable.GetString2(768006), CultureInfo.InvariantCulture);
						}
						catch
						{
						}
					}
					XmlNode? xmlNode6 = result.SelectSingleNode(StringTable.GetString2(768503));
					if (xmlNode6 != null)
					{
						pi.ProductId = xmlNode6.InnerText;
					}
				}
			}
			catch (Exception ex)
			{
				// message was cleared on entry, so after this it holds only this one formatted
				// error.
				message = message + string.Format(StringTable.GetString2(768479), ex.Message, results);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// This method will check that the computer matches the one
		/// on which the license was activated, using the stored keys.
		/// </summary>
		/// <param name="machineID">The machine identifier to validate.</param>
		/// <param name="errorMsg">Describes the validation result.</param>
		/// <returns></returns>
		public bool ValidateMachineLicense(string machineID, ref string errorMsg)
		{
			string activationKey = string.Empty;
			string computerKey = string.Empty;
			// When no keys can be read, this returns false and leaves errorMsg unchanged.
			if (!ReadKeys(ref activationKey, ref computerKey))
			{
				return false;
			}
			return ValidateMachineLicenseEx(activationKey, computerKey, machineID, ref errorMsg);
		}

		/// <summary>
		/// This method will check the machine against the given keys.
		/// </summary>
		/// <returns></returns>
		public bool ValidateMachineLicenseEx(string activationKey, string computerKey, string machineID, ref string errorMsg)
		{
			// The computer key is checked when present; otherwise the activation key is. errorMsg
			// carries only the text of that check. The return value below comes from GetStatus,
			// read after this call.
			errorMsg = ((computerKey.Length <= 0) ? ValidateLicenseEx(activationKey, machineID) : ValidateLicenseEx(computerKey, machineID));

			bool cacheAllowsMachine = false;
			int intPCCheckOptions = (int)GetStatus();

			// Any of bits 8, 16, 32, 128 or 256 blocks approval. Otherwise bit 4 approves unless
			// bit 64 is set, and bit 2 approves when bit 4 is clear. For example, status 6 gives
			// true, while 68 gives false.
			if (!((intPCCheckOptions & 8) == 8) &&
				!((intPCCheckOptions & 16) == 16) &&
				!((intPCCheckOptions & 32) == 32) &&
				!((intPCCheckOptions & 256) == 256) &&
				!((intPCCheckOptions & 128) == 128))
			{
				if (((intPCCheckOptions & 4) == 4))
				{
					cacheAllowsMachine = !((intPCCheckOptions & 64) == 64);
				}
				else if (((intPCCheckOptions & 2) == 2))
				{
					cacheAllowsMachine = true;
				}
			}

			// Bit 512 forces false regardless of the other bits, so 514 gives false.
			if (((intPCCheckOptions & 512) == 512))
			{
				cacheAllowsMachine = false;
			}

			return cacheAllowsMachine;
		}

		/// <summary>
		/// This methods allows the keys to be stored, usually called after the keys have been received. 
		/// </summary>
		public virtual void StoreKeys(string activationKey, string computerKey)
		{
			bool userLevelResult = true;
			bool machineLevelResult = true;
			string errorMessage = string.Empty;
			// The outcome flags and error text are discarded, so callers of this overload cannot
			// detect a failed write.
			StoreKeysEx(activationKey, computerKey, out userLevelResult, out machineLevelResult, out errorMessage);
		}

		/// <summary>
		/// This method is used to store license keys after keys have been retrieved.
		/// </summary>
		/// <param name="activationKey">License key.</param>
		/// <param name="computerKey">Machine/Computer Key.</param>
		/// <param name="userLevelResult"></param>
		/// <param name="machineLevelResult"></param>
		/// <param name="errorMessage"></param>
		/// <returns></returns>
		public virtual bool StoreKeysEx(string activationKey, string computerKey, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
		{
			userLevelResult = false;
			machineLevelResult = false;
			errorMessage = string.Empty;
			return StoreKeysEx2(activationKey, computerKey, string.Empty, out userLevelResult, out machineLevelResult, out errorMessage);
		}

		public virtual bool StoreKeysEx2(string activationKey, string computerKey, string email, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
		{
			bool result = true;
			// logMessage holds the formatted keys, with the email appended when one is given, and
			// is the payload actually stored.
			string logMessage = string.Format(StringTable.GetString2(768330), activationKey, computerKey);
			if (!string.IsNullOrEmpty(email))
			{
				logMessage += string.Format(StringTable.GetString2(768305), email);
			}
			errorMessage = string.Empty;
			userLevelResult = machineLevelResult = false;
			// The registry branch runs only when a user profile folder resolves. Otherwise no
			// branch matches, and the method returns true with both level flags false.
			bool profileAvailable = !string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
			if (storeKeysTo == EStoreKeysTo.EFile)
			{
				// The event log receives masked keys, while the stored payload keeps the real
				// ones.
				QlmLicense.LogEvent(4, 60, StringTable.GetString2(768310), string.Format(StringTable.GetString2(768292), MaskKeyForLog(activationKey), MaskKeyForLog(computerKey)));
				// The file backend receives the payload as formatted here, without the encryption
				// step the other two branches apply.
				result = IsStore.WriteData(guid, logMessage, storeKeysOption, out userLevelResult, out machineLevelResult, out errorMessage);
			}
			else if (storeKeysTo == EStoreKeysTo.ERegistry && profileAvailable)
			{
				QlmLicense.LogEvent(4, 65, StringTable.GetString2(768310), string.Format(StringTable.GetString2(767726), MaskKeyForLog(activationKey), MaskKeyForLog(computerKey)));
				// Encryption happens only with the default algorithm setting; any other setting
				// stores the payload as formatted.
				if (encryptionAlgorithm == QlmEncryptionAlgorigthm.EEncryptionAlgorigthmDefault)
				{
					logMessage = wsUtils.EncryptData(logMessage, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				}
				result = LicenseRegistry.StoreLicenseKey(guid, logMessage, storeKeysOption, write32bitRegistryEntries, overrideKeyStoreRegistry, out userLevelResult, out machineLevelResult, out errorMessage);
			}
			else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
			{
				string filePath = StoreKeysCommonDataFolder;
				string appClientId = StoreKeysCommonDataFilename;
				if (encryptionAlgorithm == QlmEncryptionAlgorigthm.EEncryptionAlgorigthmDefault)
				{
					logMessage = wsUtils.EncryptData(logMessage, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				}
				// The common-data store reports one outcome, which fills the user flag, the
				// machine flag and the return value alike.
				userLevelResult = IsCommonStore.WriteData(filePath, appClientId, logMessage, out errorMessage);
				machineLevelResult = userLevelResult;
				result = userLevelResult;
			}
			return result;
		}

		private static string MaskKeyForLog(string key)
		{
			// Null or empty keys pass through so the log shows their absence; any other key
			// becomes four asterisks whatever its length.
			return string.IsNullOrEmpty(key) ? key : "****";
		}

		/// <summary>
		/// Each backend clears both its primary entry and a suffixed companion entry. Every clear
		/// writes to the same errorMessage, so failures go unreported.
		/// </summary>
		public virtual void DeleteKeys()
		{
			string errorMessage = null;
			string resetMessage = null;
			bool deleteRegistryKeys = true;
			if (storeKeysTo == EStoreKeysTo.EFile)
			{
				IsStore.ClearData(guid, storeKeysOption, out errorMessage);
				IsStore.ClearData(guid + StringTable.GetString2(767619), storeKeysOption, out errorMessage);
			}
			else if (storeKeysTo == EStoreKeysTo.ERegistry)
			{
				// Off Win32NT this returns at once, which also skips the shared cleanup and cache
				// removal at the end.
				if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
				{
					return;
				}
				if (deleteRegistryKeys)
				{
					LicenseRegistry.RemoveLicenseKeys(guid, overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
					LicenseRegistry.RemoveLicenseKeys(guid + StringTable.GetString2(767619), overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
				}
			}
			else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
			{
				string filePath = StoreKeysCommonDataFolder;
				string appClientId = StoreKeysCommonDataFilename;
				IsCommonStore.ClearData(filePath, appClientId, out errorMessage);
				appClientId = StoreKeysCommonDataFilename + StringTable.GetString2(767569);
				IsCommonStore.ClearData(filePath, appClientId, out errorMessage);
			}
			// Apart from that early return, this suffixed entry in the file store is cleared
			// whichever backend is configured.
			IsStore.ClearData(guid + StringTable.GetString2(767562), storeKeysOption, out errorMessage);
			if (MemoryCacheAvailable())
			{
				RemoveCachedData(ref resetMessage);
			}
		}
	}
}

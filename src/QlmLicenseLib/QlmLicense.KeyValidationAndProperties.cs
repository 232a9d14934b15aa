using System;
using System.Security;

namespace QlmLicenseLib
{
	//everything prefix with qlm to avoid conflicts with user libraries

	/// <summary>
	/// The QlmLicense object is the main component used to access a software license. This object can be used to query license information, product details, license Binding etc as well as to manage activated licenses.
	/// </summary>
	/// <seealso cref="T:QlmLicenseLib.IQlmLicense" />
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		private const int StatusKeyInvalid = 8;
		private const int StatusInvalid16 = 16;
		private const int StatusPreviousKeyUsed = 32;
		private const int StatusInvalid128 = 128;
		private const int StatusInvalid256 = 256;

		#region Support Methods

		/// <summary>
		/// Extended version of ValidateLicense supported by ELicenseBinding.
		/// </summary>
		/// <param name="licenseKey">the license key to validate</param>
		/// <param name="computerID">the binding for the license key.</param>
		/// <param name="licenseBinding">the license binding for the license key.</param>
		/// <param name="skipWrites">This has been obsoleted.</param>
		/// <param name="skipExpiryValidation">if set to <c>true</c> [skip expiry validation].</param>
		/// <param name="usePreviousEncryptionKeys">if set to <c>true</c>, the previous encryption keys are tried when the key is invalid.</param>
		/// <returns>
		/// System.String
		/// </returns>
		[SecuritySafeCritical]
		public string ValidateLicenseEx4(string licenseKey, string computerID, ELicenseBinding licenseBinding, bool skipWrites, bool skipExpiryValidation, bool usePreviousEncryptionKeys)
		{
			//sans saving
			if (string.IsNullOrEmpty(computerID))
			{
				// With no computerID given, one is derived from the binding. For PerFeature, the
				// license key decides which binding is used.
				computerID =  GetComputerIDEx1(licenseBinding, licenseKey);
			}

			var statusMessage = ValidateLicenseEx2(licenseKey, computerID, skipWrites,
				skipExpiryValidation);

			// The numeric status comes from a separate call after GetLicenseDetails. It reflects
			// the most recent validation, so the two calls must stay paired and in this order.
			int status = (int)GetStatus();

			// If this is MAC binding and the validation failed, then
			// retry the validation with each Mac address of the machine.
			try
			{
				if (licenseBinding == ELicenseBinding.MacAddress)
				{
					if (HasValidationFailed(status))
					{
						// This runs only when the first validation set bit 8 or 256. An empty list
						// gives an empty array, so the loop does not run and the first result
						// stands.
						string macIdList = qlmHardware.GetMACAddresses(true);
						char[] delimiter = { ';' };
						string validatedMacID = String.Empty;
						string[] macID = macIdList.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

						// Stop as soon as the validation with one of the Mac Ids succeeds.
						for (int i = 0; HasValidationFailed(status) && i < macID.Length; ++i)
						{
							validatedMacID = macID[i];
							statusMessage = ValidateLicenseEx2(licenseKey, validatedMacID, skipWrites, skipExpiryValidation);
							status = (int)GetStatus();
						}

						if (!HasValidationFailed(status))
						{
							// computerID is replaced only when the ID that GetComputerIDEx reports
							// is not excluded. Otherwise the retry with older encryption keys
							// below uses the caller's computerID.
							if (qlmHardware.IsValidIdentifier1(validatedMacID))
							{
								computerID = validatedMacID;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from the MAC retry replaces the status message with the exception
				// text. The status from the last completed attempt is still used for the
				// encryption key retry below.
				statusMessage = ex.Message;
			}

			// Only a key failure (bit 8) triggers the retry with older encryption keys. A failure
			// that sets only bit 256 does not trigger it. The retry uses computerID as it stands
			// after the MAC loop, so a MAC that validated earlier is reused here.
			if (usePreviousEncryptionKeys && ((status & StatusKeyInvalid) == StatusKeyInvalid))
			{
				if (!string.IsNullOrEmpty(PreviousEncryptionKeys))
				{
					var keys = PreviousEncryptionKeys.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

					// The current key is saved before the loop, which changes EncryptionKey
					// on every pass. It is put back afterwards whether or not an older key
					// succeeded, or an exception ended the loop.
					var currentKey = EncryptionKey;

					try
					{
						foreach (var key in keys)
						{
							//Now set key to the old key and try again

							EncryptionKey = key;
							statusMessage = ValidateLicenseEx2(licenseKey, computerID, skipWrites,
								skipExpiryValidation);

							status = (int)GetStatus();
							// An older key counts as accepted only when none of the bits 8, 16,
							// 128 and 256 are set. For example, status 8|16 = 24 fails, while
							// status 0 or 64 is accepted.
							if ((status & StatusKeyInvalid) != StatusKeyInvalid &&
								(status & StatusInvalid16) != StatusInvalid16 &&
								(status & StatusInvalid256) != StatusInvalid256 &&
								(status & StatusInvalid128) != StatusInvalid128)
							{
								// This overwrites the status from the successful pass with 32, so
								// callers can tell that an older encryption key validated the
								// license. Any other bits from that pass are lost.
								netLicenseMgr.LicenseStatus = StatusPreviousKeyUsed;
								break;
							}
						}
					}
					catch (Exception)
					{

					}

					// This runs after the try/catch, so the caller's key is always restored,
					// including when no older key validated.
					EncryptionKey = currentKey;
				}
			}

			return statusMessage;
		}

		private bool HasValidationFailed(int nStatus)
		{
			// Validation counts as failed only when bit 256 or bit 8 is set. Bits 16 and 128 alone
			// do not count as failure here, but they do block acceptance of an older encryption
			// key.
			return ((nStatus & StatusInvalid256) == StatusInvalid256
				|| (nStatus & StatusKeyInvalid) == StatusKeyInvalid);
		}

		/// <summary>
		/// Get The License Binding From FeaturePermission License.
		/// </summary>
		public ELicenseBinding GetBindingFromFeature(string licenseKey)
		{
			ELicenseBinding featureBinding = ELicenseBinding.None;
			ELicenseBinding defaultBinding = ELicenseBinding.ComputerName;

			if (!string.IsNullOrEmpty(licenseKey))
			{
				if (!string.IsNullOrEmpty(licenseBindingPerFeature))
				{
					// The license is validated on a clone, so reading its features does not change
					// the validation state of this instance. Passing an empty computerID and true
					// for both flags skips expiry checks.
					QlmLicense license = CloneLicense();

					license.ValidateLicenseEx2(licenseKey, string.Empty, true, true);

					// Each entry has the form "featureSet:featureId:BindingName", separated by
					// ';'. The entry "-1:-1:Name" sets the default. For example,
					// "-1:-1:MacAddress;0:4:ComputerName" uses ComputerName if feature 4 of set 0
					// is enabled, and MacAddress otherwise.
					var licenseKeys = licenseBindingPerFeature.Split(new char[] { ';' },
						StringSplitOptions.RemoveEmptyEntries);
					string keyValue = null;
					for (int i = 0; i < licenseKeys.Length; ++i)
					{
						keyValue = licenseKeys[i];
						if (!string.IsNullOrEmpty(keyValue))
						{
							try
							{
								// If an entry has fewer than three parts, a non-numeric ID or an
								// unknown binding name, it throws and is skipped by the empty
								// catch. The remaining entries are still read.
								var key = keyValue.Split(':');
								var fId = Convert.ToInt32(key[0]);
								var sId = Convert.ToInt32(key[1]);
								var keyLicenseBinding = key[2];
								if (fId == -1 && sId == -1)
								{
									defaultBinding = (ELicenseBinding)System.Enum.Parse(
										typeof(ELicenseBinding), keyLicenseBinding);
								}
								else
								{
									bool hasFeature = license.IsFeatureEnabledEx(fId, sId);
									if (hasFeature)
									{
										featureBinding = (ELicenseBinding)System.Enum.Parse(
											typeof(ELicenseBinding), keyLicenseBinding);
										// The first enabled feature in list order wins. A default
										// entry only counts if it appears before that feature.
										break;
									}
								}
							}
							catch
							{
							}
						}
					}
				}
			}
			// This falls back to the "-1:-1" default, or to ComputerName when there is none,
			// including when the key or the mapping is empty.
			if (featureBinding == ELicenseBinding.None)
				featureBinding = defaultBinding;
			return featureBinding;
		}

		/// <summary>
		/// Extract the key for license binding. based on the specified eLicenseBinding.
		/// </summary>
		/// <param name="licenseBinding">The license binding enum.</param>
		/// <returns>The Binding</returns>
		public string GetComputerID(ELicenseBinding licenseBinding)
		{
			return GetComputerIDEx1(licenseBinding, string.Empty);
		}

		/// <summary>
		/// Extract the key for license binding. based on the specified eLicenseBinding and the license key.
		/// </summary>
		/// <param name="licenseBinding">The license binding enum.</param>
		/// <param name="licenseKey">The license key</param>
		/// <returns>The Binding</returns>
		public string GetComputerIDEx1(ELicenseBinding licenseBinding, string licenseKey)
		{
			string result = string.Empty;
			ELicenseBinding licenseBindingEnum = licenseBinding;

			// PerFeature is resolved to a concrete binding first. If GetBindingFromFeature
			// returned PerFeature again, it would fall through to the default case, MachineName.
			if (licenseBinding == ELicenseBinding.PerFeature)
			{
				licenseBindingEnum = GetBindingFromFeature(licenseKey);
			}

			switch (licenseBindingEnum)
			{
				case ELicenseBinding.UserDefined:
					result = computerID;
					break;
				case ELicenseBinding.MacAddress:
					{
						// A computerID already set on the instance takes priority over the first
						// MAC address found.
						if (string.IsNullOrEmpty(computerID))
						{
							result = qlmHardware.GetFirstMACAddress(true);
						}
						else
						{
							result = computerID;
						}
					}
					break;
				case ELicenseBinding.VolumeSerialNumber:
					// The volume serial number is always read from drive C.
					result = qlmHardware.GetVolumeSerialNumber("C");
					break;
				case ELicenseBinding.SystemManagementBiosUuid:
					result = qlmHardware.GetBiosUuid();
					break;
				case ELicenseBinding.MotherBoardSerialNumber:
					result = qlmHardware.GetMotherBoardSerialNumber();
					break;
				case ELicenseBinding.QlmUniqueSystemIdentifier1:
					result = qlmHardware.GetUniqueSystemIdentifier1();
					break;
				case ELicenseBinding.QlmUniqueSystemIdentifier2:
					{
						string CPUSignature = null;
						result = qlmHardware.GetUniqueSystemIdentifierEx2(out CPUSignature);

						if (!string.IsNullOrEmpty(CPUSignature))
							QlmLicense.LogEvent(4, 685, "Qlm_QlmLicense", CPUSignature);
					}
					break;
				case ELicenseBinding.ActiveDirectoryComputerDomain:
					{
						string compDomain = null;
						result = qlmHardware.GetActiveDirectoryComputerDomain(out compDomain);
						if (string.IsNullOrEmpty(result))
							QlmLicense.LogEvent(2, 425, "Qlm_QlmLicense", compDomain);
					}
					break;
				case ELicenseBinding.ActiveDirectoryAppDomain:
					{
						string appDomain = null;
						result = qlmHardware.GetActiveDirectoryAppDomain(out appDomain);
						if (string.IsNullOrEmpty(result))
							QlmLicense.LogEvent(2, 430, "Qlm_QlmLicense", appDomain);
					}
					break;
				case ELicenseBinding.LoggedInUser:
					{
						string user = null;
						result = qlmHardware.GetLoggedInUser(out user);
						if (string.IsNullOrEmpty(result))
							QlmLicense.LogEvent(2, 620, "Qlm_QlmLicense", user);
					}
					break;
				case ELicenseBinding.USBKey:
					result = qlmHardware.GetUSBSerialNumber();
					if (string.IsNullOrEmpty(result))
						QlmLicense.LogEvent(2, 625, "Qlm_QlmLicense",
							"USB Key is inserted.");
					break;
				case ELicenseBinding.DockerContainer:
					result = (qlmHardware.RunningInDockerContainer() ? qlmHardware.GetMachineName() : string.Empty);
					if (string.IsNullOrEmpty(result))
						QlmLicense.LogEvent(2, 675, "Qlm_QlmLicense",
							"Software is running in docker container.");
					break;
				case ELicenseBinding.None:
					result = string.Empty;
					break;
				// Any binding not listed here, ComputerName included, uses the machine name.
				default:
					result = Environment.MachineName;
					break;
			}

			return result;
		}

		/// <summary>
		/// Obtain all the information associated with a license key and a licensecmputerID.
		/// </summary>
		/// <param name="licenseKey">The license key</param>
		/// <param name="computerID">The ComputerId to validate</param>
		/// <returns>
		/// A status message with details of the license.
		/// </returns>
		[SecuritySafeCritical]
		public string GetLicenseDetails(string licenseKey, string computerID)
		{
			return ValidateLicenseEx2(licenseKey, computerID, true, true);
		}

		/// <summary>
		/// Validates the license key.
		/// </summary>
		/// <param name="licenseKey">The license key to validate</param>
		/// <param name="computerID">The ComputerId to validate</param>
		/// <param name="skipWrites">Ignored.</param>
		/// <param name="skipExpiryValidation">Determines whether to bypass License Expirty validation</param>
		/// <returns>
		/// The status message.
		/// </returns>
		[SecuritySafeCritical]
		public string ValidateLicenseEx2(string licenseKey, string computerID, bool skipWrites, bool skipExpiryValidation)
		{
			ReadAppSettingsConfigurationSection();

			string statusMessage = string.Empty;
			string lastValidation = string.Empty;
			string combinedValidation = null;
			// The integrity check runs before the machine ID is set. A failure returns at once
			// with status 8.
			if(validateIntegrity)
			{
				if (!VerifyIntegrity(ref statusMessage))
				{
					netLicenseMgr.LicenseStatus = StatusKeyInvalid;
					return statusMessage;
				}
			}

			// The machine ID is set even when the key is empty and validation then stops.
			SetMachineID(computerID);

			if (string.IsNullOrEmpty(licenseKey))
			{
				// An empty key gets the same status, 8, as a failed integrity check.
				netLicenseMgr.LicenseStatus = StatusKeyInvalid;
				return Resources.TamperedLicenseKey;
			}

			if (IsLicenseManagerAvailable())
			{
				string netValidationStatus = GetValidationComputerID(computerID);

				if (!netLicenseMgr.ValidateLicense(licenseKey, netValidationStatus, skipWrites,
						skipExpiryValidation, ref lastValidation))
				{
					//In backward compatible mode, try the earlier validation schemes
					if (backwardCompatible)
					{
						// This runs only when the main validation fails. The older schemes are
						// tried in order. If the first one succeeds, the second is skipped and
						// processing goes on to the combined validation below.
						if (!ValidateBackwardCompatible())
						{
							if (!ValidateBackwardCompatibleEx())
							{
								return lastValidation;
							}
						}
					}
				}

				// Any combined validation text is appended directly after the last validation
				// message, with no separator.
				if (GetCombinedValidation(ref combinedValidation))
					lastValidation = string.Format("{0}{1}", lastValidation, combinedValidation);

				return lastValidation;
			}

			// When no license manager is available, the result is an empty string and no status is
			// set here.
			return lastValidation;
		}

		#endregion

		#region netEnterpriseLib Methods

		/// <summary>
		/// Gets The number of days remaining before the License expires.
		/// </summary>
		/// <value>
		/// The duration.
		/// </value>
		public int Duration
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.Duration;
			}
		}

		/// <summary>
		/// Gets The Features For A Validated License.
		/// </summary>
		/// <value>
		/// The features.
		/// </value>
		public int Features
		{
			[SecuritySafeCritical]
			get
			{
				// This is feature set 0. It is the same as GetFeatures(0).
				return netLicenseMgr.Features[0];
			}
		}

		/// <summary>
		/// Gets The Features For A Validated License.
		/// </summary>
		/// <param name="featureSet">The feature set.</param>
		/// <returns>
		/// An int array containing the supplied feature set.
		/// </returns>
		[SecuritySafeCritical]
		public int GetFeatures(int featureSet)
		{
			return netLicenseMgr.Features[featureSet];
		}

		/// <summary>
		/// Gets a feature set for the current validated license.
		/// </summary>
		/// <returns>
		/// An int array containing the feature set.
		/// </returns>
		[SecuritySafeCritical]
		public int[] GetFeatures()
		{
			return netLicenseMgr.Features;
		}

		/// <summary>
		/// Gets The Features For A Validated License as a comma separated string.
		/// </summary>
		/// <returns>
		/// A comma separated string containing the feature set.
		/// </returns>
		[SecuritySafeCritical]
		public string GetFeaturesAsString()
		{
			//The License allows for a maximum of 4 feature sets
			string str = string.Empty;
			// Only feature sets 0 to 3 are read, and sets with a value of 0 or less are left out
			// of the string.
			int maxFeatureSets = 4;
			if (IsLicenseManagerAvailable())
			{
				int features = 0;
				for (int i = 0; i < maxFeatureSets; i++)
				{
					features = netLicenseMgr.GetFeatures(i);
					if (features > 0)
					{
						str = str + BuildFeatureString(i.ToString(), features.ToString());
					}
				}

				return str;
			}

			// This is empty when no license manager is available, just as when no feature set has
			// a value.
			return string.Empty;
		}

		/// <summary>
		/// Gets The SKU of the Product Validated Against.
		/// </summary>
		/// <value>
		/// The product identifier.
		/// </value>
		public int ProductID
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.ProductId;
			}
		}

		/// <summary>
		/// Gets The MajorVersion For A Valid License.
		/// </summary>
		/// <value>
		/// The major version.
		/// </value>
		public int MajorVersion
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.MajorVersion;
			}
		}

		/// <summary>
		/// Gets The MinorVersion For A Valid License.
		/// </summary>
		/// <value>
		/// The minor version.
		/// </value>
		public int MinorVersion
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.MinorVersion;
			}
		}

		/// <summary>
		/// Determines whether the specified license feature is enabled.
		/// </summary>
		/// <param name="featureID">The license feature</param>
		/// <returns>
		///   <c>true</c> if the specified license feature is enabled; otherwise, <c>false</c>.
		/// </returns>
		[SecuritySafeCritical]
		public bool IsFeatureEnabled(int featureID)
		{
			return netLicenseMgr.IsFeatureEnabled(0, featureID);
		}

		/// <summary>
		/// Determines whether the specified license feature is enabled.
		/// </summary>
		/// <param name="featureSet">The feature set.</param>
		/// <param name="featureID">The license feature</param>
		/// <returns>
		///   <c>true</c> if the specified license feature is enabled; otherwise, <c>false</c>.
		/// </returns>
		[SecuritySafeCritical]
		public bool IsFeatureEnabledEx(int featureSet, int featureID)
		{
			return netLicenseMgr.IsFeatureEnabled(featureSet, featureID);
		}

		/// <summary>
		/// Gets the number of days remaining before the License expires.
		/// </summary>
		/// <value>
		/// The number of days remaining.
		/// </value>
		public int DaysLeft
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.DaysLeft;
			}
		}

        /// <summary>
        /// Gets or sets a flag to specify whether the Expiry Date in the license is rounded up.
        /// This is relevant to a lifetime license with a duration of x days where x is greater than, for example, 365.
        /// See IQlmLicense.ExpireyDate for an example.
        /// </summary>
        /// <value>
        /// <see langword="True" /> if Expiry Date is rounded up; else <see langword="False" />.
        /// </value>
        public bool ExpiryDateRoundHoursUp
		{
			[SecuritySafeCritical]
			get
			{
				// When no manager is available, or reading throws, this reports true. The setter
				// ignores the value when no manager is available.
				try
				{
					if (IsLicenseManagerAvailable())
						return netLicenseMgr.ExpiryDateRoundHoursUp;
					return true;
				}
				catch
				{
					return true;
				}
			}
            set
            {
                if (IsLicenseManagerAvailable())
                    netLicenseMgr.ExpiryDateRoundHoursUp = value;
            }
		}

        /// <summary>
        /// Gets the ExpiryDate of the license.
        /// </summary>
        /// <value>
        /// The expiry date.
        /// </value>
        /// <example>
        /// The follwoing example is for the license duration that is set less than 365 days:
        /// <code lang="C#">
        /// QlmLicense qLicense = new QlmLicense();
        /// if (qLicense.ValidateLicenseFile(@"C:\Licenses\Product.lic"))
        /// {
        ///     if (qLicense.IsLicenseValidated)
        ///     {
        ///         Console.WriteLine("License is Valid");
        ///         Console.WriteLine("Total number of years required {0}", qLicense.Duration);
        ///         Console.WriteLine("License expires on {0}", qLicense.ExpiryDate);
        ///     }
        /// }
        /// </code>
        /// QLM license file has Duration = 10.
        /// Output :
        /// License is Valid
        /// Total number of years required 10
        /// License expires on 4/30/2012
        /// The follwoing example is for the license duration that is set to more than 365 days:
        /// <code lang="C#">
        /// QlmLicense qLicense = new QlmLicense();
        /// if (qLicense.ValidateLicenseFile(@"C:\Licenses\Product.lic"))
        /// {
        ///     if (qLicense.IsLicenseValidated)
        ///     {
        ///         Console.WriteLine("License is Valid");
        ///         Console.WriteLine("Total number of days required on which license will expire {0}", qLicense.Duration);
        ///         Console.WriteLine("License expires on {0}", qLicense.ExpiryDate);
        ///     }
        /// }
        /// </code>
        /// QLM license file has Duration = 366.
        /// Output :
        /// License is Valid
        /// Total number of days required on which license will expire 366
        /// License expires on 4/30/2012
        /// This sample depicts case where license will expire after Year or after Day and also the case where they are equal.
        /// In each case expiry date is displayed
        ///   1) When Date of installation is 08-Jan-2011 and  Duration (in days) = 365 then qLicense.ExpiryDate = 7-Jan-2012 
        ///   2) When Date of installation is 05-Apr-2011 and  Duration (in days) = 365 then qLicense.ExpiryDate = 4-Apr-2012 
        ///   3) When Date of installation is 08-Jan-2011 and  Duration (in days) = 366 then qLicense.ExpiryDate = 8-Jan-2012 
        ///   4) When Date of installation is 05-Apr-2011 and  Duration (in days) = 366 then qLicense.ExpiryDate = 5-Apr-2012 
        ///   5) When Date of installation is 08-Jan-2011 and  Duration (in Year) = 1 then qLicense.ExpiryDate = 8-Jan-2012 
        ///   6) When Date of installation is 05-Apr-2011 and  Duration (in Year) = 1 then qLicense.ExpiryDate = 5-Apr-2012 
        /// </example>
        public DateTime ExpiryDate
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.ExpiryDate;
			}
		}

        /// <summary>
        /// Gets the InstallationDate of the license.
        /// </summary>
        /// <value>
        /// The installation date.
        /// </value>
        public DateTime InstallationDate
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.InstallationDate;
			}
		}

		/// <summary>
		/// Sets the location of a log file used for debugging QLM issues.
		/// </summary>
		/// <value>
		/// The log file.
		/// </value>
		public string LogFile
		{
			[SecuritySafeCritical]
			set
			{
				//set it first
				netLicenseMgr.LogFile = value;
				// The location is logged only when the global QlmLogFile is set. The value has
				// already been passed to the manager above.
				if (!string.IsNullOrEmpty(QlmLicense.QlmLogFile))
				{
					//Now log the location of the log file
					var folder = System.IO.Path.GetDirectoryName(value);
					QlmLicense.LogInfo(0, "Qlm_QlmLicense", string.Concat(System.IO.Path.Combine(System.IO.Path.GetPathRoot(value), System.IO.Path.GetFileName(value)), @"Logs\QlmLicenseLib.log", folder));
				}
			}
		}

		/// <summary>
		/// Gets or sets the global log file.
		/// </summary>
		/// <value>
		/// The qlm log file.
		/// </value>
		public static string QlmLogFile
		{
			#region Static Properties

			get
			{
				try
				{
					return qlmLogFile;
				}
				catch
				{
					return String.Empty;
				}
			}

			set
			{
				qlmLogFile = value;
				// Setting the global log file also starts tracing to it.
				SetLogFilename(value);
			}

			#endregion
		}

		/// <summary>
		/// Sets the License Manager Version.
		/// </summary>
		/// <param name="version">The version.</param>
		public void SetVersion(string version)
		{

			Version = version;
		}

		/// <summary>
		/// Gets or sets The License Manager Version
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		public string Version
		{
			[SecuritySafeCritical]
			get
			{
				//Version number reported by underlying technlogy					
				return netLicenseMgr.Version;
			}

			[SecuritySafeCritical]
			set
			{
				//Version number sent by the user
				//Check if it is of the form a.b.c.d
				if (IsValidVersion(value))
				{
					engineVersion = value;
				}
				else
				{
                    engineVersion = Resources.QVF2_Init;
				}

				netLicenseMgr.Version = engineVersion;
			}
		}

		private bool IsValidVersion(string ev)
		{
			string[] versions;
			int i;
			Version engVersion;
			Version currVersion;

			if (String.IsNullOrEmpty(ev))
			{
				return true;
			}

			// new Version throws on text that is not of the form a.b[.c[.d]]. Such a value raises
			// an exception rather than falling back.
			engVersion = new Version(ev);

			versions = qlmVersions;

			for (i = 0; i < versions.Length; ++i)
			{
				currVersion = new Version(versions[i]);
				// The == operator on Version compares components, so "1.0" equals only "1.0", and
				// not "1.0.0".
				if (engVersion == currVersion)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the type of the license.
		/// </summary>
		/// <value>
		/// The type of the license.
		/// </value>
		public ELicenseType LicenseType
		{
			[SecuritySafeCritical]
			get
			{
				return (ELicenseType)netLicenseMgr.LicenseType;
			}
		}

		/// <summary>
		/// Gets the number of licenses.
		/// </summary>
		/// <value>
		/// The number of licenses.
		/// </value>
		public int NumberOfLicenses
		{
			[SecuritySafeCritical]
			get
			{
				return netLicenseMgr.NumberOfLicenses;
			}
		}

        #endregion

        #region QlmProxy Methods

        #region Properties

        /// <summary>
        /// Get or set the proxy user.
        /// </summary>
        public string ProxyUser
		{
			get
			{
				return wsUtils.ProxyUser;
			}

			set
			{
				wsUtils.ProxyUser = value;
			}
		}

		/// <summary>
		/// Get or set the proxy password.
		/// </summary>
		public string ProxyPassword
		{
			get
			{
				return wsUtils.ProxyPassword;
			}

			set
			{
				wsUtils.ProxyPassword = value;
			}
		}

		/// <summary>
		/// Get or set the proxy domain.
		/// </summary>
		public string ProxyDomain
		{
			get
			{
				return wsUtils.ProxyDomain;
			}

			set
			{
				wsUtils.ProxyDomain = value;
			}
		}

		/// <summary>
		/// Get or set the proxy host.
		/// </summary>
		public string ProxyHost
		{
			get
			{
				return wsUtils.ProxyHost;
			}

			set
			{
				wsUtils.ProxyHost = value;
			}
		}

		/// <summary>
		/// Get or set the proxy port.
		/// </summary>
		public int ProxyPort
		{
			get
			{
				return wsUtils.ProxyPort;
			}

			set
			{
				wsUtils.ProxyPort = value;
			}
		}

		/// <summary>
		/// Get or set whether or not to use proxy configuration system wide configruation.
		/// </summary>
		public bool UseProxyServer
		{
			get
			{
				return wsUtils.UseProxy;
			}

			set
			{
				wsUtils.UseProxy = value;
			}
		}

		/// <summary>
		/// Get or set whether or not to use proxy configuration system wide configruation.
		/// </summary>
		public bool UseProxyHost
		{
			get
			{
				return wsUtils.UseProxyHost;
			}

			set
			{
				wsUtils.UseProxyHost = value;
			}
		}

        #region Redirector Support

        #region QLM Redirector Feature Support


        /// <summary>
        /// Allows the URL to be redirected for maintenance purposes, for example if the server capacity is exceeded.
        /// </summary>
        public bool EnableRedirectUrl
        {
            get { return wsUtils.enableRedirectUrl; }
            set { wsUtils.enableRedirectUrl = value; }
        }

        /// <summary>
        /// Turns on access to the offline Disaster Recovery (DR) site. This should only be used when the primary services area are unavailable.
        /// </summary>
        public bool EnableDRSite
		{
 			get
			{
				return wsUtils.EnableDRSite;
			}

			set
			{
                wsUtils.EnableDRSite = value;
            }
		}

		/// <summary>
		/// The Redirector URL. This URL is the entry point to all QLM web services.
		/// If this URL fails the WebserviceURL property is used.
		/// </summary>
		public string RedirectorUrl
		{
			get
			{
				return wsUtils.RedirectorUrl;
			}
			set
			{
				wsUtils.RedirectorUrl = value;
			}
		}

		#endregion QLM Redirector Feature Support

		#endregion Redirector Support

        #region Encryption Keys

        /// <summary>
        /// Gets or sets Communications Encrypton Key
        /// </summary>
        /// <value>The communication encryption key.</value>
        public string CommunicationEncryptionKey
		{
			get
			{
				return wsUtils.CommunicationEncryptionKey;
			}
			set
			{
				wsUtils.CommunicationEncryptionKey = value;
				// The admin key is taken from the communication key only while it is still empty.
				// Once set, it is left alone by later changes to the communication key.
				if (string.IsNullOrEmpty(wsUtils.AdminEncryptionKey))
				{
					wsUtils.AdminEncryptionKey = wsUtils.CommunicationEncryptionKey;
				}
			}
		}

		/// <summary>
		/// Gets or sets administration Encrypton Key
		/// </summary>
		/// <value>The admin encryption key.</value>
		public string AdminEncryptionKey
		{
			get
			{
				return wsUtils.AdminEncryptionKey;
			}
			set
			{
				wsUtils.AdminEncryptionKey = value;
			}
		}

        #endregion Encryption Keys

        #region Floating

        /// <summary>
        /// Gets or sets the password of the floating license database.
        /// </summary>
        /// <value>The floating database password.</value>
        public string FloatingDbPassword
		{
			get
			{
				return wsUtils.FloatingDbPassword;
			}
			set
			{
				wsUtils.FloatingDbPassword = value;
			}
		}

        #endregion Floating

        #endregion Properties

        #endregion QlmProxy Methods

        #region Extra Properties

        /// <summary>
        /// Default web service url. This url is used to search for all the QLM services.
        /// If the default Url was not set using the configuration system, IQlmLicense.RedirctorURL is used.
        /// </summary>
        /// <value>
        /// The default web service URL.
        /// </value>
        public string DefaultWebServiceUrl
		{
			get
			{
				return defaultWebServiceUrl;
			}
			set
			{
				defaultWebServiceUrl = value;
			}
		}

		/// <summary>
		/// Gets and sets the GUID property.
		/// The QLM license manager generates a unique GUID for licensing purposes. It is automatically generated.
		/// </summary>
		public string GUID
		{
			get
			{
				return guid;
			}

			set
			{
				guid = value;
			}
		}

		/// <summary>
		/// Gets or sets the encryption key used by the license manager
		/// </summary>
		/// <value>
		/// The encryption key.
		/// </value>
		public string EncryptionKey
		{
			get
			{
				return encryptionKey;
			}

			set
			{
				encryptionKey = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not the file based license is checked for signature purposes.
		/// </summary>
		/// <value>
		///   <c>true</c> if the license  file is to be checked; otherwise, <c>false</c>.
		/// </value>
		public bool VerifyTrust
		{
			get
			{
				return false;
			}

			set
			{
				//no need for this in these languages.
			}
		}

		#endregion Extra Properties
	}
}

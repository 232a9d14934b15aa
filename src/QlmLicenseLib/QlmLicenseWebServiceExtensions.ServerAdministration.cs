/*
 * Adds extension methods to QlmLicense that each call one named operation on a license web
 * service. Each method packs its arguments into name/value pairs and hands them, with the
 * operation name and the service URL, to CallWebService, then returns the reply string. Some
 * methods also produce a typed value. They pass the raw reply to a parse helper
 * (ParseDataSetResponse, ParseDateTimeResponse, ParseIntResponse, ParseBytesResponse or
 * ParseStringResponse), which fills the caller's ref or out argument and writes back the string
 * that the method returns. Some operation, parameter and reply-field names are read from
 * StringTable.GetString2 by number instead of being written as literals.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

namespace QlmLicenseLib
{
	public static partial class QlmLicenseWebServiceExtensions
	{
		/// <summary>A server method called by name, for QlmLicense's actions on one key.</summary>
		internal static string CallAction(this QlmLicense instance, string webServiceUrl, string methodName, params (string key, object value)[] parameters)
		{
			// Forwards the params array unchanged to CallWebService, so the pairs keep the order
			// the caller gave them. An empty params array is passed on as it is.
			return CallWebService(instance, webServiceUrl, methodName, parameters);
		}

		#region UpdateLicenseInfoEx2

		/// <summary>
		/// Sends XML update data for one activation key, with a table name chosen by historyTable
		/// and a filter. dataSet receives the data set that ParseDataSetResponse takes from the
		/// reply.
		/// </summary>
		public static string UpdateLicenseInfoEx2(this QlmLicense instance, string webServiceUrl, string eActivationKey, string xmlData, bool historyTable, string filter, out string dataSet)
		{
			// dataSet is an out parameter but ParseDataSetResponse takes it by ref, so it must be
			// definitely assigned first. If the parser does not assign it, the caller gets this
			// empty string.
			dataSet = string.Empty;
			// The flag only chooses the table name that is sent: true gives "ActivationLog" and
			// false gives "LicenseKeys".
			string tableName = historyTable ? "ActivationLog" : "LicenseKeys";

			// The qlmVersion pair is fixed at "6.0.00" here and is not taken from a parameter.
			string response = CallWebService(instance, webServiceUrl, "UpdateLicenseInfoEx2", new (string, object)[]
			{
				("eActivationKey", eActivationKey),
				("xmlData", xmlData),
				("tableName", tableName),
				("filter", filter),
				("qlmVersion", "6.0.00")
			});
			// The raw reply is passed in by value before the out argument overwrites the same
			// variable. The method therefore returns the parser's output string, not the raw
			// reply.
			ParseDataSetResponse(response, ref dataSet, out response);

			return response;
		}
		#endregion

		#region UpdateActivationLogInfo

		/// <summary>
		/// Sends XML data for the LicenseActivations sub-table of one activation key, filtered by
		/// computer ID and sorted by Date, and returns the raw reply.
		/// </summary>
		public static string UpdateActivationLogInfo(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID, string computerKey, string computerName, string xmlData)
		{
			// The filter wraps computerID in single quotes and doubles any quote inside it, so
			// ab'c becomes KeyComputerID = 'ab''c'. A null computerID gives KeyComputerID = ''
			// because the null-conditional Replace yields null, which interpolation renders as
			// nothing.
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpdateActivationLogInfo",
				("eActivationKey", eActivationKey),
				("xmlData", xmlData),
				("subTable", "LicenseActivations"),
				("filter", $"KeyComputerID = '{computerID?.Replace("'", "''")}'"),
				("sortBy", "Date"));
		}
		#endregion

		#region UpdateLicenseKey

		/// <summary>
		/// Sends the current key and the replacement key exactly as given and returns the raw
		/// reply.
		/// </summary>
		public static string UpdateLicenseKey(this QlmLicense instance, string webServiceUrl, string eCurrentKey, string eNewKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpdateLicenseKey",
				("eCurrentKey", eCurrentKey),
				("eNewKey", eNewKey));
		}
		#endregion

		#region UpdateLoggingLevel

		/// <summary>
		/// Sends only the integer level, with no range check here, so any int, including a negative
		/// one, is passed on.
		/// </summary>
		public static string UpdateLoggingLevel(this QlmLicense instance, string webServiceUrl, int loggingLevel)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpdateLoggingLevel",
					("loggingLevel", loggingLevel));
		}
		#endregion

		#region UpdateOrderStatus

		/// <summary>
		/// The order ID string and the integer status go to the server without any check here.
		/// </summary>
		public static string UpdateOrderStatus(this QlmLicense instance, string webServiceUrl, string eOrderID, int orderStatus)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpdateOrderStatus",
				("eOrderID", eOrderID),
				("orderStatus", orderStatus));
		}
		#endregion

		#region UpgradeLicense

		/// <summary>
		/// Sends a license upgrade with product ID, major and minor version, version string,
		/// feature list, expiry date and duration, and a comment. The operation name and every
		/// parameter name come from StringTable.GetString2. The raw reply is returned and can be
		/// given to ParseUpgradeLicenseResponse.
		/// </summary>
		public static string UpgradeLicense(this QlmLicense instance, string webServiceUrl, string eActivationKey,
			int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features,
			DateTime dtExpiry, int expiryDuration, string comment)
		{
			// A null features array is replaced by an empty int array, so the features pair always
			// carries an array and never null.
			return instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(730632),
				(StringTable.GetString2(731129), eActivationKey),
				(StringTable.GetString2(731112), productID),
				(StringTable.GetString2(731106), majorVersion),
				(StringTable.GetString2(731103), minorVersion),
				(StringTable.GetString2(731084), qlmVersion),
				(StringTable.GetString2(731079), features ?? new int[0]),
				(StringTable.GetString2(731056), dtExpiry),
				(StringTable.GetString2(731049), expiryDuration),
				(StringTable.GetString2(731032), comment));
		}		
		#endregion

		#region UpgradeLicenseEx

		/// <summary>
		/// Takes the same arguments as UpgradeLicense, but writes the operation and parameter names
		/// as literals. It also passes features as given, so a null array is sent as null here.
		/// </summary>
		public static string UpgradeLicenseEx(this QlmLicense instance, string webServiceUrl, string eActivationKey,
			int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features,
			DateTime dtExpiry, int expiryDuration, string comment)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpgradeLicenseEx",
			("eActivationKey", eActivationKey),
			("productID", productID),
			("majorVersion", majorVersion),
			("minorVersion", minorVersion),
			("qlmVersion", qlmVersion),
			("features", features),
			("dtExpiry", dtExpiry),
			("expiryDuration", expiryDuration),
			("comment", comment));
		}
		#endregion

		#region ParseUpgradeLicenseResponse
		/// <summary>
		/// Only reads a reply string and calls no server. The bool and both out values come
		/// straight from ParseStringResponse, using a field name looked up in
		/// StringTable.GetString2. It takes a reply such as the one UpgradeLicense returns.
		/// </summary>
		public static bool ParseUpgradeLicenseResponse(string response, out string newActivationKey, out string result)
		{
			return QlmLicenseWebServiceExtensions.ParseStringResponse(response, StringTable.GetString2(730904), out newActivationKey, out result);
		}
		#endregion

		#region CancelMaintenancePlanByFilter

		/// <summary>
		/// Sends one filter string unaltered and returns the raw reply.
		/// </summary>
		public static string CancelMaintenancePlanByFilter(this QlmLicense instance, string webServiceUrl, string eFilter)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "CancelMaintenancePlanByFilter",
				("eFilter", eFilter));
		}
		#endregion

		#region GetLicenseKeyInformationEx

		/// <summary>
		/// Sends the activation key, computer ID and extendedInformation, then fills dataSet from
		/// the reply.
		/// </summary>
		public static string GetLicenseKeyInformationEx(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID, ExtendedLicenseInformation extendedInformation, ref string dataSet)
		{
			string response = CallWebService(instance, webServiceUrl, "GetLicenseKeyInformationEx", new (string, object)[]
			{
				("eActivationKey", eActivationKey),
				("computerID", computerID),
				("extendedInformation", extendedInformation)
			});
			// dataSet is by ref here, so the caller's value stays in place if ParseDataSetResponse
			// does not assign it. The string returned is the parser's output, not the raw reply.
			ParseDataSetResponse(response, ref dataSet, out response);

			return response;
		}
		#endregion

		#region GetActivationLogLicenseInfo

		/// <summary>
		/// Follows the same flow as GetLicenseKeyInformationEx, but without the
		/// extended-information pair.
		/// </summary>
		public static string GetActivationLogLicenseInfo(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID, ref string dataSet)
		{
			string response = CallWebService(instance, webServiceUrl, "GetActivationLogLicenseInfo", new (string, object)[]
			{
				("eActivationKey", eActivationKey),
				("computerID", computerID)
			});
			ParseDataSetResponse(response, ref dataSet, out response);

			return response;
		}
		#endregion

		#region GetMaintenancePlanRenewalDate

		/// <summary>
		/// The operation, parameter and reply-field names are all looked up in the table.
		/// renewalDate is by ref and ParseDateTimeResponse also takes it by ref, so its old value
		/// stays unless the parser assigns it.
		/// </summary>
		public static string GetMaintenancePlanRenewalDate(this QlmLicense instance, string webServiceUrl, string eActivationKey, ref DateTime renewalDate)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(730351),
				(StringTable.GetString2(730317), eActivationKey));
			QlmLicenseWebServiceExtensions.ParseDateTimeResponse(response, StringTable.GetString2(730300), ref renewalDate, out response);

			return response;
		}
		#endregion

		#region GetMaintenancePlanRenewalDateByComputerKey

		/// <summary>
		/// Mirrors GetMaintenancePlanRenewalDate, but identifies the license by computer key and
		/// uses its own table entries for the operation, parameter and reply field.
		/// </summary>
		public static string GetMaintenancePlanRenewalDateByComputerKey(this QlmLicense instance, string webServiceUrl, string eComputerKey, ref DateTime renewalDate)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(730279),
				(StringTable.GetString2(730226), eComputerKey));
			// As in the activation-key variant, the returned string is the parser's output and
			// renewalDate changes only if the parser assigns it.
			QlmLicenseWebServiceExtensions.ParseDateTimeResponse(response, StringTable.GetString2(730223), ref renewalDate, out response);

			return response;
		}
		#endregion

		#region SetMaintenancePlanRenewalDate

		/// <summary>
		/// Sends the key and the new date as a DateTime value; how the date is formatted is left to
		/// CallWebService.
		/// </summary>
		public static string SetMaintenancePlanRenewalDate(this QlmLicense instance, string webServiceUrl, string eActivationKey, DateTime maintenanceRenewalDate)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "SetMaintenancePlanRenewalDate",
				("eActivationKey",		eActivationKey),
				("maintenanceRenewalDate",	maintenanceRenewalDate));
		}
		#endregion

		#region RenewSubscriptionEx

		/// <summary>
		/// The operation name passed here carries a "QlmService/" prefix, unlike the bare names
		/// used by the other methods, and is handed to CallWebService as it is.
		/// </summary>
		public static string RenewSubscriptionEx(this QlmLicense instance, string webServiceUrl, string eActivationKey, DateTime expiryDate, int quantity, bool floating, string productProperties)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "QlmService/RenewSubscriptionEx",
				("eActivationKey",			eActivationKey),
				("expiryDate",				expiryDate),
				("quantity",				quantity),
				("floating",				floating),
				("productProperties",		productProperties));
		}
		#endregion

		#region RenewSubscriptionEx2

		/// <summary>
		/// Takes the RenewSubscriptionEx arguments plus qlmVersion. The operation name and all six
		/// parameter names come from StringTable.GetString2.
		/// </summary>
		public static string RenewSubscriptionEx2(this QlmLicense instance, string webServiceUrl, string eActivationKey, DateTime expiryDate, int quantity, bool floating, string productProperties, string qlmVersion)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(730544),
				(StringTable.GetString2(730533),	eActivationKey),
				(StringTable.GetString2(730516),	expiryDate),
				(StringTable.GetString2(730511),	quantity),
				(StringTable.GetString2(730488),	floating),
				(StringTable.GetString2(730481),	productProperties),
				(StringTable.GetString2(730467),	qlmVersion));
		}
		#endregion

		#region RenewMaintenancePlanEx

		/// <summary>
		/// Sends only the key and the new renewal date and returns the raw reply.
		/// </summary>
		public static string RenewMaintenancePlanEx(this QlmLicense instance, string webServiceUrl, string eActivationKey, DateTime renewalDate)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "RenewMaintenancePlanEx",
				("eActivationKey",		eActivationKey),
				("renewalDate",			renewalDate));
		}
		#endregion

		#region IsIllegalComputer

		/// <summary>
		/// Sends the activation key with the computer's key, ID and name and the version string,
		/// and returns the raw reply for the caller to read.
		/// </summary>
		public static string IsIllegalComputer(this QlmLicense instance, string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "IsIllegalComputer",
				("activationKey",	activationKey),
				("computerKey",		computerKey),
				("computerID",		computerID),
				("computerName",	computerName),
				("qlmVersion",		qlmVersion));
		}
		#endregion

		#region IsIllegalComputerEx
		/// <summary>
		/// Sends the IsIllegalComputer arguments plus the autoActivate flag.
		/// </summary>
		public static string IsIllegalComputerEx(this QlmLicense instance, string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "IsIllegalComputerEx",
				("activationKey",	activationKey),
				("computerKey",		computerKey),
				("computerID",		computerID),
				("computerName",	computerName),
				("qlmVersion",		qlmVersion),
				("autoActivate",	autoActivate));
		}
		#endregion

		#region IsIllegalComputerEx2

		/// <summary>
		/// Sends the IsIllegalComputerEx arguments plus computerType, passed as the EComputerType
		/// value.
		/// </summary>
		public static string IsIllegalComputerEx2(this QlmLicense instance, string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, EComputerType computerType)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "IsIllegalComputerEx2",
				("activationKey",	activationKey),
				("computerKey",		computerKey),
				("computerID",		computerID),
				("computerName",	computerName),
				("qlmVersion",		qlmVersion),
				("autoActivate",	autoActivate),
				("computerType",	computerType));
		}
		#endregion

		#region IsIllegalComputerEx3
		/// <summary>
		/// Differs from IsIllegalComputerEx2 in three ways: the key pair is named eActivationKey,
		/// computerType is a plain int, and applicationVersion is also sent.
		/// </summary>
		public static string IsIllegalComputerEx3(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, int computerType, string applicationVersion)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "IsIllegalComputerEx3",
				("eActivationKey",		eActivationKey),
				("computerKey",			computerKey),
				("computerID",			computerID),
				("computerName",		computerName),
				("qlmVersion",			qlmVersion),
				("autoActivate",		autoActivate),
				("computerType",		computerType),
				("applicationVersion",	applicationVersion));
		}
		#endregion

		#region GetDashboardInfoEx2

		/// <summary>
		/// The operation name and all four parameter names come from StringTable.GetString2. The
		/// two counts are sent as ints with no bounds check here.
		/// </summary>
		public static string GetDashboardInfoEx2(this QlmLicense instance, string webServiceUrl, int recentOrders, int upcomingRenewals, string filter, string affiliateID)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(729944),
				(StringTable.GetString2(729932), recentOrders),
				(StringTable.GetString2(729913), upcomingRenewals),
				(StringTable.GetString2(729864), filter),
				(StringTable.GetString2(729871), affiliateID));
		}
		#endregion

		#region ParseLicenseInfoFromElement

		/// <summary>
		/// Builds a LicenseInfo from an XML element and returns null for a null element. For each
		/// of the four fields, two spellings of the field name are handed to FindElementByPath. The
		/// field is set from the found element's Value only when a node comes back, so fields that
		/// are not found keep the values a new LicenseInfo starts with.
		/// </summary>
		private static ILicenseInfo ParseLicenseInfoFromElement(XElement element)
		{
			if (element == null)
			{
				return null;
			}

			LicenseInfo licenseInfo = new LicenseInfo();
			XElement xmlActivationKey = FindElementByPath(element, new string[] { "ActivationKey", "activationKey" });
			if (xmlActivationKey != null)
			{
				licenseInfo.ActivationKey = xmlActivationKey.Value;
			}

			XElement xmlComputerKey = FindElementByPath(element, new string[] { "ComputerKey", "computerKey" });
			if (xmlComputerKey != null)
			{
				licenseInfo.ComputerKey = xmlComputerKey.Value;
			}

			XElement xmlComputerID = FindElementByPath(element, new string[] { "ComputerID", "computerID" });
			if (xmlComputerID != null)
			{
				licenseInfo.ComputerID = xmlComputerID.Value;
			}

			XElement xmlComputerName = FindElementByPath(element, new string[] { "ComputerName", "computerName" });
			if (xmlComputerName != null)
			{
				licenseInfo.ComputerName = xmlComputerName.Value;
			}
			// The result is never null at this point, even when none of the four fields was found.
			return licenseInfo;
		}
		#endregion


		#region UploadEmailTemplates

		/// <summary>
		/// Sends the version string and the template bytes; the whole byte array is handed to
		/// CallWebService as one value.
		/// </summary>
		public static string UploadEmailTemplates(this QlmLicense instance, string webServiceUrl, string eVersion, byte[] emailTemplates)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UploadEmailTemplates"
												, ("eVersion", eVersion), ("emailTemplates", emailTemplates));
		}
		#endregion

		#region DownloadEmailTemplates
		/// <summary>
		/// Fetches the templates for one version. The operation, parameter and reply-field names
		/// come from StringTable.GetString2.
		/// </summary>
		public static string DownloadEmailTemplates(this QlmLicense instance, string webServiceUrl, string eVersion, ref byte[] emailTemplates)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(729292),
				(StringTable.GetString2(729267), eVersion));
			// emailTemplates is ref in the signature but passed as out here, so whenever the
			// parser returns, the array the caller passed in has been replaced by what the parser
			// assigned.
			QlmLicenseWebServiceExtensions.ParseBytesResponse(response, StringTable.GetString2(729260), out emailTemplates, out response);

			return response;
		}
		#endregion

		#region DownloadEmailTemplatesNames
		/// <summary>
		/// Uses the same lookup-and-parse flow as DownloadEmailTemplates, but reads the reply field
		/// as a string.
		/// </summary>
		public static string DownloadEmailTemplatesNames(this QlmLicense instance, string webServiceUrl, string eVersion, ref string emailTemplatesNames)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(729230),
				(StringTable.GetString2(729194), eVersion));
			// emailTemplatesNames is passed as out, so it is overwritten whenever the parser
			// returns. The bool from ParseStringResponse is not used; only the rewritten reply
			// string is returned.
			QlmLicenseWebServiceExtensions.ParseStringResponse(response, StringTable.GetString2(729187), out emailTemplatesNames, out response);

			return response;
		}
		#endregion

		#region SendMail

		/// <summary>
		/// Sends the address, the template name and the activation key unchanged and returns the
		/// raw reply.
		/// </summary>
		public static string SendMail(this QlmLicense instance, string webServiceUrl, string eEmail, string emailTemplateName, string activationKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "SendMail",
				("eEmail", eEmail),
				("emailTemplateName", emailTemplateName),
				("activationKey", activationKey));
		}
		#endregion

		#region MobileAppResetSessions

		/// <summary>
		/// Sends one user name and returns the raw reply.
		/// </summary>
		public static string MobileAppResetSessions(this QlmLicense instance, string webServiceUrl, string eUserName)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "MobileAppResetSessions",
				("eUserName", eUserName));
		}
		#endregion

		#region UpgradeDatabaseEx

		/// <summary>
		/// Sends the version string and the integer repairOptions as they are, with no check here.
		/// </summary>
		public static string UpgradeDatabaseEx(this QlmLicense instance, string webServiceUrl, string qlmVersion, int repairOptions)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpgradeDatabaseEx",
				("qlmVersion", qlmVersion),
				("repairOptions", repairOptions));
		}
		#endregion

		#region DeleteActivationAttempts

		/// <summary>
		/// Sends one filter string unaltered and returns the raw reply.
		/// </summary>
		public static string DeleteActivationAttempts(this QlmLicense instance, string webServiceUrl, string eFilter)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "DeleteActivationAttempts",
				("eFilter", eFilter));
		}
		#endregion

		#region DeleteActivationAttempt

		/// <summary>
		/// Deletes by a single ID sent as a string, whereas DeleteActivationAttempts sends a
		/// filter.
		/// </summary>
		public static string DeleteActivationAttempt(this QlmLicense instance, string webServiceUrl, string eID)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "DeleteActivationAttempt",
				("eID", eID));
		}
		#endregion

		#region DeleteEvents

		/// <summary>
		/// Takes the same one-filter shape as DeleteActivationAttempts, under its own operation
		/// name.
		/// </summary>
		public static string DeleteEvents(this QlmLicense instance, string webServiceUrl, string eFilter)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "DeleteEvents",
				("eFilter", eFilter));
		}
		#endregion

		#region DeleteAuditTrail

		/// <summary>
		/// Takes the same one-filter shape as DeleteEvents, under its own operation name.
		/// </summary>
		public static string DeleteAuditTrail(this QlmLicense instance, string webServiceUrl, string eFilter)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "DeleteAuditTrail",
				("eFilter", eFilter));
		}
		#endregion

		#region LogToAuditTrail

		/// <summary>
		/// Sends the category, description, owner and integer event ID unchanged.
		/// </summary>
		public static string LogToAuditTrail(this QlmLicense instance, string webServiceUrl, string eEventCategory, string eventDescription, string eventOwner, int eventID)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "LogToAuditTrail",
				("eEventCategory", eEventCategory),
				("eventDescription", eventDescription),
				("eventOwner", eventOwner),
				("eventID", eventID));
		}
		#endregion

		#region ValidateDbConnection

		/// <summary>
		/// Sends no parameters, only the operation name, and returns the raw reply.
		/// </summary>
		public static string ValidateDbConnection(this QlmLicense instance, string webServiceUrl)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ValidateDbConnection");
		}
		#endregion

		#region ValidateProductsXml

		/// <summary>
		/// Has the same no-parameter shape as ValidateDbConnection.
		/// </summary>
		public static string ValidateProductsXml(this QlmLicense instance, string webServiceUrl)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ValidateProductsXml");
		}
		#endregion

		#region ValidateEncryption

		/// <summary>
		/// Sends both key strings and returns the raw reply without reading it.
		/// </summary>
		public static string ValidateEncryption(this QlmLicense instance, string webServiceUrl, string eCommunicationEncryptionKey, string eAdminEncryptionKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ValidateEncryption",
				("eCommunicationEncryptionKey", eCommunicationEncryptionKey),
				("eAdminEncryptionKey", eAdminEncryptionKey));
		}
		#endregion

		#region GetNumberOfPortalCALs

		/// <summary>
		/// numberOfPortalCALs is declared ref but is passed as out to ParseIntResponse, so it is
		/// overwritten whenever the parser returns.
		/// </summary>
		public static string GetNumberOfPortalCALs(this QlmLicense instance, string webServiceUrl, string eRequestor, ref int numberOfPortalCALs)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, "GetNumberOfPortalCALs", ("eRequestor", eRequestor));
			// The reply-field name is looked up in the table, while the operation and parameter
			// names are literals.
			QlmLicenseWebServiceExtensions.ParseIntResponse(response, StringTable.GetString2(736875), out numberOfPortalCALs, out response);

			return response;
		}
		#endregion

		#region ReleasePortalLicenseKey

		/// <summary>
		/// Sends one portal key and returns the raw reply.
		/// </summary>
		public static string ReleasePortalLicenseKey(this QlmLicense instance, string webServiceUrl, string ePortalLicenseKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ReleasePortalLicenseKey",
				("ePortalLicenseKey", ePortalLicenseKey));
		}
		#endregion

		#region ReleasePortalCAL

		/// <summary>
		/// Has the same one-key shape as ReleasePortalLicenseKey, but the operation and parameter
		/// names come from StringTable.GetString2.
		/// </summary>
		public static string ReleasePortalCAL(this QlmLicense instance, string webServiceUrl, string ePortalLicenseKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(736808),
				(StringTable.GetString2(736793), ePortalLicenseKey));
		}
		#endregion

		#region ActivatePortalLicenseKey

		/// <summary>
		/// Sends one portal key and returns the raw reply.
		/// </summary>
		public static string ActivatePortalLicenseKey(this QlmLicense instance, string webServiceUrl, string ePortalLicenseKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ActivatePortalLicenseKey",
				("ePortalLicenseKey", ePortalLicenseKey));
		}
		#endregion

		#region ActivatePortalCALs

		/// <summary>
		/// Sends all the keys as one string value without splitting them here.
		/// </summary>
		public static string ActivatePortalCALs(this QlmLicense instance, string webServiceUrl, string ePortalLicenseKeys)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ActivatePortalCALs",
				("ePortalLicenseKeys", ePortalLicenseKeys));
		}
		#endregion

		#region ActivateExtensionLicense

		/// <summary>
		/// Sends the license key with the extension name, product ID, major and minor version and
		/// public key, and returns the raw reply.
		/// </summary>
		public static string ActivateExtensionLicense(this QlmLicense instance, string webServiceUrl,
			string eLicenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ActivateExtensionLicense",
				("eLicenseKey",		eLicenseKey),
				("extensionName",	extensionName),
				("productID",		productID),
				("majorVersion",	majorVersion),
				("minorVersion",	minorVersion),
				("publicKey",		publicKey));
		}
		#endregion

		#region ValidateExtensionLicense

		/// <summary>
		/// Sends the same six values under the same parameter names as ActivateExtensionLicense;
		/// only the operation name differs.
		/// </summary>
		public static string ValidateExtensionLicense(this QlmLicense instance, string webServiceUrl,
			string eLicenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ValidateExtensionLicense",
				("eLicenseKey",		eLicenseKey),
				("extensionName",	extensionName),
				("productID",		productID),
				("majorVersion",	majorVersion),
				("minorVersion",	minorVersion),
				("publicKey",		publicKey));
		}
		#endregion

		#region AddLicenseSettingsTemplate

		/// <summary>
		/// Sends the template name, category and license XML. No template ID is sent, unlike the
		/// update and delete calls.
		/// </summary>
		public static string AddLicenseSettingsTemplate(this QlmLicense instance, string webServiceUrl, string eTemplateName, string templateCategory, string licenseInfoXml)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "AddLicenseSettingsTemplate",
				("eTemplateName",		eTemplateName),
				("templateCategory",	templateCategory),
				("licenseInfoXml",		licenseInfoXml));
		}
		#endregion

		#region UpdateLicenseSettingsTemplate

		/// <summary>
		/// Identifies the template by both its name and its integer ID, and sends the new category
		/// and XML.
		/// </summary>
		public static string UpdateLicenseSettingsTemplate(this QlmLicense instance, string webServiceUrl, string eTemplateName, int templateID, string templateCategory, string licenseInfoXml)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UpdateLicenseSettingsTemplate",
				("eTemplateName",		eTemplateName),
				("templateID",			templateID),
				("templateCategory",	templateCategory),
				("licenseInfoXml",		licenseInfoXml));
		}
		#endregion

		#region DeleteLicenseSettingsTemplate

		/// <summary>
		/// Sends only the name and the ID.
		/// </summary>
		public static string DeleteLicenseSettingsTemplate(this QlmLicense instance, string webServiceUrl, string eTemplateName, int templateID)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "DeleteLicenseSettingsTemplate",
				("eTemplateName", eTemplateName),
				("templateID", templateID));
		}
		#endregion

		#region ValidateQlmDll

		/// <summary>
		/// Has the same no-parameter shape as ValidateDbConnection.
		/// </summary>
		public static string ValidateQlmDll(this QlmLicense instance, string webServiceUrl)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "ValidateQlmDll");
		}
		#endregion

		#region GetDashboardInfoEx

		/// <summary>
		/// Unlike GetDashboardInfoEx2, which sends a filter and two counts under names from the
		/// table, this method sends a custom search and two period values under literal names.
		/// </summary>
		public static string GetDashboardInfoEx(this QlmLicense instance, string webServiceUrl, string eCustomSearch, int recentOrdersPeriod, int upcomingRenewalsPeriod, string affiliateID)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "GetDashboardInfoEx",
				("eCustomSearch", eCustomSearch), 
				("recentOrdersPeriod", recentOrdersPeriod), 
				("upcomingRenewalsPeriod", upcomingRenewalsPeriod), 
				("affiliateID", affiliateID));
		}
		#endregion

		#region GetDashboardLicenseInfo

		/// <summary>
		/// Builds the pair array explicitly instead of using the params form; CallWebService
		/// receives the same kind of array either way.
		/// </summary>
		public static string GetDashboardLicenseInfo(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerKey, string computerID)
		{
			return CallWebService(instance, webServiceUrl, "GetDashboardLicenseInfo", new (string, object)[]
			{
				("eActivationKey", eActivationKey),
				("computerKey", computerKey),
				("computerID", computerID)
			});
		}
		#endregion

		#region RemoteLogEvent

		/// <summary>
		/// Sends the source, the integer event ID and type, the category and the details unchanged.
		/// </summary>
		public static string RemoteLogEvent(this QlmLicense instance, string webServiceUrl, string eSource, int eventID, int type, string category, string details)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "RemoteLogEvent",
				("eSource", eSource),
				("eventID", eventID),
				("type", type),
				("category", category),
				("details", details));
		}
		#endregion

		#region GetFloatingLicenseLocation

		/// <summary>
		/// Reads the location straight from the reply XML instead of using a parse helper.
		/// </summary>
		public static string GetFloatingLicenseLocation(this QlmLicense instance, string webServiceUrl, string eActivationKey, ref string location)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, "GetFloatingLicenseLocation",
				("eActivationKey", eActivationKey));

			// If ParseResponseRoot gives null, extraction is skipped and location keeps the value
			// the caller passed in.
			XElement xmlResponseNode = ParseResponseRoot(response);
			if (xmlResponseNode != null)
			{
				// Four candidate element names are handed to FindElementByPath. If no node comes
				// back, location is again left unchanged.
				XElement xmlResultNode = FindElementByPath(xmlResponseNode, new string[] { "Result", "Results", "GetLicenseKeyInformationResult", "ProtectTrial" });
				if (xmlResultNode != null)
				{
					location = xmlResultNode.Value;
				}
			}

			// Returns the raw reply, not a rewritten string as the methods that use parse helpers
			// do.
			return response;
		}
		#endregion

		#region SetFloatingLicenseLocation

		/// <summary>
		/// Sends the key and the location text and returns the raw reply.
		/// </summary>
		public static string SetFloatingLicenseLocation(this QlmLicense instance, string webServiceUrl, string eActivationKey, string location)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "SetFloatingLicenseLocation",
				("eActivationKey", eActivationKey),
				("location", location));
		}
		#endregion


		#region GetServerPropertyEx

		/// <summary>
		/// Sends a property name and category; value receives the reply field read by
		/// ParseStringResponse.
		/// </summary>
		public static string GetServerPropertyEx(this QlmLicense instance, string webServiceUrl, string eProperty, string category, ref string value)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, "GetServerPropertyEx",
				("eProperty", eProperty),
				("category", category));

			// value is ref in the signature but passed as out here, so it is overwritten whenever
			// the parser returns. The bool result is not used.
			QlmLicenseWebServiceExtensions.ParseStringResponse(response, StringTable.GetString2(735897), out value, out response);
			
			return response;
		}
		#endregion

		#region DownloadServerProperties

		/// <summary>
		/// The operation and filter parameter names come from StringTable.GetString2. dataSet is
		/// filled in the same way as in GetLicenseKeyInformationEx.
		/// </summary>
		public static string DownloadServerProperties(this QlmLicense instance, string webServiceUrl, string eFilter, ref string dataSet)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, StringTable.GetString2(735892),
				(StringTable.GetString2(735869), eFilter));

			ParseDataSetResponse(response, ref dataSet, out response);
			
			return response;		
		}
		#endregion

		#region GetSubscriptionExpiryDate

		/// <summary>
		/// Sends both the activation key and the computer key. subscriptionExpiryDate is passed by
		/// ref and changes only if ParseDateTimeResponse assigns it.
		/// </summary>
		public static string GetSubscriptionExpiryDate(this QlmLicense instance, string webServiceUrl, string eActivationKey, string eComputerKey, ref DateTime subscriptionExpiryDate)
		{
			string response = instance.CallWebService(webServiceUrl: webServiceUrl, "GetSubscriptionExpiryDate",
				("eActivationKey", eActivationKey),
				("eComputerKey", eComputerKey));

			QlmLicenseWebServiceExtensions.ParseDateTimeResponse(response, StringTable.GetString2(735803), ref subscriptionExpiryDate, out response);
			
			return response;
		}
		#endregion

		#region UploadServerProperties

		/// <summary>
		/// Sends a single XML string and returns the raw reply.
		/// </summary>
		public static string UploadServerProperties(this QlmLicense instance, string webServiceUrl, string ePropertiesXml)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UploadServerProperties",
				("ePropertiesXml", ePropertiesXml));
		}
		#endregion

		#region UploadServerPropertiesEx

		/// <summary>
		/// Sends the same single parameter name and value as UploadServerProperties; only the
		/// operation name differs.
		/// </summary>
		public static string UploadServerPropertiesEx(this QlmLicense instance, string webServiceUrl, string ePropertiesXml)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "UploadServerPropertiesEx",
				("ePropertiesXml", ePropertiesXml));
		}
		#endregion

		#region SetServerProperties

		/// <summary>
		/// Also sends one XML string under the same parameter name as the two upload calls.
		/// </summary>
		public static string SetServerProperties(this QlmLicense instance, string webServiceUrl, string ePropertiesXml)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "SetServerProperties",
				("ePropertiesXml", ePropertiesXml));
		}
		#endregion

		#region SetServerProperty

		/// <summary>
		/// Sends the property name, its category and its value, all as strings.
		/// </summary>
		public static string SetServerProperty(this QlmLicense instance, string webServiceUrl, string ePropertyName, string propertyCategory, string value)
		{
			return instance.CallWebService(webServiceUrl: webServiceUrl, "SetServerProperty",
				("ePropertyName", ePropertyName),
				("propertyCategory", propertyCategory),
				("value", value));
		}
		#endregion

		/// <summary>Cancels the maintenance plan of a license key on the server.</summary>
		public static string CancelMaintenancePlan(this QlmLicense instance, string webServiceUrl, string eActivationKey)
		{
			// Passes the URL positionally instead of as the named webServiceUrl argument the other
			// calls use; the call means the same.
			return instance.CallWebService(webServiceUrl, "CancelMaintenancePlan", ("eActivationKey", eActivationKey));
		}

		/// <summary>Enables or disables the generic use of the license found by a field value.</summary>
		public static string EnableGeneric(this QlmLicense instance, string webServiceUrl, string fieldName, string eFieldValue, bool enable)
		{
			// Both true and false for enable use this same operation name; only the enable pair
			// differs between them.
			return instance.CallWebService(webServiceUrl, "EnableGeneric", ("fieldName", fieldName), ("eFieldValue", eFieldValue), ("enable", enable));
		}
	}
}

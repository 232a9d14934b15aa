/*
 * Extension and helper methods on QlmLicense that each call one named web method with named
 * arguments and return the response string. Most go through CallWebService, while the internal
 * helpers build a case-insensitive parameter dictionary and wait synchronously on
 * ConversionHelpers.QlmWebRequestFunctionAsync. Several methods then parse the XML reply through
 * ParseResponseRoot, FindElementByPath, ParseStringCollectionResponse or ParseDataSetResponse to
 * fill a ref argument. When the expected element is missing or unreadable, that ref value keeps
 * whatever the caller passed in.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;

namespace QlmLicenseLib
{
	public static partial class QlmLicenseWebServiceExtensions
	{
		public static string ArchiveLicenses(this QlmLicense instance, string webServiceUrl, string eActivationKeys, bool revoked, bool expiredTrials, int expiredDays, DateTime from, DateTime to, bool simulate)
		{
			// Each tuple pairs a parameter name with its value, boxed as object; the bools, int
			// and DateTimes are passed as values and are not converted to strings here.
			return CallWebService(instance, webServiceUrl, "ArchiveLicenses", new ValueTuple<string, object>("eActivationKeys", eActivationKeys), new ValueTuple<string, object>("revoked", revoked), new ValueTuple<string, object>("expiredTrials", expiredTrials), new ValueTuple<string, object>("expiredDays", expiredDays), new ValueTuple<string, object>("from", from), new ValueTuple<string, object>("to", to), new ValueTuple<string, object>("simulate", simulate));
		}

		public static string UnarchiveLicenses(this QlmLicense instance, string webServiceUrl, string eActivationKeys)
		{
			return CallWebService(instance, webServiceUrl, "UnarchiveLicenses", new ValueTuple<string, object>("eActivationKeys", eActivationKeys));
		}

		public static string GetGenericEmailProviders(this QlmLicense instance, string webServiceUrl, ref string[] genericEmailProviders)
		{
			// An empty tuple array means the request carries no arguments.
			string text = CallWebService(instance, webServiceUrl, "GetGenericEmailProviders", Array.Empty<ValueTuple<string, object>>());
			StringCollection strings;
			// The parser's out text replaces the raw response, so the method returns whatever text
			// the parser hands back; on false the caller's array is left untouched.
			if (ParseStringCollectionResponse(text, "emailProviders", out strings, out text))
			{
				// A new array is allocated and filled, so the caller's previous array is replaced
				// rather than modified.
				genericEmailProviders = new string[strings.Count];
				strings.CopyTo(genericEmailProviders, 0);
			}
			return text;
		}

		public static string GetBannedEmailProviders(this QlmLicense instance, string webServiceUrl, ref string[] bannedEmailProviders)
		{
			string text = CallWebService(instance, webServiceUrl, "GetBannedEmailProviders", Array.Empty<ValueTuple<string, object>>());
			StringCollection strings;
			if (ParseStringCollectionResponse(text, "emailProviders", out strings, out text))
			{
				bannedEmailProviders = new string[strings.Count];
				strings.CopyTo(bannedEmailProviders, 0);
			}
			return text;
		}

		public static string GetNonInstalledOrdersCountEx(this QlmLicense instance, string webServiceUrl, string eFilter, ref int nonInstalledOrdersCount)
		{
			string text = CallWebService(instance, webServiceUrl, "GetNonInstalledOrdersCountEx", new ValueTuple<string, object>("eFilter", eFilter));
			// ParseResponseRoot can yield null, so each step is checked. A "context" element under
			// "nonInstalledOrders" whose text is "12" sets the count to 12, while a missing
			// element or non-numeric text leaves the count as passed in.
			XElement val = ParseResponseRoot(text);
			if (val != null)
			{
				XElement val2 = FindElementByPath(val, "nonInstalledOrders", "context");
				if (val2 != null)
				{
					int num;
					if (int.TryParse(val2.Value, out num))
					{
						nonInstalledOrdersCount = num;
					}
				}
			}
			return text;
		}

		public static string GetNonInstalledOrdersCount(this QlmLicense instance, string webServiceUrl, int licenseModel, DateTime minDate, DateTime maxDate, ref int nonInstalledOrdersCount)
		{
			// The reply is parsed exactly as in GetNonInstalledOrdersCountEx; only the query
			// arguments differ.
			string text = CallWebService(instance, webServiceUrl, "GetNonInstalledOrdersCount", new ValueTuple<string, object>("licenseModel", licenseModel), new ValueTuple<string, object>("minDate", minDate), new ValueTuple<string, object>("maxDate", maxDate));
			XElement val = ParseResponseRoot(text);
			if (val != null)
			{
				XElement val2 = FindElementByPath(val, "nonInstalledOrders", "context");
				if (val2 != null)
				{
					int num;
					if (int.TryParse(val2.Value, out num))
					{
						nonInstalledOrdersCount = num;
					}
				}
			}
			return text;
		}

		public static string CheckOutForOfflineUsage(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID, DateTime offlineExpiryDate)
		{
			return CallWebService(instance, webServiceUrl, "CheckOutForOfflineUsage", new ValueTuple<string, object>("eActivationKey", eActivationKey), new ValueTuple<string, object>("computerID", computerID), new ValueTuple<string, object>("offlineExpiryDate", offlineExpiryDate));
		}

		public static string LogIn(this QlmLicense instance, string webServiceUrl, string userName, string ePassword)
		{
			return CallWebService(instance, webServiceUrl, "LogIn", new ValueTuple<string, object>("userName", userName), new ValueTuple<string, object>("ePassword", ePassword));
		}

		public static string MobileAppLogin(this QlmLicense instance, string webServiceUrl, string userName, string ePassword, string deviceId, string deviceName, bool forceLogin, ref string sessionToken)
		{
			string text = CallWebService(instance, webServiceUrl, "MobileAppLogin", new ValueTuple<string, object>("userName", userName), new ValueTuple<string, object>("ePassword", ePassword), new ValueTuple<string, object>("deviceId", deviceId), new ValueTuple<string, object>("deviceName", deviceName), new ValueTuple<string, object>("forceLogin", forceLogin));
			XElement val = ParseResponseRoot(text);
			if (val != null)
			{
				// The token is read from the path mobileAppLogin, context, login, context. An
				// empty element sets the token to an empty string, while a missing element keeps
				// the caller's token.
				XElement val2 = FindElementByPath(val, "mobileAppLogin", "context", "login", "context");
				if (val2 != null)
				{
					sessionToken = val2.Value;
				}
			}
			return text;
		}

		public static string MobileAppVerifySessionEx(this QlmLicense instance, string webServiceUrl, string userName, string ePassword, string deviceId, string deviceName, ref string sessionToken)
		{
			string text = CallWebService(instance, webServiceUrl, "MobileAppVerifySessionEx", new ValueTuple<string, object>("userName", userName), new ValueTuple<string, object>("ePassword", ePassword), new ValueTuple<string, object>("deviceId", deviceId), new ValueTuple<string, object>("deviceName", deviceName));
			XElement val = ParseResponseRoot(text);
			if (val != null)
			{
				// Same pattern as MobileAppLogin, but the path runs through mobileAppVerifySession
				// and session.
				XElement val2 = FindElementByPath(val, "mobileAppVerifySession", "context", "session", "context");
				if (val2 != null)
				{
					sessionToken = val2.Value;
				}
			}
			return text;
		}

		public static string MobileAppLogout(this QlmLicense instance, string webServiceUrl, string eUserName, string deviceId, string sessionToken)
		{
			return CallWebService(instance, webServiceUrl, "MobileAppLogout", new ValueTuple<string, object>("eUserName", eUserName), new ValueTuple<string, object>("deviceId", deviceId), new ValueTuple<string, object>("sessionToken", sessionToken));
		}

		internal static string ExecuteSqlQuery(QlmLicense instance, string webServiceUrl, string eSql, ref string dataSet)
		{
			// The keys compare without regard to case, so two parameter names differing only in
			// case would collide, and Add throws on a duplicate.
			Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			pars.Add("eSql", eSql);
			// GetAwaiter().GetResult() blocks the calling thread until the request finishes and
			// rethrows its exception directly rather than wrapped in an AggregateException.
			TaskAwaiter<string> awaiter = ConversionHelpers.QlmWebRequestFunctionAsync(webServiceUrl, instance, "LicenseDatabaseMethod", pars, System.Threading.CancellationToken.None).GetAwaiter();
			string text = awaiter.GetResult();
			// A null or empty response is returned without parsing. Otherwise ParseDataSetResponse
			// may fill dataSet and also replaces text with its out value.
			if (!string.IsNullOrEmpty(text))
			{
				ParseDataSetResponse(text, ref dataSet, out text);
			}
			return text;
		}

		/// <summary>
		/// Maps the table name to a web method name; an unmatched table leaves methodName empty and the
		/// request is still sent with that name.
		/// </summary>
		internal static string ExecuteTableQuery(QlmLicense instance, string webServiceUrl, string table, ref string dataSet)
		{
			string text = string.Empty;
			string methodName = string.Empty;
			// Table names are matched with ==, which is ordinal and case-sensitive, so a name in
			// different casing falls through every branch; some names come from StringTable
			// lookups.
			if (table == "PendingKeys" || table == StringTable.GetString2(735205) || table == StringTable.GetString2(735148))
			{
				methodName = StringTable.GetString2(734378);
			}
			else if (table == "KioskHostGroups" || table == "CSSOrders")
			{
				methodName = StringTable.GetString2(734367);
			}
			else if (table == "KioskRemoteHosts" || table == "AdminWebFormTickets")
			{
				methodName = StringTable.GetString2(734338);
			}
			else if (table == "ManualWebFormTickets" || table == "PublishersDelayed")
			{
				methodName = StringTable.GetString2(734303);
			}
			else if (table == "MobileLogin")
			{
				methodName = StringTable.GetString2(734266);
			}
			else if (table == "LicenseEvents" || table == "HistoryWebFormTickets")
			{
				methodName = StringTable.GetString2(734254);
			}
			else if (table == "KioskRemoteActions" || table == "ImportedProducts")
			{
				methodName = StringTable.GetString2(734218);
			}
			else if (table == "CommandQueues" || table == StringTable.GetString2(734423))
			{
				methodName = StringTable.GetString2(734696);
			}
			// The dictionary stays empty, so the table name itself is never sent; only the method
			// name chosen above selects what the service returns.
			Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			TaskAwaiter<string> awaiter = ConversionHelpers.QlmWebRequestFunctionAsync(webServiceUrl, instance, methodName, pars, System.Threading.CancellationToken.None).GetAwaiter();
			text = awaiter.GetResult();
			if (!string.IsNullOrEmpty(text))
			{
				ParseDataSetResponse(text, ref dataSet, out text);
			}
			return text;
		}

		private static string ExtractResultText(string response)
		{
			// The method returns the text of the first webServicesError element anywhere in the
			// document, or "" when there is none.
			string result = string.Empty;
			try
			{
				if (string.IsNullOrEmpty(response))
				{
					return result;
				}
				XmlDocument xmlDocument = new XmlDocument();
				// Setting XmlResolver to null stops LoadXml from fetching external DTDs or
				// entities while parsing the response.
				xmlDocument.XmlResolver = null;
				xmlDocument.LoadXml(response);
				XmlNode xmlNode = xmlDocument.SelectSingleNode("//webServicesError");
				if (xmlNode != null)
				{
					result = xmlNode.InnerText;
					// When the error element has no text content, its inner markup is returned
					// instead, so nested child elements still produce a non-empty result.
					if (string.IsNullOrEmpty(result))
					{
						result = xmlNode.InnerXml;
					}
				}
			}
			catch
			{
			}
			return result;
		}

		internal static string CheckActivationKey(QlmLicense instance, string webServiceUrl, string eActivationKey)
		{
			Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			pars.Add("eActivationKey", eActivationKey);
			TaskAwaiter<string> awaiter = ConversionHelpers.QlmWebRequestFunctionAsync(webServiceUrl, instance, "QlmLicenseGetFieldValue", pars, System.Threading.CancellationToken.None).GetAwaiter();
			// The raw response is returned unparsed, and any error reporting is left to the
			// caller.
			string result = awaiter.GetResult();
			return result;
		}

		internal static string SetFieldValue(QlmLicense instance, string webServiceUrl, string fieldName, string eFieldValue, bool enable)
		{
			Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			pars.Add("fieldName", fieldName);
			pars.Add("eFieldValue", eFieldValue);
			// enable is boxed as a bool alongside the two string parameters, and how it is encoded
			// is left to the request function.
			pars.Add("enable", (object)enable);
			TaskAwaiter<string> awaiter = ConversionHelpers.QlmWebRequestFunctionAsync(webServiceUrl, instance, "MarkLicenseField", pars, System.Threading.CancellationToken.None).GetAwaiter();
			string result = awaiter.GetResult();
			return result;
		}
	}
}

/*
 * Turns XML text returned by a license web service into typed out-values, and wraps activation-key
 * creation calls as extension methods on QlmLicense. Each parser first gets a root element from
 * ParseResponseRoot and returns false only when that is null. Otherwise it fills its outputs from
 * elements found by FindElementByPath and leaves the preset defaults for anything absent or
 * unparsable. The creation methods parse nothing: each forwards its arguments as name/value pairs
 * to CallWebService under its own method name and returns that call's string.
 */
using System.Xml.Linq;
using System.Collections.Specialized;

namespace QlmLicenseLib;

/// <summary>
/// Extension methods for parsing QLM License Server responses.
/// </summary>
public static partial class QlmLicenseWebServiceExtensions
{
	/// <summary>
	/// Reads one Base64 element as bytes plus the Result text. A true return only means the root
	/// parsed, so callers must still check bytes for null.
	/// </summary>
	public static Boolean ParseBytesResponse_Old(String response, String elementName, out Byte[] bytes, out String result)
	{
		// Every out value gets its default before the early return, so a false return still leaves
		// bytes null and result empty.
		bytes  = null;
		result = String.Empty;
		var doc = ParseResponseRoot(response);
		if (doc == null) return false;
		// The name is tried as given and with its first letter upper-cased, for example
		// "compressedDataSet" also yields "CompressedDataSet"; two more candidates come from
		// StringTable. An empty elementName throws here, because elementName[0] does not exist.
		var elem = FindElementByPath(doc, new String[] { elementName, Char.ToUpper(elementName[0]) + elementName.Substring(1),
			StringTable.GetString2(783995), StringTable.GetString2(783981) });
		// A value that is not valid Base64 is swallowed by the empty catch, so bytes stays null
		// while the method still returns true.
		if (elem != null && !String.IsNullOrEmpty(elem.Value))
			try { bytes = Convert.FromBase64String(elem.Value); } catch { }
		// Result is read whether or not the bytes element was found, so a server message can
		// arrive without data.
		var res = FindElementByPath(doc, new String[] { "Result", "result" });
		if (res != null) result = res.Value;
		return true;
	}

	/// <summary>
	/// Gathers the text of each child element of the named element, plus the Result text.
	/// </summary>
	public static Boolean ParseStringCollectionResponse(String response, String elementName, out StringCollection collection, out String result)
	{
		// The collection is created before any exit, so callers get an empty collection rather
		// than null on failure or when the element is missing.
		collection = new StringCollection();
		result     = String.Empty;
		var doc    = ParseResponseRoot(response);
		if (doc == null) return false;
		var parent = FindElementByPath(doc, new String[] { elementName, Char.ToUpper(elementName[0]) + elementName.Substring(1) });
		// Elements("string") takes only direct children named exactly "string", in document order.
		// Duplicates are kept, and deeper or differently named children are ignored.
		if (parent != null)
			foreach (var item in parent.Elements("string"))
				collection.Add(item.Value);
		var res = FindElementByPath(doc, new String[] { "Result", "result" });
		if (res != null) result = res.Value;
		return true;
	}

	/// <summary>
	/// DateTime.MinValue marks a date that was missing or could not be parsed, since either case
	/// leaves the default in place.
	/// </summary>
	public static Boolean ParseServerInfoResponse(String response, out String dbVersion,
		out DateTime dateLastProductUpdate, out DateTime dateLastAffiliatesUpdate)
	{
		dbVersion              = String.Empty;
		dateLastProductUpdate  = DateTime.MinValue;
		dateLastAffiliatesUpdate = DateTime.MinValue;
		var doc = ParseResponseRoot(response);
		if (doc == null) return false;
		var dbv      = FindElementByPath(doc, new String[] { "DBVersion", "dbVersion" });
		if (dbv != null) dbVersion = dbv.Value;
		var lastUpd  = FindElementByPath(doc, new String[] { "DateLastProductUpdate", "dateLastProductUpdate" });
		// DateTime.TryParse uses the current culture, so the same date text can parse differently,
		// or fail, on machines with other regional settings.
		if (lastUpd != null && DateTime.TryParse(lastUpd.Value, out var d1)) dateLastProductUpdate = d1;
		var lastAff  = FindElementByPath(doc, new String[] { "DateLastAffiliatesUpdate", "dateLastAffiliatesUpdate" });
		if (lastAff != null && DateTime.TryParse(lastAff.Value, out var d2)) dateLastAffiliatesUpdate = d2;
		return true;
	}

	/// <summary>
	/// Same as ParseServerInfoResponse but also reads ProductVersion; the shared fields use
	/// identical names and defaults.
	/// </summary>
	public static Boolean ParseServerInfoExResponse(String response, out String dbVersion, out String productVersion,
		out DateTime dateLastProductUpdate, out DateTime dateLastAffiliatesUpdate)
	{
		dbVersion              = String.Empty;
		productVersion         = String.Empty;
		dateLastProductUpdate  = DateTime.MinValue;
		dateLastAffiliatesUpdate = DateTime.MinValue;
		var doc = ParseResponseRoot(response);
		if (doc == null) return false;
		var dbv      = FindElementByPath(doc, new String[] { "DBVersion", "dbVersion" });
		if (dbv   != null) dbVersion      = dbv.Value;
		var prodv    = FindElementByPath(doc, new String[] { "ProductVersion", "productVersion" });
		if (prodv != null) productVersion = prodv.Value;
		var lastUpd  = FindElementByPath(doc, new String[] { "DateLastProductUpdate", "dateLastProductUpdate" });
		if (lastUpd  != null && DateTime.TryParse(lastUpd.Value, out var d1)) dateLastProductUpdate  = d1;
		var lastAff  = FindElementByPath(doc, new String[] { "DateLastAffiliatesUpdate", "dateLastAffiliatesUpdate" });
		if (lastAff  != null && DateTime.TryParse(lastAff.Value, out var d2)) dateLastAffiliatesUpdate = d2;
		return true;
	}

	/// <summary>
	/// Reads the product ID, the two version numbers and the Result text as numbers where possible.
	/// </summary>
	public static Boolean ParseProductInfoResponse(String response, out Int32 productID,
		out Int32 majorVersion, out Int32 minorVersion, out String result)
	{
		productID    = 0;
		majorVersion = 0;
		minorVersion = 0;
		result       = String.Empty;
		var doc      = ParseResponseRoot(response);
		if (doc == null) return false;
		var pid  = FindElementByPath(doc, new String[] { "ProductID", "productID" });
		// A missing or non-numeric value leaves 0, so a 0 output cannot tell a real zero apart
		// from an absent element.
		if (pid  != null && Int32.TryParse(pid.Value, out var p)) productID    = p;
		// The version lookups take a third candidate name from StringTable alongside the two
		// spellings.
		var maj  = FindElementByPath(doc, new String[] { "MajorVersion", "majorVersion", StringTable.GetString2(783822) });
		if (maj  != null && Int32.TryParse(maj.Value, out var m)) majorVersion = m;
		var min  = FindElementByPath(doc, new String[] { "MinorVersion", "minorVersion", StringTable.GetString2(783779) });
		if (min  != null && Int32.TryParse(min.Value, out var n)) minorVersion = n;
		var res  = FindElementByPath(doc, new String[] { "Result", "result" });
		if (res  != null) result = res.Value;
		return true;
	}

	/// <summary>
	/// Builds a QlmOrganizationInfo from the OrganizationInfo element. orgInfo stays null when that
	/// element is absent, even though the method returns true.
	/// </summary>
	public static Boolean ParseOrganizationResponse(String response, out IQlmOrganizationInfo orgInfo, out String result)
	{
		orgInfo = null;
		result  = String.Empty;
		var doc = ParseResponseRoot(response);
		if (doc == null) return false;
		var orgElem = FindElementByPath(doc, new String[] { "OrganizationInfo", "organizationInfo" });
		if (orgElem != null)
		{
			var info = new QlmOrganizationInfo();
			// Field lookups start from orgElem rather than doc, so they are taken from within the
			// organization element.
			var id1  = FindElementByPath(orgElem, new String[] { "OrganizationID", "organizationID" });
			// Numeric IDs that fail Int32.TryParse are left at whatever QlmOrganizationInfo starts
			// with.
			if (id1 != null && Int32.TryParse(id1.Value, out var oid)) info.OrganizationID = oid;
			var nm1  = FindElementByPath(orgElem, new String[] { "OrganizationName", "organizationName" });
			if (nm1 != null) info.OrganizationName = nm1.Value;
			var d1   = FindElementByPath(orgElem, new String[] { "Domains", "domains" });
			if (d1 != null) info.Domains = d1.Value;
			var pc   = FindElementByPath(orgElem, new String[] { "PrimaryContactID", "primaryContactID" });
			if (pc != null && Int32.TryParse(pc.Value, out var pcid)) info.PrimaryContactID = pcid;
			var sc   = FindElementByPath(orgElem, new String[] { "SecondaryContactID", "secondaryContactID" });
			if (sc != null && Int32.TryParse(sc.Value, out var scid)) info.SecondaryContactID = scid;
			var on   = FindElementByPath(orgElem, new String[] { "OrganizationNotes", "organizationNotes" });
			if (on != null) info.OrganizationNotes = on.Value;
			var ug   = FindElementByPath(orgElem, new String[] { "UserGroupID", "userGroupID" });
			// UserGroupID is copied as raw text, unlike the three numeric IDs.
			if (ug != null) info.UserGroupID = ug.Value;
			orgInfo = info;
		}
		// The lower-case spelling is listed first here, the reverse of the other parsers.
		var res = FindElementByPath(doc, new String[] { "result", "Result" });
		if (res != null) result = res.Value;
		return true;
	}

	/// <summary>
	/// Delegates to ParseBytesResponse, not ParseBytesResponse_Old, with the element name fixed as
	/// "CompressedDataSet".
	/// </summary>
	public static Boolean ParseCompressedDataSetResponse(String response, out Byte[] compressedDataSet, out String result)
	{
		return ParseBytesResponse(response, "CompressedDataSet", out compressedDataSet, out result);
	}

	// ---- License creation wrappers (extension methods on QlmLicense) ----

	public static String CreateActivationKey(this QlmLicense instance, String webServiceUrl, String eEmail, Int32 productId,
		Int32 majorVersion, Int32 minorVersion, Int32[] features, Int32 numSeats, Boolean useMultipleActivationsKey,
		String qlmVersion, String vendor, String userData1, String affiliateID)
	{
		// nameof makes the remote operation name equal this method's name, so renaming the method
		// changes which operation is called. The string keys are the parameter names sent and must
		// stay as written. A null features array is replaced with an empty one so the parameter is
		// still sent.
		return instance.CallWebService(webServiceUrl, nameof(CreateActivationKey),
			("eEmail", eEmail), ("productId", productId),
			("majorVersion", majorVersion), ("minorVersion", minorVersion),
			("features", features ?? new Int32[0]), ("numSeats", numSeats),
			("useMultipleActivationsKey", useMultipleActivationsKey),
			("qlmVersion", qlmVersion), ("vendor", vendor),
			("userData1", userData1), ("affiliateID", affiliateID));
	}

	/// <summary>
	/// Same call as CreateActivationKey plus expiryDate and expiryDuration, sent as passed without
	/// any check here.
	/// </summary>
	public static String CreateActivationKeyWithExpiryDate(this QlmLicense instance, String webServiceUrl, String eEmail, Int32 productId,
		Int32 majorVersion, Int32 minorVersion, Int32[] features, Int32 numSeats, Boolean useMultipleActivationsKey,
		String qlmVersion, String vendor, String userData1, String affiliateID, DateTime expiryDate, Int32 expiryDuration)
	{
		return instance.CallWebService(webServiceUrl, nameof(CreateActivationKeyWithExpiryDate),
			("eEmail", eEmail), ("productId", productId),
			("majorVersion", majorVersion), ("minorVersion", minorVersion),
			("features", features ?? new Int32[0]), ("numSeats", numSeats),
			("useMultipleActivationsKey", useMultipleActivationsKey),
			("qlmVersion", qlmVersion), ("vendor", vendor),
			("userData1", userData1), ("affiliateID", affiliateID),
			("expiryDate", expiryDate), ("expiryDuration", expiryDuration));
	}

	/// <summary>
	/// Features arrive as one string and are sent under the key "featuresString" instead of
	/// "features". They are forwarded without a null substitute.
	/// </summary>
	public static String CreateActivationKeyWithExpiryDateEx2(this QlmLicense instance, String webServiceUrl, String eEmail, Int32 productId,
		Int32 majorVersion, Int32 minorVersion, String features, Int32 numSeats, Boolean useMultipleActivationsKey,
		String qlmVersion, String vendor, String userData1, String affiliateID, DateTime expiryDate, Int32 expiryDuration)
	{
		return instance.CallWebService(webServiceUrl, nameof(CreateActivationKeyWithExpiryDateEx2),
			("eEmail", eEmail), ("productId", productId),
			("majorVersion", majorVersion), ("minorVersion", minorVersion),
			("featuresString", features),
			("numSeats", numSeats), ("useMultipleActivationsKey", useMultipleActivationsKey),
			("qlmVersion", qlmVersion), ("vendor", vendor),
			("userData1", userData1), ("affiliateID", affiliateID),
			("expiryDate", expiryDate), ("expiryDuration", expiryDuration));
	}

	/// <summary>
	/// Extends Ex2 with numKeysToCreate, numFloatingSeats, maintenance and generic. All are passed
	/// through unchanged in the order listed.
	/// </summary>
	public static String CreateActivationKeyWithExpiryDateEx3(this QlmLicense instance, String webServiceUrl, String eEmail, Int32 productId,
		Int32 majorVersion, Int32 minorVersion, String features, Int32 numKeysToCreate, Int32 numSeats, Int32 numFloatingSeats,
		Boolean useMultipleActivationsKey, String qlmVersion, String vendor, String userData1, String affiliateID,
		DateTime expiryDate, Int32 expiryDuration, Boolean maintenance, Boolean generic)
	{
		return instance.CallWebService(webServiceUrl, nameof(CreateActivationKeyWithExpiryDateEx3),
			("eEmail", eEmail), ("productId", productId),
			("majorVersion", majorVersion), ("minorVersion", minorVersion),
			("featuresString", features), ("numKeysToCreate", numKeysToCreate),
			("numSeats", numSeats), ("numFloatingSeats", numFloatingSeats),
			("useMultipleActivationsKey", useMultipleActivationsKey),
			("qlmVersion", qlmVersion), ("vendor", vendor),
			("userData1", userData1), ("affiliateID", affiliateID),
			("expiryDate", expiryDate), ("expiryDuration", expiryDuration),
			("maintenance", maintenance), ("generic", generic));
	}

	/// <summary>
	/// Identical to Ex3 apart from the extra licenseModel integer appended last.
	/// </summary>
	public static String CreateActivationKeyWithExpiryDateEx4(this QlmLicense instance, String webServiceUrl, String eEmail, Int32 productId,
		Int32 majorVersion, Int32 minorVersion, String features, Int32 numKeysToCreate, Int32 numSeats, Int32 numFloatingSeats,
		Boolean useMultipleActivationsKey, String qlmVersion, String vendor, String userData1, String affiliateID,
		DateTime expiryDate, Int32 expiryDuration, Boolean maintenance, Boolean generic, Int32 licenseModel)
	{
		return instance.CallWebService(webServiceUrl, nameof(CreateActivationKeyWithExpiryDateEx4),
			("eEmail", eEmail), ("productId", productId),
			("majorVersion", majorVersion), ("minorVersion", minorVersion),
			("featuresString", features), ("numKeysToCreate", numKeysToCreate),
			("numSeats", numSeats), ("numFloatingSeats", numFloatingSeats),
			("useMultipleActivationsKey", useMultipleActivationsKey),
			("qlmVersion", qlmVersion), ("vendor", vendor),
			("userData1", userData1), ("affiliateID", affiliateID),
			("expiryDate", expiryDate), ("expiryDuration", expiryDuration),
			("maintenance", maintenance), ("generic", generic),
			("licenseModel", licenseModel));
	}

	/// <summary>
	/// The whole QlmArguments object goes as a single "args" value, so how it is encoded is left
	/// entirely to CallWebService.
	/// </summary>
	public static String CreateActivationKeyFromArgs(this QlmLicense instance, String webServiceUrl, String eEmail, QlmArguments args)
	{
		return instance.CallWebService(webServiceUrl, nameof(CreateActivationKeyFromArgs),
			("eEmail", eEmail), ("args", args));
	}
}

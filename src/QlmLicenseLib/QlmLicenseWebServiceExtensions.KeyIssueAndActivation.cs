/*
 * Wraps a series of server routes, each a literal string beginning with /api/, as extension
 * methods on QlmLicense. Every method does the same thing: it packs its arguments into an ordered
 * array of (name, object) tuples and passes that array to CallWebService, along with the receiver,
 * the supplied URL and its own route string. It then returns that call's string result unchanged.
 * None of the methods keeps state of its own, and nothing here requires calls in any order. The
 * only local transformation turns a null integer features array into an empty one. Pair keys match
 * the parameter names, with two exceptions: GetLicenseFileHttp and ValidateLicenseKeyEx2.
 */
using System;
using QlmLicenseLib;

namespace QlmLicenseLib;

/// <summary>
/// Extension methods for <see cref="QlmLicense"/> that work with the built-in QLM WebServices API.
/// </summary>
public static partial class QlmLicenseWebServiceExtensions
{
    /// <summary>
    /// Sends twenty pairs to /api/issue-activation-key3, in the declared parameter order. No value
    /// is checked here, so a zero or negative numKeysToIssue or numSeats reaches CallWebService
    /// exactly as given.
    /// </summary>
    public static string IssueActivationKeyEx3(
        this QlmLicense instance,
        String webServiceUrl,
        String eEmail,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion,
        Int32 numKeysToIssue,
        Int32 numSeats,
        Int32 numFloatingSeats,
        Boolean maintenance,
        Boolean generic,
        Boolean multipleActivationsKey,
        String qlmVersion,
        Int32[] features,
        String userData1,
        String affiliateID,
        DateTime expiryDate,
        Int32 expiryDuration,
        String orderID,
        Int32 orderStatus,
        String comment,
        Int32 licenseModel)
    {
        // Because of the null-coalescing on features, a caller passing null sends an empty int
        // array, so this pair never carries null. Other reference arguments such as comment or
        // orderID are sent even when null. Int32, Boolean and DateTime arguments are boxed into
        // object by the tuple array.
        return CallWebService(instance, webServiceUrl, "/api/issue-activation-key3", new (string, object)[] {
            ("eEmail", eEmail),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("numKeysToIssue", numKeysToIssue),
            ("numSeats", numSeats),
            ("numFloatingSeats", numFloatingSeats),
            ("maintenance", maintenance),
            ("generic", generic),
            ("multipleActivationsKey", multipleActivationsKey),
            ("qlmVersion", qlmVersion),
            ("features", features ?? new int[0]),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("expiryDate", expiryDate),
            ("expiryDuration", expiryDuration),
            ("orderID", orderID),
            ("orderStatus", orderStatus),
            ("comment", comment),
            ("licenseModel", licenseModel) });
    }

    /// <summary>
    /// Uses the same twenty keys as IssueActivationKeyEx3 in the same order, with productProperties
    /// appended as the twenty-first. The two methods share no code, so a change to one key list has
    /// to be copied to the other by hand.
    /// </summary>
    public static string IssueActivationKeyEx4(
        this QlmLicense instance,
        String webServiceUrl,
        String eEmail,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion,
        Int32 numKeysToIssue,
        Int32 numSeats,
        Int32 numFloatingSeats,
        Boolean maintenance,
        Boolean generic,
        Boolean multipleActivationsKey,
        String qlmVersion,
        Int32[] features,
        String userData1,
        String affiliateID,
        DateTime expiryDate,
        Int32 expiryDuration,
        String orderID,
        Int32 orderStatus,
        String comment,
        Int32 licenseModel,
        String productProperties)
    {
        // productProperties is the only new pair and is passed through as-is, null included.
        // features gets the same empty-array substitution as in IssueActivationKeyEx3.
        return CallWebService(instance, webServiceUrl, "/api/issue-activation-key4", new (string, object)[] {
            ("eEmail", eEmail),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("numKeysToIssue", numKeysToIssue),
            ("numSeats", numSeats),
            ("numFloatingSeats", numFloatingSeats),
            ("maintenance", maintenance),
            ("generic", generic),
            ("multipleActivationsKey", multipleActivationsKey),
            ("qlmVersion", qlmVersion),
            ("features", features ?? new int[0]),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("expiryDate", expiryDate),
            ("expiryDuration", expiryDuration),
            ("orderID", orderID),
            ("orderStatus", orderStatus),
            ("comment", comment),
            ("licenseModel", licenseModel),
            ("productProperties", productProperties) });
    }

    /// <summary>
    /// Differs from IssueActivationKeyEx4 only in the eighth value, besides the route. The Boolean
    /// maintenance flag is replaced by a DateTime, sent under the key maintenancePlanExpiryDate in
    /// the same position.
    /// </summary>
    public static string IssueActivationKeyEx5(
        this QlmLicense instance,
        String webServiceUrl,
        String eEmail,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion,
        Int32 numKeysToIssue,
        Int32 numSeats,
        Int32 numFloatingSeats,
        DateTime maintenancePlanExpiryDate,
        Boolean generic,
        Boolean multipleActivationsKey,
        String qlmVersion,
        Int32[] features,
        String userData1,
        String affiliateID,
        DateTime expiryDate,
        Int32 expiryDuration,
        String orderID,
        Int32 orderStatus,
        String comment,
        Int32 licenseModel,
        String productProperties)
    {
        // maintenancePlanExpiryDate and expiryDate are both DateTime value types, so neither can
        // be null. A caller must supply some date even when none applies, and this method neither
        // converts nor checks it.
        return CallWebService(instance, webServiceUrl, "/api/issue-activation-key5", new (string, object)[] {
            ("eEmail", eEmail),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("numKeysToIssue", numKeysToIssue),
            ("numSeats", numSeats),
            ("numFloatingSeats", numFloatingSeats),
            ("maintenancePlanExpiryDate", maintenancePlanExpiryDate),
            ("generic", generic),
            ("multipleActivationsKey", multipleActivationsKey),
            ("qlmVersion", qlmVersion),
            ("features", features ?? new int[0]),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("expiryDate", expiryDate),
            ("expiryDuration", expiryDuration),
            ("orderID", orderID),
            ("orderStatus", orderStatus),
            ("comment", comment),
            ("licenseModel", licenseModel),
            ("productProperties", productProperties) });
    }

    /// <summary>
    /// Sends fifteen pairs to /api/create-order. Unlike the issue methods, it places features
    /// fifth, right after minorVersion, and uses the key useMultipleActivationsKey. It adds vendor
    /// and omits numKeysToIssue, floating seats, comment and licenseModel.
    /// </summary>
    public static string CreateOrder(
        this QlmLicense instance,
        String webServiceUrl,
        String eEmail,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion,
        Int32[] features,
        Int32 numSeats,
        Boolean useMultipleActivationsKey,
        String qlmVersion,
        String vendor,
        String userData1,
        String affiliateID,
        DateTime expiryDate,
        Int32 expiryDuration,
        String orderID,
        Int32 orderStatus)
    {
        // Keys are written as string literals, so renaming a parameter does not change what is
        // sent. As in the issue methods, a null features array becomes an empty one.
        return CallWebService(instance, webServiceUrl, "/api/create-order", new (string, object)[] {
            ("eEmail", eEmail),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("features", features ?? new int[0]),
            ("numSeats", numSeats),
            ("useMultipleActivationsKey", useMultipleActivationsKey),
            ("qlmVersion", qlmVersion),
            ("vendor", vendor),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("expiryDate", expiryDate),
            ("expiryDuration", expiryDuration),
            ("orderID", orderID),
            ("orderStatus", orderStatus) });
    }

    /// <summary>
    /// Accepts qlmArguments as a plain object and forwards it untouched alongside eEmail. Nothing
    /// here checks its type or whether it is null, so any handling of its contents happens inside
    /// CallWebService.
    /// </summary>
    public static string _CreateActivationKeyFromArgs(
        this QlmLicense instance,
        string webServiceUrl,
        String eEmail,
        object qlmArguments)
    {
        // Like AuthenticateUser, this builds a request of only two pairs.
        return CallWebService(instance, webServiceUrl, "/api/create-activation-key-from-args", new (string, object)[] {
            ("eEmail", eEmail),
            ("qlmArguments", qlmArguments) });
    }

    /// <summary>
    /// Here features is a String rather than an int array, so it gets no null substitution and is
    /// sent exactly as passed. The nine pairs follow the parameter order.
    /// </summary>
    public static string CreateComputerBoundTrialKey(
        this QlmLicense instance,
        String webServiceUrl,
        String eComputerId,
        String computerName,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion,
        String email,
        String features,
        String affiliateID,
        String userData1)
    {
        // Keys equal the parameter names one for one. For example, productId 5, majorVersion 2 and
        // minorVersion 0 yield the pairs (productId, 5), (majorVersion, 2) and (minorVersion, 0).
        return CallWebService(instance, webServiceUrl, "/api/create-computer-bound-trial-key", new (string, object)[] {
            ("eComputerId", eComputerId),
            ("computerName", computerName),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("email", email),
            ("features", features),
            ("affiliateID", affiliateID),
            ("userData1", userData1) });
    }

    /// <summary>
    /// Identical to CreateComputerBoundTrialKey except for the route and a trailing qlmVersion. The
    /// shared nine keys live in two separate arrays and must be kept in step by hand.
    /// </summary>
    public static string CreateComputerBoundTrialKeyEx(
        this QlmLicense instance,
        String webServiceUrl,
        String eComputerId,
        String computerName,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion,
        String email,
        String features,
        String affiliateID,
        String userData1,
        String qlmVersion)
    {
        // qlmVersion follows userData1 as the tenth pair, and every earlier pair matches
        // CreateComputerBoundTrialKey exactly.
        return CallWebService(instance, webServiceUrl, "/api/create-computer-bound-trial-key-ex", new (string, object)[] {
            ("eComputerId", eComputerId),
            ("computerName", computerName),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("email", email),
            ("features", features),
            ("affiliateID", affiliateID),
            ("userData1", userData1),
            ("qlmVersion", qlmVersion) });
    }

    /// <summary>
    /// Sends both eProductName and the numeric productId with the version. Nothing here chooses
    /// between the two identifiers or rejects a mismatch between them.
    /// </summary>
    public static string GetProductFeatures(
        this QlmLicense instance,
        String webServiceUrl,
        String eProductName,
        Int32 productId,
        Int32 majorVersion,
        Int32 minorVersion)
    {
        // The result is returned as an unparsed string, so callers must interpret whatever feature
        // data it carries.
        return CallWebService(instance, webServiceUrl, "/api/get-product-features", new (string, object)[] {
            ("eProductName", eProductName),
            ("productId", productId),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion) });
    }

    /// <summary>
    /// Forwards thirteen values to /api/validate-license. The oaep and sign Booleans are only sent
    /// as pairs and have no local effect, and the returned string is not interpreted here.
    /// </summary>
    public static String ValidateLicenseHttp(
        this QlmLicense instance,
        String webServiceUrl,
        String activationKey,
        String computerKey,
        String computerID,
        String computerName,
        String qlmVersion,
        String userData1,
        String affiliateID,
        String email,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        Boolean oaep,
        Boolean sign)
    {
        // This pair list is identical, key for key and in order, to the one in
        // ValidateLicenseKeyEx. The two methods differ only in route.
        return CallWebService(instance, webServiceUrl, "/api/validate-license", new (string, object)[] {
            ("activationKey", activationKey),
            ("computerKey", computerKey),
            ("computerID", computerID),
            ("computerName", computerName),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("email", email),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("oaep", oaep),
            ("sign", sign) });
    }

    /// <summary>
    /// A shorter request than ValidateLicenseHttp, with eight pairs and no computerName,
    /// qlmVersion, userData1, affiliateID or email.
    /// </summary>
    public static string GetLicenseFileHttp(
        this QlmLicense instance,
        String webServiceUrl,
        String activationKey,
        String computerKey,
        String computerID,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        Boolean oaep,
        Boolean sign)
    {
        // The parameter productID goes out under the key productId, with a lowercase d, whereas
        // ValidateLicenseHttp and the reactivate methods send productID. The literal key, not the
        // parameter name, decides what is sent, so editing the literal changes the request.
        return CallWebService(instance, webServiceUrl, "/api/get-license-file", new (string, object)[] {
            ("activationKey", activationKey),
            ("computerKey", computerKey),
            ("computerID", computerID),
            ("productId", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("oaep", oaep),
            ("sign", sign) });
    }

    /// <summary>
    /// The smallest of three reactivation requests. ReactivateLicenseEx inserts computerName right
    /// after pcid and appends clientVersion, and ReactivateLicenseEx2 further appends qlmVersion.
    /// </summary>
    public static string ReactivateLicense(
        this QlmLicense instance,
        String webServiceUrl,
        String eActivationKey,
        String pcid,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion)
    {
        // Five pairs, with no local check that the version numbers are non-negative or that pcid
        // is present.
        return CallWebService(instance, webServiceUrl, "/api/reactivate-license", new (string, object)[] {
            ("eActivationKey", eActivationKey),
            ("pcid", pcid),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion) });
    }

    /// <summary>
    /// Extends ReactivateLicense to seven pairs: computerName is placed second after eActivationKey
    /// and pcid, ahead of the product numbers, and clientVersion comes last.
    /// </summary>
    public static string ReactivateLicenseEx(
        this QlmLicense instance,
        String webServiceUrl,
        String eActivationKey,
        String pcid,
        String computerName,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        String clientVersion)
    {
        // clientVersion is a free-form string passed unchanged, and a null value is forwarded as
        // null.
        return CallWebService(instance, webServiceUrl, "/api/reactivate-license-ex", new (string, object)[] {
            ("eActivationKey", eActivationKey),
            ("pcid", pcid),
            ("computerName", computerName),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("clientVersion", clientVersion) });
    }

    /// <summary>
    /// Matches ReactivateLicenseEx with qlmVersion appended as the eighth pair. clientVersion and
    /// qlmVersion are separate strings and both are sent.
    /// </summary>
    public static string ReactivateLicenseEx2(
        this QlmLicense instance,
        String webServiceUrl,
        String eActivationKey,
        String pcid,
        String computerName,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        String clientVersion,
        String qlmVersion)
    {
        return CallWebService(instance, webServiceUrl, "/api/reactivate-license-ex2", new (string, object)[] {
            ("eActivationKey", eActivationKey),
            ("pcid", pcid),
            ("computerName", computerName),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("clientVersion", clientVersion),
            ("qlmVersion", qlmVersion) });
    }

    /// <summary>
    /// Takes the same thirteen parameters in the same order as ValidateLicenseHttp. In this code
    /// only the route /api/validate-license-ex sets them apart.
    /// </summary>
    public static String ValidateLicenseKeyEx(
        this QlmLicense instance,
        String webServiceUrl,
        String activationKey,
        String computerKey,
        String computerID,
        String computerName,
        String qlmVersion,
        String userData1,
        String affiliateID,
        String email,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        Boolean oaep,
        Boolean sign)
    {
        return CallWebService(instance, webServiceUrl, "/api/validate-license-ex", new (string, object)[] {
            ("activationKey", activationKey),
            ("computerKey", computerKey),
            ("computerID", computerID),
            ("computerName", computerName),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("email", email),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("oaep", oaep),
            ("sign", sign) });
    }

    /// <summary>
    /// Adds aLogUserData1 right after userData1 to the ValidateLicenseKeyEx parameter set, giving
    /// fourteen pairs.
    /// </summary>
    public static String ValidateLicenseKeyEx2(
        this QlmLicense instance,
        String webServiceUrl,
        String activationKey,
        String computerKey,
        String computerID,
        String computerName,
        String qlmVersion,
        String userData1,
        String aLogUserData1,
        String affiliateID,
        String email,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        Boolean oaep,
        Boolean sign)
    {
        // aLogUserData1 is sent under the key aLog_UserData1, with an underscore the parameter
        // name lacks. It sits between userData1 and affiliateID.
        return CallWebService(instance, webServiceUrl, "/api/validate-license-ex2", new (string, object)[] {
            ("activationKey", activationKey),
            ("computerKey", computerKey),
            ("computerID", computerID),
            ("computerName", computerName),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("aLog_UserData1", aLogUserData1),
            ("affiliateID", affiliateID),
            ("email", email),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("oaep", oaep),
            ("sign", sign) });
    }

    /// <summary>
    /// Sends fifteen pairs, including the Boolean flags privacyConsent and
    /// incrementActivationCount. Here email is the second pair, right after eActivationKey, whereas
    /// ActivateKeyByAuthorizationCodeEx2 sends it near the end.
    /// </summary>
    public static string ActivateKeyForUserEx5(
        this QlmLicense instance,
        String webServiceUrl,
        String eActivationKey,
        String email,
        String pcid,
        String computerName,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        String qlmVersion,
        String userData1,
        String affiliateID,
        Int32 computerType,
        Boolean privacyConsent,
        String clientVersion,
        Boolean incrementActivationCount,
        String enforceProductProperties)
    {
        // enforceProductProperties is declared as a String, not a Boolean, and is forwarded as
        // text. computerType is an Int32 with no range check here.
        return CallWebService(instance, webServiceUrl, "/api/activate-key-for-user5", new (string, object)[] {
            ("eActivationKey", eActivationKey),
            ("email", email),
            ("pcid", pcid),
            ("computerName", computerName),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("computerType", computerType),
            ("privacyConsent", privacyConsent),
            ("clientVersion", clientVersion),
            ("incrementActivationCount", incrementActivationCount),
            ("enforceProductProperties", enforceProductProperties) });
    }

    /// <summary>
    /// Picks the key through an eFieldName and fieldValue pair instead of an activation key. Both
    /// are plain strings passed straight through, so an unrecognised field name is not caught
    /// locally.
    /// </summary>
    public static string ActivateKeyByField(
        this QlmLicense instance,
        String webServiceUrl,
        String eFieldName,
        String fieldValue,
        String email,
        String pcid,
        String computerName,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        String qlmVersion,
        String userData1,
        String affiliateID,
        Int32 computerType)
    {
        // Twelve pairs, without the clientVersion, privacyConsent and incrementActivationCount
        // values that ActivateKeyForUserEx5 sends.
        return CallWebService(instance, webServiceUrl, "/api/activate-key-by-field", new (string, object)[] {
            ("eFieldName", eFieldName),
            ("fieldValue", fieldValue),
            ("email", email),
            ("pcid", pcid),
            ("computerName", computerName),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("computerType", computerType) });
    }

    /// <summary>
    /// The parameter list puts mobile second, but the array below moves it to the end.
    /// </summary>
    public static string RequestAuthorizationCodeForActivation(
        this QlmLicense instance,
        String webServiceUrl,
        String eEmail,
        String mobile,
        String pcid,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion)
    {
        // mobile is the last pair here, while RequestAuthorizationCodeForActivationEx sends it
        // second. Callers are unaffected because arguments bind by parameter name and position,
        // not by pair order.
        return CallWebService(instance, webServiceUrl, "/api/request-authorization-code-for-activation", new (string, object)[] {
            ("eEmail", eEmail),
            ("pcid", pcid),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("mobile", mobile) });
    }

    /// <summary>
    /// Adds an Int32 authProvider and an accessToken string to the base request. Both are forwarded
    /// without checks, so a null accessToken is sent as null.
    /// </summary>
    public static string RequestAuthorizationCodeForActivationEx(
        this QlmLicense instance,
        String webServiceUrl,
        String eEmail,
        String mobile,
        String pcid,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        Int32 authProvider,
        String accessToken)
    {
        return CallWebService(instance, webServiceUrl, "/api/request-authorization-code-for-activation-ex", new (string, object)[] {
            ("eEmail", eEmail),
            ("mobile", mobile),
            ("pcid", pcid),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("authProvider", authProvider),
            ("accessToken", accessToken) });
    }

    /// <summary>
    /// Sends thirteen pairs, beginning with eAuthCode and ending with email, appVersion and
    /// incrementActivationCount. Version information goes in both qlmVersion and appVersion, as two
    /// separate strings.
    /// </summary>
    public static string ActivateKeyByAuthorizationCodeEx2(
        this QlmLicense instance,
        String webServiceUrl,
        String eAuthCode,
        String pcid,
        String computerName,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        String qlmVersion,
        String userData1,
        String affiliateID,
        Int32 computerType,
        String email,
        String appVersion,
        Boolean incrementActivationCount)
    {
        // email comes after computerType here, unlike ActivateKeyForUserEx5, where it directly
        // follows the key.
        return CallWebService(instance, webServiceUrl, "/api/activate-key-by-authorization-code-ex2", new (string, object)[] {
            ("eAuthCode", eAuthCode),
            ("pcid", pcid),
            ("computerName", computerName),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("computerType", computerType),
            ("email", email),
            ("appVersion", appVersion),
            ("incrementActivationCount", incrementActivationCount) });
    }

    /// <summary>
    /// Shares every pair from pcid through appVersion and incrementActivationCount with
    /// ActivateKeyByAuthorizationCodeEx2. It leads with username and ePwd instead of eAuthCode and
    /// sends no email pair.
    /// </summary>
    public static string ActivateKeyByBasicAuthentication(
        this QlmLicense instance,
        String webServiceUrl,
        String username,
        String ePwd,
        String pcid,
        String computerName,
        Int32 productID,
        Int32 majorVersion,
        Int32 minorVersion,
        String qlmVersion,
        String userData1,
        String affiliateID,
        Int32 computerType,
        String appVersion,
        Boolean incrementActivationCount)
    {
        // username and ePwd are forwarded exactly as received; this method does not transform or
        // check either one.
        return CallWebService(instance, webServiceUrl, "/api/activate-key-by-basic-authentication", new (string, object)[] {
            ("username", username),
            ("ePwd", ePwd),
            ("pcid", pcid),
            ("computerName", computerName),
            ("productID", productID),
            ("majorVersion", majorVersion),
            ("minorVersion", minorVersion),
            ("qlmVersion", qlmVersion),
            ("userData1", userData1),
            ("affiliateID", affiliateID),
            ("computerType", computerType),
            ("appVersion", appVersion),
            ("incrementActivationCount", incrementActivationCount) });
    }

    /// <summary>
    /// Sends only username and ePwd to /api/authenticate-user. These are the same two keys that
    /// open ActivateKeyByBasicAuthentication.
    /// </summary>
    public static string AuthenticateUser(
        this QlmLicense instance,
        String webServiceUrl,
        String username,
        String ePwd)
    {
        return CallWebService(instance, webServiceUrl, "/api/authenticate-user", new (string, object)[] {
            ("username", username),
            ("ePwd", ePwd) });
    }

    /// <summary>
    /// Selects a record by fieldName and eFieldValue and adds three Boolean switches: logRelease,
    /// useActivationCount and adminMode. All three are forwarded as pairs with no local effect.
    /// </summary>
    public static string ReleaseKeyEx4(
        this QlmLicense instance,
        String webServiceUrl,
        String fieldName,
        String eFieldValue,
        String computerID,
        String computerKey,
        Boolean logRelease,
        Boolean useActivationCount,
        Boolean adminMode)
    {
        return CallWebService(instance, webServiceUrl, "/api/release-key-ex4", new (string, object)[] {
            ("fieldName", fieldName),
            ("eFieldValue", eFieldValue),
            ("computerID", computerID),
            ("computerKey", computerKey),
            ("logRelease", logRelease),
            ("useActivationCount", useActivationCount),
            ("adminMode", adminMode) });
    }

    /// <summary>
    /// Uses the same fieldName and eFieldValue selector as ReleaseKeyEx4, plus a historyTable flag.
    /// The request is forwarded without any confirmation step or argument check.
    /// </summary>
    public static string DeleteLicense(
        this QlmLicense instance,
        String webServiceUrl,
        String fieldName,
        String eFieldValue,
        Boolean historyTable)
    {
        return CallWebService(instance, webServiceUrl, "/api/delete-license", new (string, object)[] {
            ("fieldName", fieldName),
            ("eFieldValue", eFieldValue),
            ("historyTable", historyTable) });
    }
}

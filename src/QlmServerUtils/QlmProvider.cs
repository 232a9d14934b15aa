/*
 * Holds one e-commerce provider's settings (names, credentials, URL and keys), trims them on
 * construction, compares them field by field and copies them onto an ECommerceProvider through
 * InitSettings. The static methods turn an HTTP request into a Hashtable of license arguments.
 * ParseUrl first unpacks a packed user_text field with ParseQueryString. ParseHttpQuery then adds
 * each separate is_* field not already present, looking in merged parameters, the query string and
 * the form in that order. ExtractArgument and ExtractArguments read typed values back out, falling
 * back to caller defaults, and ParseProductProperties needs the static ServerProductMgr set before
 * it runs.
 */
using Microsoft.AspNetCore.Http;

using QlmLicenseLib;

using QlmServerHelper;

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using QlmControls;
using PelreBex;
using Qlmsvc;

// ReSharper disable CheckNamespace

namespace QlmServerUtils
{
    public partial class QlmProvider
    {
        private const string THIS_FILE = "QlmProvider";

        /// <summary>
        /// Connection settings for one provider. The constructor trims these strings, but the
        /// property setters below store values exactly as given.
        /// </summary>
        private string m_providerName;
        private string m_providerClass;
        private string m_providerDll;

        private string m_user;
        private string m_password;
        private bool m_pwdEncrypted;
        private bool m_enabled;
        private string m_url;

        /// <summary>
        /// These start as empty strings, but the constructor always overwrites both with its
        /// arguments, so a provider built with null keys holds null here.
        /// </summary>
        private string m_qlmActivationKey = String.Empty;
        private string m_qlmComputerKey = String.Empty;

        public QlmProvidersMgr providersMgr;

        private string m_apiKey;
        private string m_sharedKey;

        private string m_diff;

        /// <summary>
        /// Diff is stored and returned unchanged and takes no part in Equals, so two providers that
        /// differ only here compare equal.
        /// </summary>
        public string Diff
        {
            get => m_diff;
            set => m_diff = value;
        }

        #region Constructor

        /// <summary>
        /// Each string argument is trimmed only when it is non-empty, so null stays null and "  x "
        /// becomes "x"; the two flags are stored unchanged. Trimming happens only here: later
        /// writes through the properties keep any surrounding spaces, and those spaces then count
        /// in Equals.
        /// </summary>
        public QlmProvider(string providerName, string providerClass, string providerDll, string user, string pwd, bool pwdEncrypted, bool enabled, string url, string apiKey, string sharedKey, string qlmActivationKey, string qlmComputerKey)
        {
            m_providerClass = providerClass;
            if (!string.IsNullOrEmpty(m_providerClass))
                m_providerClass = m_providerClass.Trim();
            m_providerDll = providerDll;
            if (!string.IsNullOrEmpty(m_providerDll))
                m_providerDll = m_providerDll.Trim();
            m_providerName = providerName;
            if (!string.IsNullOrEmpty(m_providerName))
                m_providerName = m_providerName.Trim();
            m_user = user;
            if (!string.IsNullOrEmpty(m_user))
                m_user = m_user.Trim();
            m_password = pwd;
            if (!string.IsNullOrEmpty(m_password))
                m_password = m_password.Trim();
            m_pwdEncrypted = pwdEncrypted;
            m_enabled = enabled;
            m_url = url;
            if (!string.IsNullOrEmpty(m_url))
                m_url = m_url.Trim();
            m_apiKey = apiKey;
            if (!string.IsNullOrEmpty(m_apiKey))
                m_apiKey = m_apiKey.Trim();
            m_sharedKey = sharedKey;
            if (!string.IsNullOrEmpty(m_sharedKey))
                m_sharedKey = m_sharedKey.Trim();
            m_qlmActivationKey = qlmActivationKey;
            if (!string.IsNullOrEmpty(m_qlmActivationKey))
                m_qlmActivationKey = m_qlmActivationKey.Trim();
            m_qlmComputerKey = qlmComputerKey;
            if (!string.IsNullOrEmpty(m_qlmComputerKey))
                m_qlmComputerKey = m_qlmComputerKey.Trim();
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Returns the trimmed provider name, or null when the provider was built with a null name.
        /// </summary>
        public override string ToString()
        {
            return ProviderName;
        }

        /// <summary>
        /// Overwrites the target's URL, API key, shared key, both QLM keys, user and password with
        /// this provider's values. The password goes over in whatever form it is stored, and
        /// PwdEncrypted is not passed with it. ProviderName, ProviderClass, ProviderDll and Enabled
        /// are not copied.
        /// </summary>
        public void InitSettings(ECommerceProvider ep)
        {
            ep.Url = Url;
            ep.ApiKey = ApiKey;
            ep.SharedKey = m_sharedKey;
            ep.QlmActivationKey = m_qlmActivationKey;
            ep.QlmComputerKey = m_qlmComputerKey;
            ep.User = User;
            ep.Password = Password;
        }

        /// <summary>
        /// Two providers are equal when all twelve settings match. Strings are compared with ==,
        /// which is ordinal and case-sensitive, so "Key" and "key" differ and null equals only
        /// null. Diff and providersMgr are ignored, and a null or non-QlmProvider argument gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is QlmProvider other)) return false;

            if (ProviderName != other.ProviderName ||
                ProviderClass != other.ProviderClass ||
                ProviderDll != other.ProviderDll ||
                User != other.User ||
                Password != other.Password ||
                PwdEncrypted != other.PwdEncrypted ||
                Enabled != other.Enabled ||
                Url != other.Url ||
                ApiKey != other.ApiKey ||
                SharedKey != other.SharedKey ||
                QlmActivationKey != other.QlmActivationKey ||
                QlmComputerKey != other.QlmComputerKey)
                return false;

            return true;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// This property and the ones below read and write their fields directly, with no trimming
        /// or validation.
        /// </summary>
        public string ProviderName
        {
            get => m_providerName;
            set => m_providerName = value;
        }

        public string ProviderClass
        {
            get => m_providerClass;
            set => m_providerClass = value;
        }

        public string ProviderDll
        {
            get => m_providerDll;
            set => m_providerDll = value;
        }

        public string User
        {
            get => m_user;
            set => m_user = value;
        }

        public string Password
        {
            get => m_password;
            set => m_password = value;
        }

        public bool PwdEncrypted
        {
            get => m_pwdEncrypted;
            set => m_pwdEncrypted = value;
        }

        public bool Enabled
        {
            get => m_enabled;
            set => m_enabled = value;
        }

        public string Url
        {
            get => m_url;
            set => m_url = value;
        }

        public string ApiKey
        {
            get => m_apiKey;
            set => m_apiKey = value;
        }

        public string SharedKey
        {
            get => m_sharedKey;
            set => m_sharedKey = value;
        }

        public string QlmActivationKey
        {
            get => m_qlmActivationKey;
            set => m_qlmActivationKey = value;
        }

        public string QlmComputerKey
        {
            get => m_qlmComputerKey;
            set => m_qlmComputerKey = value;
        }

        #endregion

        #region Parsing methods

        /// <summary>
        /// Builds the argument table for one request in two passes. First, a packed user_text
        /// field, read from the query and otherwise from the form, is split into typed entries by
        /// ParseQueryString. Next, ParseHttpQuery reads the separate is_* fields and adds only
        /// names not already present, so a name unpacked from user_text keeps its value. When
        /// context or its Request is null, an empty table is returned and errorMessage keeps the
        /// value the caller passed in.
        /// </summary>
        public static Hashtable ParseUrl(HttpContext context, string dateTimeFormat, ref string errorMessage)
        {
            var hashArguments = new Hashtable();
            if (context is { Request: not null })
            {
                // RequestQueryStringEx and RequestForm return an empty string rather than null, so
                // Length can be read even when neither source holds user_text.
                var strQuery = RequestQueryStringEx(context.Request, "user_text");
                if (string.IsNullOrEmpty(strQuery))
                    strQuery = RequestForm(context.Request, "user_text");
                if (strQuery.Length > 0)
                    ParseQueryString(hashArguments, strQuery, dateTimeFormat);
            }

            ParseHttpQuery(context, hashArguments, dateTimeFormat, ref errorMessage);

            return hashArguments;
        }

        /// <summary>
        /// Splits the packed string into pairs and stores each recognised name with a typed value.
        /// Product ID, versions and expiry days become int, features become int[], floating and the
        /// activation-key flag become IsBool, and the expiry date becomes a DateTime; the others
        /// stay strings. Unknown names are skipped, and a later duplicate overwrites an earlier
        /// one.
        /// </summary>
        protected static void ParseQueryString(Hashtable hashArguments, string queryString, string dateTimeFormat)
        {
            try
            {
                int productID;
                int majorVersion;
                int minorVersion;
                string vendor, qlmVersion;
                int[] features;
                string userData1, affiliateID;
                IsBool floating;
                int expiryDuration = -1;
                DateTime expiryDate = DateTime.MinValue;
                IsBool useActivationKey;
                int i = 0;

                // param_seperator separates pairs and "=" separates a name from its value.
                // RemoveEmptyEntries drops empty pieces, so a doubled separator adds no empty
                // pair.
                var separators = new[] { param_seperator };
                var itemSeparators = new[] { "=" };

                var args = queryString.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                while (i < args.Length)
                {
                    // A piece with no value, such as "name=" or "name", leaves items with one
                    // element, so items[1] throws. The catch at the end then stops the whole loop:
                    // entries stored before that piece stay, and every later piece is dropped. A
                    // non-numeric integer value stops the loop the same way. In "a=b=c" only "b"
                    // is used.
                    var items = args[i].Split(itemSeparators, StringSplitOptions.RemoveEmptyEntries);
                    if (items[0] == KEY_PRODUCTID)
                    {
                        productID = Convert.ToInt32(items[1]);
                        hashArguments[KEY_PRODUCTID] = productID;
                    }
                    else if (items[0] == KEY_MAJORVERSION)
                    {
                        majorVersion = Convert.ToInt32(items[1]);
                        hashArguments[KEY_MAJORVERSION] = majorVersion;
                    }
                    else if (items[0] == KEY_MINORVERSION)
                    {
                        minorVersion = Convert.ToInt32(items[1]);
                        hashArguments[KEY_MINORVERSION] = minorVersion;
                    }
                    else if (items[0] == KEY_VENDOR)
                    {
                        vendor = items[1];
                        hashArguments[KEY_VENDOR] = vendor;
                    }
                    else if (items[0] == KEY_QLMVERSION)
                    {
                        qlmVersion = items[1];
                        hashArguments[KEY_QLMVERSION] = qlmVersion;
                    }
                    else if (items[0] == KEY_FEATURES)
                    {
                        // QlmProduct.GetSelectedFeatures turns the feature text into an int[]; if
                        // it throws, the loop ends like any other failure.
                        features = QlmProduct.GetSelectedFeatures(items[1]);
                        hashArguments[KEY_FEATURES] = features;
                    }
                    else if (items[0] == KEY_USERDATA1)
                    {
                        userData1 = items[1];
                        hashArguments[KEY_USERDATA1] = userData1;
                    }
                    else if (items[0] == KEY_AFFILIATEID)
                    {
                        affiliateID = items[1];
                        hashArguments[KEY_AFFILIATEID] = affiliateID;
                    }
                    else if (items[0] == KEY_FLOATING)
                    {
                        // ConvertToIsBool keeps the three-state IsBool type here, whereas
                        // ParseHttpQuery stores is_floating as a plain bool.
                        floating = IsBool.ConvertToIsBool(items[1]);
                        hashArguments[KEY_FLOATING] = floating;
                    }
                    else if (items[0] == KEY_EXPIRY_DAYS)
                    {
                        // Entries stored here are already typed, so ExtractArguments can read them
                        // without parsing text again.
                        expiryDuration = Convert.ToInt32(items[1]);
                        hashArguments[KEY_EXPIRY_DAYS] = expiryDuration;
                    }
                    else if (items[0] == KEY_EXPIRY_DATE)
                    {
                        // Parsed with the caller's dateTimeFormat through IsDate.ParseDate; a
                        // parse failure ends the loop like any other.
                        expiryDate = IsDate.ParseDate(items[1], dateTimeFormat);
                        hashArguments[KEY_EXPIRY_DATE] = expiryDate;
                    }
                    else if (items[0] == KEY_USE_MULTIPLE_ACTIVATIONS_KEY || items[0] == KEY_USE_SINGLE_ACTIVATION_KEY)
                    {
                        // Both activation-key names are stored under
                        // KEY_USE_MULTIPLE_ACTIVATIONS_KEY, so this method never stores the
                        // single-key name. When both names appear, the later piece wins.
                        useActivationKey = IsBool.ConvertToIsBool(items[1]);
                        hashArguments[KEY_USE_MULTIPLE_ACTIVATIONS_KEY] = useActivationKey;
                    }

                    i++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads each is_* field from the request and adds it to hashArguments in typed form. Every
        /// field goes through the same steps: skip it if the name is already in the table, look in
        /// the query through RequestQueryStringEx and then in the form, run ParseSpecialCharacters,
        /// convert, and store. Each field has its own try block, so a bad value adds one line to
        /// errors and the remaining fields are still read.
        /// </summary>
        protected static void ParseHttpQuery(HttpContext context, Hashtable hashArguments, string dateTimeFormat, ref string errorMessage)
        {
            int productID, majorVersion, minorVersion;
            string vendor, qlmVersion, affiliateID, userData1;
            string externalUserID = string.Empty, legacyKeys = string.Empty;
            int[] features;
            IsBool useActivationKey;
            bool floating;
            // These are only the locals' starting values. The table gets an entry only when the
            // request supplies the field, so callers apply their own defaults, for example through
            // ExtractArguments.
            int expiryDuration = -1, quantity = -1;
            DateTime expiryDate = DateTime.MinValue;
            int numberOfActivationsPerKey = 1;
            int licenseModel = (int)ELicenseModel.permanent;
            bool revoke;
            bool logRelease;
            int maxReleaseCount = -3;
            int maxReleasePeriod = -3;
            bool allowQuantityMismatch;
            var errors = new StringBuilder();
            EOrderStatus OrderStatus = EOrderStatus.ENone;
            // With no context or request nothing is read, and errorMessage is left unchanged
            // because the assignment at the end is never reached.
            if (context == null || context.Request == null) return;
#pragma warning disable 168

            #region Required arguments

            try
            {
                // A missing is_qlmversion leaves no entry and adds nothing to errors; only an
                // exception while reading it is reported.
                if (!hashArguments.Contains("is_qlmversion"))
                {
                    qlmVersion = RequestQueryStringEx(context.Request, "is_qlmversion");
                    // Some fields test IsNullOrEmpty and others test Length. Both lookup helpers
                    // return an empty string rather than null for a missing field, so the two
                    // tests behave alike.
                    if(string.IsNullOrEmpty(qlmVersion))
                        qlmVersion = RequestForm(context.Request, "is_qlmversion");
                    if (qlmVersion.Length > 0)
                    {
                        // Run before storing, so a value carrying "%26" and a "?name=value" tail
                        // is cut back to its first part, and the tail pair is added to the table.
                        ParseSpecialCharacters(hashArguments, ref qlmVersion);
                        hashArguments["is_qlmversion"] = qlmVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_qlmversion. " + ex.Message);
                errors.AppendLine();
            }

            #endregion

            #region Optional arguments

            try
            {
                if (!hashArguments.Contains("is_features"))
                {
                    var strFeatures = RequestQueryStringEx(context.Request, "is_features");
                    if (strFeatures.Length == 0)
                        strFeatures = RequestForm(context.Request, "is_features");
                    if (strFeatures.Length > 0)
                        try
                        {
                            ParseSpecialCharacters(hashArguments, ref strFeatures);
                            features = QlmProduct.GetSelectedFeatures(strFeatures);
                            hashArguments["is_features"] = features;
                        }
                        catch
                        {
                        }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_features. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_userdata1"))
                {
                    // Free-text fields such as user data, external user ID and affiliate ID are
                    // stored as strings after ParseSpecialCharacters. An empty value leaves no
                    // entry.
                    userData1 = RequestQueryStringEx(context.Request, "is_userdata1");
                    if (userData1.Length == 0)
                        userData1 = RequestForm(context.Request, "is_userdata1");
                    if (userData1.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref userData1);
                        hashArguments["is_userdata1"] = userData1;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_userdata1. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_externaluserid"))
                {
                    externalUserID = RequestQueryStringEx(context.Request, "is_externaluserid");
                    if (externalUserID.Length == 0)
                        externalUserID = RequestForm(context.Request, "is_externaluserid");
                    if (externalUserID.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref externalUserID);
                        hashArguments["is_externaluserid"] = externalUserID;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_externalUserID. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_affiliateid"))
                {
                    affiliateID = RequestQueryStringEx(context.Request, "is_affiliateid");
                    if (affiliateID.Length == 0)
                        affiliateID = RequestForm(context.Request, "is_affiliateid");
                    if (affiliateID.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref affiliateID);
                        hashArguments["is_affiliateid"] = affiliateID;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_affiliateid. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_vendor"))
                {
                    vendor = RequestQueryStringEx(context.Request, "is_vendor");
                    if (vendor.Length == 0)
                        vendor = RequestForm(context.Request, "is_vendor");
                    // Unlike the other fields, is_vendor has no length check. When neither source
                    // holds it, an empty string is still stored, so the table gets an is_vendor
                    // entry whenever the name was not already present.
                    ParseSpecialCharacters(hashArguments, ref vendor);
                    hashArguments["is_vendor"] = vendor;
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_vendor. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_productid"))
                {
                    var strProductID = RequestQueryStringEx(context.Request, "is_productid");
                    if (strProductID.Length == 0)
                        strProductID = RequestForm(context.Request, "is_productid");
                    if (strProductID.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strProductID);
                        // Convert.ToInt32 throws on text such as "12a" or on a number outside the
                        // int range. The catch below then records the error, and no is_productid
                        // entry is made.
                        productID = Convert.ToInt32(strProductID);
                        hashArguments["is_productid"] = productID;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_productid. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_majorversion"))
                {
                    var strProductVersion = RequestQueryStringEx(context.Request, "is_majorversion");
                    if (strProductVersion.Length == 0)
                        strProductVersion = RequestForm(context.Request, "is_majorversion");
                    if (strProductVersion.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strProductVersion);
                        // Major and minor versions follow the same path as the product ID: integer
                        // text only, with no entry made when the conversion fails.
                        majorVersion = Convert.ToInt32(strProductVersion);
                        hashArguments["is_majorversion"] = majorVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_majorversion. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_minorversion"))
                {
                    var strProductVersionUpdate = RequestQueryStringEx(context.Request, "is_minorversion");
                    if (strProductVersionUpdate.Length == 0)
                        strProductVersionUpdate = RequestForm(context.Request, "is_minorversion");
                    if (strProductVersionUpdate.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strProductVersionUpdate);
                        minorVersion = Convert.ToInt32(strProductVersionUpdate);
                        hashArguments["is_minorversion"] = minorVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_minorversion. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                // Skipped when either activation-key name is already present. The
                // multiple-activations name is read first, from the query and then the form. The
                // single-activation name is read only when the first is absent. Whichever is found
                // is stored under is_usemultipleactivationskey.
                if (!hashArguments.Contains("is_usemultipleactivationskey") &&
                    !hashArguments.Contains("is_usesingleactivationkey"))
                {
                    useActivationKey = IsBool.IsNotSet;
                    var strActivationKeySetup = RequestQueryStringEx(context.Request, "is_usemultipleactivationskey");
                    if (strActivationKeySetup.Length == 0)
                        strActivationKeySetup = RequestForm(context.Request, "is_usemultipleactivationskey");
                    if (strActivationKeySetup.Length == 0)
                    {
                        strActivationKeySetup = RequestQueryStringEx(context.Request, "is_usesingleactivationkey");
                        if (strActivationKeySetup.Length == 0)
                            strActivationKeySetup = RequestForm(context.Request, "is_usesingleactivationkey");
                    }

                    if (strActivationKeySetup.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strActivationKeySetup);
                        try
                        {
                            useActivationKey = IsBool.ConvertToIsBool(strActivationKeySetup);
                        }
                        catch
                        {
                            // A value that IsBool cannot convert is stored as IsNotSet rather than
                            // reported, so the entry exists whenever a non-empty value was sent.
                            useActivationKey = IsBool.IsNotSet;
                        }
                        hashArguments["is_usemultipleactivationskey"] = useActivationKey;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_usemultipleactivationskey. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                // The inner catch wraps the error again, so the line added to errors reads "Error
                // extracting is_avkey. Exception setting is_avkey. " followed by the original
                // message. The same two-level pattern is used for is_pckey, is_pcid,
                // is_computer_name, is_email and is_authcode.
                if (!hashArguments.Contains("is_avkey"))
                    try
                    {
                        var strActivationKey = RequestQueryStringEx(context.Request, "is_avkey");
                        if (strActivationKey.Length == 0)
                            strActivationKey = RequestForm(context.Request, "is_avkey");
                        if (strActivationKey.Length > 0)
                        {
                            ParseSpecialCharacters(hashArguments, ref strActivationKey);
                            hashArguments["is_avkey"] = strActivationKey;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception setting is_avkey. " + ex.Message);
                    }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_avkey. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_pckey"))
                    try
                    {
                        var strQlmComputerKey = RequestQueryStringEx(context.Request, "is_pckey");
                        if (strQlmComputerKey.Length == 0)
                            strQlmComputerKey = RequestForm(context.Request, "is_pckey");
                        if (strQlmComputerKey.Length > 0)
                        {
                            ParseSpecialCharacters(hashArguments, ref strQlmComputerKey);
                            hashArguments["is_pckey"] = strQlmComputerKey;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception setting is_pckey. " + ex.Message);
                    }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_pckey. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_pcid"))
                    try
                    {
                        var strPCID = RequestQueryStringEx(context.Request, "is_pcid");
                        if (string.IsNullOrEmpty(strPCID))
                            strPCID = RequestForm(context.Request, "is_pcid");
                        if (!string.IsNullOrEmpty(strPCID))
                        {
                            ParseSpecialCharacters(hashArguments, ref strPCID);
                            hashArguments["is_pcid"] = strPCID;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception setting is_pcid. " + ex.Message);
                    }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_pcid. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_computer_name"))
                    try
                    {
                        var strComputerName = RequestQueryStringEx(context.Request, "is_computer_name");
                        if (string.IsNullOrEmpty(strComputerName))
                            strComputerName = RequestForm(context.Request, "is_computer_name");
                        if (!string.IsNullOrEmpty(strComputerName))
                        {
                            ParseSpecialCharacters(hashArguments, ref strComputerName);
                            hashArguments["is_computer_name"] = strComputerName;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception setting is_computer_name. " + ex.Message);
                    }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_computer_name. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_email"))
                    try
                    {
                        var strEmail = RequestQueryStringEx(context.Request, "is_email");
                        if (string.IsNullOrEmpty(strEmail))
                            strEmail = RequestForm(context.Request, "is_email");
                        if (!string.IsNullOrEmpty(strEmail))
                        {
                            ParseSpecialCharacters(hashArguments, ref strEmail);
                            hashArguments["is_email"] = strEmail;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception setting is_email. " + ex.Message);
                    }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_email. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_authcode"))
                    try
                    {
                        var strAuthCode = RequestQueryStringEx(context.Request, "is_authcode");
                        if (string.IsNullOrEmpty(strAuthCode))
                            strAuthCode = RequestForm(context.Request, "is_authcode");
                        if (!string.IsNullOrEmpty(strAuthCode))
                        {
                            ParseSpecialCharacters(hashArguments, ref strAuthCode);
                            hashArguments["is_authcode"] = strAuthCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Exception setting is_authcode. " + ex.Message);
                    }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_authcode. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_expduration"))
                {
                    var strExpiryDuration = RequestQueryStringEx(context.Request, "is_expduration");
                    if (strExpiryDuration.Length == 0)
                        strExpiryDuration = RequestForm(context.Request, "is_expduration");
                    if (strExpiryDuration.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strExpiryDuration);
                        // Expiry and maintenance durations must be integer text. Expiry and
                        // maintenance dates are parsed with the caller's dateTimeFormat and stored
                        // as DateTime values.
                        expiryDuration = Convert.ToInt32(strExpiryDuration);
                        hashArguments["is_expduration"] = expiryDuration;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_expduration. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_expdate"))
                {
                    var strExpiryDate = RequestQueryStringEx(context.Request, "is_expdate");
                    if (strExpiryDate.Length == 0)
                        strExpiryDate = RequestForm(context.Request, "is_expdate");
                    if (strExpiryDate.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strExpiryDate);
                        expiryDate = IsDate.ParseDate(strExpiryDate, dateTimeFormat);
                        hashArguments["is_expdate"] = expiryDate;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_expdate. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_maintduration"))
                {
                    var strMaintDays = RequestQueryStringEx(context.Request, "is_maintduration");
                    if (strMaintDays.Length == 0)
                        strMaintDays = RequestForm(context.Request, "is_maintduration");
                    if (strMaintDays.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strMaintDays);
                        var maintenanceDuration = Convert.ToInt32(strMaintDays);
                        hashArguments["is_maintduration"] = maintenanceDuration;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_maintduration. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_maintdate"))
                {
                    var strMaintDate = RequestQueryStringEx(context.Request, "is_maintdate");
                    if (strMaintDate.Length == 0)
                        strMaintDate = RequestForm(context.Request, "is_maintdate");
                    if (strMaintDate.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strMaintDate);
                        var maintenanceDate = IsDate.ParseDate(strMaintDate, dateTimeFormat);
                        hashArguments["is_maintdate"] = maintenanceDate;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_maintdate. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_quantity"))
                {
                    // Looked up in four places, in order: is_quantity in the query, then in the
                    // form, then a plain quantity field in the query, then in the form. The first
                    // non-empty value is used.
                    var strQuantity = RequestQueryStringEx(context.Request, "is_quantity");
                    if (string.IsNullOrEmpty(strQuantity))
                    {
                        strQuantity = RequestForm(context.Request, "is_quantity");
                        if (string.IsNullOrEmpty(strQuantity))
                        {
                            strQuantity = RequestQueryStringEx(context.Request, "quantity");
                            if (string.IsNullOrEmpty(strQuantity))
                                strQuantity = RequestForm(context.Request, "quantity");
                        }
                    }

                    if (!String.IsNullOrEmpty(strQuantity))
                    {
                        ParseSpecialCharacters(hashArguments, ref strQuantity);
                        quantity = Convert.ToInt32(strQuantity);
                        // is_additionalactivations is read from the query only, without
                        // ParseSpecialCharacters, and added to the quantity: is_quantity=3 with
                        // is_additionalactivations=2 stores 5. If the extra value is not an
                        // integer, the exception skips the store, so no is_quantity entry is made
                        // and the error is recorded.
                        var strAdditional = RequestQueryStringEx(context.Request, "is_additionalactivations");
                        if (!String.IsNullOrEmpty(strAdditional))
                        {
                            var additional = Convert.ToInt32(strAdditional);
                            quantity += additional;
                        }

                        hashArguments["is_quantity"] = quantity;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_quantity. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_floating"))
                {
                    var strFloating = RequestQueryStringEx(context.Request, "is_floating");
                    if (strFloating.Length == 0)
                        strFloating = RequestForm(context.Request, "is_floating");
                    if (strFloating.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strFloating);
                        // Convert.ToBoolean accepts only "true" or "false", in any letter case and
                        // with surrounding spaces allowed. Text such as "1" or "yes" throws and is
                        // recorded in errors. The same holds for is_revoke, is_logrelease and
                        // is_allow_quantity_mismatch.
                        floating = Convert.ToBoolean(strFloating);
                        hashArguments["is_floating"] = floating;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_floating. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_maintenance_plan"))
                {
                    var strMaintenancePlan = RequestQueryStringEx(context.Request, "is_maintenance_plan");
                    if (strMaintenancePlan.Length == 0)
                        strMaintenancePlan = RequestForm(context.Request, "is_maintenance_plan");
                    if (strMaintenancePlan.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strMaintenancePlan);
                        // Integer text is stored as given, and other text is read as a boolean and
                        // stored as 0 or 1. For example, "2" stores 2, "true" stores 1 and "False"
                        // stores 0. Text that is neither an integer nor a boolean makes
                        // Convert.ToBoolean throw, and that error is recorded.
                        var mp = -1;
                        try
                        {
                            mp = Convert.ToInt32(strMaintenancePlan);
                        }
                        catch
                        {
                        }

                        if (mp == -1)
                            hashArguments["is_maintenance_plan"] =
                                Convert.ToBoolean(strMaintenancePlan) == false ? 0 : 1;
                        else
                            hashArguments["is_maintenance_plan"] = mp;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_maintenance_plan. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_numberofactivationsperkey"))
                {
                    var strNumActivationsPerKey = RequestQueryStringEx(context.Request, "is_numberofactivationsperkey");
                    if (strNumActivationsPerKey.Length == 0)
                        strNumActivationsPerKey = RequestForm(context.Request, "is_numberofactivationsperkey");
                    if (strNumActivationsPerKey.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strNumActivationsPerKey);
                        // Stored only when the field is sent; the local starting value of 1 never
                        // reaches the table.
                        numberOfActivationsPerKey = Convert.ToInt32(strNumActivationsPerKey);
                        hashArguments["is_numberofactivationsperkey"] = numberOfActivationsPerKey;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_numberofactivationsperkey. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_licensemodel"))
                {
                    var strLicenseModel = RequestQueryStringEx(context.Request, "is_licensemodel");
                    if (strLicenseModel.Length == 0)
                        strLicenseModel = RequestForm(context.Request, "is_licensemodel");
                    if (strLicenseModel.Length > 0)
                    {
                        // The value is lowercased before a case-sensitive Enum.Parse, so
                        // "Permanent" matches the permanent member, and Enum.Parse also accepts
                        // numeric text. The stored value is the int, not the enum.
                        // ParseSpecialCharacters is not applied to this field.
                        strLicenseModel = strLicenseModel.ToLower();
                        licenseModel = (int)Enum.Parse(typeof(ELicenseModel), strLicenseModel);
                        hashArguments["is_licensemodel"] = licenseModel;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_licensemodel. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_revoke"))
                {
                    var strRevoke = RequestQueryStringEx(context.Request, "is_revoke");
                    if (strRevoke.Length == 0)
                        strRevoke = RequestForm(context.Request, "is_revoke");
                    if (strRevoke.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strRevoke);
                        revoke = Convert.ToBoolean(strRevoke);
                        hashArguments["is_revoke"] = revoke;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_revoke. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_orderstatus"))
                {
                    var strOrderStatus = RequestQueryStringEx(context.Request, "is_orderstatus");
                    if (strOrderStatus.Length == 0)
                        strOrderStatus = RequestForm(context.Request, "is_orderstatus");
                    if (strOrderStatus.Length > 0)
                    {
                        // Unlike is_licensemodel, this text is neither lowercased nor passed
                        // through ParseSpecialCharacters. It is stored as an EOrderStatus value,
                        // which ExtractArguments unboxes directly.
                        OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), strOrderStatus);
                        hashArguments["is_orderstatus"] = OrderStatus;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_orderstatus. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_legacykey"))
                {
                    legacyKeys = RequestQueryStringEx(context.Request, "is_legacykey");
                    if (legacyKeys.Length == 0)
                        legacyKeys = RequestForm(context.Request, "is_legacykey");
                    // Legacy keys are stored exactly as received, without ParseSpecialCharacters.
                    if (legacyKeys.Length > 0)
                        hashArguments["is_legacykey"] = legacyKeys;
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_legacykey. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_deactivation_code"))
                {
                    var strDeactivationCode = RequestQueryStringEx(context.Request, "is_deactivation_code");
                    if (strDeactivationCode.Length == 0)
                        strDeactivationCode = RequestForm(context.Request, "is_deactivation_code");
                    if (strDeactivationCode.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strDeactivationCode);
                        hashArguments["is_deactivation_code"] = strDeactivationCode;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_deactivation_code. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_logrelease"))
                {
                    var strLogRelease = RequestQueryStringEx(context.Request, "is_logrelease");
                    if (strLogRelease.Length == 0) strLogRelease = RequestForm(context.Request, "is_logrelease");
                    if (strLogRelease.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strLogRelease);
                        logRelease = Convert.ToBoolean(strLogRelease);
                        hashArguments["is_logrelease"] = logRelease;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_logrelease. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_maxreleasecount"))
                {
                    var strMaxReleaseCount = RequestQueryStringEx(context.Request, "is_maxreleasecount");
                    if (strMaxReleaseCount.Length == 0)
                        strMaxReleaseCount = RequestForm(context.Request, "is_maxreleasecount");
                    if (strMaxReleaseCount.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strMaxReleaseCount);
                        // Release count and period are stored only when sent; the -3 starting
                        // values of the locals never reach the table.
                        maxReleaseCount = Convert.ToInt32(strMaxReleaseCount);
                        hashArguments["is_maxreleasecount"] = maxReleaseCount;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_maxreleasecount. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_maxreleaseperiod"))
                {
                    var strMaxReleasePeriod = RequestQueryStringEx(context.Request, "is_maxreleaseperiod");
                    if (strMaxReleasePeriod.Length == 0)
                        strMaxReleasePeriod = RequestForm(context.Request, "is_maxreleaseperiod");
                    if (strMaxReleasePeriod.Length > 0)
                    {
                        ParseSpecialCharacters(hashArguments, ref strMaxReleasePeriod);
                        maxReleasePeriod = Convert.ToInt32(strMaxReleasePeriod);
                        hashArguments["is_maxreleaseperiod"] = maxReleasePeriod;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_maxreleaseperiod. " + ex.Message);
                errors.AppendLine();
            }

            try
            {
                if (!hashArguments.Contains("is_allow_quantity_mismatch"))
                {
                    var strAllowQuantityMismatch = RequestQueryStringEx(context.Request, "is_allow_quantity_mismatch");
                    if (string.IsNullOrEmpty(strAllowQuantityMismatch))
                        strAllowQuantityMismatch = RequestForm(context.Request, "is_allow_quantity_mismatch");
                    if (!string.IsNullOrEmpty(strAllowQuantityMismatch))
                    {
                        ParseSpecialCharacters(hashArguments, ref strAllowQuantityMismatch);
                        allowQuantityMismatch = Convert.ToBoolean(strAllowQuantityMismatch);
                        hashArguments["is_allow_quantity_mismatch"] = allowQuantityMismatch;
                    }
                }
            }
            catch (Exception ex)
            {
                errors.Append("Error extracting is_allow_quantity_mismatch. " + ex.Message);
                errors.AppendLine();
            }

            #endregion

            // Empty when every field was read without an exception; otherwise it holds one line
            // per failed field.
            errorMessage = errors.ToString();
        }

        /// <summary>
        /// Looks a field up first in a NameValueCollection stored in HttpContext.Items under
        /// "MergedQueryParameters", returning it when non-empty, and then in the request's query
        /// string. Exceptions in either lookup are swallowed and treated as no value, and null is
        /// turned into an empty string, so callers always receive a string.
        /// </summary>
        protected static string RequestQueryStringEx(HttpRequest request, string strField)
        {
            var strQuery = string.Empty;
            try
            {
                var httpContext = request.HttpContext;
                if (httpContext?.Items != null &&
                    httpContext.Items.TryGetValue("MergedQueryParameters", out object mergedQuery))
                {
                    if (mergedQuery is NameValueCollection merged)
                    {
                        // A null or empty merged value falls through to the query string rather
                        // than being returned.
                        strQuery = merged[strField];
                        if (!string.IsNullOrEmpty(strQuery))
                        {
                            return strQuery;
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                // StringValues.ToString gives an empty string for a missing key and joins repeated
                // keys with commas, so "?a=1&a=2" yields "1,2".
                strQuery = request.Query[strField].ToString();
            }
            catch
            {
            }

            // strQuery can still be null here when the merged collection had no entry and the
            // query lookup threw.
            if (strQuery == null)
                strQuery = string.Empty;

            // A query string written with "&amp;" between pairs reaches the server with keys such
            // as "amp;is_email", so an empty result is retried under that name. The retried name
            // already holds "amp;", which stops the recursion after one extra call.
            if (strQuery.Length == 0 && strField.IndexOf("amp;") == -1)
            {
                strField = "amp;" + strField;
                return RequestQueryStringEx(request, strField);
            }


            return strQuery;
        }

        /// <summary>
        /// Handles a value that carries a second parameter after "?", as in "ACME%26?is_email=x".
        /// The value is cut to the part before the first "?" ("ACME%26"), and is_email=x is added
        /// to the table unless that name is already there or its value is empty. Only values
        /// containing the literal text "%26" are touched. The method returns true whenever "%26"
        /// was found, even when the split afterwards fails.
        /// </summary>
        protected static bool ParseSpecialCharacters(Hashtable hashArguments, ref string value)
        {
            bool inverted = false;
            try
            {
                if (!string.IsNullOrEmpty(value) && value.IndexOf("%26") != -1)
                {
                    inverted = true;

                    var separators = new[] { '?' };
                    var parts = value.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    // With no "?" in the value, parts has one element: value keeps its full text,
                    // parts[1] throws, the catch swallows it, and true is still returned. A tail
                    // with no "=value" part throws the same way, but only after value has been
                    // cut.
                    value = parts[0];
                    var argSeparators = new[] { '=' };
                    var args = parts[1].Split(argSeparators, StringSplitOptions.RemoveEmptyEntries);
                    // ParseHttpQuery skips names already in the table, so a pair added here before
                    // its own field is read wins over that field. Existing names are never
                    // overwritten here.
                    if (!hashArguments.Contains(args[0]) && args[1].Length > 0)
                    {
                        hashArguments[args[0]] = args[1];
                    }
                }
            }
            catch
            {
            }
            return inverted;
        }

        /// <summary>
        /// Capitalises the first letter of the name before the lookup, so "productID" is searched
        /// as "ProductID"; the bool and string overloads use the name as given. The stored value
        /// must be a boxed int, and a string or long there throws InvalidCastException. An empty
        /// name throws at argumentName[0]. A missing key returns defaultValue.
        /// </summary>
        public static int ExtractArgument(Hashtable hashArguments, string argumentName, int defaultValue)
        {
            argumentName = char.ToUpperInvariant(argumentName[0]) + argumentName.Substring(1);
            if (hashArguments.Contains(argumentName))
                return (int)hashArguments[argumentName];
            return defaultValue;
        }

        /// <summary>
        /// The stored value must be a boxed bool; an IsBool or a string there throws
        /// InvalidCastException, which is not caught here.
        /// </summary>
        public static bool ExtractArgument(Hashtable hashArguments, string argumentName, bool defaultValue)
        {
            if (hashArguments.Contains(argumentName))
                return (bool)hashArguments[argumentName];
            return defaultValue;
        }

        /// <summary>
        /// Converts whatever is stored to text, so an int 5 returns "5". A stored null gives an
        /// empty string through Convert.ToString, the same result as a missing key.
        /// </summary>
        public static string ExtractArgument(Hashtable hashArguments, string argumentName)
        {
            if (hashArguments.Contains(argumentName))
                return Convert.ToString(hashArguments[argumentName]);
            return string.Empty;
        }

        /// <summary>
        /// Copies table entries into the ref parameters. Each parameter keeps the caller's value
        /// when its key is absent or its conversion fails, so callers preload their defaults. Most
        /// conversions sit in their own empty catch. The expiry-date fallback does not, so a date
        /// that IsDate.ParseDate rejects escapes from this method and leaves floating and every
        /// later parameter unchanged.
        /// </summary>
        public static void ExtractArguments(Hashtable hashArguments, string dateTimeFormat, ref int productID,
            ref int majorVersion, ref int minorVersion, ref string vendor, ref string qlmVersion, ref int[] features,
            ref string userData1,
            ref string affiliateID, ref bool useMultipleActivationsKey, ref string activationKey, ref int expiryDuration,
            ref DateTime expiryDate, ref bool floating, ref int quantity, ref int numberOfActivationsPerKey,
            ref int licenseModel, ref IsBool revoke, ref EOrderStatus orderStatus)
        {
            if (hashArguments.Contains(KEY_QLMVERSION))
                qlmVersion = Convert.ToString(hashArguments[KEY_QLMVERSION]);

            // Features may be stored as an int[] by the parsers in this file or as text, as
            // TransferNvcToHashtable stores it. Text goes through QlmProduct.GetSelectedFeatures,
            // and if both attempts fail, features is left unchanged.
            if (hashArguments.Contains(KEY_FEATURES))
                try
                {
                    features = (int[])hashArguments[KEY_FEATURES];
                }
                catch (Exception)
                {
                    try
                    {
                        features = QlmProduct.GetSelectedFeatures(Convert.ToString(hashArguments[KEY_FEATURES]));
                    }
                    catch
                    {
                    }
                }

            if (hashArguments.Contains(KEY_USERDATA1))
                userData1 = Convert.ToString(hashArguments[KEY_USERDATA1]);

            if (hashArguments.Contains(KEY_AFFILIATEID))
                affiliateID = Convert.ToString(hashArguments[KEY_AFFILIATEID]);

            if (hashArguments.Contains(KEY_VENDOR))
                vendor = Convert.ToString(hashArguments[KEY_VENDOR]);

            if (hashArguments.Contains(KEY_PRODUCTID))
                try
                {
                    productID = Convert.ToInt32(hashArguments[KEY_PRODUCTID]);
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_MAJORVERSION))
                try
                {
                    majorVersion = Convert.ToInt32(hashArguments[KEY_MAJORVERSION]);
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_MINORVERSION))
                try
                {
                    minorVersion = Convert.ToInt32(hashArguments[KEY_MINORVERSION]);
                }
                catch
                {
                }

            // Both activation-key flags are converted through their text with Convert.ToBoolean.
            // The single-activation key is read second, so when both are present it decides
            // useMultipleActivationsKey.
            if (hashArguments.Contains(KEY_USE_MULTIPLE_ACTIVATIONS_KEY))
                try
                {
                    useMultipleActivationsKey = Convert.ToBoolean(Convert.ToString(hashArguments[KEY_USE_MULTIPLE_ACTIVATIONS_KEY]));
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_USE_SINGLE_ACTIVATION_KEY))
                try
                {
                    useMultipleActivationsKey =
                        Convert.ToBoolean(Convert.ToString(hashArguments[KEY_USE_SINGLE_ACTIVATION_KEY]));
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_ACTIVATION_KEY))
                activationKey = Convert.ToString(hashArguments[KEY_ACTIVATION_KEY]);

            if (hashArguments.Contains(KEY_EXPIRY_DAYS))
                try
                {
                    expiryDuration = Convert.ToInt32(hashArguments[KEY_EXPIRY_DAYS]);
                }
                catch
                {
                }

            // A stored DateTime is unboxed directly; anything else is converted to text and parsed
            // with dateTimeFormat.
            if (hashArguments.Contains(KEY_EXPIRY_DATE))
                try
                {
                    expiryDate = (DateTime)hashArguments[KEY_EXPIRY_DATE];
                }
                catch (Exception)
                {
                    expiryDate = IsDate.ParseDate(Convert.ToString(hashArguments[KEY_EXPIRY_DATE]), dateTimeFormat);
                }

            if (hashArguments.Contains(KEY_FLOATING))
                try
                {
                    floating = Convert.ToBoolean(Convert.ToString(hashArguments[KEY_FLOATING]));
                }
                catch
                {
                }

            // KEY_ON_DEMAND_QTY is consulted only when KEY_QUANTITY is absent. If KEY_QUANTITY is
            // present but cannot be converted, quantity keeps the caller's value and the on-demand
            // entry is not tried.
            if (hashArguments.Contains(KEY_QUANTITY))
                try
                {
                    quantity = Convert.ToInt32(hashArguments[KEY_QUANTITY]);
                }
                catch
                {
                }
            else if (hashArguments.Contains(KEY_ON_DEMAND_QTY))
                try
                {
                    quantity = Convert.ToInt32(hashArguments[KEY_ON_DEMAND_QTY]);
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_NUM_ACTIVATIONS_PER_KEY))
                try
                {
                    numberOfActivationsPerKey = Convert.ToInt32(hashArguments[KEY_NUM_ACTIVATIONS_PER_KEY]);
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_LICENSEMODEL))
                try
                {
                    // Convert.ToInt32 accepts both the boxed int stored by ParseHttpQuery and
                    // integer text copied from a NameValueCollection.
                    licenseModel = Convert.ToInt32(hashArguments[KEY_LICENSEMODEL]);
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_REVOKE))
                try
                {
                    revoke = Convert.ToBoolean(Convert.ToString(hashArguments[KEY_REVOKE]));
                }
                catch
                {
                }

            if (hashArguments.Contains(KEY_ORDERSTATUS))
                try
                {
                    // Unboxing needs a stored EOrderStatus; a string entry fails the cast, and
                    // orderStatus keeps the caller's value.
                    orderStatus = (EOrderStatus)hashArguments[KEY_ORDERSTATUS];
                }
                catch
                {
                }
        }

        /// <summary>
        /// Returns false, with serializeProperties empty, when productID is -1, the argument is
        /// empty, the product is not found or has no properties, or anything throws. Items that
        /// ParseItem rejects are skipped and do not make the result false.
        /// </summary>
        /// <summary>
        /// The products the server keys are made for (the host loads them from products.xml).
        /// </summary>
        public static QlmProductMgr ServerProductMgr;

        /// <summary>
        /// Splits the argument on param_seperator and passes each piece to ParseItem together with
        /// the product's defined properties. Accepted items are collected into a new
        /// QlmProductProperties, whose Serialize output is returned through serializeProperties.
        /// </summary>
        public static bool ParseProductProperties(QlmContext qlmContext, int productID, int majorVersion,
            int minorVersion,
            string argument, EProductPropertyEnforce enforce, out string serializeProperties)
        {
            IQlmProductProperties properties = null;
            string[] items, values;
            var index = 0;
            IQlmProductProperty item = null;
            var parsed = false;

            serializeProperties = string.Empty;
            if (productID == -1)
                return false;

            if (string.IsNullOrEmpty(argument))
                return parsed;

            try
            {
                // The product is found by ID and both version numbers. The null-conditional call
                // makes a null ServerProductMgr behave like a product that was not found.
                var product = ServerProductMgr?.FindProduct(productID, majorVersion, minorVersion);
                if (product is not null && product.ProductProperties.Count > 0)
                {
                    items = new[] { param_seperator };
                    values = argument.Split(items, StringSplitOptions.RemoveEmptyEntries);
                    properties = new QlmProductProperties();
                    for (index = 0; index < values.Length; index++)
                    {
                        item = ParseItem(values[index], product.ProductProperties, enforce);
                        if (item is not null)
                            ((QlmProductProperties)properties).AddProductProperty(item);
                    }

                    serializeProperties = properties.Serialize();
                    parsed = true;
                }
            }
            catch (Exception)
            {
            }

            return parsed;
        }

        /// <summary>
        /// Expects pieces joined by param_seperator: first "name=...", where only the text before
        /// "=" is used and the text after it must be non-empty, then the value, then an optional
        /// date. The name must match a property defined for the product, and a new
        /// QlmProductProperty is built from that definition. Fewer than two pieces, or a first
        /// piece that does not split into exactly two parts around "=", returns null.
        /// </summary>
        public static IQlmProductProperty ParseItem(string item, QlmProductProperties productProperties,
            EProductPropertyEnforce enforce)
        {
            string[] items, values, separateArguments;
            IQlmProductProperty property = null;
            items = new[] { param_seperator };
            separateArguments = new[] { "=" };
            values = item.Split(items, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length >= 2)
            {
                var items2 = values[0].Split(separateArguments, StringSplitOptions.RemoveEmptyEntries);
                if (items2.Length == 2)
                {
                    // Only a QlmProductProperty result from GetProperty is accepted; any other
                    // result, including null, rejects the item.
                    property = productProperties.GetProperty(items2[0]) is QlmProductProperty defined ? new QlmProductProperty(defined) : null;
                    if (property is not null)
                    {
                        try
                        {
                            var val = values[1];
                            // For properties of type Int, compared ignoring case, a leading sign
                            // sets the operation and is dropped. "+5" becomes Increment with value
                            // "5", "-2" becomes Decrement with "2", and "7" keeps the property's
                            // own operation with "7". Other types keep the sign as part of the
                            // value.
                            if (string.Compare(property.Type, "Int", true) == 0)
                            {
                                if (val[0] == '+')
                                {
                                    property.Operation = EProductPropertyOperation.Increment;
                                    val = val.Substring(1);
                                }
                                else if (val[0] == '-')
                                {
                                    property.Operation = EProductPropertyOperation.Decrement;
                                    val = val.Substring(1);
                                }
                            }

                            property.Value = val;
                            // The optional third piece sets LastValueUpdate using
                            // PROPERTY_DATE_FORMAT, then PROPERTY_DATE_FORMAT_ALT. If both fail,
                            // the outer catch ends processing: the property is still returned with
                            // its new value, but without the date and without the enforce setting
                            // below.
                            if (values.Length == 3)
                            {
                                try
                                {
                                    property.LastValueUpdate = DateTime.ParseExact(values[2], PROPERTY_DATE_FORMAT, CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    property.LastValueUpdate = DateTime.ParseExact(values[2], PROPERTY_DATE_FORMAT_ALT, CultureInfo.InvariantCulture);
                                }
                            }

                            // EProductPropertyEnforce.None keeps the enforce setting that came
                            // with the defined property; any other value replaces it.
                            if (enforce != EProductPropertyEnforce.None)
                                property.Enforce = enforce;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return property;
        }

        /// <summary>
        /// Reads a form field and returns an empty string when it is missing or when the form
        /// cannot be read; ASP.NET Core throws on Form for a request without a form content type.
        /// Single quotes become spaces, so "O'Brien" returns "O Brien". RequestQueryStringEx makes
        /// no such change, so the same text sent in the query keeps its quote.
        /// </summary>
        public static string RequestForm(HttpRequest request, string strField)
        {
            var strForm = string.Empty;
            try
            {
                // The explicit StringValues conversion joins repeated fields with commas and gives
                // null when the field is missing.
                strForm = (string)request.Form[strField];
            }
            catch
            {
                strForm = string.Empty;
            }

            // A missing field arrives here as null and becomes an empty string before any
            // replacement is attempted.
            if (strForm == null)
                strForm = string.Empty;
            else
                strForm = strForm.Replace("'", " ");

            return strForm;
        }

        /// <summary>
        /// Checks the query first, including merged parameters and the "amp;" retry, then the form;
        /// the result is never null.
        /// </summary>
        public static string RequestGetFieldValue(HttpRequest request, string strField)
        {
            var value = RequestQueryStringEx(request, strField);
            if (String.IsNullOrEmpty(value))
                value = RequestForm(request, strField);

            return value;
        }

        /// <summary>
        /// Returns defaultValue when the field is absent or is not "true" or "false" text; the
        /// conversion error is swallowed.
        /// </summary>
        public static bool RequestGetFieldValue(HttpRequest request, string strField, bool defaultValue)
        {
            var value = defaultValue;
            var strValue = RequestGetFieldValue(request, strField);
            if (!String.IsNullOrEmpty(strValue))
                try
                {
                    value = Convert.ToBoolean(strValue);
                }
                catch
                {
                }

            return value;
        }

        /// <summary>
        /// Copies every entry of nvc into the table without overwriting names already there, so
        /// values parsed earlier keep their types. Values are stored as strings, with repeated keys
        /// joined by commas by NameValueCollection. A null key makes Hashtable.Contains throw, and
        /// the catch skips just that entry.
        /// </summary>
        public static void TransferNvcToHashtable(NameValueCollection nvc, Hashtable hashArguments)
        {
            foreach (string key in nvc)
                try
                {
                    if (!hashArguments.Contains(key))
                        hashArguments[key] = nvc[key];
                }
                catch
                {
                }
        }

        /// <summary>
        /// Combines two collections, with nvc1 taking precedence: a key from nvc2 is added only
        /// when the result has no value for it. For example, nvc1 {a=1} and nvc2 {a=2, b=3} give
        /// {a=1, b=3}. When one side is null, the other instance itself is returned rather than a
        /// new collection, and two nulls give null.
        /// </summary>
        public static NameValueCollection MergeNamedValueCollection(NameValueCollection nvc1, NameValueCollection nvc2)
        {
            if (nvc1 is null) return nvc2;
            if (nvc2 is null) return nvc1;

            // The NameValueCollection copy constructor builds a new collection from nvc1's
            // entries, so the writes below leave nvc1 itself unchanged.
            var result = new NameValueCollection(nvc1);
            foreach (string key in nvc2)
            {
                // The indexer returns null both for a missing key and for a key stored with a null
                // value, so nvc2 also fills the second case.
                if (result[key] is null)
                    result[key] = nvc2[key];
            }

            return result;
        }

        #endregion
    }
}

/*
 * Declares the enumerations shared across the licensing library: license models and key types,
 * order and event codes, server errors, bindings, storage, protocol and status values. Most are
 * ComVisible with a fixed Guid, so COM clients see stable types. Some are flag sets built from
 * powers of two; others only reuse bit-like numbers or give two names one value. Each enum's
 * numbering therefore has to be read before its values are combined, cast or compared.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Xml;
using System.Security.Cryptography;

namespace QlmLicenseLib
{
    /// <summary>
    /// The nine described models are three kinds (permanent, trial, subscription) times three
    /// deployments (plain, floating, cloud), numbered 1 to 9 in that order; none (0) is also what
    /// an unassigned field reads as.
    /// </summary>
    [ComVisible(true)]
    [Guid("2802FACC-5E7F-47B3-9AF6-A323DAE410DF")]
    public enum ELicenseModel
    {
        [Description("Undefined")]
        none = 0,
        [Description("Permanent License")]
        permanent = 1,
        [Description("Trial License")]
        trial = 2,
        [Description("Subscription License")]
        subscription = 3,
        [Description("Permanent Floating License")]
        permanent_floating = 4,
        [Description("Trial Floating License")]
        trial_floating = 5,
        [Description("Subscription Floating License")]
        subscription_floating = 6,
        [Description("Permanent Cloud License")]
        permanent_cloud = 7,
        [Description("Trial Cloud License")]
        trial_cloud = 8,
        [Description("Subscription Cloud License")]
        subscription_cloud = 9,
        /// <summary>
        /// Values 10 to 15 carry no Description, so code that shows a model's DescriptionAttribute
        /// finds none for them.
        /// </summary>
        basicTrial = 10,
        demo = 11,
        rental = 12,
        timed = 13,
        evaluation = 14,
        lease = 15
    };

    /// <summary>
    /// Each key type's value is the code of one character, so Activation is 'A' = 65 and Generic is
    /// 'G' = 71, and casting the value to char gives that letter; Undefined (0) is not a letter.
    /// </summary>
    [ComVisible(true)]
    [Guid("DF620679-3758-490C-8A30-D8F52A21F532")]
    public enum ELicenseType
    {
        Undefined = 0,
        /// <summary>
        /// An attribute applies only to the member right after it, so Generic has this Description
        /// and its alias PermanentGeneric, with the same value 71, has none; the same holds for
        /// each alias pair below, and ToString of a shared value may give either name.
        /// </summary>
        [Description("Generic")]
        Generic = 'G', PermanentGeneric = 'G',
        [Description("Trial Key")]
        Trial = 'E', Evaluation = 'E',
        [Description("Activation Key")]
        Activation = 'A', PermanentActivation = 'A',
        [Description("Computer Key / Computer Name")]
        ComputerName = 'C',
        [Description("Trial Computer Name")]
        TrialComputerName = 'D',

        [Description("Trial Activation Key")]
        TrialActivation = 'B',
        [Description("Subscription Activation Key")]
        SubscriptionActivation = 'F',

        [Description("Permanent Computer Key")]
        PermanentComputerKey = 'U', UserDefined = 'U',
        [Description("Trial Computer Key")]
        TrialComputerKey = 'V',
        [Description("Subscription Computer Key")]
        SubscriptionComputerKey = 'J',

        [Description("Permanent Floating Activation Key")]
        PermanentFloatingActivation = 'K',
        [Description("Trial Floating Activation Key")]
        TrialFloatingActivation = 'L',
        [Description("Subscription Floating Activation Key")]
        SubscriptionFloatingActivation = 'M',

        [Description("Permanent Floating Computer Key")]
        PermanentFloatingComputerKey = 'N',
        [Description("Trial Floating Computer Key")]
        TrialFloatingComputerKey = 'P',
        [Description("Subscription Floating Computer Key")]
        SubscriptionFloatingComputerKey = 'Q',

        [Description("Permanent Cloud Activation Key")]
        PermanentCloudActivation = 'R',
        [Description("Trial Cloud Activation Key")]
        TrialCloudActivation = 'S',
        [Description("Subscription Cloud Activation Key")]
        SubscriptionCloudActivation = 'T',

        [Description("Permanent Cloud Computer Key")]
        PermanentCloudComputerKey = 'W',
        [Description("Trial Cloud Computer Key")]
        TrialCloudComputerKey = 'X',
        [Description("Subscription Cloud Computer Key")]
        SubscriptionCloudComputerKey = 'Y'
    };

    [ComVisible(true)]
    [Guid("C1BBF93E-1201-4578-A607-F590A87E5DC2")]
    public enum EComputerType
    {
        None = 0,
        PC = 1,
        VM = 2,
        TerminalServer = 3
    }
    [ComVisible(true)]
    [Guid("9B9B6AA0-9995-401D-BDAB-46F519EADFA9")]
    public enum ELicenseEvent
    {
        license_none = 0,
        license_created = 1,
        license_activated = 2,
        license_released = 3,
        license_deleted = 4,
        license_modified = 5,
        license_revoked = 6,
        license_subscription_updated = 7,
        license_maintenanceplan_updated = 8
    }
    [ComVisible(true)]
    [Guid("84DE45A7-642F-4603-A0DB-20203BFA9F81")]
    public enum ECustomerEvent
    {
        customer_none = 0,
        customer_created = 1,
        customer_deleted = 2,
        customer_modified = 3
    }

    /// <summary>
    /// Values after 1 are powers of two (2, 4, 8, 16), though the enum has no Flags attribute.
    /// ENone/EUndefined and ECompleted/EComplete are aliases, and OrderStatus repeats every number,
    /// so a cast between the two keeps the meaning, e.g. EReleased (8) becomes Released.
    /// </summary>
    [ComVisible(true)]
    [Guid("896E85FB-4DE1-4D50-8651-9337DE644EF5")]
    public enum EOrderStatus
    {
        ENone = 0, EUndefined=0,
        EInProgress = 1,
        ECompleted = 2, EComplete = 2,
        EUpgraded   = 4,
        EReleased = 8,
        EArchived = 16
    }

    /// <summary>
    /// Codes come in numbered blocks, most opening with a general _Error member: request blocks
    /// 1–10, connection 100–103, license 200–229, customer 1900–1908, database 2000–2003, email,
    /// SMS and login from 2100, product properties 2200, user accounts 2300 with email codes
    /// 2321–2327, then 3000–3001 and 3100–3101. NoError is 0, the value of an unassigned field.
    /// </summary>
    [ComVisible(true)]
    [Guid("256FF4EE-0E9B-4D46-985C-E1CD6A40E1D3")]
    public enum EServerErrorCode
    {
        NoError = 0,

        
        RequestBlocked_Error = 1,
        RequestBlocked_TimeDifferenceWithServer = 2,
        RequestBlocked_IpRestriction = 3,
        RequestBlocked_FailedToDecrypt = 4,
        RequestBlocked_InvalidFormat = 5,
        RequestBlocked_EmptyData = 6, // means an empty Xml string, or invalid xml
        RequestBlocked_OperationDisabled = 7,
        RequestBlocked_AuthenticationError = 8, // authentication error occurs when authentication information is provided (basic auth or client cert) but is wrong
        RequestBlocked_ComputerIDRestriction=9,
	    RequestBlocked_CountryRestriction=10,

        ConnectionToServer_Error = 100,
        ConnectionToServer_Failed = 101,
        ConnectionToServer_TimeDifferenceExceedsThreshold = 102,
        ConnectionToServer_MaxDaysOfflineExceeded = 103,

        License_Error = 200,
        License_Revoked = 201,
        License_Illegal = 202,
        License_NotFound = 203,
        License_NoProduct = 204,
        License_NotValid = 205,
        License_NotProvided = 206,
        License_AlreadyActivatedOnAnotherSystem = 207,
        License_MissingArgument = 208,
        License_Expired=209,
        License_NoMoreActivations=210,
        License_ActivationKeyForWrongVersion=211,
        License_ExceededMaxReleases=212,
        License_ExceededNumberOfTrialLicensesPerClient=213,
        License_ExceededMaxActivationsPerSystem=214,
        License_FailedToSign=215,
        License_Release_NotActivated=216,
        License_Release_ActivatedOnAnotherSystem=217,
        License_ProductNotFound=218,
        License_NotActivatedOnServer=219,
        License_ActivationKeyForWrongProduct = 220,
        License_Delete_Failed=221,
        License_Product_Save_Failed = 222,
        License_ActivationOnSameDevice_InProgress = 223,
        License_WrongDeactivationVerificationCode = 224,
        License_ComputerKeyMismatch = 225,
        /// <summary>
        /// These two codes report the outcome of decrementing the activation count, the _Ok one
        /// included, so not every code in this enum is a failure.
        /// </summary>
        License_ActivationCountDecremented_Ok=226,
        License_ActivationCountDecremented_Failed=227,
        License_Release_Failed_OfflineUsage = 228,
        License_Exists_Already = 229,

        Customer_Error = 1900,
        Customer_Exists = 1901,
        Customer_Add_Error = 1902,
        Customer_Cannot_Update_Builtin_Customer = 1903,
        Customer_NotFound = 1904,

        Customer_Organization_Error_Adding = 1905,
        Customer_Organization_Error_Updating = 1906,
        Customer_Organization_Error_Deleting = 1907,
        Customer_Organization_Error_Retrieving = 1908,



        DB_Connection_Failed = 2000,
        DB_Schema_Upgrade_Error = 2001,
        DB_SQL_Query_Error = 2002,
        DB_InsertError = 2003,

        Email_Error = 2100,
        Sms_Error_NotConfigured=2101,
        Sms_Error_Sending=2102,

        Login_Error=2103,
        Login_AlreadyLoggedIn_Error=2104,
        Logout_Error=2105,

        ProductProperties_Error=2200,
        ProductProperties_NotFound=2201,

        UserAccount_Error=2300,
        UserAccount_Creation_Failed=2301,
        UserAccount_Deletion_Failed = 2302,
        UserAccount_Update_Failed = 2303,
        UserAccount_Unlock_Failed = 2304,
        Email_NotConfigured=2321,
        Email_InvalidRecipient=2322,
        Email_InvalidSender=2323,
        Email_TemplateNotFound=2324,
        Email_InvalidTemplate=2325,
        Email_MissingTemplateParameter=2326,
        Email_Error_Sending=2327,

        UnknownError = 3000,
        Exception = 3001,

        Qlm_License_Error=3100,
        Qlm_License_Extension_InvalidLicense=3101
        

    }

    [ComVisible(true)]
    [Guid("23410694-E169-4DE6-890B-1EA665185F52")]
    public enum EProductPropertyDataType
    {
        int_value = 0,
        string_value = 1,
        bool_value = 2,
        ipAddress = 3,
        ipSubnet=4,
        CSV=5
    };
    [ComVisible(true)]
    [Guid("7E6B2679-8674-4E63-9900-F6A47AF1EC7F")]
    public enum EProductPropertyEnforce
    {
        None = 0,
        DuringCreation = 1,
        DuringActivation = 2,
        DuringDeactivation = 3
    }

    [ComVisible(true)]
    [Guid("2BB6DF50-015D-4E5D-8932-B3D8A7B707E0")]
    public enum EProductPropertyOperation
    {
        None = 0,
        Increment = 1,
        Decrement = 2
    };
   

    /// <summary>
    /// ENotSet is -1, so an unassigned field holds 0, which is EAnonymous rather than ENotSet.
    /// </summary>
    [ComVisible(true)]
    [Guid("06C75882-CF8A-41A3-A292-6CE9E178BFDF")]
    public enum EWebAuthentication
    {
        EAnonymous=0,
        EWindows=1,
        ECertificate=2,
        EForms=3,
        /// <summary>No authentication method chosen.</summary>
        ENotSet=-1
    }

    /// <summary>
    /// The kinds take the bit values 1, 2 and 4, but the enum has no Flags attribute; Undetermined
    /// (0) is also the unassigned value.
    /// </summary>
    [ComVisible(true)]
    [Guid("6129E776-2621-4F6B-B70C-3AA7DDCAF61B")]
    public enum ELicenseKind
    {
        Undetermined = 0x00,
        NodeLocked = 0x01,
        FloatingMaster = 0x02,
        FloatingNode = 0x04
    }

    /// <summary>
    /// Counted values 0 to 14, not bits, so one value names one binding; None is -1, which leaves
    /// ComputerName (0) as what an unassigned field reads as. ECombinedLicenseBinding numbers its
    /// identifiers differently (MacAddress is 3 here, 2 there), so values cannot be cast between
    /// the two.
    /// </summary>
    [ComVisible(true)]
    [Guid("B177A7AA-3787-4D12-A7DB-3FA6F09192F6")]
    /// <summary>
    /// The type of a license binding.
    /// </summary>
    public enum ELicenseBinding
    {
        None = -1,
        ComputerName = 0,
        Generic = 1,
        UserDefined = 2,
        MacAddress = 3,
        VolumeSerialNumber = 4,
        MotherBoardSerialNumber = 5,
        ActiveDirectoryComputerDomain = 6,
	ActiveDirectoryAppDomain = 7,
        SystemManagementBiosUuid = 8,
        QlmUniqueSystemIdentifier1=9,
        QlmUniqueSystemIdentifier2=10,
        LoggedInUser = 11,
        USBKey = 12,
        DockerContainer = 13,
        PerFeature = 14
    }

    /// <summary>
    /// Each status is one bit, so a license can report several at once, e.g. EKeyPermanent (2) |
    /// EKeyExpired (64) = 66. EKeyNotFound is 0, so HasFlag(EKeyNotFound) is true for every value
    /// and only an equality test detects it.
    /// </summary>
    [ComVisible(true)]
    [Guid("E81F66DB-8715-4F20-82BE-9F9D58AD4312")]
    [Flags]
    public enum ELicenseStatus
    {
        EKeyNotFound = 0,
        EKeyNotSet = 1,
        EKeyPermanent = 2,
        EKeyDemo = 4,
        EKeyInvalid = 8,
        EKeyProductInvalid = 16,
        EKeyVersionInvalid = 32,
        EKeyExpired = 64,
        EKeyTampered = 128,
        EKeyMachineInvalid = 256,
        EKeyNeedsActivation = 512,
        EKeyExceededAllowedInstances = 1024,
        EKeyRevoked = 2048,
        EKeyMaintenancePlanNotAllowed = 4096,
        EKeyTrialNotAllowed = 8192,
        /// <summary>The key is refused by the server as illegal, or its activation failed (a refusal, never valid).</summary>
        EKeyLocked = 16384
    }


    /// <summary>
    /// Several methods can be enabled together, e.g. Email | SMS = 3, and None (0) means no bit is
    /// set.
    /// </summary>
    [ComVisible(true)]
    [Guid("E37DE6B5-D712-4AF6-B48C-E41BD1E761BA")]
    [Flags]
    public enum AuthMethod
    {
        [Description("None")]
        None = 0,
        [Description("Email")]
        Email = 1,
        [Description("SMS")]
        SMS = 2,
        [Description("Microsoft Authenticator")]
        Microsoft_Authenticator = 4,
        [Description("Social Media (Google, Facebook, Azure...)")]
        SocialMedia = 8
    }

    /// <summary>
    /// A flag set with no zero member: an unassigned value is 0, which has no name and prints as
    /// "0"; ActivationKey | AuthorizationCode is 3.
    /// </summary>
    [ComVisible(true)]
    [Guid("21037053-F0A4-4DD2-A0C5-B761C732977C")]
    [Flags]
    public enum EActivationMethod
    {
        ActivationKey = 1,
        AuthorizationCode = 2,
        BasicAuthentication = 4,
        SocialMedia = 8
    }

    /// <summary>
    /// Values are implicit, Qlm = 0 through QlmBasicAuthentication = 4, so inserting a member above
    /// another renumbers every member after it.
    /// </summary>
    [ComVisible(true)]
    [Guid("336AC81B-A05E-48C8-B79B-F5871133945C")]
    public enum EAuthProvider
    {
        Qlm,
        Google,
        Facebook,
        AzureAD,
        QlmBasicAuthentication
    }

    /// <summary>
    /// Each identifier is one bit and several are ORed into one binding; All sets all ten, 0x3FF =
    /// 1023. There is no zero member, so an unassigned value names no identifier.
    /// </summary>
    [ComVisible(true)]
    [Guid("13325FBB-4557-4668-9828-D20FB6C84C57")]
    public enum ECombinedLicenseBinding
    {
        ComputerName = 1,
        MacAddress = 2,
        VolumeSerialNumber = 4,
        MotherBoardSerialNumber = 8,
        SystemManagementBiosUuid = 0x10,
        LoggedInUser=0x20,
        SystemEnclosureSerialNumber=0x40,
        BIOSSerialNumber=0x80,
        ComputerSystemSerialNumber=0x100,
        DockerContainer=0x200,
        All = ComputerName | MacAddress | VolumeSerialNumber | MotherBoardSerialNumber | SystemManagementBiosUuid | BIOSSerialNumber | LoggedInUser | SystemEnclosureSerialNumber | ComputerSystemSerialNumber | DockerContainer
    }

    /// <summary>
    /// DoNothing is -1, so an unassigned field holds 0, which is ExitApp.
    /// </summary>
    [ComVisible(true)]
    [Guid("EFC60D48-37EB-46D0-8051-1F311CCE5DF9")]
    public enum EOfflinePeriodExceededAction
    {
        DoNothing = -1,
        ExitApp = 0,
        FireEvent = 1,
	ThrowException = 2,
        AutoDeactivateProduct = 3
    }
   

    [ComVisible(true)]
    [Guid("1A21869A-E9D1-4B18-AF2A-F7031895E31A")]
    public enum EStoreKeysTo
    {
        EFile = 0,
        ERegistry = 1,
        EFileCommonData = 2
    }
    /// <summary>
    /// EStoreKeysPerUserAndMachine (3) equals EStoreKeysPerUser (1) | EStoreKeysPerMachine (2),
    /// though there is no Flags attribute and no zero member.
    /// </summary>
    [ComVisible(true)]
    [Guid("B4CE6501-2A10-44CE-B55A-944DDF49941E")]
    public enum EStoreKeysOptions
    {
        EStoreKeysPerUser = 1,
        EStoreKeysPerMachine = 2,
        EStoreKeysPerUserAndMachine = 3
    }

    /// <summary>
    /// Both (3) is DotNet (1) | Cplusplus (2).
    /// </summary>
    [ComVisible(true)]
    [Guid("894AACD9-B72D-4DF3-8875-BAAE5D23255F")]
    public enum ELicenseEngineLibrary
    {
        DotNet = 1,
        Cplusplus = 2,
        Both = 3
    }

    [ComVisible(true)]
    [Guid("FE5E5DCB-9BCA-48AD-B4FF-DCEE10204C02")]
    public enum ERepairOptions
    {
        NoRepair = 0,
        SimulateRepair = 1,
        Repair = 2
    }

    [ComVisible(true)]
    [Guid("1CA3682D-51FD-4E1B-8A4C-1F537BD3DD1F")]
    /// The option which controls whether or the activation count is to be incremented. 
    /// If the option value is 1 (Always), the activation count will incremented on every
    /// activation or re-activation.    
    /// If the option value is 0 (No), the activation count will not be incremented. 
    /// If the option value 2 (NonCloudLicenses), the activation count will be incremented for non-cloud license types

    public enum EIncrementActivationCount
    {
        No = 0,
        Always = 1,
        NonCloudLicenses = 2
    }

    [ComVisible(true)]
    [Guid("A6484E49-C5CC-4938-BCC6-2C080B6A80AF")]
    public enum ExtendedLicenseInformation
    {
        Basic = 0,
        RemainingDeactivations = 1
    }

    /// <summary>
    /// Xml (1), MS_Access (6) and MS_SQL (8) share their numbers with DbXml, DbMsAccess and DbSql
    /// of FloatingDbType, so a value cast from one enum to the other keeps its meaning.
    /// </summary>
    [ComVisible(true)]
    [Guid("8568AB80-0867-48F9-9425-068C06EB9738")]
    public enum FloatingDbFormat
    {
        Undefined = 0,
        Xml = 1,
        MS_Access = 6,
        MS_SQL = 8
    }

    /// <summary>
    /// Built from bits without a Flags attribute: DbMsAccess = DbMsAccess32 (2) | DbMsAccess64 (4)
    /// = 6, and Db = 2 | 4 | 8 = 14, which covers the Access and SQL types but not DbXml (1).
    /// </summary>
    [ComVisible(true)]
    [Guid("C5CAEB21-3B3D-4512-95F6-74E0C48E08DA")]
    public enum FloatingDbType
    {
        DbXml = 1,
        DbMsAccess32 = 2,
        DbMsAccess64 = 4,
        DbMsAccess = 6,
        DbSql = 8,
        Db = 14
    }

    /// <summary>
    /// The numbers equal those of System.Net.SecurityProtocolType, so a cast to it selects the same
    /// protocols; as flags they combine, e.g. Tls12 | Tls13 = 15360, and Default (0) sets no bit.
    /// </summary>
    [ComVisible(true)]
    [Guid("47C9B8F9-D351-47E5-AEDB-A0BD2618FF58")]
    [Flags]
    public enum ECommunicationProtocolType
    {
        Default = 0,
        Ssl3 = 48,
        Tls = 192,
        Tls11 = 768,
        Tls12 = 3072,
        
        /// <summary>
        /// Specify TLS 1.3 as the ECommunicationProtocolType. Requires .NET Framework 4.8+
        /// </summary>
        Tls13 = 12288
    }

    /// <summary>
    /// Encryption of the keys kept in the store; the default is the library's own choice.
    /// </summary>
    [ComVisible(true)]
    public enum QlmEncryptionAlgorigthm
    {
        EEncryptionAlgorigthmDefault = 0,
        ENone = 1,
        QlmAes_128 = 2,
        QlmAes_256 = 3
    }

    /// <summary>
    /// Order states written without the leading E; values equal those of EOrderStatus.
    /// </summary>
    public enum OrderStatus
    {
        None = 0, Undefined = 0,
        InProgress = 1,
        Completed = 2, Complete = 2,
        Upgraded = 4,
        Released = 8,
        Archived = 16
    }

    /// <summary>
    /// Outcome of a server call as ParseResults reads it; the values are those of QlmAspService.ReturnStatus.
    /// </summary>
    [ComVisible(true)]
    public enum ReturnStatus
    {
        /// <summary>
        /// Though equal in value, this enum and QlmAspService.ReturnStatus are distinct types, so
        /// passing one where the other is expected needs an explicit cast such as
        /// (QlmLicenseLib.ReturnStatus)status.
        /// </summary>
        Success = 0,
        Warning = 1,
        Error = 2,
        NotSet = 3
    }

    /// <summary>
    /// Result of activating or checking a floating license.
    /// </summary>
    [ComVisible(true)]
    public enum QlmActivationStatus
    {
        /// <summary>
        /// One sequence of plain values: 1 to 6 describe activation outcomes, the Db-prefixed 7 to
        /// 10 describe the database, and OfflineLicenseExpired is 11; they are not meant to be
        /// ORed.
        /// </summary>
        Undefined = 0,
        Activated = 1,
        AlreadyActivated = 2,
        NotActivated = 3,
        FailedToActivate = 4,
        NoMoreLicenses = 5,
        InvalidLicense = 6,
        DbValid = 7,
        DbNotFound = 8,
        DbNoLicense = 9,
        DbPathMismatch = 10,
        OfflineLicenseExpired = 11
    }

    /// <summary>
    /// Error of a cloud floating license operation.
    /// </summary>
    [ComVisible(true)]
    public enum QlmCloudFloatingLicenseErrorCode
    {
        /// <summary>
        /// NoError is 1 here, not 0 as in EServerErrorCode; 0 is Undefined, so an unassigned value
        /// never reads as success.
        /// </summary>
        Undefined = 0,
        NoError = 1,
        FailedToConnectToServer = 2,
        NoMoreLicenses = 3,
        OfflineTimeExceeded = 4,
        DateTampering = 5
    }

    /// <summary>
    /// Registry access rights of RegOpenKeyEx (KEY_QUERY_VALUE, KEY_WOW64_64KEY, KEY_WOW64_32KEY).
    /// </summary>
    [Flags]
    public enum RegSAM
    {
        /// <summary>
        /// Combined by OR for RegOpenKeyEx, e.g. QueryValue | WOW64_64Key = 0x0101 asks to read
        /// values from the 64-bit registry view.
        /// </summary>
        QueryValue = 0x0001,
        WOW64_64Key = 0x0100,
        WOW64_32Key = 0x0200
    }

    /// <summary>
    /// Type of a network share (the STYPE_ values of NetShareEnum).
    /// </summary>
    [Flags]
    public enum ShareType : uint
    {
        /// <summary>
        /// The base types are counted values, not bits: IPC (3) contains the bit of Printer (1), so
        /// HasFlag(Printer) is true for IPC. The base type is the value with Special masked off,
        /// e.g. 0x80000003 &amp; ~Special = 3, which is IPC.
        /// </summary>
        Disk = 0,
        Printer = 1,
        Device = 2,
        IPC = 3,
        Special = 0x80000000
    }
}

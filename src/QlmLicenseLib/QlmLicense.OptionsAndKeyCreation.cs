/*
 * Holds the licensing object's configuration switches and the calls that ask a license server to
 * issue activation keys, orders and computer-bound trial keys. Most properties read and write
 * private fields of the partial class, and other parts of the class use those fields when they
 * store or check keys. Each key-creation method follows the same sequence: show the nag dialog,
 * refresh the online license, encrypt the identifying input with the shared wsUtils helper, and
 * then pick a transport. If UseNetCoreServer matches the resolved URL, the request goes through
 * QlmLicenseWebServiceExtensions. Otherwise a SOAP client from CreateServiceClient is called and
 * its task is waited on synchronously through Result. The server's reply reaches the caller
 * through an out parameter, or, for the trial key, is parsed for its computer key.
 */
using System;

namespace QlmLicenseLib
{
  public partial class QlmLicense : IQlmLicense, IDisposable
  {
    #region IQlmLicense Members
    /// <summary>
    /// This property and the ones below up to EnableFastPing, apart from the three fixed to false,
    /// store the assigned value in a field and return it unchanged. None of them validate the
    /// value, so whatever is set is what later code reads.
    /// </summary>
    public bool LimitTerminalServerInstances
    {
      get
      {
        return limitTerminalServerInstances;
      }
      set
      {
        limitTerminalServerInstances = value;
      }
    }
    public bool FavorMachineLevelLicenseKey
    {
      get
      {
        return favorMachineLevelLicenseKey;
      }
      set
      {
        favorMachineLevelLicenseKey = value;
      }
    }
    public bool ReadPreviousVersionKeys
    {
      get
      {
        return readPreviousVersionKeys;
      }
      set
      {
        readPreviousVersionKeys = value;
      }
    }
    public bool ReadIsLicensePathFromRegistry
    {
      get
      {
        return readIsLicensePathFromRegistry;
      }
      set
      {
        readIsLicensePathFromRegistry = value;
      }
    }
    /// <summary>
    /// Backed by storeKeysTo, whose name differs from the property's. Code elsewhere in the class
    /// that reads the field sees the same value.
    /// </summary>
    public EStoreKeysTo StoreKeysLocation
    {
      get
      {
        return storeKeysTo;
      }
      set
      {
        storeKeysTo = value;
      }
    }
    /// <summary>
    /// Backed by storeKeysOption. The setter accepts any EStoreKeysOptions value without a range
    /// check.
    /// </summary>
    public EStoreKeysOptions StoreKeysOptions
    {
      get
      {
        return storeKeysOption;
      }
      set
      {
        storeKeysOption = value;
      }
    }
    public bool DebugMode
    {
      get
      {
        return debugMode;
      }
      set
      {
        debugMode = value;
      }
    }
    /// <summary>
    /// Every key-creation method below calls wsUtils for EncryptData and for the encryption keys it
    /// passes in. Replacing this object between calls changes how later emails and computer IDs are
    /// encrypted. The SOAP calls read the static QlmWebServiceUtils.soapExtension, not this
    /// instance.
    /// </summary>
    internal QlmWebServiceUtils WebServiceUtils
    {
      get { return wsUtils; }
      set { wsUtils = value; }
    }

    public bool Write32bitRegistryEntries
    {
      get
      {
        return write32bitRegistryEntries;
      }
      set
      {
        write32bitRegistryEntries = value;
      }
    }

    /// <summary>
    /// The format string is kept as given. Nothing here checks that it is a valid date format.
    /// </summary>
    public string PingDateFormat
    {
      get
      {
        return pingDateFormat;
      }
      set
      {
        pingDateFormat = value;
      }
    }
    public string OverrideKeyStoreRegistry
    {
      get
      {
        return overrideKeyStoreRegistry;
      }
      set
      {
        overrideKeyStoreRegistry = value;
      }
    }
    /// <summary>
    /// Stored without checks. This file only keeps the choice; other code in the class decides what
    /// it changes.
    /// </summary>
    public QlmEncryptionAlgorigthm EncryptionAlgorithm
    {
      get
      {
        return encryptionAlgorithm;
      }
      set
      {
        encryptionAlgorithm = value;
      }
    }
    /// <summary>
    /// Any int is accepted, including zero and negative values, because the setter has no range
    /// check.
    /// </summary>
    public int ExeWrapperShowWizardBeforeExpiry
    {
      get
      {
        return exeWrapperShowWizardBeforeExpiry;
      }
      set
      {
        exeWrapperShowWizardBeforeExpiry = value;
      }
    }

    /// <summary>
    /// enableSoapExtension is passed to CreateServiceClient on every SOAP path in this file.
    /// Changing it affects only clients created after the change.
    /// </summary>
    public bool EnableSoapExtension
    {
      get
      {
        return enableSoapExtension;
      }
      set
      {
        enableSoapExtension = value;
      }
    }
    public bool LoadDllFromMemory
    {
      get
      {
        return false;
      }
      set
      {
      }
    }
    public bool RegistrationFreeAssembly
    {
      get
      {
        return false;
      }
      set
      {
      }
    }
    public bool FavorLoadDllFromMemory
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    public bool EnableFastPing
    {
      get
      {
        return enableFastPing;
      }
      set
      {
        enableFastPing = value;
      }
    }

    /// <summary>
    /// The value is not kept in this class. Both accessors delegate to netLicenseMgr, so this
    /// object and that manager share one simulated time.
    /// </summary>
    public DateTime SimulatedDateTime
    {
      get
      {
        return netLicenseMgr.SimulatedDateTime;
      }
      set
      {
        // Assigning DateTime.MinValue first refreshes the online license with an empty URL, while
        // the old simulated time is still in effect, and only then stores MinValue. Any other
        // value is stored without a refresh.
        if (value == DateTime.MinValue)
        {
          RefreshOnlineLicense(string.Empty);
        }
        netLicenseMgr.SimulatedDateTime = value;
      }
    }
    #endregion
    #region Public Methods

    /// <summary>
    /// Issues a floating key by forwarding to CreateActivationKeyWithExpiryDateEx3. Before that it
    /// runs ValidateWithWebService against the same URL, a step the other methods here do not take.
    /// </summary>
    public void CreateFloatingLicenseKey(string webServiceUrl, string email, string features, int numSeats, string qlmVersion, string userData1, DateTime expiryDate, int expiryDuration, out string results)
    {
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      ValidateWithWebService(webServiceUrl);
      // Arguments are mapped as follows: one key, the caller's seat count, 0 floating seats,
      // multiple activations on, empty vendor and affiliate ID, and maintenance and generic
      // license both off. For example, numSeats = 5 becomes Ex3(url, email, features, 1, 5, 0,
      // true, qlmVersion, "", userData1, "", expiryDate, expiryDuration, false, false).
      CreateActivationKeyWithExpiryDateEx3(webServiceUrl, email, features, 1, numSeats, 0, true, qlmVersion, string.Empty, userData1, string.Empty, expiryDate, expiryDuration, false, false, out results);
    }
    public void CreateActivationKeyEx(string webServiceUrl, string email, int[] features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, out string response)
    {
      // The out parameter is cleared first so every exit path leaves it with a defined value
      // before the server's answer or an error string replaces it.
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      // Here the email encryption and the transport check run outside the try block. A
      // WebException raised by them therefore reaches the caller instead of becoming an error
      // response. The email is encrypted with CommunicationEncryptionKey and encryptionEncoding.
      string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
      if (UseNetCoreServer(webServiceUrl))
      {
        // On the .NET Core path the method returns straight away, so the SOAP try block below
        // never runs. The URL is resolved again with GetWebServiceUrl before the request is sent.
        response = QlmLicenseWebServiceExtensions.CreateActivationKey(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID);
        return;
      }
      try
      {
        QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
        // Result blocks the calling thread until the SOAP call finishes. The key text is taken
        // from the reply's response member.
        response = port.CreateActivationKeyAsync(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID).Result.response;
      }
      catch (System.Net.WebException ex)
      {
        // Only a WebException is caught. ConstructErrorResponse turns it, together with the
        // resource message and the URL, into the response string; any other exception propagates
        // to the caller.
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    public void CreateActivationKeyWithExpiryDateEx(string webServiceUrl, string email, int[] features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, out string response)
    {
      // Same flow as CreateActivationKeyEx, with expiryDate and expiryDuration passed through
      // unchanged on both transports. Here encryption also runs inside the try block.
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.CreateActivationKeyWithExpiryDate(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateActivationKeyWithExpiryDateAsync(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Differs from the Ex variant in taking features as one string rather than an int array. That
    /// string is forwarded untouched to both transports.
    /// </summary>
    public void CreateActivationKeyWithExpiryDateEx2(string webServiceUrl, string email, string features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.CreateActivationKeyWithExpiryDateEx2(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateActivationKeyWithExpiryDateEx2Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Adds the number of keys, floating seats, maintenance and generic license flags.
    /// CreateFloatingLicenseKey calls this method by position, so changing the parameter order here
    /// changes what floating keys are issued with.
    /// </summary>
    public void CreateActivationKeyWithExpiryDateEx3(string webServiceUrl, string email, string features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.CreateActivationKeyWithExpiryDateEx3(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateActivationKeyWithExpiryDateEx3Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Like Ex3, plus a license model. The model is cast to int on both paths, so the server
    /// receives the enum's numeric value rather than its name.
    /// </summary>
    public void CreateActivationKeyWithExpiryDateEx4(string webServiceUrl, string email, string features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.CreateActivationKeyWithExpiryDateEx4(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateActivationKeyWithExpiryDateEx4Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense, (int)licenseModel).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Both paths call IssueActivationKeyEx3 rather than a CreateActivationKey variant. That call
    /// takes counts and flags before qlmVersion and features, and the order ID is sent as an empty
    /// string. The SOAP reply is read from its results member instead of response.
    /// </summary>
    public void CreateActivationKeyWithExpiryDateEx5(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.IssueActivationKeyEx3(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, string.Empty, 0, comment, (int)licenseModel);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.IssueActivationKeyEx3Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, string.Empty, -1, comment, (int)licenseModel).Result.results;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Same call as Ex5, but the caller's order status is sent as its int value on both transports,
    /// and the comment and license model follow it.
    /// </summary>
    public void CreateActivationKeyWithExpiryDateEx6(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.IssueActivationKeyEx3(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, string.Empty, (int)orderStatus, comment, (int)licenseModel);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.IssueActivationKeyEx3Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, string.Empty, (int)orderStatus, comment, (int)licenseModel).Result.results;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Forwards to CreateActivationKeyWithExpiryDateEx8 with an empty order ID, so any change to
    /// Ex8 also applies here.
    /// </summary>
    public void CreateActivationKeyWithExpiryDateEx7(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, string productProperties, out string response)
    {
      CreateActivationKeyWithExpiryDateEx8(webServiceUrl, email, features, numKeysToCreate, numSeats, numFloatingSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, maintenance, genericLicense, licenseModel, comment, orderStatus, productProperties, string.Empty, out response);
    }
    /// <summary>
    /// Resolves the URL through GetWebServiceUrl and tests whether it contains a marker string from
    /// StringTable. String.Contains compares ordinally and case-sensitively, so the marker in a
    /// different case selects the SOAP path. Each key-creation method calls this to choose its
    /// transport.
    /// </summary>
    public bool UseNetCoreServer(string webServiceUrl)
    {
      return GetWebServiceUrl(webServiceUrl).Contains(StringTable.GetString2(679398));
    }
    /// <summary>
    /// CreateActivationKeyWithExpiryDateEx8
    /// Creates an activation key
    /// </summary>
    /// <param name="webServiceUrl">Web Service URL</param>
    /// <param name="email">End User Email</param>
    /// <param name="features">Purchased List of Features</param>
    /// <param name="numKeysToCreate">Number of keys to create</param>
    /// <param name="numSeats">Number of Seats</param>
    /// <param name="numFloatingSeats">Number of Floating Seats</param>
    /// <param name="useMultipleActivationsKey">Enables the creation of activations keys with multiple activation codes. Each code is activation specific</param>
    /// <param name="qlmVersion">Version of QLM that this license key is valid for</param>
    /// <param name="vendor">vendor name of the application</param>
    /// <param name="userData1">Any custom text the caller wishes to associate with the license key</param>
    /// <param name="affiliateID">Affiliate ID</param>
    /// <param name="expiryDate">Date the license is set to expire. Default is DateTime.MinValue</param>
    /// <param name="expiryDuration">Number of days the license is set to expire. Overrided expiry date is not DateTime.MinValue. Default is -1</param>
    /// <param name="maintenance">Flag that determines if the maintenance subscription is enabled</param>
    /// <param name="genericLicense">Generic license flag - allows conversion between standalone and floating licenses</param>
    /// <param name="licenseModel">Purchased license model for the product</param>
    /// <param name="comment">Any additional comments that need to be associated with the license key</param>
    /// <param name="orderStatus">Order status flag (Trial, Full license, subscription etc)</param>
    /// <param name="productProperties">Dynamically configure demo mode conditions for Software/SaaS products</param>
    public void CreateActivationKeyWithExpiryDateEx8(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, bool maintenance, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, string productProperties, string orderID, out string response)
    {
      // Both transports use IssueActivationKeyEx4. It forwards the caller's order ID, order status
      // and productProperties in addition to the Ex6 arguments, with the enums cast to int.
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.IssueActivationKeyEx4(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, orderID, (int)orderStatus, comment, (int)licenseModel, productProperties);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.IssueActivationKeyEx4Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenance, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, orderID, (int)orderStatus, comment, (int)licenseModel, productProperties).Result.results;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// CreateActivationKeyWithExpiryDateEx9
    /// Creates an activation key with a maintenance subscription expiry date
    /// </summary>
    /// <param name="webServiceUrl">Web Service URL</param>
    /// <param name="email">End User Email</param>
    /// <param name="features">Purchased List of Features</param>
    /// <param name="numKeysToCreate">Number of keys to create</param>
    /// <param name="numSeats">Number of Seats</param>
    /// <param name="numFloatingSeats">Number of Floating Seats</param>
    /// <param name="useMultipleActivationsKey">Enables the creation of activations keys with multiple activation codes. Each code is activation specific</param>
    /// <param name="qlmVersion">Version of QLM that this license key is valid for</param>
    /// <param name="vendor">vendor name of the application</param>
    /// <param name="userData1">Any custom text the caller wishes to associate with the license key</param>
    /// <param name="affiliateID">Affiliate ID</param>
    /// <param name="expiryDate">Date the license is set to expire. Default is DateTime.MinValue</param>
    /// <param name="expiryDuration">Number of days the license is set to expire. Overrided expiry date is not DateTime.MinValue. Default is -1</param>
    /// <param name="maintenancePlanExpiryDate">The maintenance plan expiry date</param>
    /// <param name="genericLicense">Generic license flag - allows conversion between standalone and floating licenses</param>
    /// <param name="licenseModel">Purchased license model for the product</param>
    /// <param name="comment">Any additional comments that need to be associated with the license key</param>
    /// <param name="orderStatus">Order status flag (Trial, Full license, subscription etc)</param>
    /// <param name="productProperties">Dynamically configure demo mode conditions for Software/SaaS products</param>
    public void CreateActivationKeyWithExpiryDateEx9(string webServiceUrl, string email, int[] features, int numKeysToCreate, int numSeats, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, DateTime maintenancePlanExpiryDate, bool genericLicense, ELicenseModel licenseModel, string comment, EOrderStatus orderStatus, string productProperties, string orderID, out string response)
    {
      // Uses IssueActivationKeyEx5. It sends maintenancePlanExpiryDate in the position where Ex8
      // sends the maintenance flag, so the subscription end date goes to the server in place of an
      // on/off switch.
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.IssueActivationKeyEx5(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenancePlanExpiryDate, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, orderID, (int)orderStatus, comment, (int)licenseModel, productProperties);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.IssueActivationKeyEx5Async(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, numKeysToCreate, numSeats, numFloatingSeats, maintenancePlanExpiryDate, genericLicense, useMultipleActivationsKey, qlmVersion, features, userData1, affiliateID, expiryDate, expiryDuration, orderID, (int)orderStatus, comment, (int)licenseModel, productProperties).Result.results;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// The settings travel in one QlmArguments object instead of separate parameters. Only the
    /// email is encrypted before sending.
    /// </summary>
    public void CreateActivationKeyFromArgs(string webServiceUrl, string email, QlmArguments arguments, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          // The .NET Core helper receives the caller's QlmArguments object as it is.
          response = QlmLicenseWebServiceExtensions.CreateActivationKeyFromArgs(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, arguments);
        }
        else
        {
          // The SOAP proxy expects its own QlmAspService.QlmArguments type, so the caller's object
          // is converted first. Because the conversion runs inside the try block, a WebException
          // from it also becomes an error response.
          QlmAspService.QlmArguments qlmArgument = ConvertQlmArguments(arguments);
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateActivationKeyFromArgsAsync(QlmWebServiceUtils.soapExtension, encryptedEmail, qlmArgument).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Records an order with an order ID and status as well as the key settings. Unlike the Ex6 to
    /// Ex9 methods, orderStatus arrives as a raw int and is forwarded as given.
    /// </summary>
    public void CreateOrderEx(string webServiceUrl, string email, int[] features, int numSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, out string response)
    {
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.CreateOrder(this, GetWebServiceUrl(webServiceUrl), encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, orderID, orderStatus);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateOrderAsync(QlmWebServiceUtils.soapExtension, encryptedEmail, ProductID, MajorVersion, MinorVersion, features, numSeats, useMultipleActivationsKey, qlmVersion, vendor, userData1, affiliateID, expiryDate, expiryDuration, orderID, orderStatus).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
    }
    /// <summary>
    /// Asks the server for a trial key tied to one computer. The raw server reply comes back
    /// through response, and the extracted computer key is the return value.
    /// </summary>
    public string CreateComputerBoundTrialKey(string webServiceUrl, string computerID, string computerName, string email, string features, string affiliateID, string userData1, out string response)
    {
      // The return value starts empty and changes only if the reply parses successfully.
      string result = string.Empty;
      response = string.Empty;
      DisplayNagDialog();
      RefreshOnlineLicense(webServiceUrl);
      try
      {
        // Only the computer ID is encrypted, and with AdminEncryptionKey rather than the
        // communication key used for emails elsewhere. The computer name and email are sent as
        // plain arguments.
        string hashedInput = wsUtils.EncryptData(computerID, wsUtils.AdminEncryptionKey, encryptionEncoding);
        if (UseNetCoreServer(webServiceUrl))
        {
          response = QlmLicenseWebServiceExtensions.CreateComputerBoundTrialKey(this, GetWebServiceUrl(webServiceUrl), hashedInput, computerName, ProductID, MajorVersion, MinorVersion, email, features, affiliateID, userData1);
        }
        else
        {
          QlmLicenseLib.QlmWebService.QlmService port = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
          response = port.CreateComputerBoundTrialKeyAsync(QlmWebServiceUtils.soapExtension, hashedInput, computerName, ProductID, MajorVersion, MinorVersion, email, features, affiliateID, userData1).Result.response;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
      // Parsing runs even when the service call failed, in which case response holds the error
      // text from ConstructErrorResponse rather than a server reply.
      try
      {
        // A new LicenseInfo is created on every call, so values from an earlier request cannot
        // appear in this result.
        ILicenseInfo licInfo = new LicenseInfo();
        string moreInfo = string.Empty;
        // ParseResults fills licInfo and moreInfo by reference. Only a true result copies the
        // computer key out, and moreInfo is not used afterwards.
        if (ParseResults(response, ref licInfo, ref moreInfo))
        {
          result = licInfo.ComputerKey;
        }
      }
      catch (System.Net.WebException ex)
      {
        response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
      }
      // Returns an empty string whenever parsing reported failure, while response still carries
      // the text that was parsed.
      return result;
    }
    #endregion
  }
}

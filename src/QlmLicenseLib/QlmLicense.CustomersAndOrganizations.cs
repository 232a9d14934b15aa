/*
 * Customer and organization records are created, updated, deleted and looked up on a remote
 * licensing web service, and an illegal computer can be resolved there. Every public call first
 * runs DisplayNagDialog and then ValidateWithWebService or RefreshOnlineLicense. Emails,
 * activation keys and organization names are encrypted before they are sent. UseNetCoreServer then
 * picks the route: the static QlmLicenseWebServiceExtensions helpers, or a SOAP client from
 * CreateServiceClient whose async calls are waited on with .Result. The reply string goes to
 * ParseResults, and whether it succeeds decides the bool result, while the Convert* helpers map
 * between local and QlmAspService types.
 */
using System;
using System.Net;

using System.Security.Cryptography;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Globalization;
using QlmLicenseLib.QlmWebService;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Returns true only when ParseResults accepts the server reply. Transport failures come
        /// back as text in response rather than as exceptions. Any other exception is caught by the
        /// outer handler and turned into response text as well.
        /// </summary>
        public bool ResolveIllegalComputer(string webServiceUrl, string activationKey, string computerKey, out string response)
        {
            bool retValue = false;
            response = string.Empty;
            // The dialog and the web-service check come before the outer try block, so an
            // exception from either reaches the caller instead of being turned into response text.
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            // The activation key is encrypted with the admin key, not the communication key that
            // the customer methods use for emails.
            string encActivationKey = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);
            try
            {
                // UseNetCoreServer picks one of two transports. The extension helper takes this
                // instance and the URL as GetWebServiceUrl returns it, while the SOAP branch below
                // passes the raw URL to CreateServiceClient.
                if (UseNetCoreServer(webServiceUrl))
                {                    
                    response = QlmLicenseWebServiceExtensions.ResolveIllegalComputer(this, GetWebServiceUrl(webServiceUrl), encActivationKey, computerKey);
                }
                else
                {
                    // This inner handler catches only a WebException on the SOAP route and turns
                    // it into error text, so ParseResults below still runs on that text.
                    try
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                        response = service.ResolveIllegalComputerAsync(QlmWebServiceUtils.soapExtension, activationKey, computerKey).Result.result;
                    }
                    catch (WebException webEx)
                    {
                        response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
                    }
                }
                // The parsed licence and product name are thrown away; only the success flag of
                // ParseResults is used for the return value.
                ILicenseInfo licenseInfo = new LicenseInfo();
                string productName = string.Empty;
                if (ParseResults(response, ref licenseInfo, ref productName))
                {
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                // The reply is replaced by the activation key, a blank line and the exception text
                // from Utils.GetExceptionString, and retValue stays false.
                response = string.Format("{0}\n\n{1}", activationKey, Utils.GetExceptionString(ex));
            }
            return retValue;
        }

        /// <summary>
        /// AddUser passes an empty affiliate ID and updateIfExists = true, so an existing customer
        /// with the same email is updated rather than rejected.
        /// </summary>
        public void AddUser(string webServiceUrl, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip,
            string customerCountry, string customerIP, string customerNotes, bool includeInMailList, out string response)
        {
            AddUserEx(webServiceUrl, customerName, customerEmail, customerPhone, customerFax, customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity, customerState,
                customerZip,
                customerCountry, customerIP, customerNotes, includeInMailList, string.Empty, true, out response
                );

        }

        /// <summary>
        /// AddUserEx packs the separate fields into a QlmCustomerInfo and goes on through
        /// AddUserEx2 to AddUserEx3, so every add path ends in the same request code.
        /// </summary>
        public void AddUserEx(string webServiceUrl, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip,
            string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists, out string response)
        {            
            // The constructor takes its arguments in its own order, which differs from this
            // method's parameter list: state and country come before IP, zip and city. Keep that
            // order if either signature changes. The trailing literals are fixed values that
            // callers of AddUserEx cannot set.
            QlmCustomerInfo ci = new QlmCustomerInfo(customerName, customerEmail, customerPhone, customerFax, customerMobile, customerCompany, customerAddress1, customerAddress2, customerState, customerCountry, customerIP, customerZip, customerCity, customerNotes, affiliateID, "", includeInMailList, false, -1, string.Empty, string.Empty, string.Empty,string.Empty);           
            AddUserEx2(webServiceUrl, ci, updateIfExists, out response);
        }


        /// <summary>
        /// AddUserEx2 is AddUserEx3 with createUserAccount = false.
        /// </summary>
        public bool AddUserEx2(string webServiceUrl, IQlmCustomerInfo customerInfo, bool updateIfExists, out string response)
        {
            return AddUserEx3(webServiceUrl, customerInfo, updateIfExists, false, out response);
        }

        /// <summary>
        /// The bool result comes from customerInfo.ParseResults on the reply, so the caller's
        /// object parses the server answer. A WebException raised while sending is caught and
        /// stored as error text before that parse runs.
        /// </summary>
        public bool AddUserEx3(string webServiceUrl, IQlmCustomerInfo customerInfo, bool updateIfExists, bool createUserAccount, out string response)
        {
            bool retValue = false;
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                // Only the email is encrypted, with the communication key; every other customer
                // field is sent as given.
                string encEmailStr = wsUtils.EncryptData(customerInfo.Email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    // The copy takes the encrypted email, so the caller's customerInfo keeps its
                    // plain email for the ParseResults call below.
                    QlmCustomerInfo qlmCustomer = new QlmCustomerInfo(customerInfo);
                    qlmCustomer.Email = encEmailStr;
                    response = QlmLicenseWebServiceExtensions.AddUserEx5(this, GetWebServiceUrl(webServiceUrl), qlmCustomer, updateIfExists, createUserAccount);
                }
                else
                {
                    // ConvertQlmCustomerInfo reads customerInfo.OrganizationInfo.OrganizationID,
                    // so OrganizationInfo must not be null on this route.
                    QlmAspService.QlmCustomerInfo qlmCustomer = ConvertQlmCustomerInfo(customerInfo);
                    qlmCustomer.Email = encEmailStr;
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        // Blocking on .Result means a failure of the async call is raised as an
                        // AggregateException, which is the type the handler below catches.
                        response = service.AddUserEx5Async(QlmWebServiceUtils.soapExtension, qlmCustomer, updateIfExists, createUserAccount).Result.response;
                    }
                    catch (AggregateException ex)
                    {
                        // The HRESULT of the AggregateException is compared with this one value.
                        // Only that case retries with the older call; any other AggregateException
                        // is caught with no retry and no new response.
                        if (Marshal.GetHRForException(ex) == -2146233088)
                        {
                            // The fallback sends the fields one by one with the same encrypted
                            // email and updateIfExists. It has no createUserAccount argument, so
                            // that flag is not passed on this path.
                            response = service.AddUserEx2Async(QlmWebServiceUtils.soapExtension,
                                customerInfo.FullName,
                                encEmailStr, customerInfo.Phone, customerInfo.Fax, customerInfo.Mobile, customerInfo.Company, customerInfo.Address1, customerInfo.Address2, customerInfo.City, customerInfo.State, customerInfo.Zip,
                                customerInfo.Country, customerInfo.IpAddress, customerInfo.Notes, customerInfo.IncludeInMailList, customerInfo.CreatedByAffiliate, updateIfExists, customerInfo.PrivacyConsent).Result.response;
                        }
                    }
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }

            // This second try block runs even after a send failure, so ParseResults also sees the
            // error text built by ConstructErrorResponse.
            try
            {
                string productName = string.Empty;
                if (customerInfo.ParseResults(response, ref productName))
                {
                    retValue = true;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            return retValue;

        }

        /// <summary>
        /// UpdateUser passes an empty affiliate ID, and UpdateUserEx then adds privacyConsent =
        /// false, so both end in UpdateUserEx2.
        /// </summary>
        public void UpdateUser(string webServiceUrl, string previousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip,
            string customerCountry, string customerIP, string customerNotes, bool includeInMailList, out string response)
        {
            UpdateUserEx(webServiceUrl, previousEmail, customerName, customerEmail, customerPhone, customerFax, customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity, customerState, customerZip,
            customerCountry, customerIP, customerNotes, includeInMailList, string.Empty, out response);
        }

        /// <summary>
        /// UpdateUserEx always sends privacyConsent as false through UpdateUserEx2.
        /// </summary>
        public void UpdateUserEx(string webServiceUrl, string previousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip,
            string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, out string response)
        {
            UpdateUserEx2(webServiceUrl, previousEmail, customerName, customerEmail, customerPhone, customerFax, customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity, customerState, customerZip,
            customerCountry, customerIP, customerNotes, includeInMailList, affiliateID, false, out response);
        }

        /// <summary>
        /// The server finds the record by previousEmail, so only that value is encrypted.
        /// customerEmail and the other fields go as given, which lets the stored email be changed.
        /// The method returns no success flag and the reply is not parsed.
        /// </summary>
        public void UpdateUserEx2(string webServiceUrl, string previousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip,
            string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            // encrypt the email            
            try
            {
                // The communication key is used here, the same key AddUserEx3 uses for the email,
                // so both routes send the address encoded the same way.
                string encPreviousEmail = wsUtils.EncryptData(previousEmail, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateUserEx2(this, GetWebServiceUrl(webServiceUrl), encPreviousEmail, customerName, customerEmail, customerPhone, customerFax, customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity, customerState, customerZip,
                    customerCountry, customerIP, customerNotes, includeInMailList, affiliateID, privacyConsent);
                }
                else
                {
                    // On the SOAP route a WebException is the only failure that is caught here; it
                    // becomes error text in response.
                    QlmService aspService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = aspService.UpdateUserEx2Async(QlmWebServiceUtils.soapExtension, encPreviousEmail, customerName, customerEmail, customerPhone, customerFax, customerMobile, customerCompany, customerAddress1, customerAddress2, customerCity, customerState, customerZip,
                    customerCountry, customerIP, customerNotes, includeInMailList, affiliateID, privacyConsent).Result.response;
                }

            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
        }

        /// <summary>
        /// This variant takes an IQlmCustomerInfo and adds the customer's OrganizationID to the
        /// request. It reads customerInfo.OrganizationInfo.OrganizationID on both routes, so
        /// OrganizationInfo must be set.
        /// </summary>
        public void UpdateUserEx3(string webServiceUrl, string previousEmail, IQlmCustomerInfo customerInfo, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                // encrypt the email            
                string encPreviousEmail = wsUtils.EncryptData(previousEmail, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                // Both routes send the encrypted previous email plus the flattened customer fields
                // ending with OrganizationID, and the new email is sent as given.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateUserEx3(this, GetWebServiceUrl(webServiceUrl), encPreviousEmail, customerInfo.FullName, customerInfo.Email, customerInfo.Phone, customerInfo.Fax, customerInfo.Mobile, customerInfo.Company, customerInfo.Address1, customerInfo.Address2, customerInfo.City, customerInfo.State, customerInfo.Zip,
                    customerInfo.Country, customerInfo.IpAddress, customerInfo.Notes, customerInfo.IncludeInMailList, customerInfo.CreatedByAffiliate, customerInfo.PrivacyConsent, customerInfo.OrganizationInfo.OrganizationID);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    try
                    {             
                        response = service.UpdateUserEx3Async(QlmWebServiceUtils.soapExtension, encPreviousEmail, customerInfo.FullName, customerInfo.Email, customerInfo.Phone, customerInfo.Fax, customerInfo.Mobile, customerInfo.Company, customerInfo.Address1, customerInfo.Address2, customerInfo.City, customerInfo.State, customerInfo.Zip,
                         customerInfo.Country, customerInfo.IpAddress, customerInfo.Notes, customerInfo.IncludeInMailList, customerInfo.CreatedByAffiliate, customerInfo.PrivacyConsent, customerInfo.OrganizationInfo.OrganizationID).Result.response;
                    }
                    catch (AggregateException ex)
                    {
                        // If the HRESULT matches this value, the request is sent again with
                        // UpdateUserEx2Async, which has no organization argument, so the
                        // OrganizationID is not updated on that path.
                        if (Marshal.GetHRForException(ex) == -2146233088)
                        {
                            response = service.UpdateUserEx2Async(QlmWebServiceUtils.soapExtension, encPreviousEmail, customerInfo.FullName, customerInfo.Email, customerInfo.Phone, customerInfo.Fax, customerInfo.Mobile, customerInfo.Company, customerInfo.Address1, customerInfo.Address2, customerInfo.City, customerInfo.State, customerInfo.Zip,
                         customerInfo.Country, customerInfo.IpAddress, customerInfo.Notes, customerInfo.IncludeInMailList, customerInfo.CreatedByAffiliate, customerInfo.PrivacyConsent).Result.response;
                        }
                    }
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
        }




        /// <summary>
        /// The server-assigned ID is written back into the caller's orgInfo. RefreshOnlineLicense
        /// is called here instead of ValidateWithWebService, and this holds for all four
        /// organization methods.
        /// </summary>
        public bool AddOrganization(string webServiceUrl, IQlmOrganizationInfo orgInfo, out string response)
        {
            response = string.Empty;
            bool retValue = false;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            
            try
            {
                // The QlmAspService copy and the encrypted name are both built before the route is
                // chosen, so the name is encrypted the same way on either route. On the Net Core
                // route the ASP copy is built but not sent.
                QlmAspService.QlmOrganizationInfo newOrgInfo = ConvertQlmOrganizationInfo(orgInfo);
                string encNameStr = wsUtils.EncryptData(orgInfo.OrganizationName, wsUtils.AdminEncryptionKey, encryptionEncoding);
                newOrgInfo.OrganizationName = encNameStr;

                if (UseNetCoreServer(webServiceUrl))
                {
                    // Copying orgInfo means only the copy carries the encrypted name; the caller's
                    // OrganizationName stays plain.
                    QlmOrganizationInfo qlmOrgInf = new QlmOrganizationInfo(orgInfo);
                    qlmOrgInf.OrganizationName = encNameStr;
                    response = QlmLicenseWebServiceExtensions.AddOrganization(this, GetWebServiceUrl(webServiceUrl), qlmOrgInf);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = service.AddOrganizationAsync(QlmWebServiceUtils.soapExtension, newOrgInfo).Result.response;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            // if there are no errors then parse the result to get the org info
            try
            {
                string productName = string.Empty;
                ILicenseInfo newLi = new LicenseInfo();
                // When parsing succeeds, an OrganizationID other than -1 in the parsed LicenseInfo
                // is taken as the new ID. With -1 the caller's orgInfo.OrganizationID is left as
                // it was, but the method still returns true.
                if (ParseResults(response, ref newLi, ref productName))
                {
                    // extract the org info and return it
                    if (newLi.OrganizationID != -1)
                    {
                        orgInfo.OrganizationID = newLi.OrganizationID;
                    }
                    retValue = true;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            return retValue;
        }

        /// <summary>
        /// UpdateOrganization follows the same steps as AddOrganization, but it does not copy an ID
        /// back; success depends only on ParseResults.
        /// </summary>
        public bool UpdateOrganization(string webServiceUrl, IQlmOrganizationInfo orgInfo, out string response)
        {
            response = string.Empty;
            bool retValue = false;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            try
            {
                QlmAspService.QlmOrganizationInfo newOrgInfo = ConvertQlmOrganizationInfo(orgInfo);
                string encNameStr = wsUtils.EncryptData(orgInfo.OrganizationName, wsUtils.AdminEncryptionKey, encryptionEncoding);
                newOrgInfo.OrganizationName = encNameStr;

                if (UseNetCoreServer(webServiceUrl))
                {
                    QlmOrganizationInfo qlmOrgInfo = new QlmOrganizationInfo(orgInfo);
                    qlmOrgInfo.OrganizationName= encNameStr;
                    response = QlmLicenseWebServiceExtensions.UpdateOrganization(this, GetWebServiceUrl(webServiceUrl), qlmOrgInfo);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = service.UpdateOrganizationAsync(QlmWebServiceUtils.soapExtension, newOrgInfo).Result.response;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            try
            {
                string productName = string.Empty;
                ILicenseInfo newLi = new LicenseInfo();
                if (ParseResults(response, ref newLi, ref productName))
                {                    
                    retValue = true;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            return retValue;
        }
        /// <summary>
        /// DeleteOrganization sends the whole organization record with its name encrypted, using
        /// the same steps as UpdateOrganization.
        /// </summary>
        public bool DeleteOrganization(string webServiceUrl, IQlmOrganizationInfo orgInfo, out string response)
        {
            response = string.Empty;
            bool retValue = false;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            try
            {
                QlmAspService.QlmOrganizationInfo newOrgInfo = ConvertQlmOrganizationInfo(orgInfo);
                string encNameStr = wsUtils.EncryptData(orgInfo.OrganizationName, wsUtils.AdminEncryptionKey, encryptionEncoding);
                newOrgInfo.OrganizationName = encNameStr;

                if (UseNetCoreServer(webServiceUrl))
                {
                    QlmOrganizationInfo qlmOrgInfo = new QlmOrganizationInfo(orgInfo);
                    qlmOrgInfo.OrganizationName = encNameStr;
                    response = QlmLicenseWebServiceExtensions.DeleteOrganization(this, GetWebServiceUrl(webServiceUrl), qlmOrgInfo);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = service.DeleteOrganizationAsync(QlmWebServiceUtils.soapExtension, newOrgInfo).Result.response;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            try
            {
                string productName = string.Empty;
                ILicenseInfo newLi = new LicenseInfo();
                if (ParseResults(response, ref newLi, ref productName))
                {                    
                    retValue = true;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            return retValue;
        }

      

        /// <summary>
        /// The result is built from the server's reply. orgID and orgName are only request keys,
        /// and the object created from them is replaced before return. On the SOAP route a missing
        /// organizationInfo or a WebException gives null.
        /// </summary>
        public IQlmOrganizationInfo GetOrganization(string webServiceUrl, int orgID, string orgName)
        {
            IQlmOrganizationInfo oi = null;            
            string response = string.Empty;
            QlmAspService.QlmOrganizationInfo qlmOrgInfo = null;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            try
            {                
                // The name is placed into a new object first so that the encrypted copy is made
                // from oi.OrganizationName. That object is discarded on both routes.
                oi = new QlmOrganizationInfo();
                oi.OrganizationID = orgID;
                oi.OrganizationName = orgName;
                // encrypt th org name
                string encNameStr = wsUtils.EncryptData(oi.OrganizationName, wsUtils.AdminEncryptionKey, encryptionEncoding);
                {
                    // The Net Core route returns straight away with whatever
                    // ParseOrganizationResponse makes of the reply, so the null check below
                    // applies only to the SOAP route.
                    if (UseNetCoreServer(webServiceUrl))
                    {
                        IQlmOrganizationInfo retInfo = QlmLicenseWebServiceExtensions.ParseOrganizationResponse(QlmLicenseWebServiceExtensions.GetOrganization(this, GetWebServiceUrl(webServiceUrl), orgID, encNameStr));
                        return retInfo;
                    }
                    // A request object is passed here, and its two keys are the raw orgID and the
                    // encrypted name.
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.GetOrganizationRequest aspReq = new QlmAspService.GetOrganizationRequest(QlmWebServiceUtils.soapExtension, orgID, encNameStr);


                    QlmAspService.GetOrganizationResponse aspResp = service.GetOrganizationAsync(aspReq).Result;
                    qlmOrgInfo = aspResp.organizationInfo;
                    response = aspResp.response;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
            // A WebException leaves qlmOrgInfo null, so the caller gets null, and the error text
            // in the local response is not returned.
            if (qlmOrgInfo != null)
            {
                oi = ConvertAspOrganizationInfo(qlmOrgInfo);
            }
            else
            {                
                oi = null;
            }
            return oi;
        }



        /// <summary>
        /// Null input gives null. Otherwise every field is copied in order, and the three date
        /// strings are parsed with exact formats under the invariant culture.
        /// </summary>
        internal static LicenseInfo ConvertLicenseInfo(QlmAspService.LicenseInfo aspli)
        {
            if (aspli == null)
            {
                return null;
            }
            LicenseInfo newli = new LicenseInfo();
            // The empty catch means a parse error stops the copying at that point. Fields after it
            // keep their LicenseInfo defaults and the partly filled object is still returned. If
            // activationDate fails, for example, no field at all is set.
            try
            {
                // Activation, expiry and order dates are read with RETURN_DATE_FORMAT; only the
                // maintenance renewal date below uses DATE_FORMAT.
                newli.ActivationDate = DateTime.ParseExact(aspli.activationDate, QlmLicense.RETURN_DATE_FORMAT, CultureInfo.InvariantCulture);
                newli.ActivationKey = aspli.avkey;
                newli.MaintenanceRenewalDate = DateTime.ParseExact(aspli.maintenanceRenewalDate, QlmLicense.DATE_FORMAT, CultureInfo.InvariantCulture);
                newli.Company = aspli.userCompany;
                newli.Country = aspli.country;
                newli.ComputerKey = aspli.pckey;
                newli.ComputerID = aspli.computerID;
                newli.ComputerName = aspli.computerName;
                newli.Duration = aspli.duration;
                newli.Email = aspli.userEmail;
                newli.ExpiryDate = DateTime.ParseExact(aspli.expiryDate, QlmLicense.RETURN_DATE_FORMAT, CultureInfo.InvariantCulture);
                newli.Features = aspli.features;
                newli.FloatingLicenseLocation = aspli.floatingLicenseLocation;
                newli.FullName = aspli.userFullName;
                // The casts from integers to the ELicenseModel, EComputerType and EOrderStatus
                // enums are unchecked, so a number that matches no named member is kept as that
                // number without an error.
                newli.LicenseModel = (ELicenseModel)aspli.licenseModel;
                newli.OrderID = aspli.orderID;
                newli.ReceiptID = aspli.receiptID;
                newli.ProductID = aspli.productID;
                newli.MajorVersion = aspli.majorVersion;
                newli.MinorVersion = aspli.minorVersion;
                newli.NumLicenses = aspli.numLicenses;
                newli.FloatingSeats = aspli.floatingSeats;
                newli.UserData = aspli.userData;
                newli.AffiliateID = aspli.affiliateID;
                newli.UserID = aspli.userID;
                newli.ComputerType = (EComputerType)aspli.computerType;
                newli.OrderStatus = (EOrderStatus)aspli.orderStatus;
                newli.Comment = aspli.comment;
                newli.LegacyKey = aspli.legacyKey;
                newli.GenericLicense = aspli.genericLicense;
                newli.AvailableLicenses = aspli.availableLicenses;
                newli.RevokedLicense = aspli.disabled;
                newli.OrderDate = DateTime.ParseExact(aspli.orderDate, QlmLicense.RETURN_DATE_FORMAT, CultureInfo.InvariantCulture);
                newli.ActivationCount = aspli.activationCount;
                newli.ProductProperties = aspli.productProperties;
                newli.BundleID = aspli.bundleID;
                newli.ProductName = aspli.productName;
                newli.MaxReleaseCount = aspli.maxReleaseCount;
                newli.MaxReleasePeriodInDays = aspli.maxReleasePeriodInDays;
                newli.OrganizationID = aspli.organizationID;                
            }
            catch
            {
            }
            // The object is returned whether or not the copy above finished.
            return newli;
        }

        /// <summary>
        /// Copies field by field into the SOAP type with no encryption; callers overwrite Email
        /// afterwards when it must be encrypted.
        /// </summary>
        private QlmAspService.QlmCustomerInfo ConvertQlmCustomerInfo(IQlmCustomerInfo ci)
        {
            QlmAspService.QlmCustomerInfo customerInfo = new QlmAspService.QlmCustomerInfo();
            customerInfo.Address1 = ci.Address1;
            customerInfo.Address2 = ci.Address2;
            customerInfo.City = ci.City;
            customerInfo.Company = ci.Company;
            customerInfo.Country = ci.Country;
            customerInfo.CreatedByAffiliate = ci.CreatedByAffiliate;
            customerInfo.CreationDate = ci.CreationDate;
            customerInfo.CustomerID = ci.CustomerID;
            customerInfo.Email = ci.Email;
            customerInfo.Fax = ci.Fax;
            customerInfo.FullName = ci.FullName;
            customerInfo.IncludeInMailList = ci.IncludeInMailList;
            customerInfo.IpAddress = ci.IpAddress;
            customerInfo.LoginName = ci.LoginName;
            customerInfo.Mobile = ci.Mobile;
            customerInfo.ModifiedDate = ci.ModifiedDate;
            customerInfo.Notes = ci.Notes;
            // Only the ID is taken from the nested organization, and the dereference throws
            // NullReferenceException if OrganizationInfo is null.
            customerInfo.OrganizationID = ci.OrganizationInfo.OrganizationID;
            customerInfo.Phone = ci.Phone;
            customerInfo.PrivacyConsent = ci.PrivacyConsent;
            customerInfo.PrivacyConsentLastUpdate = ci.PrivacyConsentLastUpdate;
            customerInfo.State = ci.State;
            customerInfo.TransientData = ci.TransientData;
            customerInfo.Zip = ci.Zip;
            customerInfo.UserData1 = ci.UserData1;
            customerInfo.ExternalID = ci.ExternalID;
            customerInfo.EmailDistributionList = ci.EmailDistributionList;
            return customerInfo;
        }

        /// <summary>
        /// Maps one to one into the SOAP type. The name is copied as given, so callers put in the
        /// encrypted name themselves.
        /// </summary>
        public static QlmAspService.QlmOrganizationInfo ConvertQlmOrganizationInfo(IQlmOrganizationInfo oi)
        {
            QlmAspService.QlmOrganizationInfo orgInfo = new QlmAspService.QlmOrganizationInfo();
            orgInfo.PrimaryContactID = oi.PrimaryContactID;
            orgInfo.SecondaryContactID = oi.SecondaryContactID;
            orgInfo.OrganizationName = oi.OrganizationName;
            orgInfo.OrganizationID = oi.OrganizationID;
            orgInfo.OrganizationNotes = oi.OrganizationNotes;
            orgInfo.AllowOrganizationUsersToAcquireLicenses = oi.AllowOrganizationUsersToAcquireLicenses;            
            orgInfo.UserGroupID = oi.UserGroupID;
            orgInfo.Domains = oi.Domains;
            return orgInfo;
        } 

        /// <summary>
        /// Builds an array of exactly qlmArguments.Count items, so an empty list gives a
        /// zero-length array. Only each Value is encrypted; Name and Type travel as plain
        /// text.
        /// </summary>
        public static QlmAspService.QlmArguments ConvertQlmArguments(QlmArguments qlmArguments)
        {
            QlmAspService.QlmArguments aspArgs = new QlmAspService.QlmArguments();
            aspArgs.ArgumentList = new QlmAspService.QlmArgument[qlmArguments.ArgumentList.Count];
            for (int i = 0; i < qlmArguments.ArgumentList.Count; i++)
            {
                // The key is fetched from SecureKeyStore again for each argument, and each Value
                // is encrypted with PelreBex.IsCrypt.Encrypt.
                aspArgs.ArgumentList[i] = new QlmAspService.QlmArgument
                {
                    Name = qlmArguments.ArgumentList[i].Name,
                    Type = qlmArguments.ArgumentList[i].Type,
                    Value = PelreBex.IsCrypt.Encrypt(qlmArguments.ArgumentList[i].Value, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()))
                };
            }
            return aspArgs; 
        }

        /// <summary>
        /// ConvertAspOrganizationInfo is the reverse of ConvertQlmOrganizationInfo and copies the
        /// same eight fields, with no decryption of the name.
        /// </summary>
        public static IQlmOrganizationInfo ConvertAspOrganizationInfo(QlmAspService.QlmOrganizationInfo oi)
        {
            QlmOrganizationInfo orgInfo = new QlmOrganizationInfo();
            orgInfo.PrimaryContactID = oi.PrimaryContactID;
            orgInfo.SecondaryContactID = oi.SecondaryContactID;
            orgInfo.OrganizationName = oi.OrganizationName;
            orgInfo.OrganizationID = oi.OrganizationID;
            orgInfo.OrganizationNotes = oi.OrganizationNotes;
            orgInfo.AllowOrganizationUsersToAcquireLicenses = oi.AllowOrganizationUsersToAcquireLicenses;            
            orgInfo.UserGroupID = oi.UserGroupID;
            orgInfo.Domains = oi.Domains;
            return orgInfo;
        }

        /// <summary>
        /// UpdateUserEx4 sends the whole customer record instead of separate fields. Like
        /// UpdateUserEx3, it finds the record by the encrypted previousEmail and returns the raw
        /// reply without parsing it.
        /// </summary>
        public void UpdateUserEx4(string webServiceUrl, string previousEmail, IQlmCustomerInfo customerInfo, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                string encPreviousEmail = wsUtils.EncryptData(previousEmail, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                // The conversion runs before the route is chosen, so a customer whose
                // OrganizationInfo is null throws here even on the Net Core route.
                QlmAspService.QlmCustomerInfo aspCustomerInfo = ConvertQlmCustomerInfo(customerInfo);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateUserEx4(this, GetWebServiceUrl(webServiceUrl), encPreviousEmail, customerInfo);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    try
                    {
                       response = service.UpdateUserEx4Async(QlmWebServiceUtils.soapExtension, encPreviousEmail, aspCustomerInfo).Result.response;
                    }
                    catch (AggregateException ex)
                    {
                        // If the HRESULT matches this value, the request is sent again as the
                        // flattened UpdateUserEx2Async call with the same encrypted previous
                        // email.
                        if (Marshal.GetHRForException(ex) == -2146233088)
                        {
                            response = service.UpdateUserEx2Async(QlmWebServiceUtils.soapExtension, encPreviousEmail, customerInfo.FullName, customerInfo.Email, customerInfo.Phone, customerInfo.Fax, customerInfo.Mobile, customerInfo.Company, customerInfo.Address1, customerInfo.Address2, customerInfo.City, customerInfo.State, customerInfo.Zip,
                            customerInfo.Country, customerInfo.IpAddress, customerInfo.Notes, customerInfo.IncludeInMailList, customerInfo.CreatedByAffiliate, customerInfo.PrivacyConsent).Result.response;
                        }
                    }                    
                }
            }
            catch (WebException webEx)
            {                
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }
        }
       

        /// <summary>
        /// The email is sent encrypted with the consent flag, and the bool result comes from
        /// ParseResults on the reply. Unlike the other methods here, the parse is outside any try
        /// block, so an exception from ParseResults reaches the caller.
        /// </summary>
        public bool UpdatePrivacyConsent(string webServiceUrl, string email, bool consent, out string response)
        {
            response = string.Empty;            
            string productName = string.Empty;
            // The LicenseInfo exists only because ParseResults needs a ref target; whatever it
            // receives is discarded.
            ILicenseInfo mainLicenseInfo = new LicenseInfo();
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                // encrypt the email            
                string encEmailStr = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdatePrivacyConsent(this, GetWebServiceUrl(webServiceUrl), encEmailStr, consent);
                }
                else
                {
                    QlmService aspService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = aspService.UpdatePrivacyConsentAsync(QlmWebServiceUtils.soapExtension, encEmailStr, consent).Result.result;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, webEx, webServiceUrl);
            }

            // A WebException has already been turned into response text at this point, so
            // ParseResults decides the result for that case too.
            if (ParseResults(response, ref mainLicenseInfo, ref productName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// No separate delete request is sent. The call is the same as UpdatePrivacyConsent with
        /// consent = false, and its bool result and reply are passed through unchanged.
        /// </summary>
        public bool DeleteUser(string webServiceUrl, string email, out string response)
        {
            return UpdatePrivacyConsent(webServiceUrl, email, false, out response);
        }

      
    }
}

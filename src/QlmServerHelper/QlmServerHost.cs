using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using Qlmsvc;

namespace QlmServerHelper
{
    /// <summary>
    /// The server side's start: a Kestrel host on 127.0.0.1 that hands a store's request at
    /// /{provider} to that provider's handler and writes the handler's answer.
    /// Settings: QLM_CONNECTION_STRING names the database the provider settings are read from
    /// (a providers XML file is read as such); QLM_PRODUCTS names the products.xml file.
    /// </summary>
    public class QlmServerHost : QlmProviderCreator
    {
        private const string DateFormat = "yyyy-MM-dd";
        private const string DefaultConnectionString = "Data Source=127.0.0.1;Initial Catalog=QuickLicenseManager;Integrated Security=True";

        public static void Run(string url)
        {
            Uri uri = new Uri(url);
            new WebHostBuilder()
                .UseKestrel(options => options.Listen(IPAddress.Loopback, uri.Port))
                .Configure(app => app.Run(context => new QlmServerHost().HandleRequest(context)))
                .Build()
                .Run();
        }

        private static string Setting(string name, string defaultValue)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private async Task HandleRequest(HttpContext context)
        {
            string providerName = context.Request.Path.Value.Trim('/');
            string connectionString = Setting("QLM_CONNECTION_STRING", DefaultConnectionString);
            QlmContext qlmContext = new QlmContext(connectionString, context);
            ECommerceProvider handler = CreateProvider(qlmContext, context, providerName);
            if (handler == null)
            {
                context.Response.StatusCode = 404;
                await context.Response.WriteAsync(string.Format("Extension {0} is not loaded.", providerName));
                return;
            }
            QlmProvider provider = LoadProviderSettings(connectionString, providerName);
            if (provider != null)
                provider.InitSettings(handler);
            handler.SetContext(context);
            handler.InitializeUser();

            string errorMessage;
            bool handled = IsWebHook(handler, context.Request)
                ? RunWebHook(handler, out errorMessage)
                : RunCallback(handler, context, out errorMessage);
            if (!handled)
                context.Response.StatusCode = 400;
            string answer = handled ? handler.ResponseText : errorMessage;
            await context.Response.WriteAsync(answer ?? string.Empty);
        }

        private static QlmProvider LoadProviderSettings(string connectionString, string providerName)
        {
            try
            {
                QlmProvidersMgr providersMgr = new QlmProvidersMgr(connectionString);
                if (File.Exists(connectionString))
                {
                    providersMgr.LoadFromXml(connectionString);
                }
                else
                {
                    StringBuilder sbLog = new StringBuilder();
                    providersMgr.InitializeCommerceProviders(true, ref sbLog);
                }
                return providersMgr.GetProvider(providerName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A handler that answers webhooks gets the request body, unless the store posted a form.
        /// </summary>
        private static bool IsWebHook(ECommerceProvider handler, HttpRequest request)
        {
            if (handler.GetType().GetMethod("WebHookHandler").DeclaringType == typeof(ECommerceProvider))
                return false;
            return !request.HasFormContentType;
        }

        private static bool RunWebHook(ECommerceProvider handler, out string errorMessage)
        {
            string payload = handler.ReadWebHookInput();
            List<WebHookAction> actions = handler.WebHookHandler(payload, new QlmLicense(), out errorMessage, out string logMessage);
            // A handler refuses with no action and its reason in errorMessage (FastSpring with null).
            if (actions == null || (actions.Count == 0 && !string.IsNullOrEmpty(errorMessage)))
                return false;
            foreach (WebHookAction action in actions)
            {
                handler.WriteResponse(action.name);
                foreach (string key in action.nvc.AllKeys)
                    handler.WriteResponse(string.Format(";{0}={1}", key, action.nvc[key]));
                handler.WriteLine(string.Empty);
            }
            return true;
        }

        private static bool RunCallback(ECommerceProvider handler, HttpContext context, out string errorMessage)
        {
            errorMessage = string.Empty;
            Hashtable hashArguments = QlmProvider.ParseUrl(context, DateFormat, ref errorMessage);
            handler.ParseUrl(context, hashArguments, ref errorMessage);
            handler.SetPropertiesFromHashtable(hashArguments);
            if (!handler.IsValidRequest(out errorMessage))
                return false;
            string authResponse = string.Empty;
            if (!handler.AuthenticateUser(handler.ValidatePayload, ref authResponse))
            {
                errorMessage = authResponse;
                return false;
            }

            QlmProductMgr productMgr = new QlmProductMgr();
            // Read only: the console manages the products file, the server does not rewrite it.
            productMgr.Load(Setting("QLM_PRODUCTS", "products.xml"), false);
            QlmProvider.ServerProductMgr = productMgr;
            int productID = -1, majorVersion = -1, minorVersion = -1, expiryDuration = -1, quantity = -1;
            int numberOfActivationsPerKey = 1, licenseModel = 0;
            string vendor = string.Empty, qlmVersion = string.Empty, userData1 = string.Empty;
            string affiliateID = string.Empty, activationKey = string.Empty;
            int[] features = null;
            bool useMultipleActivationsKey = false, floating = false;
            DateTime expiryDate = DateTime.MinValue;
            IsBool revoke = IsBool.IsNotSet;
            EOrderStatus orderStatus = EOrderStatus.ENone;
            QlmProvider.ExtractArguments(hashArguments, DateFormat, ref productID, ref majorVersion, ref minorVersion,
                ref vendor, ref qlmVersion, ref features, ref userData1, ref affiliateID, ref useMultipleActivationsKey,
                ref activationKey, ref expiryDuration, ref expiryDate, ref floating, ref quantity,
                ref numberOfActivationsPerKey, ref licenseModel, ref revoke, ref orderStatus);
            handler.ExtractArguments(context, DateFormat, ref productID, ref majorVersion, ref minorVersion,
                ref vendor, ref qlmVersion, ref features, ref userData1, ref affiliateID, ref useMultipleActivationsKey);

            QlmProduct product = productMgr.FindProduct(productID, majorVersion, minorVersion, false);
            if (product == null)
            {
                errorMessage = string.Format("Product {0} {1}.{2} is not defined.", productID, majorVersion, minorVersion);
                return false;
            }

            QlmLicense license = new QlmLicense { PrivateKey = product.PrivateKey, PublicKey = product.PublicKey };
            license.DefineProduct(productID, product.Name, majorVersion, minorVersion, product.EncryptionKey, product.GUID);
            handler.WriteStart(ECommerceProvider.EWriteType.GenerateKey);
            handler.WriteKeyStart(productID, majorVersion, minorVersion);
            for (int i = 0; i < handler.Quantity; i++)
                handler.WriteKey(license.CreateLicenseKeyEx2(expiryDate, expiryDuration, numberOfActivationsPerKey, ELicenseType.Activation, string.Empty));
            handler.WriteKeyEnd();
            handler.WriteEnd();
            return true;
        }
    }
}

/*
 * Holds client details sent as X-QLM-* HTTP headers: culture, user name, password, client version,
 * an encryption key hint and a UTC offset. FromHttpContext reads each header once into a new
 * instance. ApplyCulture then sets the current thread's culture and UI culture from the culture
 * name. QlmContext.InitHttpHeaders calls the two in that order for each context built with an
 * HttpContext.
 */
using System;
using System.Linq;
using System.Globalization;

namespace QlmServerHelper
{
    public class QlmRequestContext
    {
        private string cultureName;
        private string user;
        private string password;
        private int utcOffset;
        private string clientVersion;
        private string encKeyHint;

        public string CultureName
        {
            get => cultureName;
            set => cultureName = value;
        }

        public string User
        {
            get => user;
            set => user = value;
        }

        public string Password
        {
            get => password;
            set => password = value;
        }

        public int UtcOffset
        {
            get => utcOffset;
            set => utcOffset = value;
        }

        public string ClientVersion
        {
            get => clientVersion;
            set => clientVersion = value;
        }

        public string EncKeyHint
        {
            get => encKeyHint;
            set => encKeyHint = value;
        }

        /// <summary>
        /// A null context yields an instance with every field unset rather than null. A missing
        /// header leaves its property null, because FirstOrDefault finds no value.
        /// </summary>
        public static QlmRequestContext? FromHttpContext(Microsoft.AspNetCore.Http.HttpContext? context)
        {
            if (context is null)
            {
                return new QlmRequestContext();
            }

            var headers = context.Request.Headers;
            var requestContext = new QlmRequestContext
            {
                CultureName = headers["X-QLM-Culture"].FirstOrDefault(),
                User = headers["X-QLM-User"].FirstOrDefault(),
                Password = headers["X-QLM-Password"].FirstOrDefault(),
                ClientVersion = headers["X-QLM-Client-Version"].FirstOrDefault(),
                EncKeyHint = headers["X-QLM-EncKeyHint"].FirstOrDefault()
            };

            // The offset stays 0 when the header is missing or not an integer, e.g. "abc"; "-60"
            // gives -60.
            if (int.TryParse(headers["X-QLM-UtcOffset"].FirstOrDefault(), out var utcOffset))
            {
                requestContext.UtcOffset = utcOffset;
            }

            return requestContext;
        }

        /// <summary>
        /// Does nothing for a null or empty culture name. An unknown name makes
        /// CreateSpecificCulture throw, which is caught, leaving the thread's culture unchanged.
        /// </summary>
        public void ApplyCulture()
        {
            // Only set culture if it's not empty
            if (!String.IsNullOrEmpty(this.CultureName))
            {
                try
                {
                    // A neutral name is widened to a specific culture, e.g. "fr" becomes fr-FR.
                    var culture = CultureInfo.CreateSpecificCulture(CultureName);
                    CultureInfo.CurrentCulture = culture;
                    CultureInfo.CurrentUICulture = culture;
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                catch (Exception ex)
                {

                }
            }

        }


    }
}

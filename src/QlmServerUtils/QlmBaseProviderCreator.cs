/*
 * Creates e-commerce provider objects by name for an HTTP request. The six-argument overload does
 * the work: it trims the name and returns a plain ECommerceProvider for an empty name. For any
 * other name it checks the name against a QlmProvidersMgr, builds the object through the
 * overridable CreateProvider, then applies settings, context and user in that order. The
 * four-argument overload builds and initializes a new manager on each call and stores it in
 * providersMgr, which the five-argument overload then passes on.
 */
using Microsoft.AspNetCore.Http;
using QlmServerHelper;
using Qlmsvc;
using System;
using System.Text;

namespace QlmServerUtils
{
    /// <summary>
    /// Base class that initializes QlmProvidersMgr if not provided and creates providers.
    /// </summary>
    public class QlmBaseProviderCreator
    {
        /// <summary>
        /// Replaced on each call of the four-argument overload; the five-argument overload reads
        /// it, so it must be set before a non-empty name reaches that path.
        /// </summary>
        public QlmProvidersMgr providersMgr = null;

        public virtual ECommerceProvider GetECommerceProvider(QlmContext qlmContext, HttpContext context, string providerName, bool reload)
        {
            StringBuilder sbErrors = new StringBuilder();

            if (qlmContext != null)
                providersMgr = new QlmProvidersMgr(qlmContext.ConnectionString);
            else
                providersMgr = new QlmProvidersMgr();
            providersMgr.InitializeCommerceProviders(reload, ref sbErrors);

            return this.GetECommerceProvider(qlmContext, context, providerName, reload, true, providersMgr);
        }

        public virtual ECommerceProvider GetECommerceProvider(QlmContext qlmContext, HttpContext context, string providerName, bool reload, bool throwExIfNotEnabled)
        {
            return this.GetECommerceProvider(qlmContext, context, providerName, reload, throwExIfNotEnabled, providersMgr);
        }

        public virtual ECommerceProvider GetECommerceProvider(QlmContext qlmContext, HttpContext context, string providerName, bool reload, bool throwExIfNotEnabled, QlmProvidersMgr providersMgr)
        {
            // A null or whitespace-only name becomes empty, so both go to the default provider and
            // never reach the manager.
            providerName = (providerName == null) ? string.Empty : providerName.Trim();
            if (string.IsNullOrEmpty(providerName))
                return CreateDefaultProvider(qlmContext, context);

            ECommerceProvider baseProvider = null;
            QlmProvider provider = providersMgr.GetProvider(providerName);
            if (provider == null)
                throw (new Exception(string.Format("Extension {0} is not loaded.", providerName)));
            if (throwExIfNotEnabled && !provider.Enabled)
                throw (new Exception(string.Format("Extension {0} is not enabled.", providerName)));

            baseProvider = CreateProvider(qlmContext, context, providerName);
            if (baseProvider == null)
                throw (new Exception(string.Format("Failed to create extension {0}", providerName)));
            // Settings are applied to the new object before SetContext and InitializeUser run on
            // it.
            provider.InitSettings(baseProvider);
            baseProvider.SetContext(context);
            baseProvider.InitializeUser();
            return baseProvider;
        }

        #region Protected methods
        protected virtual ECommerceProvider CreateDefaultProvider(QlmContext qlmContext, HttpContext context)
        {
            return new ECommerceProvider(qlmContext, context);
        }

        protected virtual ECommerceProvider CreateProvider(QlmContext qlmContext, HttpContext context, string providerName)
        {
            ECommerceProvider baseProvider = null;
            try
            {
                // Names match after trimming and ignoring case, so " qlmauthenticationprovider "
                // also yields QlmAuthenticationProvider. Any other name leaves null, which the
                // public overload turns into a "Failed to create extension" exception, and an
                // exception thrown while constructing ends the same way.
                if (CompareProvider(providerName, "<default>") || CompareProvider(providerName, "QlmAuthenticationProvider"))
                    baseProvider = new QlmAuthenticationProvider(qlmContext);
            }
            catch (Exception)
            {
            }
            return baseProvider;
        }

        protected bool CompareProvider(string providerName1, string providerName2)
        {
            if (string.IsNullOrEmpty(providerName1) || string.IsNullOrEmpty(providerName2))
                return false;
            return (0 == string.Compare(providerName1.Trim(), providerName2.Trim(), true));
        }
        #endregion
    }
}

/*
 * Picks and builds the e-commerce provider object for a given provider name, passing the QLM
 * context into each provider's constructor. CreateProvider checks the name against a fixed series
 * of names in order, and names it does not recognise go to the base creator's CreateProvider. Two
 * static helpers return fixed empty folder strings.
 */
using System;
using Microsoft.AspNetCore.Http;
using Qlmsvc;
using Newtonsoft.Json;

namespace QlmServerUtils
{
	public class QlmProviderCreator:QlmBaseProviderCreator
	{
		/// <summary>
		/// The first matching name wins, so order matters only if CompareProvider can match more
		/// than one entry. The HttpContext is used only when the call falls through to the base
		/// class.
		/// </summary>
		protected override ECommerceProvider CreateProvider(QlmServerHelper.QlmContext qlmContext,HttpContext context,string providerName)
		{
			// Stays null if a provider constructor or the base call throws, because the catch
			// below swallows the exception.
			ECommerceProvider eCommerceProvider=null;
			try
			{
				if(CompareProvider(providerName, "Regnow"))
				{
					eCommerceProvider=new RegNow(qlmContext);
				}
				else if(CompareProvider(providerName, "PayPal"))
				{
					eCommerceProvider=new Paypal(qlmContext);
				}
				else if(CompareProvider(providerName, "ShareIt"))
				{
					eCommerceProvider=new ShareIt(qlmContext);
				}
				else if(CompareProvider(providerName, "plimus") || CompareProvider(providerName, "bluesnap"))
				{
					eCommerceProvider=new Plimus(qlmContext);
				}
				else if(CompareProvider(providerName, "avangate") || CompareProvider(providerName, "2checkout"))
				{
					eCommerceProvider=new Avangate(qlmContext);
				}
				else if(CompareProvider(providerName, "fastspring"))
				{
					eCommerceProvider=new FastSpring(qlmContext);
				}
				else if(CompareProvider(providerName, "xcart"))
				{
					eCommerceProvider=new Xcart(qlmContext);
				}
				else if(CompareProvider(providerName, "ultracart"))
				{
					eCommerceProvider=new UltraCart(qlmContext);
				}
				else if(CompareProvider(providerName, "woocommerce"))
				{
					eCommerceProvider=new WooCommerce(qlmContext);
				}
				else if(CompareProvider(providerName, "cleverbridge"))
				{
					eCommerceProvider=new Cleverbridge(qlmContext);
				}
				else if(CompareProvider(providerName, "stripe"))
				{
					eCommerceProvider=new QlmStripe(qlmContext);
				}
				else if(CompareProvider(providerName, "zapier"))
				{
					eCommerceProvider=new Zapier(qlmContext);
				}
				else if(CompareProvider(providerName, "shopify"))
				{
					eCommerceProvider=new Shopify(qlmContext);
				}
				else if(CompareProvider(providerName, "magento"))
				{
					eCommerceProvider=new Magento(qlmContext);
				}
				else if(CompareProvider(providerName, "quickbooks"))
				{
					eCommerceProvider=new QuickBooks(qlmContext);
				}
				else if(CompareProvider(providerName, "chargify"))
				{
					eCommerceProvider=new Chargify(qlmContext);
				}
				else if(CompareProvider(providerName, "salesforce"))
				{
					eCommerceProvider=new Salesforce(qlmContext);
				}
				else if(CompareProvider(providerName, "paymotion"))
				{
					eCommerceProvider=new Paymotion(qlmContext);
				}
				else if(CompareProvider(providerName, "HubSpot"))
				{
					// Fully qualified with the Qlmsvc namespace, unlike the other provider types.
					eCommerceProvider=new Qlmsvc.HubSpot(qlmContext);
				}
				else
				{
					// Receives the same three arguments, so the base class can handle names this
					// override does not list.
					eCommerceProvider=base.CreateProvider(qlmContext, context, providerName);
				}
			}
			catch(Exception)
			{
			}
			// Callers must handle a null result when construction failed.
			return eCommerceProvider;
		}

		public static string GetBinFolder()
		{
			return string.Empty;
		}

		public static string GetVirtualDirectoryFolder()
		{
			return string.Empty;
		}
	}
}

/*
 * Holds per-customer transient data (a provider string, a forwarding flag and a string-to-string
 * property map) and turns it into JSON and back with Newtonsoft.Json. The class is exposed to COM.
 * Serialize writes every public property of the object, and Deserialize rebuilds an instance from
 * that text.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;

namespace QlmServerUtils
{
	[Serializable]
	[ProgId("Bratelor.QlmCustomerTransientData")]
	[Guid("E46E8BC9-2CB8-482E-84D8-809D6D9C9EC7")]
	[ComVisible(true)]
	[ToolboxItem(false)]
	public class QlmCustomerTransientData : IQlmCustomerTransientData
	{
		public string Provider
		{
			get
			{
				return this.provider;
			}
			set
			{
				this.provider = value;
			}
		}

		/// <summary>
		/// "Yes" when the customer allowed these properties to be forwarded to the CRM.
		/// </summary>
		public string ForwardingAllow { get; set; } = string.Empty;

		public Dictionary<string, string> TransientProperties
		{
			get
			{
				return this.transientProperties;
			}
			set
			{
				this.transientProperties = value;
			}
		}

		public string Serialize()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		/// <summary>
		/// Any parse exception is swallowed, so callers must check the result for null: both an
		/// empty string and malformed JSON return null.
		/// </summary>
		public static QlmCustomerTransientData Deserialize(string data)
		{
			QlmCustomerTransientData result = null;
			try
			{
				if (!string.IsNullOrEmpty(data))
				{
					result = Newtonsoft.Json.JsonConvert.DeserializeObject<QlmCustomerTransientData>(data);
				}
			}
			catch
			{
			}
			return result;
		}

		private string provider = string.Empty;

		/// <summary>
		/// Starts as an empty map, so a new instance serializes it as {} instead of null. The
		/// setter can still replace it with null.
		/// </summary>
		private Dictionary<string, string> transientProperties = new Dictionary<string, string>();
	}
}

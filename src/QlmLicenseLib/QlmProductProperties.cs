/*
 * Holds a product's list of typed properties, read from and written to an XML form, and compares
 * or merges them against other property sets. XML enters through the constructors or Deserialize,
 * which can unwrap a "Signature" document whose ProductProperties element holds the real XML as
 * text, and leaves through Serialize. The XML text is kept in _XmlValue and the list in
 * _Properties, and every lookup, merge and enforcement check runs over that one list.
 * CheckEnforcedProperties, SetValues and MergeProperties each take a second set of properties and
 * match its entries to local ones by category and name or by ID.
 */
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.XPath;
using System;
using System.Linq;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace QlmLicenseLib
{
	[Guid("5F9C116C-E2B9-4E7E-9CC3-EE21C0E2A085")]
	[ComVisible(true)]
	[ProgId("Bratelor.QlmProductProperties")]
	public class QlmProductProperties : IQlmProductProperties
	  {  		 
		DateTime _LastDefinitionUpdate;
		DateTime _LastValueUpdate;
		/// <summary>
		/// Last XML handed to a parsing constructor or produced by Serialize; Deserialize alone
		/// does not set it.
		/// </summary>
		string _XmlValue;
		/// <summary>
		/// Filled by Deserialize from the Name attribute of the Settings element when one exists.
		/// </summary>
		string _ActivationKey;
		BindingList<IQlmProductProperty> _Properties = new BindingList<IQlmProductProperty>();
		
		public QlmProductProperties()
		  {
			
		  }
		/// <summary>
		/// Builds a new QlmProductProperty from each source entry, so the two lists do not share
		/// the list object, and copies the remaining fields as they are.
		/// </summary>
		public QlmProductProperties(QlmProductProperties src)
		  {
			foreach(IQlmProductProperty pp in src._Properties)
			  {           
				_Properties.Add(new QlmProductProperty(pp));
			  }    
			this._LastDefinitionUpdate = src._LastDefinitionUpdate;
			this._LastValueUpdate = src._LastValueUpdate;
			this._XmlValue = src._XmlValue;
			this._ActivationKey = src._ActivationKey;
		  }
		public QlmProductProperties(string xmlValue)
		  {	
			_XmlValue = xmlValue;
			Deserialize(xmlValue);
		  }
		/// <summary>
		/// Parses only after the signature check passes; on failure it throws with a fixed message,
		/// and the text from ValidateSignature is not passed on.
		/// </summary>
		public QlmProductProperties(string xmlValue, string publicKey)
		  {					
			_XmlValue = xmlValue;
			string msg;

			if (ValidateSignature(xmlValue, publicKey, out msg) == false)
			  throw new Exception("Invalid signature");

			Deserialize(xmlValue);
		  }
        					
		/// <summary>
		/// Sorts a copy of the list, so _Properties keeps its order; Array.Sort depends on the
		/// elements' own comparison. Returns null, not an empty array, when there are no
		/// properties.
		/// </summary>
		public IQlmProductProperty[] GetSortedList()			
		  {
			if (_Properties.Count > 0)
			  {
				IQlmProductProperty[] pps = new IQlmProductProperty[_Properties.Count];
				_Properties.CopyTo(pps, 0);
				Array.Sort(pps);
				return pps;
			  }
			else
				return null;
		  }		
													  
        /// <summary>
        /// The key size for the signer comes from the public key itself. A false result from
        /// VerifySignature leaves errorMessage empty; only an exception fills it, with that
        /// exception's message.
        /// </summary>
        public bool ValidateSignature(string xmlValue, string publicKey, out string errorMessage)
          {
            errorMessage = string.Empty;

            QlmRsaSigner licenseList = new QlmRsaSigner(QlmRsaSigner.GetKeySize(publicKey)) { LicenseName = publicKey };

            try { return licenseList.VerifySignature(xmlValue); } catch (Exception ex) { errorMessage = ex.Message; return false; }            
          }
		
		/// <summary>
		/// Adds to the existing list and does not clear it first, so parsing into a filled object
		/// adds more entries. Any exception, for example bad XML or a missing ProductProperties
		/// node, is swallowed, and entries added before the failure stay in the list.
		/// </summary>
		public void Deserialize(string xmlContent)
		  {
			try
			  {
				if (string.IsNullOrEmpty(xmlContent))
				  return;

				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, external entities and DTDs named in the XML are not fetched.
				xmlDoc.XmlResolver = null;

				xmlDoc.LoadXml(xmlContent);

				// check if this is a signed ProductProperties
				if (string.Compare(xmlDoc.DocumentElement.Name, "Signature") == 0)
				  {
					XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("//ProductProperties");
					if (xmlNode != null)
					  {
						// In the signed form the properties XML is stored as escaped text inside
						// the element, so its inner text is parsed as a second document.
						xmlContent = xmlNode.InnerText;

						xmlDoc.LoadXml(xmlContent);
					  }
				  }
				
				XmlNode qp = xmlDoc.SelectSingleNode("//ProductProperties");

				// An XPath starting with "//" searches from the document root, not from qp, and
				// the "//PP" query below does the same.
				XmlNode xnsettings = qp.SelectSingleNode("//Settings");
				
				if (xnsettings != null)
				  _ActivationKey = QlmXmlUtils.GetStringAttribute(xnsettings, "Name", "");

				foreach(XmlNode xmlNode in qp.SelectNodes("//PP"))
				  {
					QlmProductProperty qpp = new QlmProductProperty();

					// The flag is raised while the fields are filled and lowered once the property
					// is in the list.
					qpp.PropertyChanged = true;

					qpp.ID = QlmXmlUtils.GetStringAttribute(xmlNode, "ID", string.Empty);

					qpp.Name = QlmXmlUtils.GetStringAttribute(xmlNode, "Name", string.Empty);

					qpp.Category = QlmXmlUtils.GetStringAttribute(xmlNode, "Category", string.Empty);

					qpp.Type = QlmXmlUtils.GetStringAttribute(xmlNode, "Type", string.Empty);

					string value = QlmXmlUtils.GetStringAttribute(xmlNode, "Value", string.Empty);
					string defValue = QlmXmlUtils.GetStringAttribute(xmlNode, "DefaultValue", string.Empty);

					if (string.Compare(qpp.Type, "BinBase64") == 0)
					  {	
						try
						  {
							// A bad base64 string ends the whole try, so if DefaultValue is
							// invalid, Value is not converted either.
							if (string.IsNullOrEmpty(defValue) == false)
							  qpp.DefaultValue = Convert.FromBase64String(defValue);

							if (string.IsNullOrEmpty(value) == false)
							  qpp.Value = Convert.FromBase64String(value);
						  }
						catch
						  {								
						  }							
					  }
					else if (string.Compare(qpp.Type, "Boolean") == 0)
					  {
						qpp.DefaultValue = ToBooleanValue(defValue);
						qpp.Value = ToBooleanValue(value);
					  }
					else
					  {
						qpp.DefaultValue = defValue;
						qpp.Value = value;
					  }

					qpp.Help = QlmXmlUtils.GetStringAttribute(xmlNode, "Help", string.Empty);

					string str = QlmXmlUtils.GetStringAttribute(xmlNode, "LastUpdate", string.Empty);
					if (string.IsNullOrEmpty(str) == false)
					  {
						try
						  {
							// Invariant culture makes the parse independent of the machine's
							// locale; text that cannot be parsed leaves the field unchanged.
							qpp.LastUpdate = DateTime.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
						  }
						catch
						  {							  
						  }
					  }

					str = QlmXmlUtils.GetStringAttribute(xmlNode, "LastValueUpdate", string.Empty);
					if (string.IsNullOrEmpty(str) == false)
					  {
						try
						  {
							qpp.LastValueUpdate = DateTime.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
						  }
						catch
						  {							  
						  }
					  }

					str = QlmXmlUtils.GetStringAttribute(xmlNode, "Operation", string.Empty);
					if (string.IsNullOrEmpty(str) == false)
					  {
						try
						  {
							// Enum.Parse is case-sensitive here and accepts either a member name
							// or a numeric string.
							qpp.Operation = (EProductPropertyOperation)Enum.Parse(typeof(EProductPropertyOperation), str);
						  }
						catch
						  {							  
						  }
					  }

					str = QlmXmlUtils.GetStringAttribute(xmlNode, "LastDefinitionUpdate", string.Empty);
					if (string.IsNullOrEmpty(str) == false)
					  {
						try
						  {
							qpp.LastDefinitionUpdate = DateTime.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
						  }
						catch
						  {							  
						  }
					  }

					str = QlmXmlUtils.GetStringAttribute(xmlNode, "Enforce", string.Empty);
					if (string.IsNullOrEmpty(str) == false)
					  {
						try
						  {
							qpp.Enforce = (EProductPropertyEnforce)Enum.Parse(typeof(EProductPropertyEnforce), str);
						  }
						catch
						  {							  
						  }
					  }

					_Properties.Add(qpp);

					qpp.PropertyChanged = false;
				  }
			  }
			catch(Exception)
			  {			
			  }
		  }

		/// <summary>
		/// Maps "0" to false and "1" to true, and any other text through Convert.ToBoolean, which
		/// takes "True" or "false" in any case. Empty input and text that cannot be parsed, such as
		/// "yes", both give false.
		/// </summary>
		private bool ToBooleanValue(string dv)
		  {
			bool result = false;

			try
			  {
				if (string.IsNullOrEmpty(dv) == false)
				  {
					if (string.Compare(dv, "0") == 0)
					  result = false;
					else if (string.Compare(dv, "1") == 0)
					  result = true;
					else
					  result = Convert.ToBoolean(dv);
				  }
			  }
			catch
			  {
			  }

			return result;
		  }

		#region Process Start and Stop Product Properties

		/// <summary>
		/// Returns true when nothing is given to enforce. Entries whose Enforce differs from the
		/// requested one, or that have no local property with the same category and name, are
		/// skipped. The first mismatch stops the check and fills errorMessage.
		/// </summary>
		public bool CheckEnforcedProperties(string enforceProductPropertiesXml, EProductPropertyEnforce enforce, out string errorMessage)
		  {
			errorMessage = string.Empty;

			if (string.IsNullOrEmpty(enforceProductPropertiesXml) == false)
			  {
				BindingList<IQlmProductProperty> enforceProperties = new QlmProductProperties(enforceProductPropertiesXml).Properties;

				foreach (IQlmProductProperty pPropertyToEnforce in enforceProperties)
				  {
					IQlmProductProperty ipp = GetProperty(pPropertyToEnforce.Category, pPropertyToEnforce.Name);

					if (ipp != null && pPropertyToEnforce.Enforce == enforce)
					  {
						string str = ipp.Type.ToLowerInvariant();
						bool compareExact = false;

						if (str != null)
						  {
							// The switch on length only limits which names are compared. Types not
							// matched here, such as "string", fall through to a case-insensitive
							// text comparison.
							switch (str.Length)
							  {
								case 3:
									if (str[0] == 'c' && string.Compare(str, "csv") == 0)
									  {
										// For csv the enforced value is the expression and the
										// local value the comma-separated list, e.g. "A&B" against
										// "A,B,C" passes.
										if (EvaluateExpression(Convert.ToString(pPropertyToEnforce.Value), Convert.ToString(ipp.Value)) == false)
										  {
											errorMessage = string.Format(Resources.EnforceProductProperty, ipp.Name, pPropertyToEnforce.Value, ipp.Value);
											return false;
										  }
										continue;
									  }

									compareExact = str[0] == 'i' && string.Compare(str, "int") == 0;
									break;

								case 7:
									compareExact = string.Compare(str, "boolean") == 0;
									break;

								case 4:
									compareExact = string.Compare(str, "date") == 0;
									break;

								case 8:
									if (string.Compare(str, "datetime") == 0)
									  {
										if (new QlmHardware().CompareValues(Convert.ToString(pPropertyToEnforce.Value), Convert.ToString(ipp.Value)) == false)
										  {
											errorMessage = string.Format(Resources.EnforceProductProperty, ipp.Name, pPropertyToEnforce.Value, ipp.Value);
											return false;
										  }
										continue;
									  }
									break;
							  }
						  }

						if (compareExact)
						  {
							// object.Equals needs both values to have the same boxed type as well
							// as the same value, so an int 5 does not equal a string "5".
							if (object.Equals(ipp.Value, pPropertyToEnforce.Value) == false)
							  {
								errorMessage = string.Format(Resources.EnforceProductProperty, ipp.Name, pPropertyToEnforce.Value, ipp.Value);
								return false;
							  }
						  }
						else if (string.Compare(Convert.ToString(ipp.Value), Convert.ToString(pPropertyToEnforce.Value), true) != 0)
						  {
							errorMessage = string.Format(Resources.EnforceProductProperty, ipp.Name, pPropertyToEnforce.Value, ipp.Value);
							return false;
						  }
					  }
				  }
			  }

			return true;
		  }

		/// <summary>
		/// If the expression contains '&amp;' every part must match, otherwise it is split on '|'
		/// and any part may match. Each part is a regular expression tested against each list item
		/// with no anchors, so "A" also matches "AB". Example: "X|B" against "A,B" gives true
		/// through "B".
		/// </summary>
		bool EvaluateExpression(string enforce, string dbProp)
		  {
		    // Split dbprop string by commas into an array of categories
			string[] dbProps = dbProp.Split(',');
		    // Determine the logical operator based on enforce characters
		    char logicalOperator = enforce.Contains('&') ? '&' : '|';
		    // Split enforce string by the logical operator
		    string[] categories = enforce.Split(logicalOperator);

			if (logicalOperator == '&')
			  {
				// Check if every category matches a category in dbProps
				return  categories.All(pattern => dbProps.Any(value => Regex.IsMatch(value, $"{pattern}")));
			  }
			else
			 {
				// Check if any category matches a category in dbProps
				return categories.Any(pattern => dbProps.Any(value => Regex.IsMatch(value, $"{pattern}")));
			 }			
		  }

		#endregion

		/// <summary>
		/// An empty list clears XmlValue and returns an empty string. Properties without an ID are
		/// given a new GUID here, so the list itself changes during serialization.
		/// </summary>
		public string Serialize()
		  {			
			if (_Properties == null || _Properties.Count == 0)
			  {
				XmlValue = string.Empty;
				return string.Empty;
			  }

			IsXmlArgument xmlSettings = new IsXmlArgument();

			xmlSettings.AddFullElement("Settings");

			// The loop casts each entry to QlmProductProperty, so an entry of another
			// IQlmProductProperty type throws here.
			foreach (QlmProductProperty pp in _Properties)
			  {
				if (string.IsNullOrEmpty(pp.ID))
				  pp.ID = GetNewGuid();

				pp.Serialize(xmlSettings);
			  }

			xmlSettings.EndFullElement();
			_XmlValue = xmlSettings.GetStringFragment();

			return _XmlValue;
		  }
		/// <summary>
		/// Takes the first free name from New_1 to New_999 in the empty category, with no value and
		/// type String. If all 999 names are taken, nothing is added.
		/// </summary>
		public void AddNewProductProperty()
		  {
			string xml = "New_";
			string category = "";

			for (int ctr = 1; ctr < 1000; ctr++)
			  {
				string idx_xml = xml + ctr.ToString();

				if (FindProperty(category, idx_xml, null) == false)
				  {
					// always call GetNewGuid
					QlmProductProperty qlmProperty = QlmProductProperty.Create(GetNewGuid(), idx_xml, category, null, "String", "", EProductPropertyEnforce.None);
						
					_Properties.Add(qlmProperty);				
					return;
				  }
			  }
		  }
		public IQlmProductProperty AddProductProperty(string guid, string category, string name, string type, string help, string val)
           {           
             return AddProductPropertyEx1(guid, category, name, type, help, val, EProductPropertyEnforce.None);
           }

		/// <summary>
		/// The stored type is lowercased. Base64 text is decoded into bytes and boolean text goes
		/// through ToBooleanValue; other types keep the string. Bad base64 throws, and the property
		/// is then not added.
		/// </summary>
		public IQlmProductProperty AddProductPropertyEx1(string guid, string category, string name, string type, string help, string val, EProductPropertyEnforce enforce)
		  {
			type = type.ToLowerInvariant();

			object val2 = null;

			if (string.Compare(type, "binbase64", StringComparison.InvariantCultureIgnoreCase) == 0)
			  {
				val2 = Convert.FromBase64String(val);					
			  }
			else
			  {
				if (string.Compare(type, "boolean", StringComparison.InvariantCultureIgnoreCase) == 0)
				  {
					val2 = ToBooleanValue(val);
				  }
				else
					val2 = val;
			  }

			IQlmProductProperty qlmProperty = QlmProductProperty.Create(guid, name, category, val2, type, help, enforce);
					
			_Properties.Add(qlmProperty);
			
			return qlmProperty;
		  }
        				        				
		/// <summary>
		/// The separators go into the pattern as given, so regex metacharacters keep their meaning.
		/// The lazy ".*?" removes each pair separately, e.g. '&lt;', '&gt;' and
		/// "a&lt;x&gt;b&lt;y&gt;" give "ab" rather than removing everything from the first '&lt;'
		/// to the last '&gt;'.
		/// </summary>
		public static string ClearUnsetProductProperties(char leftSeparator, char rightSeparator, string message)
		    {
			   var pattern = $@"{leftSeparator}.*?{rightSeparator}";
			   return Regex.Replace(message, pattern, string.Empty);			 
			}
		public static string GetNewGuid()
		  {
			return "{" + Guid.NewGuid().ToString() + "}";
		  }
		
		/// <summary>
		/// Only Value is copied, and only to local properties with the same ID, matched without
		/// regard to case. IDs that are not found are ignored.
		/// </summary>
		public void SetValues(string xmlValues)
		  {
			if (string.IsNullOrEmpty(xmlValues))
			  return;

			BindingList<IQlmProductProperty> setProperties = new QlmProductProperties(xmlValues).Properties;

			foreach(QlmProductProperty pp in setProperties)
			  {
				IQlmProductProperty ipp = GetPropertyByID(pp.ID);
				if (ipp != null)
				  {
					ipp.Value = pp.Value;
				  }
			  }
		  }
				
		public void SetValuesFromDefaultValues()
			{
			foreach (QlmProductProperty pp in this.GetProperties())
			  {
				if (pp != null)
				  {
					pp.Value = pp.DefaultValue;
				  }
			  }
		  }		
		
		/// <summary>
		/// Name and category are both compared without regard to case. skipPP is compared by
		/// reference, so one property can be checked against all the others in the list.
		/// </summary>
		public bool FindProperty(string category, string name, QlmProductProperty skipPP)
		  {
			foreach (QlmProductProperty productProperty in _Properties)
			  {
				if (skipPP != null && (object)skipPP == (object)productProperty)
					continue;

				if (string.Compare(productProperty.Name, name, true) == 0)
				  {
					if (string.Compare(productProperty.Category, category, true) == 0)
					  return true;
				  }
		    }

		  return false;
		  }

		public IQlmProductProperty GetPropertyByID(string id)
		  {
			foreach (IQlmProductProperty productProperty in _Properties)
			    if (string.Compare(productProperty.ID, id, true) == 0)
				  return productProperty;

			return null;
		  }

		/// <summary>
		/// Ignores category and returns the first property with that name, even if the same name
		/// appears in more than one category.
		/// </summary>
		public QlmProductProperty GetProperty(string name)
		  {
			foreach (QlmProductProperty productProperty in _Properties)
			  if (string.Compare(productProperty.Name, name, true) == 0)
				return productProperty;

		  return null;
		  }		
		
		public IQlmProductProperty GetProperty(string category, string name)
		{
			foreach (QlmProductProperty productProperty in _Properties)
			  if (string.Compare(productProperty.Name, name, true) == 0 && string.Compare(productProperty.Category, category, true) == 0)
				return productProperty;
			  
			return null;
		}
		
		/// <summary>
		/// The cutoff is one second before the current UTC time. Unless alwaysMergeValue is set,
		/// only entries whose value is not null and was updated within that second are merged.
		/// Entries are matched by category and name, and unmatched ones are dropped.
		/// </summary>
		public void MergeProperties(IQlmProductProperties mergeProperties, bool alwaysMergeValue) 
		  {
			if (mergeProperties == null || mergeProperties.Count == 0)
			  return;

			DateTime localTime = DateTime.UtcNow.AddMilliseconds(-1000);

			foreach (QlmProductProperty dbpp in mergeProperties.Properties)
			 {
				if (alwaysMergeValue == false)
				  {
				    // skip it if it has not been updated!
				    if (dbpp.Value == null)
					  continue;
				    // skip it if it has not been updated
				    if (dbpp.LastValueUpdate < localTime)
					  continue;
				  }

				IQlmProductProperty ipp = GetProperty(dbpp.Category, dbpp.Name);
				if (ipp != null)
				  {
					// The Type check is case-sensitive. An Int entry with an operation changes the
					// local value instead of replacing it, e.g. local 10 and a Decrement of 3 give
					// 7. Both values must be boxed ints, or the cast throws.
					if (string.Compare(ipp.Type, "Int") == 0 && dbpp.Operation != EProductPropertyOperation.None)
					  {
						int val1 = (int)ipp.Value;
						int val2 = (int)dbpp.Value;

						switch (dbpp.Operation)
						  {	
							case EProductPropertyOperation.Increment:			
								if (dbpp.Operation == EProductPropertyOperation.Increment)
								  ipp.Value = val1 + val2;			
								break;

							case EProductPropertyOperation.Decrement:			
								if (dbpp.Operation == EProductPropertyOperation.Decrement)
								  {
									int value = val1 - val2;
									ipp.Value = value;
								  }
								break;
						  }
					  }
					else
						ipp.Value = dbpp.Value;
					
					// Enforce is copied whenever the property matches, even when the value is not
					// changed.
					ipp.Enforce = dbpp.Enforce;
				  }
			  }			
		  }
		
		public void AddProductProperty(IQlmProductProperty pp)
		{           
            _Properties.Add(pp);
		}
		
		public void RemoveProductProperty(IQlmProductProperty pp)
		{           
            _Properties.Remove(pp);
		}
		
		public void ClearProductProperties()
		{           
            _Properties.Clear();
		}

		/// <summary>
		/// The setter replaces the list object itself, so an array returned earlier by
		/// GetProperties is not affected.
		/// </summary>
		public BindingList<IQlmProductProperty> Properties
		  {		
			get { return _Properties; }
            set { _Properties = value; }	  
		  }
		
		public int Count
		  {		
			get { return _Properties.Count; }
		  }
		
	    /// <summary>
	    /// Returns a snapshot array, so later adds or removes do not show up in an array already
	    /// handed out.
	    /// </summary>
	    public IQlmProductProperty[] GetProperties()
		  {
			IQlmProductProperty[] pp = new IQlmProductProperty[_Properties.Count];
			int ind = 0;
			foreach (IQlmProductProperty ipp in _Properties)
			  {
				pp[ind] = ipp;
				ind++;
			  }
			return pp;
		  }

		/// <summary>
		/// Appends one formatted entry per property that has both a name and a value; with none,
		/// the result is an empty string.
		/// </summary>
		public string BuildPropertiesDisplay()
		  {		
			string s = string.Empty;

			if (_Properties != null)
			  {
				foreach (IQlmProductProperty pp in _Properties)
				  {
					if (pp != null && pp.Value != null && pp.Name != null)
					  {
						s = s + string.Format(Resources.DisplayPPString, pp.Name, Convert.ToString(pp.Value));                                
					  }
				  }
			  }

	        return s;
		  }
		
		public DateTime LastDefinitionUpdate
		  {		
			get { return _LastDefinitionUpdate; }
            set { _LastDefinitionUpdate = value; }	  
		  }

		public DateTime LastValueUpdate
		  {		
			get { return _LastValueUpdate; }
            set { _LastValueUpdate = value; }	  
		  }
		public string XmlValue
		  {		
			get { return _XmlValue; }
            set { _XmlValue = value; }	  
		  }
		
		public string ActivationKey
		  {		
			get { return _ActivationKey; }
            set { _ActivationKey = value; }	  
		  }		
	  }	
}

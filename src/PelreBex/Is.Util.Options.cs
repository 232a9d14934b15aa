/*
 * Holds a tree of option nodes, each with a table of typed attributes (string, bool, int or
 * encrypted string) and an ordered list of children. The tree is stored either in the
 * local-machine registry or in an XML file. Callers build the tree with the Add methods, then call
 * Load/Save for the registry or LoadFromFile/SaveToFile for XML; both paths handle a node's
 * attributes first and then recurse into its children. In the registry, a child's subkey is named
 * after its index in its parent's list and is assigned during the parent's Load or Save; in XML,
 * each child becomes a nested element named after the child. Most methods log exceptions and
 * return a default, but Load, LoadFromFile and LoadFromNode rethrow after logging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using Is.Util;
using Is.Types;

namespace PelreBex
{
	/// <summary>
	/// A node in the options tree: a name, a caption, a category, an attribute table keyed by
	/// attribute name, and an ordered list of child nodes.
	/// </summary>
	public class IsOptions
	{
		private const string m_strCLS = "IsOptions";
		
		/// <summary>
		/// Maps attribute name to its OptionAttribute. Hashtable uses default string equality, so
		/// the Add methods treat a name in different letter case as a new attribute.
		/// </summary>
		private System.Collections.Hashtable m_oAttributes = new System.Collections.Hashtable();
		private string m_strName = string.Empty;
		private string m_strCaption = string.Empty;
		/// <summary>
		/// Order matters: a child's index in this list becomes its registry subkey name, so
		/// removing or reordering children changes where later children load from and save to.
		/// </summary>
		private List<IsOptions> m_oChildren = new List<IsOptions>();
		private EOptionCategory m_eCategory = EOptionCategory.Default;
		private string m_strRegistryKey = null;	// a child's own key under its parent's, set when the parent loads or saves; the root uses the product key

		public IsOptions()
		{
		}

		/// <summary>
		/// A root node with its name, caption and category; the attribute type and the help page
		/// are the caller's description of the node and are not stored.
		/// </summary>
		public IsOptions(string name, string caption, int category, EAttributeType type, string helpUrl)
		{
			m_strName = name;
			m_strCaption = caption;
			// The int is cast without a range check, so a value that is not a defined member of
			// the enum is stored as it is.
			m_eCategory = (EOptionCategory)category;
		}

		/// <summary>
		/// Appends the new child, so it takes the next index. Duplicate names are allowed, and
		/// GetChild(name) finds only the first of them.
		/// </summary>
		public IsOptions AddChild(string name, string caption)
		{
			IsOptions obj = null;
			try
			{
				obj = new IsOptions();
				obj.m_strCaption = caption;
				m_oChildren.Add(obj);
				obj.m_strName = name;
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 20, "IsOptions");
			}

			return obj;
		}

		public EOptionCategory Category
		{
			get { return m_eCategory; }
			set { m_eCategory = value; }
		}

		/// <summary>
		/// Creates an empty string attribute for each XML attribute on the node, using the XML name
		/// as both name and caption. An XML attribute called NAME, in any letter case, becomes an
		/// encrypted attribute instead. Values are not set here; LoadFromNode fills them afterward
		/// from the same node.
		/// </summary>
		private void getSettingsFromNode(XmlNode node)
		{
			foreach (XmlAttribute att in node.Attributes)
			{
				if (string.Compare(att.Name, "NAME", true) != 0)
				{
					this.AddStringAttribute(att.Name, att.Name, 0, EAttributeType.Default, string.Empty);
				}
				else
				{
					this.AddPasswordAttribute(att.Name, att.Name, 0, EAttributeType.Default, TelroNex.ISGUIDE, string.Empty);
				}
			}
		}

		/// <summary>
		/// Adds a string attribute that is encrypted when saved and decrypted when loaded. If the
		/// name already exists, that existing attribute is returned and is also marked encrypted
		/// with this key. An empty key falls back to TelroNex.ISGUIDE at load and save time.
		/// </summary>
		public OptionAttribute AddPasswordAttribute(string strName, string strCaption, int nCategory, EAttributeType eType, string strEncryptionKey, string strDefaultValue)
		{
			OptionAttribute att = AddStringAttribute(strName, strCaption, nCategory, eType, strDefaultValue);
			att.encryptionKey = strEncryptionKey;
			if (att != null)
			{
				att.encrypt = true;
			}

			return att;
		}

		public OptionAttribute AddStringAttribute(string strName, string strCaption, int nCategory, EAttributeType eType, string strDefaultValue)
		{
			OptionAttribute att = null;

			try
			{
				// An existing attribute is returned unchanged, so a second call does not overwrite
				// its caption, category or value.
				if (m_oAttributes.ContainsKey(strName))
				{
					// only add this attribute if it hasn't been added already
					return (OptionAttribute)m_oAttributes[strName];
				}

				att = new OptionAttribute();
				att.category = nCategory;
				att.name = strName;
				// With a null default the value becomes empty, but dataType is left as
				// OptionAttribute initializes it. LoadFromNode uses dataType to choose how to read
				// the attribute.
				if (strDefaultValue != null)
				{
					att.dataType = strDefaultValue.GetType();
					att.val = strDefaultValue;
				}
				else
				{
					att.val = string.Empty;
				}
				att.caption = strCaption;
				att.attributeType = eType;
				m_oAttributes.Add(strName, att);
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 25, "IsOptions");
			}
			return att;
		}

		public OptionAttribute AddBoolAttribute(string strName, string strCaption, int nCategory, EAttributeType eType, bool bDefaultValue)
		{
			OptionAttribute att = null;

			try
			{
				// Same add-or-return-existing rule as AddStringAttribute.
				if (m_oAttributes.ContainsKey(strName))
				{
					// only add this attribute if it hasn't been added already
					return (OptionAttribute)m_oAttributes[strName];
				}

				att = new OptionAttribute();
				att.category = nCategory;
				att.name = strName;
				att.val = bDefaultValue;
				att.caption = strCaption;
				att.attributeType = eType;
				// Records the default's runtime type, System.Boolean; LoadFromNode compares it
				// against DataType constants to pick a reader.
				att.dataType = bDefaultValue.GetType();
				m_oAttributes.Add(strName, att);
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 30, "IsOptions");
			}

			return att;
		}

		public OptionAttribute AddIntAttribute(string strName, string strCaption, int nCategory, EAttributeType eType, int nDefaultValue)
		{
			OptionAttribute att = null;

			try
			{
				if (m_oAttributes.ContainsKey(strName))
				{
					// only add this attribute if it hasn't been added already
					return (OptionAttribute)m_oAttributes[strName];
				}

				att = new OptionAttribute();
				att.category = nCategory;
				att.name = strName;
				att.val = nDefaultValue;
				att.caption = strCaption;
				att.attributeType = eType;
				// Records System.Int32 as the data type, which LoadFromNode matches when reading
				// from XML.
				att.dataType = nDefaultValue.GetType();
				m_oAttributes.Add(strName, att);
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 35, "IsOptions");
			}

			return att;
		}

		/// <summary>
		/// Replaces the value of an existing attribute without any type check, and ignores an
		/// unknown name. A null name throws inside Hashtable and is only logged. Nothing is
		/// persisted until Save or SaveToFile.
		/// </summary>
		public void SetAttributeValue(string strName, object val)
		{
			try
			{
				OptionAttribute att = (OptionAttribute)m_oAttributes[strName];
				if (att != null)
				{
					att.val = val;
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 40, "IsOptions");
			}
		}

		/// <summary>
		/// Sets a registry key attribute in the options. It does NOT save the attribute
		/// to the system registry, however.
		/// </summary>
		/// <param name="attributeName"></param>
		/// <param name="val"></param>
		/// <param name="create">if true, this will create the options if they don't already exist. If false, this will only set the values if that
		///  attribute already exists in the options</param>
		public void SetAttributeValue(string attributeName, object val, bool create)
		{
			try
			{
				OptionAttribute att = (OptionAttribute)m_oAttributes[attributeName];
				if (null == att)
				{
					if (create)
					{
						// When creating, a name equal to NAME in any case becomes an encrypted
						// attribute, matching getSettingsFromNode. Every other name becomes a
						// plain string attribute with an empty default, whatever the type of val.
						if (string.Compare(attributeName, "NAME", true) != 0)
						{
							att = AddStringAttribute(attributeName, attributeName, 0, EAttributeType.Default, string.Empty);

						}
						else
						{
							att = AddPasswordAttribute(attributeName, attributeName, 0, EAttributeType.Default, TelroNex.ISGUIDE, string.Empty);
						}
					}
				}

				if (null != att)
				{
					att.val = val;
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 40, "IsOptions");
			}
		}

		/// <summary>
		/// Returns the raw stored object, or null when the name is absent or its value is null.
		/// </summary>
		public object GetAttributeValue(string strName)
		{
			try
			{
				OptionAttribute att = (OptionAttribute)m_oAttributes[strName];
				if ((null != att) && (null != att.val))
				{
					return att.val;
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, "Error in GetAttribute()", 45, "IsOptions");
			}

			return null;
		}

		public bool GetAttributeValue(string strName, bool bDefault)
		{
			bool bRetVal = bDefault;
			try
			{
				OptionAttribute att = (OptionAttribute)m_oAttributes[strName];
				if ((null != att) && (null != att.val))
				{
					// Convert.ToBoolean accepts bools, numbers and the strings True and False. Any
					// other string throws, which is logged and leaves the default.
					bRetVal = Convert.ToBoolean(att.val);
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, "Error in GetAttribute()", 50, "IsOptions");
			}

			return bRetVal;
		}

		public int GetAttributeValue(string strName, int nDefault)
		{
			int nRetVal = nDefault;
			try
			{
				OptionAttribute att = (OptionAttribute)m_oAttributes[strName];
				if ((null != att) && (null != att.val))
				{
					// The conversion is chosen by the runtime type name of the stored value. The
					// DT_UInt type goes through its string form, DT_Int converts directly, and
					// anything else is cast. The cast only succeeds for a boxed int, so a stored
					// string such as "5" throws, is logged, and the default is returned.
					string strDataType = att.val.GetType().ToString();
					if (string.Compare(strDataType, DataType.DT_UInt, true) == 0)
					{
						nRetVal = Convert.ToInt32(att.val.ToString());
					}
					else if (string.Compare(strDataType, DataType.DT_Int, true) == 0)
					{
						nRetVal = Convert.ToInt32(att.val);
					}
					else
					{
						nRetVal = (int)att.val;
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, "Error in GetAttribute()", 55, "IsOptions");
			}

			return nRetVal;
		}

		public string GetAttributeValue(string strName, string strDefault)
		{
			string strRetVal = strDefault;
			try
			{
				OptionAttribute att = (OptionAttribute)m_oAttributes[strName];
				if ((null != att) && (null != att.val))
				{
					// The cast requires a stored string; any other type throws, is logged, and
					// leaves the default.
					strRetVal = (string)att.val;
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, "Error in GetAttribute()", 60, "IsOptions");
			}

			// An empty stored string also yields the default, so an empty value cannot be told
			// apart from a missing one.
			if ((strRetVal == null) || (strRetVal.Length <= 0))
			{
				strRetVal = strDefault;
			}

			return strRetVal;
		}

		public System.Collections.Hashtable Attributes
		{
			// The live table, not a copy: changes made through it affect later saves.
			get { return m_oAttributes; }
		}

		/// <summary>
		/// Returns a new table with the attributes whose category equals nCategory. The
		/// OptionAttribute objects themselves are shared with this node.
		/// </summary>
		public System.Collections.Hashtable GetAttributes(int nCategory)
		{
			System.Collections.Hashtable atts = new System.Collections.Hashtable();
			try
			{
				System.Collections.IDictionaryEnumerator en = m_oAttributes.GetEnumerator();
				en.Reset();
				while (en.MoveNext())
				{
					OptionAttribute att = (OptionAttribute)en.Value;
					if (att.category == nCategory)
					{
						atts.Add(att.name, att);
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 65, "IsOptions");
			}
			return atts;
		}

		public void RemoveChild(IsOptions child)
		{
			// Removes by reference. The indexes of later children shift, which changes their
			// registry subkeys on the next Load or Save.
			this.m_oChildren.Remove(child);
		}

		/// <summary>
		/// looks for the first child with the specified name
		/// </summary>
		/// <param name="strName">The name of the child to look for (this is NOT the caption)</param>
		/// <returns></returns>
		public IsOptions GetChild(string strName)
		{
			IsOptions retVal = null;
			try
			{
				List<IsOptions>.Enumerator enumer = m_oChildren.GetEnumerator();
				while (enumer.MoveNext())
				{
					IsOptions child = enumer.Current;
					// The name comparison is case-sensitive, unlike the case-insensitive value
					// match in the three-argument overload.
					if (string.Compare(child.Name, strName) == 0)
					{
						retVal = child;
						break;
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 70, "IsOptions");
			}
			return retVal;
	  }

		/// <summary>
		/// looks for the first child with the specified name and attribute
		/// </summary>
		/// <param name="strName">The name of the child to look for (this is NOT the caption)</param>
		/// <param name="attribute">the attribute to look for in the child</param>
		/// <returns></returns>
		public IsOptions GetChild(string strName, string attribute)
		{
			IsOptions retVal = null;
			try
			{
				List<IsOptions>.Enumerator enumer = m_oChildren.GetEnumerator();
				while (enumer.MoveNext())
				{
					IsOptions child = enumer.Current;
					if (child != null)
					{
						if (string.Compare(child.Name, strName) == 0)
						{
							// A child counts only if the attribute exists and its value's string
							// form is non-empty. LoadFromNode uses this to ask whether any
							// same-named child has a caption.
							if (null != child.GetAttributeValue(attribute))
							{
								if (child.GetAttributeValue(attribute).ToString().Length > 0)
								{
									retVal = child;
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 75, "IsOptions");
			}
			return retVal;
		}

		/// <summary>
		/// looks for the child name, attribute name, and attribute value simultaneously. If it's found,
		/// returns that child. Otherwise, returns null
		/// </summary>
		/// <param name="strName"></param>
		/// <param name="attribute"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public IsOptions GetChild(string strName, string attribute, string val)
		{
			try
			{
				List<IsOptions>.Enumerator enumer = m_oChildren.GetEnumerator();
				while (enumer.MoveNext())
				{
					IsOptions child = enumer.Current;
					if (child != null)
					{
						if (string.Compare(child.Name, strName) == 0)
						{
							// The value is compared case-insensitively. A missing attribute gives
							// null, which matches only a null val and not an empty string.
							if (string.Compare(child.GetAttributeValue(attribute)?.ToString(), val, true) == 0)
							{
								return child;
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 80, "IsOptions");
			}
			return null;
		}

		public List<IsOptions> Children
		{
			// The live list; adding or removing through it also shifts the registry subkey
			// indexes.
			get { return m_oChildren; }
		}

	  public virtual void Load()
		{
			// Returns silently when IsRegistry reports that there is no registry.
			if (!IsRegistry.HasRegistry())
			{
				return;
			}

			try
			{
				RegistryKey key = Registry.LocalMachine;
				string strKey = Path.Combine(@"Software\", TelroNex.MANUFACTURER_NAME);
				// The root reads Software\<manufacturer>\<product>; a child reads the path its
				// parent assigned it.
				strKey = m_strRegistryKey ?? Path.Combine(strKey, TelroNex.PRODUCT_NAME);
				RegistryKey hkcu = key.OpenSubKey(strKey);
				if (null != hkcu)
				{
					IDictionaryEnumerator en = this.m_oAttributes.GetEnumerator();
					en.Reset();
					while (en.MoveNext())
					{
						OptionAttribute att = (OptionAttribute)en.Value;
						object o = hkcu.GetValue(att.name);
						// A value missing from the registry leaves the attribute's current value
						// in place.
						if (null != o)
						{
							att.val = o;
							if (att.encrypt)
							{
								// An encrypted value is read again as a string and decrypted; an
								// empty key falls back to TelroNex.ISGUIDE.
								string s = (string)hkcu.GetValue(att.name);
								string strKeyTrue = att.encryptionKey;
								if (strKeyTrue.Length <= 0)
								{
									strKeyTrue = TelroNex.ISGUIDE;
								}
								att.val = IsCrypt.Decrypt(s, strKeyTrue);
							}
						}
					}

					List<IsOptions>.Enumerator enumer = m_oChildren.GetEnumerator();
					while (enumer.MoveNext())
					{
						// The child's key is the parent's path plus the child's index, for example
						// ...\<product>\1 for the root's second child. It is assigned before the
						// child's Load because the child cannot work out its own position.
						enumer.Current.m_strRegistryKey = Path.Combine(strKey, m_oChildren.IndexOf(enumer.Current).ToString());
						enumer.Current.Load();
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 85, "IsOptions");
				// Unlike Save, errors are rethrown after logging, so callers must handle them.
				throw err;
			}
		}

		/// <summary>
		/// Writes one named attribute of this node only, with no recursion into children and no
		/// check of attributeType. Returns false when there is no registry or an exception was
		/// logged. It still returns true when the key could not be opened or the attribute is
		/// unknown.
		/// </summary>
		public virtual bool Save(string strAttribute)
		{
			bool bRetVal = true;
			if (!IsRegistry.HasRegistry())
			{
				return false;
			}

			try
			{
				RegistryKey key = Registry.LocalMachine;
				string strKey = Path.Combine(@"Software\", TelroNex.MANUFACTURER_NAME);
				strKey = m_strRegistryKey ?? Path.Combine(strKey, TelroNex.PRODUCT_NAME);
				// Opened writable. If the product key does not exist, nothing is created and
				// nothing is written; a child's own key is created.
				RegistryKey hkcu = m_strRegistryKey == null ? key.OpenSubKey(strKey, true) : key.CreateSubKey(strKey);
				if (null != hkcu)
				{
					OptionAttribute att = (OptionAttribute)m_oAttributes[strAttribute];
					if (null != att)
					{
						if (att.encrypt)
						{
							string strKeyTrue = att.encryptionKey;
							if (strKeyTrue.Length <= 0)
							{
								strKeyTrue = TelroNex.ISGUIDE;
							}
							string strEncrypted = IsCrypt.Encrypt((string)att.val, strKeyTrue);
                            hkcu.SetValue(att.name, strEncrypted);
						}
						else
						{
							hkcu.SetValue(att.name, att.val);
						}
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 90, "IsOptions");
				bRetVal = false;
			}

			return bRetVal;
		}

		public virtual void Save()
		{
			if (!IsRegistry.HasRegistry())
			{
				return;
			}

			try
			{
				RegistryKey key = Registry.LocalMachine;
				string strKey = Path.Combine(@"Software\", TelroNex.MANUFACTURER_NAME);
				strKey = m_strRegistryKey ?? Path.Combine(strKey, TelroNex.PRODUCT_NAME);
				RegistryKey hkcu = m_strRegistryKey == null ? key.OpenSubKey(strKey, true) : key.CreateSubKey(strKey);
				if (null != hkcu)
				{
					IDictionaryEnumerator en = this.m_oAttributes.GetEnumerator();
					en.Reset();
					while (en.MoveNext())
					{
						OptionAttribute att = (OptionAttribute)en.Value;
						// Only Default-type attributes are written; attributes of other types stay
						// in memory only.
						if (att.attributeType == EAttributeType.Default)
						{
							if (att.encrypt)
							{
								string strKeyTrue = att.encryptionKey;
								if (string.IsNullOrEmpty(strKeyTrue))
								{
									strKeyTrue = TelroNex.ISGUIDE;
								}
								string strEncrypted = IsCrypt.Encrypt((string)att.val, strKeyTrue);
								hkcu.SetValue(att.name, strEncrypted);
							}
							else
							{
								hkcu.SetValue(att.name, att.val);
							}
						}
					}

					List<IsOptions>.Enumerator enumer = m_oChildren.GetEnumerator();
					while (enumer.MoveNext())
					{
						// Subkey names are reassigned from the current indexes on every save; this
						// method deletes no keys.
						enumer.Current.m_strRegistryKey = Path.Combine(strKey, m_oChildren.IndexOf(enumer.Current).ToString());
						enumer.Current.Save();
					}
				}
			}
			catch (Exception err)
			{
				// Errors are logged and swallowed, so the caller is not told that a save failed.
				TelroNex.m_evtLog.WriteException(err, 95, "IsOptions");
			}
		}

		public string Caption
		{
			get { return m_strCaption; }
		}

		public string Name
		{
			get { return m_strName; }
		}

		/// <summary>
		/// Opens the file read-only while letting others write to it, parses it, and passes the
		/// Options element to LoadFromNode. Any error is logged and rethrown, so the method either
		/// returns true or throws.
		/// </summary>
		public virtual bool LoadFromFile(string strFileName)
		{
            TelroNex.m_evtLog.WriteInformation("Loading options from file: " + strFileName, 125, "LoadFromFile");

			XmlNode optionsNode = null;
			bool bLoaded = false;
			try
			{
				FileStream s = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(s);

					// Looks up the root Options element that SaveToFile writes.
					optionsNode = IsXmlUtils.SelectSingleNode(doc, doc, "Options", false);
					LoadFromNode(doc, optionsNode);
					bLoaded = true;
				}
				finally
				{
					if (s != null)
					{
						s.Close();
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, "Unable to load the options from file: " + strFileName, 100, "LoadFromFile");
				throw;
			}
			finally
			{
                TelroNex.m_evtLog.WriteInformation("Load options from file COMPLETE: " + strFileName, 125, "LoadFromFile");
			}

			return bLoaded;
		}

		/// <summary>
		/// Fills this node's attributes from the element's XML attributes according to each
		/// attribute's data type. It then matches each child element to a child node, creating
		/// nodes for elements that have no match, and recurses.
		/// </summary>
		public virtual void LoadFromNode(XmlDocument doc, XmlNode xmlNode)
		{
			try
			{
				IDictionaryEnumerator en = Attributes.GetEnumerator();
				en.Reset();
				while (en.MoveNext())
				{
					OptionAttribute att = (OptionAttribute)en.Value;
					string dataType = att.dataType.ToString();
					if (dataType == DataType.DT_String)
					{
						// A missing XML attribute reads as an empty string, 0 or false and
						// overwrites the earlier value. Attributes of any other data type are left
						// untouched.
						string val = IsXmlUtils.GetStringAttribute(xmlNode, att.name, "");
						if (att.encrypt)
						{
							att.val = val;
							// Only non-empty text is decrypted, so an absent value stays empty
							// instead of being passed to IsCrypt.
							if (val.Length > 0)
							{
								string strKeyTrue = att.encryptionKey;
								if (strKeyTrue.Length <= 0)
								{
									strKeyTrue = TelroNex.ISGUIDE;
								}
								att.val = IsCrypt.Decrypt(att.val.ToString(), strKeyTrue);
							}
							else
							{
								if (att.val == null)
								{
									att.val = string.Empty;
								}
							}
						}
						else
						{
							att.val = val;
						}
					}
					else if (dataType == DataType.DT_Int)
					{
						att.val = IsXmlUtils.GetInt32Attribute(xmlNode, att.name, 0);
					}
					else if (dataType == DataType.DT_Bool)
					{
						att.val = IsXmlUtils.GetBoolAttribute(xmlNode, att.name, false);
					}
				}

				foreach (XmlNode node in xmlNode.SelectNodes("*"))
				{
					// If some child with this element name has a non-empty caption, a match also
					// needs an equal caption (case-insensitive); otherwise the first child with
					// that name is taken. For example, with two Server children captioned A and B,
					// an element Server with caption B loads into the second.
					string strCaption = IsXmlUtils.GetStringAttribute(node, "caption", string.Empty);
					IsOptions obj = GetChild(node.Name, "caption");
					if (null == obj)
					{
						obj = GetChild(node.Name);
					}
					else
					{
						obj = GetChild(node.Name, "caption", strCaption);
					}

					if (null == obj)
					{
						// An unmatched element becomes a new child. Its attributes are created
						// from the element's own XML attributes, plus a caption attribute, before
						// the recursive call fills their values.
						obj = this.AddChild(node.Name, node.Name);
						if (null != obj)
						{
							obj.getSettingsFromNode(node);
							obj.AddStringAttribute("caption", "caption", 0, EAttributeType.Default, strCaption);
						}
					}
					obj.LoadFromNode(doc, node);
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err);
				throw;
			}
		}

		/// <summary>
		/// Writes an indented UTF-8 file with a root Options element and the tree beneath it,
		/// replacing any existing file. Returns false if an exception was logged.
		/// </summary>
		public virtual bool SaveToFile(string strFileName)
		{
            TelroNex.m_evtLog.WriteInformation("Saving options to file: " + strFileName, 130, "SaveToFile");

			bool bRetVal = false;
			XmlTextWriter xwriter = null;

			try
			{
				xwriter = new XmlTextWriter(strFileName, System.Text.Encoding.UTF8);

				xwriter.Formatting = Formatting.Indented;
				xwriter.Indentation = 4;
				xwriter.WriteProcessingInstruction("xml", "version=\"1.0\"");

				xwriter.WriteStartElement("Options");

				SaveToWriter(xwriter);

				xwriter.WriteEndElement();
				bRetVal = true;
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, "Unable to save the options to file: " + strFileName, 140, "SaveToFile");
			}
			finally
			{
				// The writer is flushed and closed even after an error.
				if (xwriter != null)
				{
					xwriter.Flush();
					xwriter.Close();
				}

                TelroNex.m_evtLog.WriteInformation("Saving options to file COMPLETE: " + strFileName, 135, "SaveToFile");
			}

			return bRetVal;
		}

		/// <summary>
		/// Writes this node's attributes onto the element the caller has just started, then writes
		/// each child as a nested element. Attributes must come first because XmlTextWriter accepts
		/// attributes only before child content.
		/// </summary>
		public virtual void SaveToWriter(XmlTextWriter xwriter)
		{
			try
			{
				IDictionaryEnumerator en = Attributes.GetEnumerator();
				en.Reset();
				while (en.MoveNext())
				{
					OptionAttribute att = (OptionAttribute)en.Value;
					try
					{
						// Only Default-type attributes with a non-null value are written. Omitted
						// ones read back in LoadFromNode as empty, 0 or false.
						if (att.attributeType == EAttributeType.Default)
						{
							string sValue;
							if (att.val != null)
							{
								if (att.encrypt)
								{
									sValue = string.Empty;
									if (att.val != null)
									{
										string strKeyTrue = att.encryptionKey;
										if (string.IsNullOrEmpty(strKeyTrue))
										{
											strKeyTrue = TelroNex.ISGUIDE;
										}
										// The cast needs a string value. A non-string throws, and
										// the inner catch skips only this attribute.
										sValue = IsCrypt.Encrypt((string)att.val, strKeyTrue);
									}
								}
								else
								{
									sValue = att.val.ToString();
								}
								xwriter.WriteAttributeString(att.name, sValue);
							}
						}
					}
					catch (Exception err)
					{
						TelroNex.m_evtLog.WriteException(err, "Unable to save attribute: " + att.name, 105, "SaveToWriter");
					}
				}

				List<IsOptions>.Enumerator enumer = m_oChildren.GetEnumerator();
				while (enumer.MoveNext())
				{
					IsOptions child = enumer.Current;
					try
					{
						// The element name is the child's Name, which LoadFromNode later uses to
						// find the child again. A Name that is not a valid XML name throws, and
						// only that child is skipped.
						xwriter.WriteStartElement(child.Name);
						child.SaveToWriter(xwriter);
						xwriter.WriteEndElement();
					}
					catch (Exception err)
					{
						TelroNex.m_evtLog.WriteException(err, 110, "SaveToWriter");
					}
				}
			}
			catch (Exception err)
			{
				TelroNex.m_evtLog.WriteException(err, 115, "SaveToWriter");
			}
		}
	}

}

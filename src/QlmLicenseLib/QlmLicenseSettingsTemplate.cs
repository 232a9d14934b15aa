/*
 * Holds a named, optionally categorized template whose licence settings are kept as a raw XML
 * string. Settings wraps that string so callers can turn it into a LicenseInfo object, and ToXml
 * serializes the whole template with XmlSerializer. ToString builds the "category / name" display
 * text, and CompareTo orders templates by that text.
 */
using System;

namespace QlmLicenseLib
{
	public class QlmLicenseSettingsTemplate
	{
		private int _id;

		private string _name;

		private string _category;

		private string _licenseInfo;

		public int TemplateID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
				OnPropertiesChanged();
			}
		}

		public string TemplateName
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				OnPropertiesChanged();
			}
		}

		public string TemplateCategory
		{
			get
			{
				return _category;
			}
			set
			{
				_category = value;
				OnPropertiesChanged();
			}
		}

		/// <summary>
		/// The value is stored exactly as given, including null; LicenseSettings later treats null
		/// the same as an empty string.
		/// </summary>
		public string LicenseInfo
		{
			get
			{
				return _licenseInfo;
			}
			set
			{
				_licenseInfo = value;
				CustomPropertyChanged();
			}
		}

		/// <summary>The template's licence settings (its LicenseInfo XML).</summary>
		[System.Xml.Serialization.XmlIgnore]
		public LicenseSettings Settings => new LicenseSettings(_licenseInfo);

		/// <summary>Licence settings kept as LicenseInfo XML (LicenseInfo.SerializeToXml).</summary>
		public sealed class LicenseSettings
		{
			private readonly string xml;

			public LicenseSettings(string licenseInfoXml)
			{
				// Turning null into an empty string means ToLicenseInfo and ToString never see
				// null, so ToString returns "" rather than null.
				xml = licenseInfoXml ?? string.Empty;
			}

			/// <summary>The settings as a LicenseInfo; empty settings give a new one.</summary>
			public QlmLicenseLib.LicenseInfo ToLicenseInfo()
			{
				// Empty settings skip deserialization entirely and produce a default LicenseInfo
				// instead of failing on empty XML.
				return string.IsNullOrEmpty(xml) ? new QlmLicenseLib.LicenseInfo() : QlmLicenseLib.LicenseInfo.DeserializeFromXml(xml);
			}

			public override string ToString()
			{
				return xml;
			}
		}

		public string Description { get; set; } = string.Empty;

		public string Notes { get; set; } = string.Empty;

		/// <summary>
		/// The template as XML, the text AdminLicenseClient sends to the server.
		/// </summary>
		public string ToXml()
		{
			// XmlSerializer writes the public read/write properties and needs the public
			// parameterless constructor below; Settings is left out because it is marked
			// XmlIgnore.
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(QlmLicenseSettingsTemplate));
			// XML written through a StringWriter carries a utf-16 encoding in its declaration, and
			// the invariant culture keeps the writer's own formatting independent of the machine's
			// locale.
			using (System.IO.StringWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture))
			{
				serializer.Serialize(writer, this);
				return writer.ToString();
			}
		}

		public QlmLicenseSettingsTemplate()
		{
		}

		public QlmLicenseSettingsTemplate(int id, string name, string category, string licenseInfoXml)
		{
			_id = id;
			_name = name;
			_category = category;
			_licenseInfo = licenseInfoXml;
		}

		/// <summary>
		/// Assigns the backing fields directly, so none of the property setters' change hooks run
		/// while copying.
		/// </summary>
		public QlmLicenseSettingsTemplate(QlmLicenseSettingsTemplate src)
		{
			_id = src.TemplateID;
			_name = src.TemplateName;
			_licenseInfo = src.LicenseInfo;
			_category = src.TemplateCategory;
		}

		public override string ToString()
		{
			// With category "Pro" and name "Annual" the result is "Pro / Annual"; a null or empty
			// category gives just the name, which may itself be null.
			if (string.IsNullOrEmpty(_category))
			{
				return _name;
			}
			return $"{_category} / {_name}";
		}

		public int CompareTo(IQlmProductProperty obj)
		{
			// This compares the display text from ToString with the culture-sensitive string
			// comparison, and obj must not be null.
			return ToString().CompareTo(obj.ToString());
		}

		private void CustomPropertyChanged()
		{
		}

		private void OnPropertiesChanged()
		{
		}
	}
}

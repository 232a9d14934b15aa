using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml.Serialization;

namespace QlmControls.v10
{
    /// <summary>
    /// The wizard's settings as saved to and loaded from a settings file (SaveSettings,
    /// LoadSettings, LoadSettingsXml): each public Qlm* property of the wizard whose value converts
    /// to and from text, by name, plus the time of the save and the features definition.
    /// </summary>
    [XmlRoot("QlmWizardProperties")]
    public class QlmWizardProperties2 : IDisposable
    {
        public DateTime LastSaved { get; set; }

        public string FeaturesDefinition { get; set; } = string.Empty;

        /// <summary>
        /// Language of the saved texts (the wizard's QlmLanguageCode).
        /// </summary>
        public QlmWizardControl.ESupportedLocales LocaleID { get; set; }

        [XmlArrayItem("Property")]
        public List<QlmWizardProperty> Properties { get; set; } = new List<QlmWizardProperty>();

        public void Dispose()
        {
            Properties.Clear();
        }
    }

    public class QlmWizardProperty
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    public partial class QlmWizardControl
    {
        private static IEnumerable<KeyValuePair<PropertyInfo, TypeConverter>> SettingProperties()
        {
            foreach (PropertyInfo property in typeof(QlmWizardControl).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.Name.StartsWith("Qlm", StringComparison.Ordinal) || !property.CanRead || !property.CanWrite
                    || property.GetIndexParameters().Length != 0 || property.IsDefined(typeof(XmlIgnoreAttribute), true))
                    continue;
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                if (converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
                    yield return new KeyValuePair<PropertyInfo, TypeConverter>(property, converter);
            }
        }

        internal QlmWizardProperties2 MakeClone()
        {
            QlmWizardProperties2 clone = new QlmWizardProperties2 { LocaleID = QlmLanguageCode };
            foreach (KeyValuePair<PropertyInfo, TypeConverter> setting in SettingProperties())
            {
                try
                {
                    object value = setting.Key.GetValue(this, null);
                    if (value != null)
                        clone.Properties.Add(new QlmWizardProperty { Name = setting.Key.Name, Value = setting.Value.ConvertToInvariantString(value) });
                }
                catch (Exception)
                {
                    // A property whose getter fails (no licence yet, ...) is not saved.
                }
            }
            return clone;
        }

        /// <summary>
        /// Sets every property the clone holds on the target; a property the wizard no longer has,
        /// or whose value does not convert, is skipped.
        /// </summary>
        internal void CopyFromClone(QlmWizardProperties2 clone, QlmWizardControl target)
        {
            if (clone == null || target == null)
                return;
            Dictionary<string, KeyValuePair<PropertyInfo, TypeConverter>> settings = new Dictionary<string, KeyValuePair<PropertyInfo, TypeConverter>>();
            foreach (KeyValuePair<PropertyInfo, TypeConverter> setting in SettingProperties())
                settings[setting.Key.Name] = setting;
            foreach (QlmWizardProperty property in clone.Properties)
            {
                if (property?.Name == null || !settings.TryGetValue(property.Name, out KeyValuePair<PropertyInfo, TypeConverter> setting))
                    continue;
                try
                {
                    setting.Key.SetValue(target, setting.Value.ConvertFromInvariantString(property.Value ?? string.Empty), null);
                }
                catch (Exception)
                {
                }
            }
            if (!string.IsNullOrEmpty(clone.FeaturesDefinition))
                target.featuresDefinition = clone.FeaturesDefinition;
        }
    }
}

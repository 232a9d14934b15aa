using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// One product property: a named, typed value in a category, kept in QlmProductProperties.
    /// </summary>
    [ComVisible(true)]
    public interface IQlmProductProperty
    {
        string ID { get; set; }
        string Name { get; set; }
        string Category { get; set; }
        string Type { get; set; }
        object Value { get; set; }
        object DefaultValue { get; set; }
        string Help { get; set; }
        DateTime LastUpdate { get; set; }
        DateTime LastValueUpdate { get; set; }
        DateTime LastDefinitionUpdate { get; set; }
        EProductPropertyOperation Operation { get; set; }
        EProductPropertyEnforce Enforce { get; set; }
    }

    /// <summary>
    /// A product property whose Value setter stamps LastValueUpdate. Compared and sorted by its
    /// "Category / Name" text.
    /// </summary>
    [ComVisible(true)]
    public class QlmProductProperty : IQlmProductProperty, IComparable
    {
        private object value;

        public QlmProductProperty()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public QlmProductProperty(IQlmProductProperty src)
        {
            ID = src.ID;
            Name = src.Name;
            Category = src.Category;
            Type = src.Type;
            value = src.Value;
            DefaultValue = src.DefaultValue;
            Help = src.Help;
            LastUpdate = src.LastUpdate;
            LastValueUpdate = src.LastValueUpdate;
            LastDefinitionUpdate = src.LastDefinitionUpdate;
            Operation = src.Operation;
            Enforce = src.Enforce;
        }

        /// <summary>
        /// Value and DefaultValue start equal. Only LastDefinitionUpdate is stamped;
        /// LastValueUpdate stays DateTime.MinValue because the field is set directly.
        /// </summary>
        public static QlmProductProperty Create(string guid, string name, string category, object val, string type, string help, EProductPropertyEnforce enforce)
        {
            QlmProductProperty pp = new QlmProductProperty();
            pp.ID = guid;
            pp.Name = name;
            pp.Category = category;
            pp.Type = type;
            pp.Help = help;
            pp.Enforce = enforce;
            pp.DefaultValue = val;
            pp.value = val;
            pp.LastDefinitionUpdate = DateTime.UtcNow;
            return pp;
        }

        public string ID { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Category { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public object DefaultValue { get; set; }
        public string Help { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public DateTime LastValueUpdate { get; set; }
        public DateTime LastDefinitionUpdate { get; set; }
        public EProductPropertyOperation Operation { get; set; }
        public EProductPropertyEnforce Enforce { get; set; }

        /// <summary>
        /// True while the property is being loaded; a value set then keeps its LastValueUpdate.
        /// </summary>
        public bool PropertyChanged { get; set; }

        /// <summary>
        /// Ticked when the property takes part in a product-property search.
        /// </summary>
        public bool Use { get; set; }

        /// <summary>
        /// Setting the value records the time of the change unless the property is being loaded.
        /// </summary>
        public object Value
        {
            get { return value; }
            set
            {
                // The field is assigned first, so the value is stored even when the timestamp is
                // skipped.
                this.value = value;
                if (!PropertyChanged)
                    LastValueUpdate = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Writes the property as a PP element with the attributes QlmProductProperties.Deserialize reads.
        /// </summary>
        public void Serialize(IsXmlArgument xmlSettings)
        {
            xmlSettings.AddFullElement("PP");
            xmlSettings.AddAttribute("ID", ID);
            xmlSettings.AddAttribute("Name", Name);
            xmlSettings.AddAttribute("Category", Category);
            xmlSettings.AddAttribute("Type", Type);
            xmlSettings.AddAttribute("Value", ValueToString(value));
            xmlSettings.AddAttribute("DefaultValue", ValueToString(DefaultValue));
            xmlSettings.AddAttribute("Help", Help);
            // The "s" format is culture-invariant and carries no time-zone offset, so Kind is not
            // preserved.
            xmlSettings.AddAttribute("LastUpdate", LastUpdate.ToString("s", CultureInfo.InvariantCulture));
            xmlSettings.AddAttribute("LastValueUpdate", LastValueUpdate.ToString("s", CultureInfo.InvariantCulture));
            xmlSettings.AddAttribute("LastDefinitionUpdate", LastDefinitionUpdate.ToString("s", CultureInfo.InvariantCulture));
            xmlSettings.AddAttribute("Operation", Operation.ToString());
            xmlSettings.AddAttribute("Enforce", Enforce.ToString());
            xmlSettings.EndFullElement();
        }

        /// <summary>
        /// byte[] becomes Base64, bool becomes "1"/"0", null becomes an empty string, and anything
        /// else uses invariant culture.
        /// </summary>
        private static string ValueToString(object val)
        {
            if (val is byte[] bytes)
                return Convert.ToBase64String(bytes);
            if (val is bool b)
                return b ? "1" : "0";
            return Convert.ToString(val, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        /// <summary>
        /// "Category / Name", or the name alone when there is no category.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Category))
                return Name;
            return $"{Category} / {Name}";
        }

        public int CompareTo(object obj)
        {
            // Culture-sensitive, so the order can differ between cultures. A null obj sorts before
            // any property.
            return string.Compare(ToString(), obj?.ToString(), StringComparison.CurrentCulture);
        }
    }
}

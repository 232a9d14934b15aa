namespace QlmServerUtils.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.5.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Format({0}, \"YYYY-MM-DD\")")]
        public string sqlDateFieldFormat
        {
            get
            {
                return ((string)(this["sqlDateFieldFormat"]));
            }
            set
            {
                this["sqlDateFieldFormat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd")]
        public string sqlDateValueFormat
        {
            get
            {
                return ((string)(this["sqlDateValueFormat"]));
            }
            set
            {
                this["sqlDateValueFormat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyy-MM-dd HH:mm:ss")]
        public string sqlDateTimeFormat
        {
            get
            {
                return ((string)(this["sqlDateTimeFormat"]));
            }
            set
            {
                this["sqlDateTimeFormat"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\'")]
        public string sqlCustomDateQuote
        {
            get
            {
                return ((string)(this["sqlCustomDateQuote"]));
            }
            set
            {
                this["sqlCustomDateQuote"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<ProductProperties>\r\n<Property ID=\"\" name=\"property1\" category=\"category1\" type=\"strin" +
            "g\" defaultValue = \"\" help=\"help text for property1\"/>\r\n</ProductProperties>")]
        public string productPropertiesDefault
        {
            get
            {
                return ((string)(this["productPropertiesDefault"]));
            }
            set
            {
                this["productPropertiesDefault"] = value;
            }
        }

        public Settings()
        {
        }

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    }
}

namespace IsOutlook.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new QlmControls.PlaceholderResourceManager(StringTable.GetString2(2565), typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap Picture01
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(3015), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture02
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(381), resourceCulture)));
            }
        }

        internal static string Text01
        {
            get
            {
                return ResourceManager.GetString(StringTable.GetString2(303), resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Picture03
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(279), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture04
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(7877), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture05
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(7871), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture06
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(7706), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture07
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(8169), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture08
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(8149), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture09
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(8111), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture10
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(8095), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture11
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(8053), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture12
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(7219), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture13
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(4633), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture14
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(4639), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture15
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(4623), resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Picture16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(5119), resourceCulture)));
            }
        }

        internal static string Text02
        {
            get
            {
                return ResourceManager.GetString(StringTable.GetString2(5098), resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap Picture17
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(StringTable.GetString2(5085), resourceCulture)));
            }
        }

        internal static string Text03
        {
            get
            {
                return ResourceManager.GetString(StringTable.GetString2(5027), resourceCulture);
            }
        }

        internal static string Text04
        {
            get
            {
                return ResourceManager.GetString(StringTable.GetString2(5013), resourceCulture);
            }
        }

        internal static string Text05
        {
            get
            {
                return ResourceManager.GetString(StringTable.GetString2(4938), resourceCulture);
            }
        }

        internal static string Text06
        {
            get
            {
                return ResourceManager.GetString(StringTable.GetString2(4914), resourceCulture);
            }
        }
    }
}

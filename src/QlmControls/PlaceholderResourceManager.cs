using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace QlmControls
{
    /// <summary>
    /// Resource manager of the controls' resource classes. The .resx files are not in the
    /// sources, so a resource the assembly does not embed is a blank placeholder bitmap (images)
    /// or its own resource name (strings).
    /// </summary>
    internal class PlaceholderResourceManager : ResourceManager
    {
        public PlaceholderResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
        {
        }

        public override object GetObject(string name) => GetObject(name, null);

        public override string GetString(string name) => GetString(name, null);

        public override object GetObject(string name, CultureInfo culture)
        {
            object obj = null;
            try { obj = base.GetObject(name, culture); }
            catch (MissingManifestResourceException) { }
            return obj ?? new Bitmap(16, 16);
        }

        public override string GetString(string name, CultureInfo culture)
        {
            string text = null;
            try { text = base.GetString(name, culture); }
            catch (MissingManifestResourceException) { }
            return text ?? name;
        }
    }

    /// <summary>
    /// Resource manager of the designer code (InitializeComponent). Without the .resx files a
    /// missing object is null (no icon or image), a missing string is its own name, and applying
    /// the resources of a control leaves it as the designer code set it.
    /// </summary>
    internal class PlaceholderComponentResourceManager : ComponentResourceManager
    {
        public PlaceholderComponentResourceManager(Type type) : base(type)
        {
        }

        public override object GetObject(string name) => GetObject(name, null);

        public override object GetObject(string name, CultureInfo culture)
        {
            try { return base.GetObject(name, culture); }
            catch (MissingManifestResourceException) { return null; }
        }

        public override string GetString(string name) => GetString(name, null);

        public override string GetString(string name, CultureInfo culture)
        {
            string text = null;
            try { text = base.GetString(name, culture); }
            catch (MissingManifestResourceException) { }
            return text ?? name;
        }

        public override void ApplyResources(object value, string objectName, CultureInfo culture)
        {
            try { base.ApplyResources(value, objectName, culture); }
            catch (MissingManifestResourceException) { }
        }
    }
}

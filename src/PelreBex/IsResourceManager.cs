/*
 * Resource manager whose GetString turns the markers "!b!" and "!v!" into the two-character
 * sequences backslash-b and backslash-v, returning an empty string instead of throwing.
 */
using System;
using System.Text;

namespace PelreBex
{
    public class IsResourceManager : System.Resources.ResourceManager
    {
        public IsResourceManager() :
            base()
        {
        }

        public IsResourceManager(Type type)
            : base(type)
        {
        }

        public IsResourceManager(string baseName, System.Reflection.Assembly assembly)
            : base(baseName, assembly)
        {
        }

        public IsResourceManager(string baseName, System.Reflection.Assembly assembly, Type type)
            : base(baseName, assembly, type)
        {
        }

        override public string GetString(string strResource)
        {
            string strText = string.Empty;

            try
            {
                // The verbatim strings make @"\b" a backslash followed by b, not a backspace. A
                // missing resource makes base.GetString return null, so Replace throws and the
                // empty string is returned.
                strText = base.GetString(strResource).Replace(@"!b!", @"\b");
                strText = strText.Replace(@"!v!", @"\v");
            }
            catch
            {
            }

            return strText;
        }
    }
}

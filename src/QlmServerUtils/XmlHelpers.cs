using System.Xml;

namespace QlmServerUtils
{
    /// <summary>
    /// Names of the organisations file (QlmOrganizationMgr writes and reads them) and the attribute readers of the XML files
    /// the managers load.
    /// </summary>
    public static class XmlHelpers
    {
        public const string XML_EL_ORGANIZATION = "Organization";
        public const string XML_ATTR_ID = "OrgID";
        public const string XML_ATTR_NAME = "Name";
        public const string XML_ATTR_DOMAINS = "Domains";
        public const string XML_ATTR_ALLOW_ALL_USERS = "AllowOrgUsersAcquireLicenses";
        public const string XML_ATTR_PRIMARY_CONTACT_ID = "ContactPrimaryID";
        public const string XML_ATTR_SECONDARY_CONTACT_ID = "ContactSecondaryID";
        public const string XML_ATTR_USERGROUP_ID = "UserGroupID";
        public const string XML_ATTR_EMAIL = "Email";
        public const string XML_ATTR_NOTES = "Notes";
        public const string XML_ATTR_NOTEWORTHY = "NoteWorthy";

        /// <summary>
        /// Returns an empty string, never null, when the node has no attributes collection or lacks
        /// the attribute.
        /// </summary>
        public static string GetString(this XmlNode node, string name)
        {
            return node.Attributes?[name]?.Value ?? string.Empty;
        }

        /// <summary>
        /// A missing or empty attribute gives defaultValue. Text is parsed in the invariant
        /// culture, so "1.5" reads the same on any machine. Only FormatException falls back;
        /// overflowing text, or a type Convert cannot reach, still throws.
        /// </summary>
        public static T GetValue<T>(this XmlNode node, string name, T defaultValue)
        {
            string text = node.Attributes?[name]?.Value;
            try
            {
                return string.IsNullOrEmpty(text) ? defaultValue : (T)System.Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns 0 when the attribute is missing, is not a whole number, or lies outside the int
        /// range.
        /// </summary>
        public static int GetInt32(this XmlNode node, string name)
        {
            int value;
            return int.TryParse(node.GetString(name), out value) ? value : 0;
        }

        /// <summary>
        /// Only "true" or "false", in any letter case, read as such; "1" or "yes" gives false.
        /// </summary>
        public static bool GetBool(this XmlNode node, string name)
        {
            bool value;
            return bool.TryParse(node.GetString(name), out value) && value;
        }
    }
}

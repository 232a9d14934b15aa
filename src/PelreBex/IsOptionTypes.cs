using System;

namespace Is.Util
{
    /// <summary>
    /// One named setting of an IsOptions node: its value, type and how it is stored.
    /// </summary>
    public class OptionAttribute
    {
        public string name = string.Empty;
        public string caption = string.Empty;
        public int category;
        /// <summary>Type of the default value, which decides how the stored text is read back.</summary>
        public Type dataType = typeof(string);
        public object val;
        public EAttributeType attributeType = EAttributeType.Default;
        /// <summary>The value is kept encrypted with encryptionKey (TelroNex.ISGUIDE when empty).</summary>
        public bool encrypt;
        public string encryptionKey = string.Empty;
    }

    /// <summary>
    /// Kind of an option attribute; Default attributes are loaded and saved, Constant ones are
    /// not saved.
    /// </summary>
    public enum EAttributeType
    {
        Default = 0,
        Constant = 1
    }

    /// <summary>
    /// Category of an options node.
    /// </summary>
    public enum EOptionCategory
    {
        Default = 0
    }
}

namespace Is.Types
{
    /// <summary>
    /// Names of the value types an option attribute holds, as Type.ToString() gives them.
    /// </summary>
    public static class DataType
    {
        public const string DT_String = "System.String";
        public const string DT_Int = "System.Int32";
        public const string DT_UInt = "System.UInt32";
        public const string DT_Bool = "System.Boolean";
    }
}

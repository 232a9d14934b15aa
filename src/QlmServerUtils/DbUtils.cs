namespace QlmServerUtils
{
    /// <summary>
    /// Names of the field data types that query conditions are built for, and the engine name
    /// test of IsQueriesMgr.
    /// </summary>
    public static class DbUtils
    {
        public const string SqlStrType = "string";
        public const string SqlDateType = "date";
        public const string SqlIntType = "int";
        public const string SqlBooleanType = "bool";

        /// <summary>
        /// The engine name in lower case, for tests such as Contains("sqlserver").
        /// </summary>
        public static string GetDbEngineString(string dbEngine)
        {
            return (dbEngine ?? string.Empty).ToLowerInvariant();
        }
    }

    /// <summary>
    /// How the local products file stands against the server's.
    /// </summary>
    public enum ProductsSynchronization
    {
        Undefined,
        Synchronized,
        NeedsUpload,
        NeedsDownload,
        PromptDownload
    }
}

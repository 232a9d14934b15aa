namespace QlmServerUtils
{
    /// <summary>
    /// One argument of a stored procedure that QlmDbUtils.ExecuteStoredProcedure runs: its name,
    /// its type name and its value as text.
    /// </summary>
    public class QlmField
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }
}

/*
 * Holds a data row and its key field name.
 */
namespace IsOutlook
{
    internal class KeyedRow
    {
        public System.Data.DataRow Row;
        public string KeyField;

        public string LookupValue(string keyValue)
        {
            // No separator is added: KeyField "Id" and value "7" give "Id7".
            return string.Concat(KeyField, keyValue);
        }
    }
}

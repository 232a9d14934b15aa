namespace Qlmsvc
{
    /// <summary>
    /// The order fields a store posts to the authentication provider, by the names its handler reads.
    /// </summary>
    internal static class LQOrder
    {
        /// <summary>
        /// The values, not the member names, are the field names the handler reads, so each value
        /// must stay exactly as it is. Renaming a member changes no posted data; changing a value
        /// means the handler no longer finds that field.
        /// </summary>
        internal static class S
        {
            public const string att_billto = "billto";
            public const string att_billtoaddress1 = "billtoaddress1";
            public const string att_billtoaddress2 = "billtoaddress2";
            public const string att_billtocity = "billtocity";
            public const string att_billtocountry = "billtocountry";
            public const string att_billtoemail = "billtoemail";
            public const string att_billtophone = "billtophone";
            public const string att_billtopostalcode = "billtopostalcode";
            public const string att_billtostate = "billtostate";
            public const string att_company = "company";
            public const string att_confirmationnumber = "confirmationnumber";
            public const string att_contactemail = "contactemail";
            public const string att_contactemail_xpath = "contactemail_xpath";
            public const string att_firstname = "firstname";
            public const string att_id = "id";
            public const string att_lastname = "lastname";
            public const string att_maintenanceplan = "maintenanceplan";
            public const string att_ordernote = "ordernote";
            public const string att_originalorderid = "originalorderid";
            public const string att_processingorderid = "processingorderid";
            public const string att_processingquantity = "processingquantity";
            public const string att_quantity = "quantity";
        }
    }
}

namespace QlmWeb
{
    /// <summary>
    /// The help topics and the product-properties grid's names the issue-licence form reads. The help
    /// pages are under the documentation address the global search form opens (GlobalSearchFrm);
    /// the grid shows a product's properties (QlmProductProperty: Type, Help, Value) and picks the
    /// cell editor by the property's type, as QlmProductProperties names the types ("boolean",
    /// "int", "csv", "date").
    /// </summary>
    internal static class QlmHelp
    {
        internal enum HelpContextIds
        {
            ID_IssueLicense,
            ID_OptionsWebService
        }

        private const string HelpBaseUrl = "https://docs.vendor.example/";

        internal static string GetHelpUrl(HelpContextIds id)
        {
            return HelpBaseUrl + id.ToString().Substring(3) + ".htm";
        }

        internal const string _cShortFormat = "d";
        internal const string _cTemplateTypeTag = "Type";
        internal const string _cTemplateFInfoTag = "Help";
        internal const string _cNotesTag = "Help";
        internal const string _cQtyNameTag = "Value";
        internal const string _cFlagTag = "BOOLEAN";
        internal const string _cQtyTag = "INT";
        internal const string _cCateogryTag = "CSV";
        internal const string _cFlagTagTrue = "TRUE";
    }
}

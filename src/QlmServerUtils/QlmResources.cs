namespace QlmServerUtils
{
    /// <summary>
    /// Resource strings of the server managers. There is no .resx in the repository, so each
    /// string is its own resource name.
    /// </summary>
    internal static class QlmResources
    {
        internal const string IDS_MSG_AUTHCODE_NOT_DELETED = nameof(IDS_MSG_AUTHCODE_NOT_DELETED);
        internal const string IDS_MSG_INSERTINTOAUDITTRAIL = nameof(IDS_MSG_INSERTINTOAUDITTRAIL);
        internal const string IDS_MSG_REMOVEEXPIREDAUTHTEMPCODE = nameof(IDS_MSG_REMOVEEXPIREDAUTHTEMPCODE);
        internal const string IDS_MSG_SELECTFROMAUTHTEMPCODES = nameof(IDS_MSG_SELECTFROMAUTHTEMPCODES);
    }
}

namespace QlmServerUtils
{
    /// <summary>
    /// The user group ID under which the license server itself acts (QlmUserGroup.CanSeeProduct, QlmUserGroup.Compare):
    /// such a group sees every product and compares equal to "no group". Nothing in the program sets another one, so it is
    /// the empty ID, which Compare already treats as no group.
    /// </summary>
    public static class QlmHelper
    {
        public static string LicenseServerKey { get; set; } = string.Empty;
    }
}

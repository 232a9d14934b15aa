namespace QlmServerUtils
{
    /// <summary>
    /// A user account of the license server (the members of QlmUserAccount).
    /// </summary>
    public interface IQlmUserAccount
    {
        string UserName { get; set; }
        string Password { get; set; }
        string PreviousUserName { get; set; }
        string PreviousPassword { get; set; }
        string Email { get; set; }
        string Mobile { get; set; }
        string SecurityQuestion { get; set; }
        string SecurityAnswer { get; set; }
        string VendorID { get; set; }
        string AffiliateID { get; set; }
        bool AccountDeleted { get; set; }
        bool IsLocked { get; set; }
        QlmUserAccount.EUserType UserType { get; set; }
    }
}

namespace QlmServerUtils
{
    /// <summary>
    /// Outcome of creating a user account, one member for each Identity error the user manager
    /// reports.
    /// </summary>
    public enum MembershipCreateStatus
    {
        Success,
        InvalidUserName,
        PasswordMismatch,
        PasswordTooShort,
        PasswordRequiresNonAlphanumeric,
        PasswordRequiresDigit,
        PasswordRequiresLower,
        PasswordRequiresUpper,
        PasswordRequiresUniqueChars,
        InvalidEmail,
        DuplicateUserName,
        DuplicateEmail,
        ProviderError
    }
}

using System;
using System.Collections.Generic;

namespace QlmServerUtils
{
    /// <summary>
    /// Result of membership migration operation
    /// </summary>
    public class MembershipMigrationResult
    {
        public bool Success { get; set; }
        /// <summary>
        /// The counts are independent setters and nothing here enforces that migrated, failed and
        /// skipped add up to the total found.
        /// </summary>
        public int TotalUsersFound { get; set; }
        public int UsersMigrated { get; set; }
        public int UsersFailed { get; set; }
        public int UsersSkipped { get; set; }
        public int RolesMigrated { get; set; }
        public int RoleAssignmentsMigrated { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Computed on every read and never stored, so it is only meaningful once both times are
        /// set; if EndTime is still default it comes out negative.
        /// </summary>
        public TimeSpan Duration { get { return EndTime - StartTime; } }
        public List<MembershipMigrationError> Errors { get; set; } = new List<MembershipMigrationError>();
        public List<string> MigratedUsernames { get; set; } = new List<string>();
        public List<string> SkippedUsernames { get; set; } = new List<string>();
        /// <summary>
        /// Lists and strings start non-null so callers can add items or concatenate text without
        /// checking first.
        /// </summary>
        public string Message { get; set; } = string.Empty;
    }

    /// <summary>
    /// Error details for a failed migration
    /// </summary>
    public class MembershipMigrationError
    {
        public string Username { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;
        public string ExceptionDetails { get; set; } = string.Empty;
        /// <summary>
        /// Stamped with local time when the error object is created, not when the failure was
        /// caught, unless the caller overwrites it.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// Options for configuring membership migration
    /// </summary>
    public class MembershipMigrationOptions
    {
        /// <summary>
        /// Skip users that already exist in Identity system
        /// </summary>
        public bool SkipExistingUsers { get; set; } = true;

        /// <summary>
        /// Migrate roles from Membership to Identity roles
        /// </summary>
        public bool MigrateRoles { get; set; } = true;

        /// <summary>
        /// Migrate user-role assignments
        /// </summary>
        public bool MigrateRoleAssignments { get; set; } = true;

        /// <summary>
        /// Migrate security questions and answers
        /// </summary>
        public bool MigrateSecurityQuestions { get; set; } = true;
        
        /// <summary>
        /// Mark migrated approved users as email confirmed
        /// </summary>
        public bool ConfirmEmailForApprovedUsers { get; set; } = true;

        /// <summary>
        /// Preserve original user ID
        /// </summary>
        public bool PreserveOriginalUserId { get; set; } = false;

        /// <summary>
        /// Filter by specific application name
        /// </summary>
        public string ApplicationName { get; set; } = null;

        /// <summary>
        /// Dry run - analyze but don't actually migrate
        /// </summary>
        public bool DryRun { get; set; } = false;
        
        /// <summary>
        /// Default vendor ID for migrated users
        /// </summary>
        public string DefaultVendorId { get; set; } = string.Empty;
        
        /// <summary>
        /// Default user type for migrated users
        /// </summary>
        public int DefaultUserType { get; set; } = 0;

        /// <summary>
        /// Marks the profiles this migration creates, and from where they came
        /// </summary>
        public bool ProfileMigrated { get; set; } = true;

        public string ProfileMigratedSource { get; set; } = "Membership";
    }

    /// <summary>
    /// Preview of user that will be migrated
    /// </summary>
    public class MembershipUserPreview
    {
        public string Username { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public bool IsApproved { get; set; }
        public bool EmailConfirmed { get; set; }
        public bool IsLockedOut { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastLoginDate { get; set; }
        public int PasswordFormat { get; set; }
        public string PasswordFormatDescription
        {
            get
            {
                // Maps the stored password format code; any code outside 0 to 2 reads as "Unknown"
                // instead of throwing, so new codes show up in the preview without breaking it.
                switch (PasswordFormat)
                {
                    case 0:
                        return "Clear (Plain Text)";
                    case 1:
                        return "Hashed";
                    case 2:
                        return "Encrypted";
                    default:
                        return "Unknown";
                }
            }
        }
        public List<string> Roles { get; set; } = new List<string>();
        /// <summary>
        /// Whether a user will be migrated is stored separately here and not derived from
        /// AlreadyExistsInIdentity, so the two flags can disagree.
        /// </summary>
        public bool AlreadyExistsInIdentity { get; set; }
        public bool WillBeMigrated { get; set; }
    }
}

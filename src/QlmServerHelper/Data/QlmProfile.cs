using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace QlmServerHelper.Data
{
    /// <summary>
    /// The QLM data kept beside an Identity user, one row per user (table AspNet_QlmProfile).
    /// </summary>
    public class QlmProfile
    {
        public int Id { get; set; }
        public string UserId { get; set; } = string.Empty;
        public string VendorID { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public int UserType { get; set; }
        public DateTime LastModified { get; set; }
        public bool ProfileMigrated { get; set; }
        public string ProfileMigratedSource { get; set; } = string.Empty;
        public DateTime? ProfileMigratedDate { get; set; }

        /// <summary>
        /// The user of ApplicationDbContext; QlmIdentityDbContext keeps only UserId.
        /// </summary>
        [NotMapped]
        public virtual ApplicationUser? User { get; set; }
    }
}

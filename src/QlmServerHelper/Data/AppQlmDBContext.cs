/*
 * Sets up the Entity Framework Core context that keeps Identity users, their QlmProfile records
 * and ASP.NET Core data protection keys in one database. OnModelCreating first lets the Identity
 * base class map its own tables. It then ties each ApplicationUser to at most one QlmProfile
 * through QlmProfile.UserId, with cascade delete and a unique index on that column.
 */
using Microsoft.AspNetCore.DataProtection.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using QlmServerHelper.Data;

namespace QlmServerHelper.Data {
    /// <summary>
    /// Implementing IDataProtectionKeyContext through the DataProtectionKeys set lets data
    /// protection persist its key ring in this same database.
    /// </summary>
    public class ApplicationDbContext : IdentityDbContext<ApplicationUser>, IDataProtectionKeyContext {
        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : base(options) { }

        /// <summary>
        /// The default! initializer only quiets nullable warnings, since EF Core assigns DbSet
        /// properties when it constructs the context.
        /// </summary>
        public DbSet<QlmProfile> QlmProfiles { get; set; } = default!;
        public DbSet<DataProtectionKey> DataProtectionKeys { get; set; } = default!;

        protected override void OnModelCreating(ModelBuilder builder) {
            // Must run before the custom mappings, because the base call maps the Identity tables
            // and keys that the ApplicationUser relationship builds on.
            base.OnModelCreating(builder);

            // Configure relationship: One User has One Profile
            builder.Entity<ApplicationUser>()
                   .HasOne(u => u.Profile)
                   .WithOne(p => p.User)
                   .HasForeignKey<QlmProfile>(p => p.UserId)
                   .OnDelete(DeleteBehavior.Cascade); // Deleting User deletes Profile

            // Ensure UserId in QlmProfile is unique to enforce 1:1
            builder.Entity<QlmProfile>()
                   .HasIndex(p => p.UserId)
                   .IsUnique();
        }
    }

    // Inherit from IdentityUser to include username/password capabilities
    public class ApplicationUser : IdentityUser {
        public string? AffiliateID {
            get;
            set;
        }
        public string? SecurityQuestion {
            get;
            set;
        }
        public string? SecurityAnswer {
            get;
            set;
        }

        // Navigation property to the QLMProfile
        public virtual QlmProfile? Profile {
            get;
            set;
        }
    }
}

/*
 * Entity Framework Core context for ASP.NET Core Identity with a custom user type. The user type
 * adds security question, answer and affiliate columns, defaulting to empty strings. The context
 * also holds a QLM profile table.
 */
using System.Xml.Serialization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;


namespace QlmServerUtils
{
    public class QlmIdentityDbContext : IdentityDbContext<QlmIdentityUser>
    {
        public DbSet<QlmServerHelper.Data.QlmProfile> QlmProfiles { get; set; }
        public QlmIdentityDbContext()
        {
        }
        public QlmIdentityDbContext(DbContextOptions options) : base(options)
        {
        }
        protected override void OnModelCreating(ModelBuilder builder)
        {
            // Calling the base first sets up the Identity tables before the profile mapping is
            // added.
            base.OnModelCreating(builder);

            builder.Entity<QlmServerHelper.Data.QlmProfile>().
                ToTable("AspNet_QlmProfile").
                HasKey(p => p.Id);

            // A unique index on UserId allows at most one profile row per user, and the required
            // setting makes the column non-nullable.
            builder.Entity<QlmServerHelper.Data.QlmProfile>().
                HasIndex(p => p.UserId).
                IsUnique();

            builder.Entity<QlmServerHelper.Data.QlmProfile>().
                    Property(p => p.UserId).
                    IsRequired();
        }
	}

	public class QlmIdentityUser : IdentityUser
	{
		public string SecurityQuestion { get; set; } = "";
		public string SecurityAnswer { get; set; } = "";
		public string AffiliateID { get; set; } = "";
	}

}

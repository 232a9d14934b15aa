/*
 * Moves users of the ASP.NET Core Identity store onto QLM profiles, turns legacy membership
 * password data into Identity password hashes, and reports how far that has got.
 * EnsureProfilesForAllUsersAsync compares every user with the user ids that already own a
 * QlmProfile, queues a profile for each one that lacks it, saves them all at once, and tallies the
 * outcome in a MembershipMigrationResult. ConvertUserPasswordAsync picks a hash by membership
 * password format and stores it straight on the user. The count and preview methods read the same
 * two id sets without changing any table. All methods share the injected UserManager and
 * QlmIdentityDbContext, and the logger may be absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using QlmServerHelper.Data;

namespace QlmServerUtils
{
    public class MembershipMigrationService
    {
        private readonly UserManager<QlmIdentityUser> _userManager;
        private readonly RoleManager<IdentityRole> _roleManager;
        private readonly QlmIdentityDbContext _identityDbContext;
        private readonly ILogger<MembershipMigrationService> _logger;

        public MembershipMigrationService(
            UserManager<QlmIdentityUser> userManager,
            RoleManager<IdentityRole> roleManager,
            QlmIdentityDbContext identityDbContext,
            ILogger<MembershipMigrationService> logger = null)
        {
            _userManager = userManager ?? throw new ArgumentNullException(nameof(userManager));
            _roleManager = roleManager ?? throw new ArgumentNullException(nameof(roleManager));
            _identityDbContext = identityDbContext ?? throw new ArgumentNullException(nameof(identityDbContext));
            // The logger may be null, so every log call below uses the null-conditional operator
            // and the service still runs without logging.
            _logger = logger;
        }

        /// <summary>
        /// A null options argument falls back to the defaults. Failures inside the try are recorded
        /// in the returned result instead of being thrown to the caller.
        /// </summary>
        public async Task<MembershipMigrationResult> EnsureProfilesForAllUsersAsync(MembershipMigrationOptions options = null)
        {
            if (options == null) options = new MembershipMigrationOptions();
            var result = new MembershipMigrationResult
            {
                StartTime = DateTime.UtcNow
            };

            try
            {
                _logger?.LogInformation("Starting membership -> QLM profile migration. DryRun={DryRun}", options.DryRun);

                // Loads every Identity user into memory, so TotalUsersFound counts all users,
                // whether skipped, created or failed.
                var users = await _userManager.Users.ToListAsync();
                result.TotalUsersFound = users.Count;
                _logger?.LogInformation("TotalUsers = {Count}", users.Count);

                // Get existing profile user ids
                var existing = await _identityDbContext.Set<QlmProfile>()
                                   .Select(p => p.UserId)
                                   .ToListAsync();
                var existingSet = existing.ToHashSet();

                foreach (var u in users)
                {
                    try
                    {
                        if (existingSet.Contains(u.Id))
                        {
                            _logger?.LogDebug("Skipping existing user {UserName}", u.UserName);
                            result.UsersSkipped++;
                            // When UserName is null the Id is recorded, so the name lists never
                            // hold null entries.
                            result.SkippedUsernames.Add(u.UserName ?? u.Id);
                            continue;
                        }

                        if (options.DryRun)
                        {
                            _logger?.LogInformation("Dry run: would create profile for {UserName}", u.UserName);
                            result.UsersMigrated++;
                            result.MigratedUsernames.Add(u.UserName ?? u.Id);
                            continue;
                        }

                        var profile = new QlmProfile
                        {
                            UserId = u.Id,
                            ProfileMigrated = options.ProfileMigrated,
                            ProfileMigratedSource = options.ProfileMigratedSource,
                            ProfileMigratedDate = DateTime.UtcNow
                        };

                        // Add only tracks the profile in the context; nothing reaches the database
                        // until the single SaveChangesAsync after the loop. If that save throws,
                        // the outer catch reports a fatal error while UsersMigrated keeps the
                        // counts made before it.
                        _identityDbContext.Set<QlmProfile>().Add(profile);
                        result.UsersMigrated++;
                        result.MigratedUsernames.Add(u.UserName ?? u.Id);
                        _logger?.LogInformation("Created profile for {UserName}", u.UserName);
                    }
                    catch (Exception ex)
                    {
                        // A failure for one user is recorded with its name and email and the loop
                        // moves on to the next user.
                        _logger?.LogError(ex, "Error processing user {UserName}", u.UserName);
                        result.UsersFailed++;
                        result.Errors.Add(new MembershipMigrationError
                        {
                            Username = u.UserName ?? u.Id,
                            Email = u.Email ?? string.Empty,
                            ErrorMessage = ex.Message,
                            ExceptionDetails = ex.ToString()
                        });
                    }
                }

                // Save batch changes
                if (!options.DryRun)
                {
                    // One save covers every profile queued in the loop, and it is skipped in a dry
                    // run because nothing was added.
                    await _identityDbContext.SaveChangesAsync();
                }

                // Success depends only on per-user failures. For example, 10 users with 3 already
                // profiled and 7 created give Success true and "created=7, skipped=3, errors=0".
                result.Success = result.UsersFailed == 0;
                var sb = !options.DryRun
                    ? $"Migration completed: created={result.UsersMigrated}, skipped={result.UsersSkipped}, errors={result.UsersFailed}"
                    : $"Dry run completed: would create={result.UsersMigrated}, skipped={result.UsersSkipped}";
                result.Message = sb;
            }
            catch (Exception ex)
            {
                // A fatal error sets Success to false and adds an error entry with no Username or
                // Email, since it is not tied to one user.
                _logger?.LogError(ex, "Fatal migration error");
                result.Success = false;
                result.Message = "Fatal migration error: " + ex.Message;
                result.Errors.Add(new MembershipMigrationError
                {
                    ErrorMessage = "Fatal migration error",
                    ExceptionDetails = ex.ToString()
                });
            }
            finally
            {
                // Runs on both the success and the fatal path, so EndTime is always set before the
                // result is returned.
                result.EndTime = DateTime.UtcNow;
                _logger?.LogInformation("Elapsed: {Elapsed}, Completed: {Completed}", result.Duration, result.EndTime);
            }

            return result;
        }

        /// <summary>
        /// Convert a single membership row (password and salt found in aspnet_Membership) into an Identity password.
        ///
        /// NOTE: This method does NOT retrieve membership rows itself. Fetch the old membership record elsewhere
        /// and pass its values here.
        /// </summary>
        public async Task<bool> ConvertUserPasswordAsync(string userId, string membershipPasswordHash, string membershipPasswordSalt, int passwordFormat)
        {
            // An unknown id returns false without touching any data.
            var user = await _userManager.FindByIdAsync(userId);
            if (user == null)
            {
                _logger?.LogWarning("ConvertUserPasswordAsync: user not found {UserId}", userId);
                return false;
            }

            string identityHashed = ComputeIdentityPasswordForMigration(membershipPasswordHash, membershipPasswordSalt, passwordFormat);

            // Set the hash directly to avoid re-hashing
            user.PasswordHash = identityHashed;
            // UpdateAsync saves the assigned hash. If it fails, its error descriptions are joined
            // into one log line and the method returns false.
            var setResult = await _userManager.UpdateAsync(user);
            if (!setResult.Succeeded)
            {
                _logger?.LogWarning("Failed to update user {User} after SetPasswordHashAsync: {Errors}", user.UserName, string.Join(", ", setResult.Errors.Select(e => e.Description)));
                return false;
            }

            _logger?.LogInformation("Converted password for user {UserName}", user.UserName);
            return true;
        }

        /// <summary>
        /// Membership 'Clear' (0) is hashed to the Identity format, 'Hashed' (1) keeps the legacy hash and salt,
        /// anything else gets a hash that cannot be used to log in.
        /// </summary>
        private string ComputeIdentityPasswordForMigration(string password, string passwordSalt, int passwordFormat)
        {
            // The caller's membershipPasswordHash arrives as password, so for format 0 it must
            // hold the plain text. Format 0 gets a new PBKDF2 hash, format 1 has its hash and salt
            // wrapped, and format 2 or any other value gets the reset marker.
            switch (passwordFormat)
            {
                case 0: // Clear
                    return ComputeIdentityPassword(password); // hash plain text
                case 1: // Hashed
                    return MembershipPasswordHasher<QlmIdentityUser>.WrapMembershipHash(password, passwordSalt);
                case 2: // Encrypted
                    return MembershipPasswordHasher<QlmIdentityUser>.CreatePasswordResetMarker();
                default:
                    return MembershipPasswordHasher<QlmIdentityUser>.CreatePasswordResetMarker();
            }
        }

        /// <summary>
        /// Convert a plain-text password to Identity's PBKDF2 hash.
        /// </summary>
        private string ComputeIdentityPassword(string password)
        {
            // Null options make PasswordHasher use its default settings; the default
            // implementation does not read the user argument, so null is passed.
            var hasher = new PasswordHasher<QlmIdentityUser>(null);
            return hasher.HashPassword(null, password);
        }

        /// <summary>
        /// Count users in the Identity users table.
        /// </summary>
        public async Task<int> GetIdentityUserCountAsync()
        {
            // The count is run by the database, not by loading the users.
            return await _userManager.Users.CountAsync();
        }

        /// <summary>
        /// Count the existing profiles.
        /// </summary>
        public async Task<int> GetUsersWithProfileCountAsync()
        {
            return await _identityDbContext.Set<QlmProfile>().CountAsync();
        }

        /// <summary>
        /// Count users in Identity users table that lack profiles.
        /// </summary>
        public async Task<int> GetUsersWithoutProfileCountAsync()
        {
            // Both id lists are loaded and compared in memory. Profiles whose UserId matches no
            // user are ignored, so with 5 users and 4 profiles, one of them orphaned, this returns
            // 2, not 5 − 4 = 1.
            var allUsers = await _userManager.Users.Select(u => u.Id).ToListAsync();
            var profileUserIds = await _identityDbContext.Set<QlmProfile>()
                                      .Select(p => p.UserId)
                                      .ToListAsync();
            var set = profileUserIds.ToHashSet();

            int count = 0;
            foreach (var id in allUsers)
                if (!set.Contains(id)) count++;

            return count;
        }

        /// <summary>
        /// Produce a preview for the UI: returns list of users and whether they still need a profile.
        /// Does not modify any tables.
        /// </summary>
        public async Task<List<MembershipUserPreview>> GetProfileMigrationPreviewAsync(int maxUsers = 100)
        {
            var list = new List<MembershipUserPreview>();

            // maxUsers limits only the users loaded; all profile user ids are still read for the
            // lookup.
            var users = await _userManager.Users.Take(maxUsers).ToListAsync();
            var existing = await _identityDbContext.Set<QlmProfile>().Select(p => p.UserId).ToListAsync();
            var existingSet = existing.ToHashSet();

            foreach (var u in users)
            {
                bool hasProfile = existingSet.Contains(u.Id);

                // Values that Identity users do not carry are filled with placeholders: MinValue
                // dates, PasswordFormat −1 and IsApproved true. IsLockedOut is true only while
                // LockoutEnd lies in the future, and Roles needs a separate GetRolesAsync call for
                // each user.
                var preview = new MembershipUserPreview
                {
                    Username = u.UserName ?? u.Id,
                    Email = u.Email ?? string.Empty,
                    EmailConfirmed = u.EmailConfirmed,
                    IsLockedOut = u.LockoutEnd.HasValue && u.LockoutEnd > DateTimeOffset.UtcNow,
                    CreateDate = DateTime.MinValue,
                    LastLoginDate = DateTime.MinValue,
                    PasswordFormat = -1,
                    Roles = (await _userManager.GetRolesAsync(u)).ToList(),
                    IsApproved = true,
                    WillBeMigrated = !hasProfile
                };
                list.Add(preview);
            }

            return list;
        }
    }
}

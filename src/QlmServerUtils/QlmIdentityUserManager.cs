/*
 * Wraps an ASP.NET Core Identity UserManager and SignInManager with membership-style account
 * operations: create, update, validate, delete, unlock and look up users. A separate QlmProfile
 * row holds vendor ID, mobile and user type. It is keyed by the Identity user's Id and written
 * through a QlmIdentityDbContext resolved from the service provider on each call. Security answers
 * are hashed and compared with the user manager's PasswordHasher. Stored passwords in legacy
 * membership format are migrated on update and invalidated on login. The public methods catch
 * exceptions and report them as false, null, empty lists or failed results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QlmServerHelper;
using QlmServerHelper.Data;

namespace QlmServerUtils
{
    /// <summary>
    /// Besides the injected managers and provider it keeps no state, so every method looks users up
    /// again by name or email.
    /// </summary>
    public class QlmIdentityUserManager
    {
        /// <summary>
        /// Every user lookup, hash, update and delete in this class goes through this manager via
        /// GetUserManager.
        /// </summary>
        UserManager<QlmIdentityUser> _userManager;
        SignInManager<QlmIdentityUser> _signInManager;
        /// <summary>
        /// Used only to resolve QlmIdentityDbContext on demand.
        /// </summary>
        readonly IServiceProvider _serviceProvider;
 
        public QlmIdentityUserManager(UserManager<QlmIdentityUser> userManager, SignInManager<QlmIdentityUser> signInManager, IServiceProvider serviceProvider)
        {
            _userManager = userManager;
            _signInManager = signInManager;
            _serviceProvider = serviceProvider;
        }

        private UserManager<QlmIdentityUser> GetUserManager()
        {
            return _userManager;
        }

        private SignInManager<QlmIdentityUser> GetSignInManager()
        {
            return _signInManager;
        }

        /// <summary>
        /// GetService returns null when the context is not registered, and callers then skip
        /// profile work instead of failing.
        /// </summary>
        private QlmIdentityDbContext GetDbContextInternal()
        {
            return _serviceProvider.GetService<QlmIdentityDbContext>();
        }

        /// <summary>
        /// Loads every user into memory. A null manager, a null Users query or any exception gives
        /// an empty list, never null.
        /// </summary>
        public async Task<List<QlmIdentityUser>> GetAllUsersAsync()
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                if (um?.Users != null)
                {
                    return um.Users.ToList();
                }
            }
            catch { }
            return new List<QlmIdentityUser>();
        }

        /// <summary>
        /// Applies the provided fields in a fixed order: user name, email, password, security and
        /// affiliate fields, then profile. It returns the first failed IdentityResult, so steps
        /// already saved stay saved when a later step fails.
        /// </summary>
        public async Task<IdentityResult> UpdateUserAsync(QlmUserAccount ua)
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                // A set PreviousUserName finds the existing record so UserName can carry a rename.
                // For example, PreviousUserName "bob" with UserName "robert" finds bob and renames
                // him.
                string lookupName = string.IsNullOrWhiteSpace(ua.PreviousUserName) ? ua.UserName : ua.PreviousUserName;
                QlmIdentityUser user = await um.FindByNameAsync(lookupName);
                if (user == null)
                {
                    return IdentityResult.Failed(new IdentityError { Code = "UserNotFound", Description = "User '" + lookupName + "' was not found." });
                }

                // Update username first if a new one is provided and differs from the current value.
                if (!string.IsNullOrWhiteSpace(ua.UserName) &&
                    !string.Equals(user.UserName, ua.UserName, StringComparison.Ordinal))
                {
                    // A failure here, such as a duplicate name, returns before email or password
                    // are touched.
                    IdentityResult usrResult = await um.SetUserNameAsync(user, ua.UserName);
                    if (!usrResult.Succeeded)
                        return usrResult;
                }

                // The email comparison ignores case, so changing only the letter case of an
                // address does not call SetEmailAsync.
                if (!string.IsNullOrWhiteSpace(ua.Email) && 
                    !string.Equals(user.Email, ua.Email, StringComparison.OrdinalIgnoreCase))
                {
                    IdentityResult emlResult = await um.SetEmailAsync(user, ua.Email);
                    if (!emlResult.Succeeded)
                        return emlResult;
                }

                // Update password if new one is provided.
                // A stored hash in legacy membership format is verified here, then replaced with a
                // fresh hash from the user manager's PasswordHasher before ChangePasswordAsync runs.
                if (!string.IsNullOrEmpty(ua.Password))
                {
                    // With a previous password the change is checked against the stored hash.
                    // Without one, the else branch resets the password with no old-password check.
                    if (!string.IsNullOrEmpty(ua.PreviousPassword))
                    {
                        // If the stored hash is still in membership format, re-hash the previous password
                        // with the same PasswordHasher that ChangePasswordAsync will use for comparison.
                        if (MembershipPasswordHasher<QlmIdentityUser>.IsMembershipFormat(user.PasswordHash ?? string.Empty))
                        {
                            var legacyVerifier = new MembershipPasswordHasher<QlmIdentityUser>();
                            // Any result other than Failed lets the migration go ahead.
                            var legacyResult = legacyVerifier.VerifyHashedPassword(user, user.PasswordHash!, ua.PreviousPassword);
                            if (legacyResult == PasswordVerificationResult.Failed)
                            {
                                // Previous password is wrong.
                                return IdentityResult.Failed(new IdentityError
                                {
                                    Code = "PasswordMismatch",
                                    Description = "Incorrect password."
                                });
                            }
                            // The new hash is made from the previous password, so
                            // ChangePasswordAsync compares against a hash produced by its own
                            // hasher.
                            user.PasswordHash = um.PasswordHasher.HashPassword(user, ua.PreviousPassword);
                            // The migrated hash is saved before the change. If this save fails,
                            // the method returns and the new password is not applied.
                            IdentityResult migrateResult = await um.UpdateAsync(user);
                            if (!migrateResult.Succeeded)
                                return migrateResult;
                        }

                        IdentityResult pwdResult = await um.ChangePasswordAsync(user, ua.PreviousPassword, ua.Password);
                        if (!pwdResult.Succeeded)
                            return pwdResult;
                    }
                    else
                    {
                        // Admin-initiated reset: generate a token and reset directly
                        string token = await um.GeneratePasswordResetTokenAsync(user);
                        // The token is generated and consumed at once. Password validators still
                        // run and can fail the reset.
                        IdentityResult resetResult = await um.ResetPasswordAsync(user, token, ua.Password);
                        if (!resetResult.Succeeded)
                            return resetResult;
                    }
                }

                // Update security question/answer if provided.
                // Only call UpdateAsync when a value actually changed.
                bool securityFieldsChanged = false;
                // A null field means "leave unchanged", while an empty string is a real value and
                // gets written.
                if (ua.SecurityQuestion != null &&
                    !string.Equals(user.SecurityQuestion, ua.SecurityQuestion, StringComparison.Ordinal))
                {
                    user.SecurityQuestion = ua.SecurityQuestion;
                    securityFieldsChanged = true;
                }
                // The stored answer is a hash, so equality goes through SecurityValueMatches,
                // which never matches an empty stored answer. For example, ua.SecurityAnswer ""
                // stores "" and still sets the flag.
                if (ua.SecurityAnswer != null &&
                    !SecurityValueMatches(user.SecurityAnswer, ua.SecurityAnswer))
                {
                    user.SecurityAnswer = HashSecurityValue(ua.SecurityAnswer);
                    securityFieldsChanged = true;
                }

                // Update affiliate ID if provided
                if (ua.AffiliateID != null &&
                    !string.Equals(user.AffiliateID, ua.AffiliateID, StringComparison.Ordinal))
                {
                    user.AffiliateID = ua.AffiliateID;
                    // The affiliate field shares the flag, so all three fields are saved by one
                    // UpdateAsync call.
                    securityFieldsChanged = true;
                }

                if (securityFieldsChanged)
                {
                    IdentityResult detailsResult = await um.UpdateAsync(user);
                    if (!detailsResult.Succeeded)
                        return detailsResult;
                }

                // Update profile data (VendorID, Mobile, UserType)
                QlmIdentityDbContext dbContext = GetDbContextInternal();
                if (dbContext != null)
                {
                    // The profile is fetched with tracking, so the edits in the else branch are
                    // picked up by SaveChangesAsync.
                    var profile = await dbContext.QlmProfiles
                        .FirstOrDefaultAsync(p => p.UserId == user.Id);
                    
                    if (profile == null)
                    {
                        // A missing profile is created from the account, with a null VendorID or
                        // Mobile stored as an empty string.
                        profile = new QlmProfile
                        {
                            UserId = user.Id,
                            VendorID = ua.VendorID ?? string.Empty,
                            Mobile = ua.Mobile ?? string.Empty,
                            UserType = (int)ua.UserType,
                            LastModified = DateTime.UtcNow
                        };
                        dbContext.QlmProfiles.Add(profile);
                    }
                    else
                    {
                        // Null VendorID or Mobile keeps the stored value, but UserType and
                        // LastModified are overwritten on every update.
                        if (ua.VendorID != null)
                            profile.VendorID = ua.VendorID;
                        if (ua.Mobile != null)
                            profile.Mobile = ua.Mobile;
                        profile.UserType = (int)ua.UserType;
                        profile.LastModified = DateTime.UtcNow;
                    }
                    
                    await dbContext.SaveChangesAsync();
                }

                return IdentityResult.Success;
            }
            catch (Exception ex)
            {
                // An exception anywhere, including the profile save after the Identity updates
                // succeeded, becomes one failed result carrying the exception message.
                return IdentityResult.Failed(new IdentityError { Code = "Exception", Description = ex.Message });
            }
        }

        /// <summary>
        /// Returns only true or false. The email changes through a change-email token, and the
        /// password changes only when both new and previous passwords are given. No membership-hash
        /// migration happens here.
        /// </summary>
        public async Task<bool> UpdateUserPasswordAsync(QlmUserAccount ua)
        {
            bool ret = false;
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                string userName = ua.UserName;
                QlmIdentityUser user = await um.FindByNameAsync(userName);

                // Both results start null and are assigned in every branch below before the
                // combined check reads them.
                IdentityResult emlResult = null;
                IdentityResult pwdResult = null;
                if (user != null)
                {
                    // Addresses differing only in letter case count as no change.
                    if (!string.IsNullOrEmpty(ua.Email) && string.Compare(ua.Email, user.Email, ignoreCase: true) != 0)
                    {
                        // ChangeEmailAsync needs a token issued for the new address, so one is
                        // generated and used immediately.
                        string changeEmailToken = await um.GenerateChangeEmailTokenAsync(user, ua.Email);
                        emlResult = await um.ChangeEmailAsync(user, ua.Email, changeEmailToken);
                    }
                    else
                        emlResult = IdentityResult.Success; // No email change is required
                    
                    // A new password without the previous one is ignored here and counts as
                    // success.
                    if (!string.IsNullOrEmpty(ua.Password) && !string.IsNullOrEmpty(ua.PreviousPassword))
                    {
                        pwdResult = await um.ChangePasswordAsync(user, ua.PreviousPassword, ua.Password);
                    }
                    else
                        pwdResult = IdentityResult.Success; // No password change is required

                    // An email change already saved stays saved even when the password change
                    // fails and false is returned.
                    if (emlResult.Succeeded && pwdResult.Succeeded)
                        ret = true;
                }
            }
            catch (Exception) { }
            return ret;
        }

        /// <summary>
        /// Passes no QlmContext, so a successful login through this overload leaves the legacy
        /// membership password in place.
        /// </summary>
        public async Task<bool> ValidateUserAsync(string userName, string password)
        {
            return await ValidateUserAsync(userName, password, null);
        }

        public async Task<bool> ValidateUserAsync(string userName, string password, QlmContext qlmContext)
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                // Look the user up by name first and fall back to the email address.
                QlmIdentityUser user = await um.FindByNameAsync(userName) ?? await um.FindByEmailAsync(userName);
                // Captured before sign-in, because a successful password check may rewrite the
                // stored hash and hide its legacy format.
                bool wasMembershipFormat = user != null && MembershipPasswordHasher<QlmIdentityUser>.IsMembershipFormat(user.PasswordHash ?? string.Empty);

                // lockoutOnFailure counts each wrong password toward lockout. Locked-out,
                // not-allowed and two-factor results are not Succeeded and end in false.
                SignInResult result = user == null ? SignInResult.Failed : await GetSignInManager().PasswordSignInAsync(user, password, false, lockoutOnFailure: true);
                if (result.Succeeded)
                {
                    // The stored hash was in legacy membership format before this login,
                    // so clear the old password from the legacy membership table.
                    if (wasMembershipFormat && qlmContext != null)
                        await QlmServerUtils.MembershipPasswordHasher<QlmIdentityUser>.InvalidateOldMembershipPasswordAsync(qlmContext.ConnectionString, user.UserName);
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Starts from a blank QlmIdentityUser rather than null. A thrown lookup therefore returns
        /// that blank object, while an unknown name returns null from FindByNameAsync.
        /// </summary>
        public async Task<QlmIdentityUser> GetUserAsync(string userName)
        {
            QlmIdentityUser userInfo = new QlmIdentityUser();
            try
            {
                userInfo = await GetUserManager().FindByNameAsync(userName);
            }
            catch (Exception ex){}
            return userInfo;
        }

        /// <summary>
        /// Returns null when no account has the email or the lookup throws.
        /// </summary>
        public async Task<QlmIdentityUser> FindUserByEmailAsync(string email)
        {
            QlmIdentityUser user = null;
            try
            {
                user = await GetUserManager().FindByEmailAsync(email);
            }
            catch (Exception ex){}
            return user;
        }

        public async Task<QlmIdentityUser> FindUserByUserNameAsync(string userName)
        {
            QlmIdentityUser user = null;
            try
            {
                user = await GetUserManager().FindByNameAsync(userName);
            }
            catch (Exception ex){}
            return user;
        }

        /// <summary>
        /// The value is tried as a user name first. Only when no such user exists is it matched
        /// against the Email column.
        /// </summary>
        public async Task<bool> DeleteUserAsync(string userName, bool isAuthenticated)
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                QlmIdentityUser user = await um.FindByNameAsync(userName);
                List<QlmIdentityUser> iuList = null;
                if (user == null)
                {
                    iuList = um.Users.Where(u => u.Email == userName).ToList();
                }

                if (user != null)
                {
                    await um.HasPasswordAsync(user);

                    // A failed delete is turned into an exception, which the catch below converts
                    // to false.
                    if (!(await um.DeleteAsync(user)).Succeeded)
                    {
                        throw new InvalidOperationException("Unexpected error occurred deleting user.");
                    }
                    return true; // Return here, To avoid processing emailAddress (which may be present in DB)
                }
                else if (iuList != null && iuList.Count > 0)
                {
                    // The loop returns after deleting its first match. For example, two accounts
                    // sharing one email lead to only one being removed.
                    foreach (QlmIdentityUser iu in iuList)
                    {
                        await um.HasPasswordAsync(iu);

                        if (!(await um.DeleteAsync(iu)).Succeeded)
                        {
                            throw new InvalidOperationException("Unexpected error occurred deleting user.");
                        }
                        return true; // Return here, To avoid processing other emailAddress (which may be present in DB)
                    }
                }
            }
            catch (Exception ex){}
            return false;
        }

        // Consistently hash a security question answer using ASP.NET Identity's password hasher.
        // All callers (create, update, verify, lookup) must use this so answers are always
        // compared against a hash produced by the same algorithm.
        private string HashSecurityValue(string value)
        {
            // Empty input is stored as an empty string rather than a hash, and
            // SecurityValueMatches never accepts it.
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            UserManager<QlmIdentityUser> um = GetUserManager();
            // Trimming and lower-casing first lets " Blue " and "blue" verify against each other.
            // Null is passed as the user argument to the hasher.
            return um.PasswordHasher.HashPassword(null, value.Trim().ToLowerInvariant());
        }

        // Verify a plaintext security value against a stored hash.
        private bool SecurityValueMatches(string storedValue, string providedValue)
        {
            // An empty stored or provided value counts as a mismatch, so an answer stored empty
            // can never match.
            if (string.IsNullOrEmpty(storedValue) || string.IsNullOrEmpty(providedValue))
                return false;

            UserManager<QlmIdentityUser> um = GetUserManager();
            // The provided value is normalised exactly as in HashSecurityValue; otherwise a
            // correct answer typed in another case would not verify.
            PasswordVerificationResult result = um.PasswordHasher.VerifyHashedPassword(
                null, storedValue, providedValue.Trim().ToLowerInvariant());

            // SuccessRehashNeeded still counts as a match, and the stored hash is not upgraded
            // here.
            return result == PasswordVerificationResult.Success ||
                   result == PasswordVerificationResult.SuccessRehashNeeded;
        }

        /// <summary>
        /// Returns the new user with Success, or null with a status mapped from the Identity
        /// errors. Any exception gives ProviderError.
        /// </summary>
        public async Task<Tuple<QlmIdentityUser, MembershipCreateStatus>> CreateUserAsync(string userName, string password, 
            string email, string securityQuestion, string securityAnswer, 
            string affiliateID, string vendorID, 
            QlmUserAccount.EUserType userType, string mobile, bool isApproved)
        {
            try
            {
                // Null inputs become empty strings, so a null answer is stored as "" instead of a
                // hash.
                if (securityAnswer == null)
                    securityAnswer = "";
                if (securityQuestion == null)
                    securityQuestion = "";
                if (affiliateID == null)
                    affiliateID = "";
                if (vendorID == null)
                    vendorID = "";
                if (mobile == null)
                    mobile = "";

                QlmIdentityUser user = new QlmIdentityUser { UserName = userName, Email = email, SecurityQuestion = securityQuestion, SecurityAnswer = HashSecurityValue(securityAnswer), AffiliateID = affiliateID };
                IdentityResult result = await GetUserManager().CreateAsync(user, password);
                // The profile is built only after CreateAsync succeeds, using the created user's
                // Id as its key.
                if (result.Succeeded)
                {
                    // Create QlmProfile with VendorID, Mobile, and UserType
                    QlmIdentityDbContext dbContext = GetDbContextInternal();
                    // If the profile save throws, the catch returns ProviderError with a null
                    // user, although the Identity user already exists.
                    if (dbContext != null)
                    {
                        var profile = new QlmProfile
                        {
                            UserId = user.Id,
                            VendorID = vendorID,
                            Mobile = mobile,
                            UserType = (int)userType,
                            LastModified = DateTime.UtcNow
                        };
                        dbContext.QlmProfiles.Add(profile);
                        await dbContext.SaveChangesAsync();
                    }
                    MembershipCreateStatus status = GetStatus(result);
                    return new Tuple<QlmIdentityUser, MembershipCreateStatus>(user, status);
                }
                else
                {
                    MembershipCreateStatus status = GetStatus(result);
                    return new Tuple<QlmIdentityUser, MembershipCreateStatus>(null, status);
                }
            }
            catch (Exception ex)
            {
                return new Tuple<QlmIdentityUser, MembershipCreateStatus>(null, MembershipCreateStatus.ProviderError);
            }
        }

        /// <summary>
        /// Maps Identity error codes to membership statuses. With several errors the last
        /// recognised code wins, and unrecognised codes leave ProviderError. For example,
        /// PasswordTooShort then DuplicateEmail gives DuplicateEmail.
        /// </summary>
        private MembershipCreateStatus GetStatus(IdentityResult result) 
        {
            MembershipCreateStatus status = MembershipCreateStatus.ProviderError;
            if (result.Succeeded) 
            {
                status = MembershipCreateStatus.Success;
                return status;
            }
            // handle error specific errors
            foreach (var error in result.Errors)
            {
                switch (error.Code)
                {
                    case "InvalidUserName":
                        status = MembershipCreateStatus.InvalidUserName;
                        break;

                    case "PasswordMismatch":
                        status = MembershipCreateStatus.PasswordMismatch;
                        break;

                    case "PasswordTooShort":
                        status = MembershipCreateStatus.PasswordTooShort;
                        break;

                    case "PasswordRequiresNonAlphanumeric":
                        status = MembershipCreateStatus.PasswordRequiresNonAlphanumeric;
                        break;

                    case "PasswordRequiresDigit":
                        status = MembershipCreateStatus.PasswordRequiresDigit;
                        break;

                    case "PasswordRequiresLower":
                        status = MembershipCreateStatus.PasswordRequiresLower;
                        break;

                    case "PasswordRequiresUpper":
                        status = MembershipCreateStatus.PasswordRequiresUpper;
                        break;

                    case "PasswordRequiresUniqueChars":
                        status = MembershipCreateStatus.PasswordRequiresUniqueChars;
                        break;

                    case "InvalidEmail":
                        status = MembershipCreateStatus.InvalidEmail;
                        break;
                        
                    case "DuplicateUserName":
                        status = MembershipCreateStatus.DuplicateUserName;
                        break;

                    case "DuplicateEmail":
                        status = MembershipCreateStatus.DuplicateEmail;
                        break;

                    default:
                        break;
                }
            }
            return status;
        }

        /// <summary>
        /// Requires the current password. The question is stored as given and the answer hashed.
        /// </summary>
        public async Task<bool> ChangeSecurityQuestionAndAnswerAsync(string userName, string password, string securityQuestion, string securityAnswer)
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                // Waits synchronously for the password check. A wrong password or unknown user
                // returns false before anything changes.
                bool successPwd = CheckPasswordAsync(userName, password).Result;
                if (!successPwd)
                    return false;
                QlmIdentityUser user = await um.FindByNameAsync(userName);
                if (user != null)
                {
                    user.SecurityQuestion = securityQuestion;
                    // A null or empty answer is stored as an empty string.
                    user.SecurityAnswer   = HashSecurityValue(securityAnswer);
                    IdentityResult iuResult = await um.UpdateAsync(user);
                    return iuResult.Succeeded;
                }
            }
            catch (Exception ex){}
            return false;
        }

        /// <summary>
        /// Checks the password without signing in, so no sign-in cookie is issued and the lockout
        /// counter is untouched.
        /// </summary>
        public async Task<bool> CheckPasswordAsync(string userName, string password)
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                QlmIdentityUser user = await um.FindByNameAsync(userName);
                if (user != null)
                {
                    bool success = await um.CheckPasswordAsync(user, password);
                    return success;
                }
            }
            catch (Exception ex){}
            return false;
        }

        /// <summary>
        /// A null lockout end clears an active lockout. The failed-access count is not reset here.
        /// </summary>
        public async Task<bool> UnlockUserAsync(string userName)
        {
            try
            {
                UserManager<QlmIdentityUser> um = GetUserManager();
                QlmIdentityUser user = await um.FindByNameAsync(userName);
                if (user != null)
                {
                    IdentityResult iuResult = await um.SetLockoutEndDateAsync(user, null);
                    return iuResult.Succeeded;
                }
            }
            catch (Exception ex){}
            return false;
        }

        /// <summary>
        /// AsNoTracking returns a snapshot, so edits to the returned profiles are not saved by this
        /// context.
        /// </summary>
        internal async Task<List<QlmProfile>> GetAllProfilesAsync()
        {
            try
            {
                QlmIdentityDbContext dbContext = GetDbContextInternal();
                if (dbContext != null)
                {
                    return await dbContext.QlmProfiles.AsNoTracking().ToListAsync();
                }
            }
            catch { }
            return new List<QlmProfile>();
        }

        /// <summary>
        /// A blank id returns null without a query. Null also means no profile, no context or an
        /// exception.
        /// </summary>
        public async Task<QlmProfile> GetProfileByUserIdAsync(string userId)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(userId))
                    return null;

                QlmIdentityDbContext dbContext = GetDbContextInternal();
                if (dbContext != null)
                {
                    return await dbContext.QlmProfiles.AsNoTracking()
                        .FirstOrDefaultAsync(p => p.UserId == userId);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Static, so it works without the injected managers: it reads AffiliateID straight from
        /// AspNetUsers over its own connection. Blank inputs, no matching user, a NULL column or
        /// any error give an empty string.
        /// </summary>
        public static string GetUserGroupStatic(string userName, string connectionString)
        {
            string groupOrAffiliateID = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(userName))
                    return string.Empty;
                if (string.IsNullOrWhiteSpace(connectionString))
                    return string.Empty;

                using (var sqlConnection = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    sqlConnection.Open();
                    using (var sqlCommand = new System.Data.SqlClient.SqlCommand("SELECT AffiliateID FROM AspNetUsers WHERE UserName = @UserName", sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@UserName", userName);
                        // ExecuteScalar takes the first column of the first row. No row gives null
                        // and a NULL column gives DBNull, and both leave the empty default.
                        object result = sqlCommand.ExecuteScalar();
                        if (result != null && result != DBNull.Value)
                            groupOrAffiliateID = result.ToString();
                    }
                }
            }
            catch (Exception) { }
            return groupOrAffiliateID;
        }
    }
}

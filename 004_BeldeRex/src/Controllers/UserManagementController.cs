/*
 * Serves the admin pages for users by pairing each Login from ILoginManager with its UserProfile
 * from IUserManager, matched on the login id, and listing roles from IRoleManager. Edits and
 * enable toggles save the login first and the profile second. They report the outcome through
 * TempData and redirect to AdminAccount, which copies the message into ViewBag. Impersonation
 * signs the current identity out and back in as another user, storing the token and the
 * impersonator's name in the new identity so that ReturnAdminPanel can reverse it. The identity
 * readers and the sign-in and sign-out calls come from BaseController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Business.Interfaces;
using Entities;
using BeldeRex.Models;

namespace BeldeRex.Controllers
{
    /// <summary>
    /// Administration of users: the list, one user's details, editing, enabling and impersonation.
    /// The current form of RegisteredUserController's admin actions, on the current managers.
    /// </summary>
    [Authorize]
    public class UserManagementController : BaseController
    {
        private readonly IUserManager userManager;
        private readonly ILoginManager loginManager;
        private readonly IRoleManager roleManager;

        public UserManagementController(IUserManager userManager, ILoginManager loginManager, IRoleManager roleManager)
        {
            this.userManager = userManager;
            this.loginManager = loginManager;
            this.roleManager = roleManager;
        }

        /// <summary>
        /// Builds the page for the signed-in administrator with an empty edit form. At most one
        /// TempData message is shown, and success wins if both are set.
        /// </summary>
        public IActionResult AdminAccount()
        {
            AdminModel adminModel = new AdminModel()
            {
                UserProfile = userManager.Get(GetUserIdFromIdentity()),
                EditUser = new UserModel(),
                ListRoles = roleManager.GetAll().ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = GetUserIsImpersonatedFromIdentity(),
                Impersonator = GetImpersonatorFromIdentity()
            };

            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(adminModel);
        }

        [HttpPost]
        public IActionResult GetListOfUsers()
        {
            // Profiles are loaded once and each login is matched to its profile by LoginId. A
            // login without a profile still appears, with empty name fields from CreateUserModel.
            var profiles = userManager.GetAll().ToList();
            return Json(loginManager.GetAll().Select(login => CreateUserModel(login, profiles.FirstOrDefault(p => p.LoginId == login.Id))).ToList());
        }

        /// <summary>
        /// A name (or e-mail, below) is free when no other login holds it; the edited user, found by
        /// the original value the form posts along, may keep its own.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateUsername(string username, string originalUsername)
        {
            // A blank original name, or a lookup that yields null, gives id 0, so no existing
            // login is exempt from the uniqueness check.
            Login original = string.IsNullOrEmpty(originalUsername) ? null : loginManager.GetLoggedUser(originalUsername);
            if (!userManager.ValidateUsername(original?.Id ?? 0, username))
            {
                // A string answer instead of true is what a remote validation check displays as
                // its error text.
                return Json("User name already exists. Please enter a different user name.");
            }
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateEmail(string email, string originalEmail)
        {
            // Unlike the user name, the original e-mail is resolved by searching all logins for an
            // equal Email.
            Login original = string.IsNullOrEmpty(originalEmail) ? null : loginManager.GetAll().FirstOrDefault(l => l.Email == originalEmail);
            if (!userManager.ValidateEmail(original?.Id ?? 0, email))
            {
                return Json("Email is already in use. Please enter a different email.");
            }
            return Json(true);
        }

        [HttpPost]
        public IActionResult GetUser(int userId)
        {
            // The same userId is passed to both managers, matching how EditUserAccount fetches the
            // profile with login.Id. An unknown id still renders the dialog, with zeros and nulls
            // from CreateUserModel.
            AdminModel viewUsersAccountModel = new AdminModel()
            {
                EditUser = CreateUserModel(loginManager.Get(userId), userManager.Get(userId)),
                ListRoles = roleManager.GetAll().ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = GetUserIsImpersonatedFromIdentity(),
                Impersonator = GetImpersonatorFromIdentity()
            };

            return PartialView("_ModalViewUser", viewUsersAccountModel);
        }

        [HttpPost]
        public IActionResult EditUserAccount(AdminModel model)
        {
            // The target is chosen by EditUser.Id. An id with no login leaves result false, which
            // ends in the error message.
            Login login = loginManager.Get(model.EditUser.Id);
            bool result = false;
            if (login != null)
            {
                login.Username = model.Username;
                login.Email = model.Email;
                login.RoleId = model.EditUser.RoleId;
                login.LoginEnabled = model.EditUser.Enabled;
                // The profile is saved only after the login update succeeds. A missing profile
                // keeps the login's result, so the edit counts as successful without any profile
                // change.
                result = loginManager.Update(login);

                UserProfile profile = userManager.Get(login.Id);
                if (result && profile != null)
                {
                    profile.FirstName = model.EditUser.FirstName;
                    profile.LastName = model.EditUser.LastName;
                    profile.DateOfBirth = model.EditUser.DateOfBirth;
                    profile.Phone = model.EditUser.Phone;
                    result = userManager.Update(profile);
                }
            }

            // Each branch clears the other TempData key, so AdminAccount cannot show a stale
            // message of the opposite kind.
            if (result)
            {
                TempData["SuccessMessage"] = "Profile successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Profile was not edited, something went wrong";
            }
            // The message travels in TempData because ViewBag does not survive a redirect.
            return RedirectToAction("AdminAccount", "UserManagement");
        }

        [HttpPost]
        public IActionResult SetLoginEnabled(int userId, bool loginEnabled)
        {
            Login login = loginManager.Get(userId);
            bool result = false;
            if (login != null)
            {
                // Only the enabled flag changes; the user's profile is left untouched.
                login.LoginEnabled = loginEnabled;
                result = loginManager.Update(login);
            }

            if (result)
            {
                TempData["SuccessMessage"] = "Account successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }

            return RedirectToAction("AdminAccount", "UserManagement");
        }

        /// <summary>
        /// Signs the administrator in as the named user, keeping the administrator's token and name.
        /// </summary>
        public async Task<IActionResult> ImpersonateUser(string userName)
        {
            // Only the Administrator role may impersonate. Anyone else is sent to Home with their
            // sign-in unchanged.
            if (GetUserRoleFromIdentity() != "Administrator")
            {
                return RedirectToAction("Index", "Home");
            }

            // The administrator's name and token are captured first so they can be written into
            // the impersonated identity.
            string impersonator = GetUsernameFromIdentity();
            string token = GetTokenFromIdentity();

            await IdentitySignOut();
            // Also removes the belderexCookie cookie, sending the deletion with the Secure flag.
            Response.Cookies.Delete("belderexCookie", new CookieOptions { Secure = true });

            Login login = loginManager.GetLoggedUser(userName);
            UserProfile profile = login != null ? userManager.Get(login.Id) : null;
            // If the name or its profile is not found, the administrator stays signed out and
            // still lands on Home.
            if (profile != null)
            {
                // true marks the identity as impersonated, and impersonator holds the
                // administrator's name for ReturnAdminPanel. The token is the administrator's own.
                await IdentitySignIn(profile, login, token, true, impersonator);
            }

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Signs the impersonating administrator back in.
        /// </summary>
        public async Task<IActionResult> ReturnAdminPanel()
        {
            string impersonator = GetImpersonatorFromIdentity();
            string token = GetTokenFromIdentity();

            await IdentitySignOut();
            Response.Cookies.Delete("belderexCookie", new CookieOptions { Secure = true });

            // A blank impersonator skips the lookup, so the user ends signed out and is sent to
            // Home.
            Login login = string.IsNullOrEmpty(impersonator) ? null : loginManager.GetLoggedUser(impersonator);
            UserProfile profile = login != null ? userManager.Get(login.Id) : null;
            if (profile != null)
            {
                // false and an empty impersonator make this an ordinary sign-in that no longer
                // counts as impersonated.
                await IdentitySignIn(profile, login, token, false, "");

                TempData["SuccessMessage"] = "Impersonation finished, back to Admin Panel";
                TempData["ErrorMessage"] = null;
                return RedirectToAction("AdminAccount", "UserManagement");
            }

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// Tolerates a missing login or profile: ids fall back to 0, Enabled to false, the date to
        /// DateTime.MinValue and strings to null.
        /// </summary>
        private static UserModel CreateUserModel(Login login, UserProfile profile)
        {
            return new UserModel
            {
                Id = login?.Id ?? 0,
                Username = login?.Username,
                Email = login?.Email,
                RoleId = login?.RoleId ?? 0,
                Enabled = login?.LoginEnabled ?? false,
                FirstName = profile?.FirstName,
                LastName = profile?.LastName,
                DateOfBirth = profile?.DateOfBirth ?? DateTime.MinValue,
                Phone = profile?.Phone
            };
        }
    }
}

/*
 * Serves the signed-in pages of a forex trading site from one MVC controller: profile editing,
 * linked forex logins, expert advisors, scripts and signals, user administration with
 * impersonation, and control of MT4 servers and terminals. Most actions build a view model, fill
 * its header fields (full name, role, impersonation flag, impersonator) from the base-class
 * identity helpers, and pass the identity's user id and token to the business managers held in the
 * fields. Most POST actions turn the manager's integer result into a TempData message and redirect
 * to a list page, whose GET action copies that message into ViewBag.Success or ViewBag.Error. Form
 * GET actions clear both TempData keys first, so an older message does not appear on a later page.
 * Sign-in goes through the base-class IdentitySignIn, and sign-out goes through the
 * "BelderexScheme" authentication scheme and the "belderexCookie" cookie.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Entities.Legacy;

using BeldeRex.Models.Legacy;
using Microsoft.AspNetCore.Authentication;
using System.Collections.Generic;
using System.Security.Claims;


namespace BeldeRex.Controllers
{
    /// <summary>
    /// Requires an authenticated user for every action in the class; only the actions marked
    /// [AllowAnonymous] below are exempt: the two OpenBasicTraderAccount actions and the four
    /// username and email checks.
    /// </summary>
    [Authorize]
    public class RegisteredUserController : Legacy.BaseController
    {
        /// <summary>
        /// Each manager is created along with the controller instance and is not injected, so under
        /// ASP.NET Core's default per-request controller activation every request gets its own set.
        /// </summary>
        private readonly Business.Legacy.CountryManager managerCountry = new Business.Legacy.CountryManager();
        private readonly Business.Legacy.StateManager managerState = new Business.Legacy.StateManager();
        private readonly Business.Legacy.TitleManager managerTitle = new Business.Legacy.TitleManager();
        private readonly Business.Legacy.UserManager managerUser = new Business.Legacy.UserManager();
        /// <summary>
        /// The forex manager serves the linked accounts, expert advisors, scripts and signals, and
        /// it also performs the encryption and decryption of forex passwords used by the edit
        /// actions.
        /// </summary>
        private readonly Business.Legacy.ForexManager managerForex = new Business.Legacy.ForexManager();
        /// <summary>
        /// The login manager is used here for password and answer hashing, for getting a token from
        /// a username and plain password, and for ending a token on logout.
        /// </summary>
        private readonly Business.Legacy.LoginManager managerLogin = new Business.Legacy.LoginManager();
        private readonly Business.Legacy.RoleManager managerRole = new Business.Legacy.RoleManager();
        /// <summary>
        /// The MT4 manager covers servers, terminals, expert advisor instances and the lists of
        /// basic traders and enabled expert advisors shown in the terminal modal.
        /// </summary>
        private readonly Business.Legacy.MT4Manager managerMT4Server = new Business.Legacy.MT4Manager();
        private readonly Business.Legacy.SecurityQuestionsManager managerSecurityQuestion = new Business.Legacy.SecurityQuestionsManager();

        #region User Profiles
        //Basic Trader Control
        public IActionResult Index()
        {
            // The landing model carries only the header fields; no data from the managers is
            // loaded for this page.
            BaseModel basemodel = new BaseModel()
            {
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()

            };

            // Success is checked first, so if both keys are set only the success text is shown.
            // Reading a TempData entry marks it for removal at the end of the request, so the
            // message appears once.
            if (TempData["SuccessMessage"] != null)
            {

                // The view reads ViewBag.Success and ViewBag.Error to show the message that the
                // POST action stored before its redirect.
                ViewBag.Success = TempData["SuccessMessage"];

            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            // The role string is matched exactly and with case sensitivity. Any other value,
            // including null, falls to default and renders the basic trader view, just as "Basic
            // Trader" does.
            switch (GetUserRoleFromIdentity())
            {
                case "Basic Trader":
                    return View(basemodel);
                case "Developer":
                    // Developers, administrators and gurus each have their own home action, so the
                    // generic Index view is only rendered for basic traders and unmatched roles.
                    return RedirectToAction("DeveloperHome", "RegisteredUser");
                case "Administrator":
                    return RedirectToAction("AdminAccount", "RegisteredUser");
                case "Guru":
                    return RedirectToAction("GuruHome", "RegisteredUser");
                default:
                    return View(basemodel);
            }



        }
        //basic
        public IActionResult EditUserProfile()
        {
            // Clears any message still pending from an earlier POST so that it is not carried on
            // to the next page that reads TempData.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // The four lookup lists feed the form's dropdowns. The profile is loaded with the user
            // id and token taken from the current identity, so this form always edits the
            // signed-in account.
            EditUserProfileModel editUserProfileModel = new EditUserProfileModel()
            {
                ListCountries = managerCountry.GetListOfCountries().ToList(),
                ListTitles = managerTitle.GetListOfTitles().ToList(),
                ListStates = managerState.GetListOfStates().ToList(),
                ListRoles = managerRole.GetListOfRoles().ToList(),
                EditProfile = managerUser.GetUser(GetUserIdFromIdentity(), GetTokenFromIdentity()),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
           

            // The view posts the same model type back to the POST overload below, which uses only
            // the EditProfile part of it.
            return View(editUserProfileModel);
        }
        //update
        [HttpPost]
        public IActionResult EditUserProfile(EditUserProfileModel editUserProfileModel)
        {
            // Only EditProfile is sent to the manager; the bound lookup lists and header fields
            // are ignored. Any result above zero counts as success, while zero or a negative value
            // counts as failure.
            int response = managerUser.UpdateUserProfile(editUserProfileModel.EditProfile,GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Profile successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Profile was not edited, something went wrong";
            }
            // The outcome travels to Index in TempData across the redirect and is displayed there.
            return RedirectToAction("Index", "RegisteredUser");
        }
        #endregion User Profiles

        #region Forex

        #region Users_Forex
        /// <summary>
        /// This method gets all forex user accounts linked to basic user logged in
        /// </summary>
        /// <param name="ForexUser">Object entity Forex User with ID only</param>
        public IActionResult MyForexAccounts(Entities.Legacy.User ForexUser)
        {
            // Any UserID bound from the request is overwritten with the identity's id, so the list
            // always belongs to the signed-in user.
            ForexUser.UserID = GetUserIdFromIdentity();

            // ToList runs the manager's query now, before the view renders, so the view iterates
            // over a fixed list.
            ForexAccountModel forexAccountModel = new ForexAccountModel()
            {
                ForexAccountList = managerForex.GetListOfForexAccounts(ForexUser.UserID, GetTokenFromIdentity()).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };

            // Same message hand-off as Index: the POST actions of this section redirect here with
            // their outcome stored in TempData.
            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(forexAccountModel);
        }
        //basic
        public IActionResult AddForexAccount()
        {
            // The add form starts with no pending message; the outcome is set only by the POST
            // overload.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            //initiate ForexAccountModel viewModel
            ForexAccountModel forexAccountModel = new ForexAccountModel();

            forexAccountModel.LoggedUserFullName = GetUserFullNameFromIdentity();
             forexAccountModel.LoggedUserRole = GetUserRoleFromIdentity();
            forexAccountModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            forexAccountModel.Impersonator = GetImpersonatorFromIdentity();

            return View(forexAccountModel);
        }
        //basic
        /// <summary>
        /// Adds a new Forex account to the current user
        /// </summary>
        /// <param name="ForexUser">Entity User with a nested Forex Account Entity</param>
        /// <returns>Redirects to MyForexAccounts with a success or error message</returns>
        [HttpPost]
        public IActionResult AddForexAccount(Entities.Legacy.User ForexUser)
        { 
            // The form must bind UserForex; if it binds as null, this line throws before anything
            // is saved. The password is encrypted here, so the manager only ever receives the
            // encrypted text.
            ForexUser.UserForex.Password = managerForex.EncryptString(ForexUser.UserForex.Password);
            // The owner is always the signed-in user, whatever UserID the form posted.
            ForexUser.UserID = GetUserIdFromIdentity();

            // A result above zero counts as linked; the message is then shown by MyForexAccounts
            // after the redirect.
            int response = managerForex.LinkForexAccount(ForexUser, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully linked";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not linked, something went wrong";
            }
            return RedirectToAction("MyForexAccounts", "RegisteredUser");
        }

        /// <summary>
        /// Navigates to the EditForexAccount view with the forex account and its decrypted password
        /// </summary>
        /// <param name="forexId">Id of the forex account</param>
        /// <returns>a View EditForexAccount with Forex object</returns>
        public IActionResult EditForexAccount(int forexId)
        {
            // Clears pending messages so that the edit form opens without one.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            ForexAccountModel forexAccountModel = new ForexAccountModel();

            // Loads the account by id alone; whether it belongs to the current user is checked on
            // the next line.
            forexAccountModel.ForexAccount = managerForex.GetUserForexAccount(forexId, GetTokenFromIdentity());
            // If the account is missing, ?. yields null, which never equals the identity's id.
            // Both a missing account and one owned by another user therefore send the caller back
            // to the list without showing the form.
            if (forexAccountModel.ForexAccount?.UserId != GetUserIdFromIdentity())
            {
                return RedirectToAction("MyForexAccounts", "RegisteredUser");
            }

            // The header fields are filled only after the ownership check, since the redirect path
            // does not need them.
            forexAccountModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            forexAccountModel.LoggedUserRole = GetUserRoleFromIdentity();
            forexAccountModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            forexAccountModel.Impersonator = GetImpersonatorFromIdentity();

            // Stored passwords may be plain text or encrypted text. A value that is not valid
            // Base64 makes FromBase64String throw, and the catch below treats it as plain text; a
            // null password also throws and lands in the catch.
            try
            { //try to convert to base 64, if not valid then it'll encrypt and save first in order to show when calling the manager
                // Only the format is tested. A plain password that happens to be valid Base64,
                // such as "abcd", skips the catch and goes straight to DecryptString.
                Convert.FromBase64String(forexAccountModel.ForexAccount.Password);
            }
            catch (Exception)
            {
                // Handle the case that the string is not a valid Base-64
                forexAccountModel.ForexAccount.Password = managerForex.EncryptString(forexAccountModel.ForexAccount.Password);
                // Saves the newly encrypted password, so the next visit finds valid Base64. The
                // result of this save is not checked, and the form is shown either way.
                managerForex.EditLinkedAccount(forexAccountModel.ForexAccount, GetTokenFromIdentity());
            }

            // By this point the password is always in encrypted form, so decrypting it gives the
            // plain text that the form displays. The POST overload encrypts it again before
            // saving.
            forexAccountModel.ForexAccount.Password = managerForex.DecryptString(forexAccountModel.ForexAccount.Password);

            return View(forexAccountModel);
        }
        /// <summary>
        /// Edits the selected forex account in the db
        /// </summary>
        /// <param name="forexAccount">A forex account entity</param>
        /// <returns>Redirects to MyForexAccounts with a success or error message</returns>
        [HttpPost]
        public IActionResult EditForexAccount(Entities.Legacy.ForexLogin forexAccount)
        {
            // Reverses the decryption done for display in the GET action, so the manager receives
            // the same encrypted form that is stored.
            forexAccount.Password= managerForex.EncryptString(forexAccount.Password);
            // The whole bound ForexLogin, including its id fields from the form, is passed to the
            // manager.
            int response = managerForex.EditLinkedAccount(forexAccount, GetTokenFromIdentity());
            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }
            return RedirectToAction("MyForexAccounts", "RegisteredUser");
        }

        /// <summary>
        /// Deletes a linked user account
        /// </summary>
        /// <param name="forexId">account id to delete</param>
        /// <returns>A success message and redirects to MyForexAccounts, otherwise Error meesage</returns>
        public IActionResult DeleteForexAccount(int forexId)
        {
            // Passes the signed-in user's id together with forexId, so the manager receives both
            // the account and the caller.
            int response = managerForex.DeleteLinkedAccount(GetUserIdFromIdentity(),  forexId, GetTokenFromIdentity());


            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully unlinked";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not unlinked, something went wrong";
            }
            return RedirectToAction("MyForexAccounts", "RegisteredUser");
        }
       
        #endregion  User_Forex
        #region Developer_ViewModel
        /// <summary>
        /// Loads the developer's details with the identity's id and token, and shows any message
        /// left by EditDeveloperProfile, which redirects here.
        /// </summary>
        public IActionResult DeveloperHome()
        {
            //receives the user, populates object and viewModel 

            OpenAccountModel developerAccount = new OpenAccountModel();
            developerAccount.DeveloperAccount = managerUser.GetDeveloperInformation(GetUserIdFromIdentity(), GetTokenFromIdentity());

            developerAccount.LoggedUserFullName = GetUserFullNameFromIdentity();
            developerAccount.LoggedUserRole = GetUserRoleFromIdentity();
            developerAccount.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            developerAccount.Impersonator = GetImpersonatorFromIdentity();

            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];

            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(developerAccount);
        }
        /// <summary>
        /// Same data as DeveloperHome, but TempData is not read here, so any pending message stays
        /// for the next page that reads it.
        /// </summary>
        public IActionResult DeveloperProfile()
        {
            //receives the user, populates object and viewModel 

            OpenAccountModel developerAccount = new OpenAccountModel();
            developerAccount.DeveloperAccount = managerUser.GetDeveloperInformation(GetUserIdFromIdentity(), GetTokenFromIdentity());

            developerAccount.LoggedUserFullName = GetUserFullNameFromIdentity();
            developerAccount.LoggedUserRole = GetUserRoleFromIdentity();
            developerAccount.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            developerAccount.Impersonator = GetImpersonatorFromIdentity();

            return View(developerAccount);
        }


        /// <summary>
        /// Uses GetDeveloperProfile rather than GetUser, so the loaded profile is the developer
        /// variant, whose UserContract the POST overload saves.
        /// </summary>
        public IActionResult EditDeveloperProfile()
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            //initiate editUserProfileModel viewModel, setting up new object + lists
            EditUserProfileModel editUserProfileModel = new EditUserProfileModel();
                editUserProfileModel.ListCountries = managerCountry.GetListOfCountries().ToList();
                editUserProfileModel.ListTitles = managerTitle.GetListOfTitles().ToList();
                editUserProfileModel.ListStates = managerState.GetListOfStates().ToList();
                editUserProfileModel.ListRoles = managerRole.GetListOfRoles().ToList();
                editUserProfileModel.EditProfile = managerUser.GetDeveloperProfile(GetUserIdFromIdentity(), GetTokenFromIdentity());

            editUserProfileModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            editUserProfileModel.LoggedUserRole = GetUserRoleFromIdentity();
            editUserProfileModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            editUserProfileModel.Impersonator = GetImpersonatorFromIdentity(); 

            return View(editUserProfileModel);
        }
        [HttpPost]
        public IActionResult EditDeveloperProfile(EditUserProfileModel editUserProfileModel)
        {
            // Saves in two steps: the profile first, then the contract, but only if the profile
            // save returned more than zero.
            int response = managerUser.UpdateUserProfile(editUserProfileModel.EditProfile, GetTokenFromIdentity());

            if (response > 0)
            {
              // EditProfile.UserContract must be bound by the form. For example, if the profile
              // save returns 1 and this call returns 0, the profile change is kept, and the
              // message reports only that the contract was not edited.
              int responseContract= managerUser.UpdateContract(editUserProfileModel.EditProfile.UserContract, GetTokenFromIdentity());
                if (responseContract > 0)
                {
                    TempData["SuccessMessage"] = "Profile successfully edited";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Contract was not edited, something went wrong";
                }



            }
            else
            {
                // When the profile save fails, the contract is not attempted at all.
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Profile was not edited, something went wrong";
            }
            // DeveloperHome reads the message stored above.
            return RedirectToAction("DeveloperHome", "RegisteredUser");

        }


        // GET: DeveloperContract
        public IActionResult DeveloperContract()
        {

            // The contract page needs only the header fields and any pending message.
            OpenAccountModel viewDeveloperAccount = new OpenAccountModel();
            viewDeveloperAccount.LoggedUserFullName = GetUserFullNameFromIdentity();
            viewDeveloperAccount.LoggedUserRole = GetUserRoleFromIdentity();
            viewDeveloperAccount.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            viewDeveloperAccount.Impersonator = GetImpersonatorFromIdentity();

            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(viewDeveloperAccount);
        }
        #endregion Developer_ViewModel

    #region LinkAccounts_ViewModel
       
        /// <summary>
        /// Same listing as MyForexAccounts but rendered by its own view; the link, edit and delete
        /// actions of this section redirect here.
        /// </summary>
        public IActionResult ViewLinkedAccounts(Entities.Legacy.User ForexUser)
        {
            // As in MyForexAccounts, the identity's id replaces any UserID that came in with the
            // request.
            ForexUser.UserID = GetUserIdFromIdentity();

            ForexAccountModel forexAccountModel = new ForexAccountModel()
            {
                ForexAccountList = managerForex.GetListOfForexAccounts(ForexUser.UserID, GetTokenFromIdentity()).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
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

            return View(forexAccountModel);
        }
        //basic
        /// <summary>
        /// Navigates to the view for linking forex accounts
        /// </summary>
        public IActionResult LinkAccounts()
        {
            // Clears pending messages before the link form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            ForexAccountModel forexAccountModel = new ForexAccountModel();
            forexAccountModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            forexAccountModel.LoggedUserRole = GetUserRoleFromIdentity();
            forexAccountModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            forexAccountModel.Impersonator = GetImpersonatorFromIdentity();
            return View(forexAccountModel);
        }

        [HttpPost]
        public IActionResult LinkAccounts(Entities.Legacy.User ForexUser)
        {

            // Same order as AddForexAccount: the password is encrypted and the owner set to the
            // signed-in user before the manager is called. UserForex must be bound, or this line
            // throws.
            ForexUser.UserForex.Password = managerForex.EncryptString(ForexUser.UserForex.Password);
            ForexUser.UserID = GetUserIdFromIdentity();

            int response = managerForex.LinkForexAccount(ForexUser, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully linked";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not linked, something went wrong";
            }
            // Unlike AddForexAccount, the outcome is displayed by ViewLinkedAccounts.
            return RedirectToAction("ViewLinkedAccounts", "RegisteredUser");
        }

        
            /// <summary>
        /// Navigates to EditLinkedAccount with the forex account and its decrypted password
        /// </summary>
        /// <param name="forexId">Id of the forex account</param>
        /// <returns>a View EditLinkedAccount with Forex object</returns>
        public IActionResult EditLinkedAccount(int forexId)
        {
            // Clears pending messages before the edit form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            ForexAccountModel forexAccountModel = new ForexAccountModel();

            // Same load-then-check order as EditForexAccount: a missing account or one with
            // another owner goes back to ViewLinkedAccounts.
            forexAccountModel.ForexAccount = managerForex.GetUserForexAccount(forexId, GetTokenFromIdentity());
            if (forexAccountModel.ForexAccount?.UserId != GetUserIdFromIdentity())
            {
                return RedirectToAction("ViewLinkedAccounts", "RegisteredUser");
            }

            forexAccountModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            forexAccountModel.LoggedUserRole = GetUserRoleFromIdentity();
            forexAccountModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            forexAccountModel.Impersonator = GetImpersonatorFromIdentity();

            // Same repair step as EditForexAccount: a password that is not valid Base64 is taken
            // as plain text, encrypted and saved before it is displayed.
            try
            { //try to convert to base 64, if not valid then it'll encrypt and save first in order to show when calling the manager
                Convert.FromBase64String(forexAccountModel.ForexAccount.Password);
            }
            catch (Exception)
            {
                // Handle the case that the string is not a valid Base-64
                forexAccountModel.ForexAccount.Password = managerForex.EncryptString(forexAccountModel.ForexAccount.Password);
                // The save result is not checked; the form is shown whether or not it succeeded.
                managerForex.EditLinkedAccount(forexAccountModel.ForexAccount, GetTokenFromIdentity());
            }

            // Decrypts for display; the POST overload below encrypts it again.
            forexAccountModel.ForexAccount.Password = managerForex.DecryptString(forexAccountModel.ForexAccount.Password);

            return View(forexAccountModel);
        }
        /// <summary>
        /// Edits the selected forex account in the db
        /// </summary>
        /// <param name="forexAccount">A forex account entity</param>
        /// <returns>Redirects to ViewLinkedAccounts with a success or error message</returns>
        [HttpPost]
        public IActionResult EditLinkedAccount(Entities.Legacy.ForexLogin forexAccount)
        {
            // Encrypts the plain text from the form before the save, matching the stored format.
            forexAccount.Password = managerForex.EncryptString(forexAccount.Password);
            int response = managerForex.EditLinkedAccount(forexAccount, GetTokenFromIdentity());
            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }
            return RedirectToAction("ViewLinkedAccounts", "RegisteredUser");
        }

        /// <summary>
        /// Deletes a linked user account
        /// </summary>
        /// <param name="forexId">account id to delete</param>
        /// <returns>Redirects to ViewLinkedAccounts with a success or error message</returns>
        public IActionResult DeleteLinkedAccount(int forexId)
        {
            // Passes the signed-in user's id together with forexId to the manager.
            int response = managerForex.DeleteLinkedAccount(GetUserIdFromIdentity(), forexId, GetTokenFromIdentity());


            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully unlinked";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not unliked, something went wrong";
            }
            return RedirectToAction("ViewLinkedAccounts", "RegisteredUser");
        }
        #endregion LinkAccounts_ViewModel
        #endregion

        #region Open Traders View/Odel

        /// <summary>
        /// Open to visitors without a session, since this is the account-opening form.
        /// </summary>
        [AllowAnonymous]
        public IActionResult OpenBasicTraderAccount()
        {
            //initiate OpenAccountModel viewModel, setting up new object + lists
            OpenAccountModel openAccountModel = new OpenAccountModel();
            // Security questions are loaded only for this form; the three answers are posted back
            // in BasicTraderAccount.
            openAccountModel.ListCountries = managerCountry.GetListOfCountries().ToList();
            openAccountModel.ListTitles = managerTitle.GetListOfTitles().ToList();
            openAccountModel.ListStates = managerState.GetListOfStates().ToList();
            openAccountModel.ListRoles = managerRole.GetListOfRoles().ToList();
            openAccountModel.ListSecurityQuestions = managerSecurityQuestion.GetListOfSecurityQuestions().ToList();

            // The header helpers are called here as on every page, even though the visitor may not
            // be signed in yet.
            openAccountModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            openAccountModel.LoggedUserRole = GetUserRoleFromIdentity();
            openAccountModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            openAccountModel.Impersonator = GetImpersonatorFromIdentity();



            return View(openAccountModel);
        }
        [HttpPost]
        [AllowAnonymous]
        public IActionResult OpenBasicTraderAccount(OpenAccountModel newUser)
        {
            {
                // The username and email entered at the top level of the form are copied into the
                // nested account that the manager stores.
                newUser.BasicTraderAccount.UserName = newUser.UserName;
                newUser.BasicTraderAccount.UserEmailAddress = newUser.UserEmail;
                // Hashes a copy into the nested account; newUser.UserPassword keeps the plain
                // value, which the automatic sign-in below needs.
                newUser.BasicTraderAccount.UserPassword = managerLogin.HashPassword(newUser.UserPassword);
                // The three security answers are hashed with the same method as the password
                // before the account is stored.
                newUser.BasicTraderAccount.Answer1 = managerLogin.HashPassword(newUser.BasicTraderAccount.Answer1);
                newUser.BasicTraderAccount.Answer2 = managerLogin.HashPassword(newUser.BasicTraderAccount.Answer2);
                newUser.BasicTraderAccount.Answer3 = managerLogin.HashPassword(newUser.BasicTraderAccount.Answer3);

                // A result above zero counts as a created account; otherwise the form is shown
                // again with a message.
                int response = managerUser.OpenAccount(newUser.BasicTraderAccount); 

                if (response > 0)
                {
                    // The success text is stored before the sign-in attempt, so it is pending even
                    // if that attempt fails below.
                    TempData["SuccessMessage"] = "Account successfully created";

                    // Signs the new user in right away: the plain password gives a token, and that
                    // token is then used to load the user record.
                    string token = managerLogin.ValidateUserFromAccess(newUser.BasicTraderAccount.UserName, newUser.UserPassword);
                    Entities.Legacy.User appUserState = managerUser.GetLoggedUser(newUser.BasicTraderAccount.UserName, token);

                    if (appUserState != null)
                    {
                        // Signs in as a normal user, with impersonation false and an empty
                        // impersonator. The task is waited on before the redirect.
                        Task<int> response1 = IdentitySignIn(appUserState, token, false, "");
                        response1.Wait();

                        // Index then sends the user to the page that matches their role.
                        return RedirectToAction("Index", "RegisteredUser");

                    }
                    else
                    {
                        // The failure text is passed to the same view through ViewBag.OpenAccount.
                        ViewBag.OpenAccount = "There has been a problem trying to create your account. Please try again.";

                        return View();
                    }
                }
                else
                {
                    ViewBag.OpenAccount = "There has been a problem trying to create your account. Please try again.";

                    return View();

                }
            }
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateUsername(string username)
        {
            // The manager returns true when the name is taken, false when it is free, and null
            // when it gives no answer.
            bool? response = managerUser.ValidateUsername(username);

            // Only a definite true produces the message string; false and null both return JSON
            // true. For example, "alice" already taken gives the message, while no answer lets the
            // value pass.
            if (response.HasValue)
            {
                if (response == true)
                {
                    return Json("User name already exists. Please enter a different user name.");
                }
                else
                {
                    return Json(true);
                }
            }
            else
            {
                return Json(true);
            }
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateUserEmail(string useremail)
        {
            // Same three-way result as ValidateUsername: only true, meaning the email is in use,
            // returns the message text.
            bool? response = managerUser.ValidateUserEmail(useremail);

            if (response.HasValue)
            {
                if (response == true)
                {
                    return Json("Email is already in use. Please enter a different email.");
                }
                else
                {
                    return Json(true);
                }
            }
            else
            {
                return Json(true);
            }
        }

        #endregion Open Account

        #region Gurus
        public IActionResult GuruHome()
        {

            // The list is requested with the token alone, without the user id.
            AutoTradingModel expertAdvisorModel = new AutoTradingModel();
            expertAdvisorModel.ForexExpertAdvisorList = managerForex.GetListOfExpertAdvisors(GetTokenFromIdentity()).ToList();

            expertAdvisorModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            expertAdvisorModel.LoggedUserRole = GetUserRoleFromIdentity();
            expertAdvisorModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            expertAdvisorModel.Impersonator = GetImpersonatorFromIdentity();

            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(expertAdvisorModel);
        }
        /// <summary>
        /// The information page needs only the header fields and any pending message.
        /// </summary>
        public IActionResult ExpertAdvisorInformation()
        {
            OpenAccountModel expertAdvisorInformation = new OpenAccountModel();

            expertAdvisorInformation.LoggedUserFullName = GetUserFullNameFromIdentity();
            expertAdvisorInformation.LoggedUserRole = GetUserRoleFromIdentity();
            expertAdvisorInformation.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            expertAdvisorInformation.Impersonator = GetImpersonatorFromIdentity();


            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(expertAdvisorInformation);
        }
      

        /// <summary>
        /// Same list as GuruHome; the add, edit, delete and toggle actions of this section redirect
        /// here.
        /// </summary>
        public IActionResult ViewExpertAdvisors()
        {
            AutoTradingModel expertAdvisorModel = new AutoTradingModel();
            expertAdvisorModel.ForexExpertAdvisorList = managerForex.GetListOfExpertAdvisors(GetTokenFromIdentity()).ToList();

            expertAdvisorModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            expertAdvisorModel.LoggedUserRole = GetUserRoleFromIdentity();
            expertAdvisorModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            expertAdvisorModel.Impersonator = GetImpersonatorFromIdentity();

            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(expertAdvisorModel);
        }

        public IActionResult AddExpertAdvisor()
        {
            // Clears pending messages before the add form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            //initiate expertAdvisorModel viewModel

            AutoTradingModel expertAdvisorModel = new AutoTradingModel();

            expertAdvisorModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            expertAdvisorModel.LoggedUserRole = GetUserRoleFromIdentity();
            expertAdvisorModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            expertAdvisorModel.Impersonator = GetImpersonatorFromIdentity();

            return View(expertAdvisorModel);
        }

        [HttpPost]
        public IActionResult AddExpertAdvisor(ExpertAdvisor ForexExpertAdvisor)
        {
            // The bound ExpertAdvisor is passed to the manager as posted.
            int response = managerForex.AddExpertAdvisor(ForexExpertAdvisor,GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "New Expert Advisor created";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Something went wrong";
            }
         
            return RedirectToAction("ViewExpertAdvisors", "RegisteredUser");
        }

        /// <summary>
        /// Loads the expert advisor by the id from the request for the edit form.
        /// </summary>
        public IActionResult EditExpertAdvisor(int ExpertId)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AutoTradingModel expertAdvisorModel = new AutoTradingModel();

            expertAdvisorModel.ForexExpertAdvisor =  managerForex.GetExpertAdvisor(ExpertId, GetTokenFromIdentity());

            expertAdvisorModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            expertAdvisorModel.LoggedUserRole = GetUserRoleFromIdentity();
            expertAdvisorModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            expertAdvisorModel.Impersonator = GetImpersonatorFromIdentity();

            return View(expertAdvisorModel);
        }
        //Guru
        [HttpPost]
        public IActionResult EditExpertAdvisor(ExpertAdvisor forexExpertAdvisor)
        {
            // A result above zero counts as edited; ViewExpertAdvisors shows the outcome.
            int response = managerForex.EditExpertAdvisor(forexExpertAdvisor, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Expert Advisor successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Expert Advisor was not edited, something went wrong";
            }
            return RedirectToAction("ViewExpertAdvisors", "RegisteredUser");
        }

        public IActionResult DeleteExpertAdvisor(int expertID)
        {
            // Deletes by id with the caller's token, then returns to the expert advisor list.
            int response = managerForex.DeleteExpertAdvisor(expertID, GetTokenFromIdentity());


            if (response > 0)
            {
                TempData["SuccessMessage"] = "Expert Advisor successfully deleted";
            }
            else
            {
                TempData["SuccessMessage"] = "Expert Advisor was not deleted";
            }
            return RedirectToAction("ViewExpertAdvisors", "RegisteredUser");
        }

        [HttpPost]
        public IActionResult ToggleExpertAdvisor(int expertID)
        {
            // Sent as a POST from the list; the manager decides what the toggle changes, and this
            // action only reports whether the result is above zero.
            int response= managerForex.ToggleExpertAdvisor(expertID, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }
            return RedirectToAction("ViewExpertAdvisors", "RegisteredUser");
        }



        public IActionResult ViewScripts()
        {

            AutoTradingModel scriptsModel = new AutoTradingModel();
            // Loads every script the token allows, as a list for the view.
            scriptsModel.ForexScriptList = managerForex.GetListOfScripts(GetTokenFromIdentity()).ToList();

            scriptsModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            scriptsModel.LoggedUserRole = GetUserRoleFromIdentity();
            scriptsModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            scriptsModel.Impersonator = GetImpersonatorFromIdentity();

            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(scriptsModel);
        }

        public IActionResult AddScript()
        {
            // Clears pending messages before the add form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AutoTradingModel scriptsModel = new AutoTradingModel();
            scriptsModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            scriptsModel.LoggedUserRole = GetUserRoleFromIdentity();
            scriptsModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            scriptsModel.Impersonator = GetImpersonatorFromIdentity();

            return View(scriptsModel);
        }

        [HttpPost]
        public IActionResult AddScript(Scripts ForexScript)
        {
            // The bound Scripts object is passed as posted; ViewScripts shows the outcome.
            int response = managerForex.AddScript(ForexScript, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "New Script created";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Something went wrong";
            }
            return RedirectToAction("ViewScripts", "RegisteredUser");
        }
        [HttpPost]
        public IActionResult ToggleScripts(int scriptID)
        {
            // Same pattern as ToggleExpertAdvisor, applied to a script id.
            int response = managerForex.ToggleScripts(scriptID, GetTokenFromIdentity());
            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account edited";
                TempData["ErrorMessage"] = null;
              
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }
            return RedirectToAction("ViewScripts", "RegisteredUser");
        }

        public IActionResult EditScript(int ScriptId)
        {
            // Clears pending messages before the edit form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AutoTradingModel scriptsModel = new AutoTradingModel();
            // Loads the script by the id from the request.
            scriptsModel.ForexScript =  managerForex.GetScript(ScriptId, GetTokenFromIdentity());

            scriptsModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            scriptsModel.LoggedUserRole = GetUserRoleFromIdentity();
            scriptsModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            scriptsModel.Impersonator = GetImpersonatorFromIdentity();

            return View(scriptsModel);
        }
        [HttpPost]
        public IActionResult EditScript(Scripts forexScript)
        {
            // A result above zero counts as edited.
            int response = managerForex.EditScript(forexScript, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Script successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Script was not edited, something went wrong";
            }
            return RedirectToAction("ViewScripts", "RegisteredUser");
        }

        public IActionResult DeleteScript(int scriptID)
        {
            // Deletes the script by id with the caller's token, then returns to the script list.
            int response =  managerForex.DeleteScript(scriptID, GetTokenFromIdentity());


            if (response > 0)
            {
                TempData["SuccessMessage"] = "Script successfully deleted";
            }
            else
            {
                TempData["SuccessMessage"] = "Script was not deleted";
            }
            return RedirectToAction("ViewScripts", "RegisteredUser");
        }

        public IActionResult ViewSignals()
        {

            AutoTradingModel signalModel = new AutoTradingModel();
            // Loads the signals for the list, requested with the token alone.
            signalModel.ForexSignalList = managerForex.GetListOfSignals(GetTokenFromIdentity()).ToList();

            signalModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            signalModel.LoggedUserRole = GetUserRoleFromIdentity();
            signalModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            signalModel.Impersonator = GetImpersonatorFromIdentity();


            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(signalModel);
        }
        public IActionResult AddSignal()
        {
            // Clears pending messages before the add form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AutoTradingModel signalModel = new AutoTradingModel();
            signalModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            signalModel.LoggedUserRole = GetUserRoleFromIdentity();
            signalModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            signalModel.Impersonator = GetImpersonatorFromIdentity();


            return View(signalModel);
        }

        [HttpPost]
        public IActionResult AddSignal(Signal forexSignal)
        {
            // The bound Signal is passed as posted; ViewSignals shows the outcome.
            int response = managerForex.AddSignal(forexSignal, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Signal successfully added";
            }
            else
            {
                TempData["SuccessMessage"] = "Signal was not added";
            }
            return RedirectToAction("ViewSignals", "RegisteredUser");
        }
        [HttpPost]
        public IActionResult ToggleSignals(int signalId)
        {
            // Same pattern as the other toggles, applied to a signal id.
            int response = managerForex.ToggleSignals(signalId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }

            return RedirectToAction("ViewSignals", "RegisteredUser");
        }
        public IActionResult EditSignal(int signalId)
        {
            // Clears pending messages before the edit form opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AutoTradingModel signalModel = new AutoTradingModel();
            // Loads the signal by the id from the request.
            signalModel.ForexSignal = managerForex.GetSignal(signalId, GetTokenFromIdentity());

            signalModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            signalModel.LoggedUserRole = GetUserRoleFromIdentity();
            signalModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            signalModel.Impersonator = GetImpersonatorFromIdentity();

            return View(signalModel);
        }
        [HttpPost]
        public IActionResult EditSignal(Signal forexSignal)
        {
            // A result above zero counts as edited.
            int response = managerForex.EditSignal(forexSignal, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Signal successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Signal was not edited, something went wrong";
            }
            return RedirectToAction("ViewSignals", "RegisteredUser");
        }
        public IActionResult DeleteSignal(int signalId)
        {
            // Deletes the signal by id with the caller's token, then returns to the signal list.
            int response = managerForex.DeleteSignal(signalId, GetTokenFromIdentity());


            if (response > 0)
            {
                TempData["SuccessMessage"] = "Signal successfully deleted";
            }
            else
            {
                TempData["SuccessMessage"] = "Signal was not deleted";
            }
            return RedirectToAction("ViewSignals", "RegisteredUser");
        }
        #endregion Gurus

        #region Admins
        public IActionResult AdminAccount()
        {
            //receives the user, populates object and viewModel 
            AdminModel adminModel = new AdminModel();
            // Loads the administrator's own details with the identity's id and token; Index
            // redirects administrators here.
            adminModel.AdminAccount = managerUser.GetAdminInformation(GetUserIdFromIdentity(), GetTokenFromIdentity());


            adminModel.LoggedUserFullName = GetUserFullNameFromIdentity();
            adminModel.LoggedUserRole = GetUserRoleFromIdentity();
            adminModel.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            adminModel.Impersonator = GetImpersonatorFromIdentity();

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
        // GET: ViewUsersAccount
        public IActionResult ViewUsersAccount()
        {

           
            // The model carries an empty user and an empty role list so that the view has objects
            // to bind to. The user list itself is not part of this model; GetListOfUsers returns
            // it as JSON on a separate request.
            AdminModel viewUsersAccountModel = new AdminModel()
            {
                EditUser = new Entities.Legacy.User(),
                ListRoles = new List<IRole>(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
            //do not pass the list


            if (TempData["SuccessMessage"] != null)
            {
                // Shows messages left by EditUserAccount, ReturnAdminPanel and the expert advisor
                // Pause and Stop actions, all of which redirect here.
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            return View(viewUsersAccountModel);
        }
        [HttpPost]
        public IActionResult GetListOfUsers()
        {
            // Returns every user account the token allows, serialised as JSON.
            return Json(managerUser.GetUsersAccount(GetTokenFromIdentity()).ToList());
        }

        [HttpPost]
        public IActionResult GetUserListForexAccounts(int userId)
        {
            // Returns the forex accounts of the given userId, not of the caller, as JSON.
            return Json(managerForex.GetUserListForexAccounts(userId, GetTokenFromIdentity()).ToList());
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateAdminUsername(string username,int userId)
        {
            // Same result mapping as ValidateUsername, except that userId is also passed to the
            // manager with the name.
            bool? response = managerUser.ValidateAdminUsername(username, userId);

            if (response.HasValue)
            {
                if (response == true)
                {
                    return Json("User name already exists. Please enter a different user name.");
                }
                else
                {
                    return Json(true);
                }
            }
            else
            {
                return Json(true);
            }
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateAdminUserEmail(string useremail, int userId)
        {
            // Same result mapping as ValidateUserEmail, with userId also passed to the manager.
            bool? response = managerUser.ValidateAdminUserEmail(useremail, userId);

            if (response.HasValue)
            {
                if (response == true)
                {
                    return Json("Email is already in use. Please enter a different email.");
                }
                else
                {
                    return Json(true);
                }
            }
            else
            {
                return Json(true);
            }
        }

        [HttpPost]
        public IActionResult GetUser(int userId)
        {
            // Clears pending messages before the modal opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // The user record and the full role list fill the modal, which is returned as a
            // partial view rather than a full page.
            AdminModel viewUsersAccountModel = new AdminModel()
            {
                EditUser = managerUser.GetUser(userId, GetTokenFromIdentity()),
                ListRoles = managerRole.GetListOfRoles().ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()

            };

            return PartialView("_ModalViewUser", viewUsersAccountModel);


        }
        
        /// <summary>
        /// Full-page edit of any user selected by userId, with the role list for the role dropdown.
        /// </summary>
        public IActionResult EditUserAccount(int userId)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AdminModel viewUsersAccountModel = new AdminModel()
            {
                EditUser = managerUser.GetUser(userId, GetTokenFromIdentity()),
                ListRoles = managerRole.GetListOfRoles().ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };

            // EditUser must be non-null here, or these lines throw. Copying the values to the
            // model's top-level properties lets the form bind them there, and the POST overload
            // copies them back.
            viewUsersAccountModel.UserName = viewUsersAccountModel.EditUser.UserName;
            viewUsersAccountModel.UserEmail = viewUsersAccountModel.EditUser.UserEmailAddress;
            viewUsersAccountModel.UserID = viewUsersAccountModel.EditUser.UserID;


            return View(viewUsersAccountModel);
        }

        [HttpPost]
        public IActionResult EditUserAccount(AdminModel model)
        {
            // The top-level values always override the nested ones, so the username, email and id
            // that are saved come from the top-level form fields.
            model.EditUser.UserEmailAddress= model.UserEmail;
            model.EditUser.UserName = model.UserName;
            model.EditUser.UserID = model.UserID;

            // A result above zero counts as edited; ViewUsersAccount shows the outcome.
            int response = managerUser.UpdateUsersAccount(model.EditUser, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Profile successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Profile was not edited, something went wrong";
            }
            return RedirectToAction("ViewUsersAccount", "RegisteredUser");
        }

        [HttpPost]
        public IActionResult SetLoginEnabled(int userId, bool loginEnabled)
        {
            // Passes the target user and the flag straight to the manager; the outcome is shown on
            // AdminAccount.
            int response = managerUser.SetLoginEnabled(userId, loginEnabled ,GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Account successfully edited";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Account was not edited, something went wrong";
            }

            return RedirectToAction("AdminAccount", "RegisteredUser");
        }
              
        //Login existing User as Impersonate User
        public async Task<IActionResult> ImpersonateUser(string userName)
        {
            // Only a role string exactly equal to "Administrator" may impersonate; anyone else is
            // sent to Index.
            if (GetUserRoleFromIdentity() != "Administrator")
            {
                return RedirectToAction("Index");
            }

            // The administrator's username and token are read before signing out. The username
            // becomes the impersonator stored in the new identity, and the token is reused to load
            // and sign in the target user.
            string impersonator = GetUsernameFromIdentity();

            string token = GetTokenFromIdentity();

            //sign out current user
            await HttpContext.SignOutAsync("BelderexScheme");
            // Deletes the cookie in addition to calling SignOutAsync, so the administrator's
            // session ends before the new sign-in.
            Response.Cookies.Delete("belderexCookie");

            // The target user is loaded with the administrator's token.
            Entities.Legacy.User appUserState = managerUser.GetLoggedUser(userName, token);

            if (appUserState !=null)
            {
                // Signs in as the target with impersonation set and the administrator's username
                // as impersonator; ReturnAdminPanel reads that impersonator later.
                Task<int> response = IdentitySignIn(appUserState, token, true, impersonator);
                response.Wait();

                // A target with RoleID 4 lands on ViewUsersAccount; any other role goes to Index,
                // which redirects by role.
                if (appUserState.RoleID == 4)
                { return RedirectToAction("ViewUsersAccount");
                }

                return RedirectToAction("Index");

            }
            else
            {
               // When the user cannot be loaded, the administrator is already signed out at this
               // point and ends up on the Home page.
               return RedirectToAction("Index", "Home");
            }

        }
        
        public async Task<IActionResult> ReturnAdminPanel()
        {
            // Reads the stored impersonator and the current token before the sign-out below.
            string impersonator = GetImpersonatorFromIdentity();

            string token = GetTokenFromIdentity();

            //sign out current user
            await HttpContext.SignOutAsync("BelderexScheme");
            Response.Cookies.Delete("belderexCookie");

            // Loads the impersonating user again by username, with the token carried over from the
            // impersonated session.
            Entities.Legacy.User appUserState = managerUser.GetLoggedUser(impersonator, token);

            if (appUserState != null)
            {
                // Signs back in as a normal, non-impersonated user with an empty impersonator.
                Task<int> response = IdentitySignIn(appUserState, token, false, ""); 
                response.Wait();

                TempData["SuccessMessage"] = "Impersonationg finished, back to Admin Panel";
                TempData["ErrorMessage"] = null;
                return RedirectToAction("ViewUsersAccount", "RegisteredUser");

            }
            else
            {
                return RedirectToAction("Index", "Home");


            }
        }

        #region VPS control
        [HttpPost]
        public IActionResult StartExpertAdvisor(int  expertAdvisorInstanceId)
        {
            // Returns the manager's raw integer as JSON rather than redirecting, unlike Pause and
            // Stop below.
            int response = managerMT4Server.StartEATerminal(expertAdvisorInstanceId, GetTokenFromIdentity());

            return Json(response);
        }
        [HttpPost]
        public IActionResult PauseExpertAdvisor(int expertAdvisorInstanceId)
        {
            // The outcome goes to TempData and is shown on ViewUsersAccount. The similar
            // PauseEATerminal action redirects to VPSManagement instead.
            int response = managerMT4Server.PauseEATerminal(expertAdvisorInstanceId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Expert Advisor Paused";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Expert Advisor not paused, something went wrong";
            }
            return RedirectToAction("ViewUsersAccount", "RegisteredUser");
        }
        [HttpPost]
        public IActionResult StopExpertAdvisor(int expertAdvisorInstanceId)
        {
            // Same flow as PauseExpertAdvisor, but it calls StopEATerminal.
            int response = managerMT4Server.StopEATerminal(expertAdvisorInstanceId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Expert Advisor Stopped";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Expert Advisor not stopped, something went wrong";
            }
            return RedirectToAction("ViewUsersAccount", "RegisteredUser");
        }


        public IActionResult VPSManagement()
        {
            // Only header fields and any pending message are passed; servers and terminals come
            // through the JSON actions that follow.
            AdminModel viewVPSManagement = new AdminModel()
            {
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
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

            return View(viewVPSManagement);
        }
        [HttpPost]
        public IActionResult GetListMT4Servers()
        {
            // Materialises the server list before it is serialised to JSON.
            List<Entities.Legacy.MT4Server> lstServers = managerMT4Server.GetListMT4Servers(GetTokenFromIdentity()).ToList();

            return Json(lstServers);
        }
        [HttpPost]
        public IActionResult GetListMT4Terminals(int serverId)
        {
            // Passed to Json without ToList, so the sequence is enumerated when the result is
            // serialised during execution.
            IEnumerable<Entities.Legacy.MT4Terminal> lstTerminals = managerMT4Server.GetListMT4Terminals(serverId, GetTokenFromIdentity());

            return Json(lstTerminals);
        }

        [HttpGet]
        public IActionResult ConnectMT4Server(int serverId)
        {

            // Builds a placeholder server carrying only ServerID, which is enough for the modal to
            // post the id back.
            Entities.Legacy.MT4Server server = new Entities.Legacy.MT4Server()
            {
                ServerID = serverId
            };

            AdminModel modelServer = new AdminModel()
            {
                EditServer = server,
                ListInstalledTerminals = managerMT4Server.GetInstalledTerminals(serverId, GetTokenFromIdentity()).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
            return PartialView("_ModalConnectServer", modelServer);
        }
        [HttpPost]
        public IActionResult ConnectMT4Server(AdminModel item)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // Only EditServer.ServerID from the posted model is used; EditServer must be bound, or
            // this line throws.
            int response = managerMT4Server.ConnectServer(item.EditServer.ServerID, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Server successfully connected";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Server was not connected, something went wrong";
            }

            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        [HttpGet]
        public IActionResult DisconnectMT4Server(int serverId)
        {
            Entities.Legacy.MT4Server server = new Entities.Legacy.MT4Server()
            {
                ServerID = serverId
            };

            // Reuses the connect modal partial, but fills it with the terminals that are running
            // rather than the installed ones.
            AdminModel modelServer = new AdminModel()
            {
                EditServer = server,
                ListInstalledTerminals = managerMT4Server.GetRunningTerminals(serverId, GetTokenFromIdentity()).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
            return PartialView("_ModalConnectServer", modelServer);
        }

        [HttpPost]
        public IActionResult DisconnectMT4Server(AdminModel item)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // Shuts down all terminals before the server is disconnected. EditServer must be
            // bound.
            int response = managerMT4Server.ShutDownAllTerminals(item.EditServer.ServerID, GetTokenFromIdentity());

            // Zero is accepted here, unlike the > 0 checks elsewhere. For example, a result of 0
            // still goes on to disconnect the server, while -1 stops with the terminals message
            // and leaves the server connected.
            if (response >= 0)
            {
                // The disconnect result overwrites response and is judged by the usual > 0 rule.
                response = managerMT4Server.DisconnectServer(item.EditServer.ServerID, GetTokenFromIdentity());

                if (response > 0)
                {
                    TempData["SuccessMessage"] = "Server successfully disconnected";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Server was not disconnected, something went wrong";
                }
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Terminals were not shutdown, something went wrong";
            }

            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        [HttpPost]
        public IActionResult AddMT4VPS(AdminModel model)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            int response;

            // ServerID 0 marks a server that has not been stored yet and takes the add branch; any
            // other id edits the existing server. For example, 0 calls AddServer, while 7 calls
            // EditServer.
            if (model.EditServer.ServerID == 0) //is a new Server not created yet
            {
                response = managerMT4Server.AddServer(model.EditServer, GetTokenFromIdentity());

                if (response > 0)
                {
                    TempData["SuccessMessage"] = "Server successfully added";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Server was not added, something went wrong";
                }
            }
            else
            {
                response = managerMT4Server.EditServer(model.EditServer, GetTokenFromIdentity());

                if (response > 0)
                {
                    TempData["SuccessMessage"] = "Changes successfully saved";
                    TempData["ErrorMessage"] = null;
                }
                else
                {
                    TempData["SuccessMessage"] = null;
                    TempData["ErrorMessage"] = "Changes were not saved, something went wrong";
                }
            }

            return RedirectToAction("VPSManagement", "RegisteredUser");
        }
        [HttpPost]
        public IActionResult GetVPS(int serverId)
        {

            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AdminModel modelVPS = new AdminModel();

            // Loads the stored server by id and returns it in the add-server modal partial.
            modelVPS.EditServer = managerMT4Server.GetServer(serverId, GetTokenFromIdentity());

            modelVPS.LoggedUserFullName = GetUserFullNameFromIdentity();
            modelVPS.LoggedUserRole = GetUserRoleFromIdentity();
            modelVPS.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            modelVPS.Impersonator = GetImpersonatorFromIdentity();

            return PartialView("_ModalAddServer", modelVPS);
        }
        public IActionResult DeleteVPS(int serverId)
        {

            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // Removes the server by id; the outcome is shown on VPSManagement.
            int response = managerMT4Server.DeleteServer(serverId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Server successfully removed";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Server was not removed, something went wrong";
            }
            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        //terminals

        [HttpPost]
        public IActionResult GetTerminal(int terminalId)
        {
            // Clears pending messages before the terminal modal opens.
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            AdminModel modelTerminal = new AdminModel();

            // The terminal must be found, because its UserID is read below; the trader and expert
            // advisor lists fill the modal's dropdowns.
            modelTerminal.EditTerminal = managerMT4Server.GetTerminal(terminalId, GetTokenFromIdentity());
            modelTerminal.ListBasicTraders = managerMT4Server.GetListBasicTraders(GetTokenFromIdentity()).ToList();
            modelTerminal.ListExpertAdvisors = managerMT4Server.GetEnabledExpertAdvisors(GetTokenFromIdentity()).ToList();
            modelTerminal.LoggedUserFullName = GetUserFullNameFromIdentity();
            modelTerminal.LoggedUserRole = GetUserRoleFromIdentity();
            modelTerminal.IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity());
            modelTerminal.Impersonator = GetImpersonatorFromIdentity();

            // A UserID of 0 means no trader is assigned to the terminal, so no forex accounts are
            // fetched.
            if(modelTerminal.EditTerminal.UserID!=0)
            {
                modelTerminal.ListForexAccounts = managerForex.GetListOfForexAccounts(modelTerminal.EditTerminal.UserID, GetTokenFromIdentity()).ToList();
            }
            else
            {
                // An empty list rather than null, so the modal always has a list to bind.
                modelTerminal.ListForexAccounts = new List<IForexLogin>();
            }


            return PartialView("_ModalEditTerminal", modelTerminal);
        }
        [HttpPost]
        public IActionResult ManageTerminal(AdminModel model)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // The posted terminal is saved as bound; the outcome is shown on VPSManagement.
            int response = managerMT4Server.EditTerminal(model.EditTerminal, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Changes successfully saved";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Changes were not saved, something went wrong";
            }

            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        public IActionResult ConnectTerminal(int terminalId)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // Starts the terminal by id; the result is shown as "started" or "not started" on
            // VPSManagement.
            int response = managerMT4Server.ConnectTerminal(terminalId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Terminal successfully started";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Terminal was not started, something went wrong";
            }
            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        public IActionResult DisconnectTerminal(int terminalId)
        {
            TempData["SuccessMessage"] = null;
            TempData["ErrorMessage"] = null;

            // Shuts the terminal down by id; a result above zero counts as shut down.
            int response = managerMT4Server.DisconnectTerminal(terminalId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Terminal successfully shutdown";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Terminal was not shutdown, something went wrong";
            }


            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        [HttpPost]
        public IActionResult StartEATerminal(int expertAdvisorInstanceId)
        {

            // Same manager call as StartExpertAdvisor, also returned as a raw integer in JSON.
            int response = managerMT4Server.StartEATerminal(expertAdvisorInstanceId, GetTokenFromIdentity());

            return Json(response);
        }
        [HttpPost]
        public IActionResult PauseEATerminal(int expertAdvisorInstanceId)
        {
            // Same as PauseExpertAdvisor, except that the outcome is shown on VPSManagement.
            int response = managerMT4Server.PauseEATerminal(expertAdvisorInstanceId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Expert Advisor Paused";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Expert Advisor not paused, something went wrong";
            }
            return RedirectToAction("VPSManagement", "RegisteredUser");
        }
        [HttpPost]
        public IActionResult StopEATerminal(int expertAdvisorInstanceId)
        {
            // Same as StopExpertAdvisor, except that the outcome is shown on VPSManagement.
            int response = managerMT4Server.StopEATerminal(expertAdvisorInstanceId, GetTokenFromIdentity());

            if (response > 0)
            {
                TempData["SuccessMessage"] = "Expert Advisor Stopped";
                TempData["ErrorMessage"] = null;
            }
            else
            {
                TempData["SuccessMessage"] = null;
                TempData["ErrorMessage"] = "Expert Advisor not stopped, something went wrong";
            }
            return RedirectToAction("VPSManagement", "RegisteredUser");
        }

        [HttpPost]
        public IActionResult GetForexAccounts(int userId)
        {
            // Returns the forex accounts of any userId passed in, for the terminal modal, as JSON.
            List<IForexLogin> lstForexAccounts = managerForex.GetListOfForexAccounts(userId, GetTokenFromIdentity()).ToList();
            
            return Json(lstForexAccounts);
        }
   
        #endregion VPS Control
        #endregion Admins

        #region All Users except New User
        public async Task<IActionResult> Logout()
        {
            // The token is handed to the login manager first, while the identity still holds it.
            // Then the scheme sign-out runs and the cookie is deleted.
            managerLogin.Logout(GetTokenFromIdentity());
            await HttpContext.SignOutAsync("BelderexScheme");
            Response.Cookies.Delete("belderexCookie");

            // After logout the user is sent to the public Home page, since every other action here
            // requires sign-in.
            return RedirectToAction("Index", "Home");
        }
        #endregion

        #region  Stuff

        public IActionResult About()
        {
            // Static information pages that only set a message or render a view.
            ViewData["Message"] = "Your application description page.";

            return View();
        }

        public IActionResult Contact()
        {
            ViewData["Message"] = "Your contact page.";

            return View();
        }

        public IActionResult Privacy()
        {
            return View();
        }
        /// <summary>
        /// Turns off caching of the error page, so each error shows its own request id.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // Uses the current Activity id when one exists, and otherwise the request's
            // TraceIdentifier, so the id is never null.
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }


        #endregion Stuff

    }
}

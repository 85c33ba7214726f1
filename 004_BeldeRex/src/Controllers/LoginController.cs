/*
 * Handles sign-in, remember-me auto-login, sign-out, trader and developer registration, and a
 * three-step password recovery. Credentials go to the token manager, whose access token is read as
 * a role name. A non-empty one signs the user in through IdentitySignIn. A remember-me choice
 * stores the username and password in a data-protected cookie, which the GET login action
 * unprotects and replays. Both registration posts hash the password and security answers, create
 * the account through the user manager and then reuse the login post. Recovery passes state
 * through TempData: first the username to the question page, then the verified login id to the
 * reset post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Business;
using Business.Interfaces;
using Entities;
using BeldeRex.Models;
using Entities.Requests;

namespace BeldeRex.Controllers
{
    public class LoginController : BaseController
    {
        private readonly ILoginManager loginManager;
        private readonly IUserManager userManager;
        private readonly IRoleManager roleManager;
        private readonly IUserAnswerManager userAnswerManager;
        private readonly ISecurityQuestionManager securityQuestionManager;
        private readonly ITokenManager tokenManager;
        /// <summary>
        /// Built directly rather than injected; it supplies the country, title, state and security
        /// question lists for the registration forms.
        /// </summary>
        private readonly IBelderexManager belderexManager = new BelderexManager();
        /// <summary>
        /// The protector is created with the purpose "belderexCookie". Only a value protected under
        /// this same purpose unprotects, so the writing and reading paths must share this
        /// instance's purpose.
        /// </summary>
        private readonly IDataProtector cookieProtector;

        public LoginController(ILoginManager loginManager, IRoleManager roleManager, IUserManager userManager, 
            IUserAnswerManager userAnswerManager, ISecurityQuestionManager securityQuestionManager, ITokenManager tokenManager, IDataProtectionProvider dataProtectionProvider)
        {
            this.cookieProtector = dataProtectionProvider.CreateProtector("belderexCookie");
            this.loginManager = loginManager;
            this.roleManager = roleManager;
            this.userManager = userManager;
            this.userAnswerManager = userAnswerManager;
            this.securityQuestionManager = securityQuestionManager;
            this.tokenManager = tokenManager;
        }

        public IActionResult AccountLogin()
        {
            // The same cookie name is written by the post action and deleted in Logout.
            string cookieValue = Request.Cookies["belderexCookie"];

            if (!string.IsNullOrEmpty(cookieValue))
            {
                string[] loginInfo;
                try
                {
                    // Unprotect throws CryptographicException for a value it cannot verify or
                    // decrypt. The plain text is username;password, and only the first two
                    // segments after the split are used.
                    loginInfo = cookieProtector.Unprotect(cookieValue).Split(';');
                }
                catch (CryptographicException)
                {
                    // A cookie written before its value was protected is not read.
                    return View();
                }
                string username = loginInfo[0];
                string password = loginInfo[1];
                // Replays the stored credentials through the post overload with rememberme true,
                // so each successful auto-login rewrites the cookie with a fresh one-year expiry.
                return AccountLogin(username, password, true);
            }
            else
            {
                return View();
            }
        }

        [HttpPost]
        public IActionResult AccountLogin(string username, string userpassword, bool rememberme = false)
        {
            // The token lookup is the credential check. A null result or an empty AccessToken
            // falls through to the invalid-credentials branch, and the AccessToken text is
            // compared as a role name.
            string roleName = tokenManager.Get(username, userpassword)?.AccessToken;

            // The literal "Inactive" is tested first, so a disabled account gets its own message
            // and is never signed in or given a cookie.
            if (roleName == "Inactive")
            {
                ViewBag.ValidateUser = "Your account has been disabled, please contact the administrator.";
                return View("AccountLogin");
            }
            else if (!string.IsNullOrEmpty(roleName))
            {
                if (rememberme)
                {
                    CookieOptions option = new CookieOptions();

                    option.Expires = DateTime.Now.AddYears(1);
                    // The cookie policy makes it SameSite=None, which browsers keep only on a Secure cookie.
                    option.Secure = true;
                    // HttpOnly keeps the cookie out of reach of page scripts while it is still
                    // sent with every request to the site.
                    option.HttpOnly = true;

                    // The password is kept only in the site's protected (encrypted and signed) form.
                    Response.Cookies.Append("belderexCookie", cookieProtector.Protect(username + ";" + userpassword), option);
                }
                
                // Sign-in needs the Login record. If GetLoggedUser returns null, no identity is
                // issued, but the redirect to Home still happens.
                Login login = loginManager.GetLoggedUser(username);
                if (login != null)
                {
                    UserProfile profile = userManager.Get(login.Id);
                    // The token is fetched again here, and its AccessToken is passed to
                    // IdentitySignIn together with the profile and login.
                    var tokenData = tokenManager.Get(username, userpassword);
                    IdentitySignIn(profile, login, tokenData.AccessToken);
                }

                return RedirectToAction("Index", "Home");
            }
            else
            {
                ViewBag.ValidateUser = "The entered credentials are invalid. Please try again or reset your password.";
                return View("AccountLogin");
            }
        }

        public IActionResult Logout()
        {
            // Secure matches the options used when the cookie was appended, so the expiring
            // Set-Cookie header carries the attribute that the SameSite=None policy requires.
            Response.Cookies.Delete("belderexCookie", new CookieOptions { Secure = true });
            IdentitySignOut();
            return RedirectToAction("Index", "Home"); 
        }

        // Trader registration form
        public IActionResult OpenAccount()
        {
            // The form gets every lookup list from BelderexManager, apart from roles, which come
            // from the injected role manager.
            LoginModel newUser = new LoginModel()
            {
                ListCountries = belderexManager.CountryManager.GetAll().ToList(),
                ListTitles = belderexManager.TitleManager.GetAll().ToList(),
                ListStates = belderexManager.StateManager.GetAll().ToList(),
                ListRoles = roleManager.GetAll().ToList(),
                ListSecurityQuestions = belderexManager.SecurityQuestionManager.GetAll().ToList()
            };

            return View(newUser);
        }

        // Trader registration form insert method
        [HttpPost]
        public IActionResult OpenAccount(LoginModel newUser)
        {
            // Username, email and password arrive as top-level fields. They are copied into the
            // Login entity, with the password hashed by the login manager, and the Login is
            // attached to the profile passed to OpenTraderAccount.
            newUser.Login.Username = newUser.UserName;
            newUser.Login.Email = newUser.UserEmail;
            newUser.Login.Password = loginManager.HashPassword(newUser.UserPassword);
            newUser.UserProfile.Login = newUser.Login;



            // Exactly three answers are built, one for each chosen question id, in form order.
            IList<UserAnswer> lstAnswers = new List<UserAnswer>()
            { 
                CreateAnswer(newUser.QuestionId1, newUser.Answer1), 
                CreateAnswer(newUser.QuestionId2, newUser.Answer2), 
                CreateAnswer(newUser.QuestionId3, newUser.Answer3)
            };


            // -1 is the failure value; any other id counts as a created account.
            var traderId = userManager.OpenTraderAccount(newUser.UserProfile, lstAnswers);


            if (traderId != -1)
            {
                // Signs the new user in with the plain password just entered and rememberme false,
                // so no cookie is written.
                return AccountLogin(newUser.UserName, newUser.UserPassword);
            }
            else
            {
                ViewBag.OpenAccountError = "There was an error creating the account";
                // The bound model is reused so the user's entries stay, and its lists are filled
                // again so the redisplayed form has them.
                newUser.ListCountries = belderexManager.CountryManager.GetAll().ToList();
                newUser.ListTitles = belderexManager.TitleManager.GetAll().ToList();
                newUser.ListStates = belderexManager.StateManager.GetAll().ToList();
                newUser.ListRoles = roleManager.GetAll().ToList();
                newUser.ListSecurityQuestions = belderexManager.SecurityQuestionManager.GetAll().ToList();
                return View(newUser);
            }
        }

        private UserAnswer CreateAnswer(int questionId, string answer)
        {
            // BCrypt adds a random salt on each call, so two users with the same answer store
            // different hashes.
            return new UserAnswer
            {
                SecurityQuestionId = questionId,
                Answer = BCrypt.Net.BCrypt.HashPassword(answer)
            };
        }

        // Developer registration form
        public IActionResult OpenDeveloperAccount()
        {            
            LoginModel newUser = new LoginModel()
            {
                ListCountries = belderexManager.CountryManager.GetAll().ToList(),
                ListTitles = belderexManager.TitleManager.GetAll().ToList(),
                ListStates = belderexManager.StateManager.GetAll().ToList(),
                ListRoles = roleManager.GetAll().ToList(),
                ListSecurityQuestions = belderexManager.SecurityQuestionManager.GetAll().ToList()
            };
            // Login and its Role are created empty so the developer form's model has non-null
            // nested objects.
            newUser.Login = new Login() { Role = new Role() };

            return View(newUser);
        }

        // Developer registration form insert method
        [HttpPost]
        public IActionResult OpenDeveloperAccount(LoginModel newUser)
        {
            newUser.Login.Username = newUser.UserName;
            newUser.Login.Email = newUser.UserEmail;
            newUser.Login.Password = loginManager.HashPassword(newUser.UserPassword);
            newUser.UserProfile.Login = newUser.Login;
            // Takes Login.Id as it stands after binding, before OpenDeveloperAccount runs. The
            // request then bundles the profile, the contract and three hashed answers.
            newUser.ContractType.LoginId = newUser.Login.Id;

            OpenDeveloperAccountRequest openDeveloper = new OpenDeveloperAccountRequest()
            {
                Profile = newUser.UserProfile, Contract = newUser.ContractType,
                Answers = new List<UserAnswer>
                {
                    CreateAnswer(newUser.QuestionId1, newUser.Answer1),
                    CreateAnswer(newUser.QuestionId2, newUser.Answer2),
                    CreateAnswer(newUser.QuestionId3, newUser.Answer3)
                }
            };
            // Same convention as the trader path: -1 means the account was not created.
            var developerId = userManager.OpenDeveloperAccount(openDeveloper);
            if (developerId != -1)
            {
                return AccountLogin(newUser.UserName, newUser.UserPassword);
            }
            else
            {
                ViewBag.OpenAccountError = "There was an error creating the account";
                newUser.ListCountries = belderexManager.CountryManager.GetAll().ToList();
                newUser.ListTitles = belderexManager.TitleManager.GetAll().ToList();
                newUser.ListStates = belderexManager.StateManager.GetAll().ToList();
                newUser.ListRoles = roleManager.GetAll().ToList();
                newUser.ListSecurityQuestions = belderexManager.SecurityQuestionManager.GetAll().ToList();
                return View(newUser);
            }
        }

        public IActionResult UnauthorizedUser()
        {
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateNewUsername(string username)
        {
            bool isNameAvailable = loginManager.ValidateNewUsername(username);
            if (!isNameAvailable)
            {
                // A message string or true is the shape that remote validation reads: the string
                // is shown as the error, and true passes.
                return Json("User name already exists. Please enter a different user name.");
            }
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public IActionResult ValidateNewEmail(string useremail)
        {
            // True means no existing account uses this email.
            bool isEmailAvailable = loginManager.ValidateNewEmail(useremail);
            if (!isEmailAvailable)
            {
                return Json("Email is already in use. Please enter a different email.");
            }
            return Json(true);
        }

        public IActionResult ForgetPassword()
        {
            ForgetPasswordModel forgetModel = new ForgetPasswordModel();
            return View(forgetModel);
        }

        [HttpPost]
        public IActionResult ForgetPassword(ForgetPasswordModel forgetModel)
        {
            ForgetPasswordModel forgetP = new ForgetPasswordModel();
            // Date of birth, username and email are checked together; 1 means they match a user.
            var returnMessage = loginManager.UserForgetPassword(forgetModel.UserDOB, forgetModel.UserName, forgetModel.UserEmail);

            if (returnMessage == 1)
            {

                var userNametoSQ = forgetModel.UserName;
                // TempData carries the username across the redirect and is removed once the next
                // request reads it.
                TempData["Username"] = userNametoSQ;
                return RedirectToAction("ForgetPasswordConfirmation", "Login");
            }
            else
            {
                ViewBag.ForgetPassword = "We are sorry, but some of the details you entered appear to be incorrect. Please try again, or contact us for further assistance.";
                // A new empty model is returned, so the entered details are not shown again.
                return View(forgetP);
            }
        }

        public IActionResult ForgetPasswordConfirmation()
        {
            // Reading TempData here consumes the value, so refreshing this page sends the user
            // back to ForgetPassword.
            var username = TempData["Username"]?.ToString();
            if (string.IsNullOrEmpty(username))
            {
                return RedirectToAction("ForgetPassword", "Login");
            }

            List<UserAnswer> usq = userAnswerManager.GetUserSecurityQuestions(username).ToList();
            // Three stored answers are required. For example, a user with only two is sent back to
            // the start, and when more exist only the first three are used.
            if (usq.Count < 3)
            {
                return RedirectToAction("ForgetPassword", "Login");
            }
            ForgetPasswordModel forgetPassword = new ForgetPasswordModel();
            // The login id comes from the first answer row and is posted back with the question
            // ids for verification.
            forgetPassword.LoginId = usq[0].LoginId;
            forgetPassword.Question1 = securityQuestionManager.Get(usq[0].SecurityQuestionId).Description;
            forgetPassword.Question2 = securityQuestionManager.Get(usq[1].SecurityQuestionId).Description;
            forgetPassword.Question3 = securityQuestionManager.Get(usq[2].SecurityQuestionId).Description;
            forgetPassword.QuestionId1 = usq[0].SecurityQuestionId;
            forgetPassword.QuestionId2 = usq[1].SecurityQuestionId;
            forgetPassword.QuestionId3 = usq[2].SecurityQuestionId;


            return View(forgetPassword);
        }

        [HttpPost]
        public IActionResult ForgetPasswordConfirmation(ForgetPasswordModel forgetModel)
        {
            int loginId = forgetModel.LoginId;
            ForgetPasswordModel forgetPassword = new ForgetPasswordModel();
            // Verification is keyed on the posted LoginId and question ids together with the three
            // typed answers.
            bool answerConfirmation = userAnswerManager.ValidateSecurityAnswer(forgetModel.LoginId, forgetModel.QuestionId1,
                forgetModel.QuestionId2, forgetModel.QuestionId3,
                forgetModel.Answer1, forgetModel.Answer2, forgetModel.Answer3);

            if (answerConfirmation)
            {
                // The verified id is kept in TempData, and the reset post accepts only a LoginId
                // equal to it.
                TempData["ResetLoginId"] = loginId.ToString();
                return RedirectToAction("ResetPassword", "Login", new { id = loginId });
            }
            else
            {
                ViewBag.ForgetPassword = "We are sorry, but some of the answers you entered appear to be incorrect. Please try again.";
                // The form is rebuilt from the posted ids and question texts, with the answers
                // cleared so the user retypes all three.
                forgetPassword.LoginId = forgetModel.LoginId;
                forgetPassword.QuestionId1 = forgetModel.QuestionId1;
                forgetPassword.QuestionId2 = forgetModel.QuestionId2;
                forgetPassword.QuestionId3 = forgetModel.QuestionId3;
                forgetPassword.Question2 = forgetModel.Question2;
                forgetPassword.Question1 = forgetModel.Question1;
                forgetPassword.Question3 = forgetModel.Question3;
                forgetPassword.Answer1 = "";
                forgetPassword.Answer2 = "";
                forgetPassword.Answer3 = "";

                return View("ForgetPasswordConfirmation", forgetPassword);
            }

        }

        /// <summary>
        /// This GET does not read TempData, so ResetLoginId set after verification is still there
        /// when the form posts.
        /// </summary>
        public IActionResult ResetPassword(int id)
        {
            ForgetPasswordModel forgetModel = new ForgetPasswordModel() { LoginId = id };

            return View(forgetModel);
        }

        [HttpPost]
        public IActionResult ResetPassword(ForgetPasswordModel forgetp)
        {
            string verifiedLoginId = TempData["ResetLoginId"] as string;
            // Example: ResetLoginId "42" with posted LoginId 42 continues. A missing value or a
            // posted 43 ends here, and since Keep is not called on this path, the stored id is
            // dropped and the questions must be answered again.
            if (verifiedLoginId == null || verifiedLoginId != forgetp.LoginId.ToString())
            {
                ViewBag.SuccessMessage = null;
                ViewBag.ErrorMessage = "Something went wrong, Please try again";
                return View();
            }

            // The new password is hashed with BCrypt before ResetPassword receives it; 1 from
            // ResetPassword means success.
            forgetp.NewPassword = BCrypt.Net.BCrypt.HashPassword(forgetp.NewPassword);
            int returnMessage = loginManager.ResetPassword(forgetp.LoginId, forgetp.NewPassword);

            if (returnMessage == 1)
            {
                TempData["Confirmation"] = "Password reset was successful. Please go back to the login page.";
                return RedirectToAction("ResetPasswordConfirmation", "Login");
            }
            else
            {
                // Keep retains ResetLoginId past this request, so the user can retry the reset
                // without answering the questions again.
                TempData.Keep("ResetLoginId");
                ViewBag.SuccessMessage = null;
                ViewBag.ErrorMessage = "Something went wrong, Please try again";
                return View();
            }
        }

        public IActionResult ResetPasswordConfirmation()
        {

            // Shows the message that the successful reset post stored in TempData.
            ViewBag.SuccessMessage = TempData["Confirmation"].ToString();
            return View();
        }
    }
}

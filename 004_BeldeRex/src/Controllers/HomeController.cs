/*
 * Routes a user from the landing page to the home screen for their role, and builds the view
 * models for the trader, developer and guru screens. Each role screen combines data from the
 * injected managers with identity details read through BaseController helpers: name, role,
 * impersonation state and, for traders, email. Messages that a previous redirecting action left in
 * TempData are copied into ViewBag, and a success message wins over an error message. Index and
 * Trader first send a visitor who is not authenticated but still carries the belderexCookie cookie
 * to the login action.
 */
using Business.Interfaces;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using BeldeRex.Models;

namespace BeldeRex.Controllers
{
    /// <summary>
    /// Class for the home endpoint calls, containing actions for account, trader, developer and guru screens. Inherits the class base controller
    /// </summary>

    public class HomeController : BaseController
    {

        /// <summary>
        /// userManager feeds the developer and guru screens, while forexManager,
        /// graphTemplateManager and emailFormatManager feed the trader screen.
        /// </summary>
        private readonly IUserManager userManager;
        private readonly IForexManager forexManager;
        private readonly IGraphTemplateManager graphTemplateManager;
        private readonly IEmailFormatManager emailFormatManager; 
        private readonly IReportFormatRoleManager reportFormatRoleManager;


        /// <summary>
        /// All managers arrive through constructor injection and are kept for the lifetime of the
        /// controller instance.
        /// </summary>
        public HomeController(IUserManager userManager, IForexManager forexManager, 
            IGraphTemplateManager graphTemplateManager, IEmailFormatManager emailFormatManager, 
            IReportFormatRoleManager reportFormatRoleManager)
        {
            this.userManager = userManager;
            this.forexManager = forexManager;
            this.graphTemplateManager = graphTemplateManager; 
            this.emailFormatManager = emailFormatManager; 
            this.reportFormatRoleManager = reportFormatRoleManager; 
        }

        /// <summary>
        /// action result for the index page
        /// checks if the logged user has a cookie and redirects to their proper view
        /// </summary>
        /// <returns></returns>
        public IActionResult Index()
        {
            // Only one message reaches the view. When a success message is present, the error
            // entry is not read here, so TempData keeps it for a later request.
            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }

            // A visitor without an authenticated identity but with a non-empty belderexCookie goes
            // to the AccountLogin action of the Login controller. An unauthenticated visitor
            // without that cookie falls through to the role switch.
            if (!User.Identity.IsAuthenticated && !string.IsNullOrEmpty(Request.Cookies["belderexCookie"]))
            {

                return RedirectToAction("AccountLogin", "Login");
            }
            else
                switch (GetUserRoleFromIdentity())
                {
                    // Role names must match exactly, including case and spaces. Administrator is
                    // the only role sent to a different controller, UserManagement.
                    case "Basic Trader":
                        return RedirectToAction("Trader");
                    case "Developer":
                        return RedirectToAction("DeveloperHome");
                    case "Administrator":
                        return RedirectToAction("AdminAccount", "UserManagement");
                    case "Guru":
                        return RedirectToAction("Guru");
                }
            // Reached when the role matches none of the cases, for example an unrecognised role
            // name.
            return View();
        }

        /// <summary>
        /// action result for the privacy page
        /// </summary>
        /// <returns></returns>
        public IActionResult Privacy()
        {
            return View();
        }

        /// <summary>
        /// action result for the trader account
        /// </summary>
        /// <returns></returns>
        public IActionResult Trader()
        {
            // Same cookie check as Index, so opening Trader directly follows the same login
            // redirect rule.
            if(!this.User.Identity.IsAuthenticated && !string.IsNullOrEmpty(this.Request.Cookies["belderexCookie"]))
            {

                return RedirectToAction("AccountLogin", "Login");
            }

            // The identity's user id is converted to int and used to fetch only this user's forex
            // accounts and graph templates.
            var userId = Convert.ToInt32(this.GetUserIdFromIdentity());
            var forexAccountModel = new ForexAccountModel();
            forexAccountModel.ForexAccountList = forexManager.GetAll(userId).ToList();
            forexAccountModel.SettingsTemplateList = graphTemplateManager.GetAll(userId).ToList();
            forexAccountModel.LoggedUserFullName = this.GetUserFullNameFromIdentity();
            forexAccountModel.LoggedUserRole = this.GetUserRoleFromIdentity();
            forexAccountModel.IsImpersonated = this.GetUserIsImpersonatedFromIdentity();
            forexAccountModel.Impersonator = this.GetImpersonatorFromIdentity();
            forexAccountModel.FromEmail = this.GetUserEmailFromIdentity();

            // Settings is the template with the latest VisitedTime. It comes from the user's own
            // templates when they have any, otherwise from every template returned by the
            // parameterless GetAll. Example: visited times 10:00 and 12:00 select the 12:00
            // template, and on a tie FirstOrDefault keeps the earlier one in list order. If the
            // searched list is empty, the predicate never runs and Settings stays null.
            if (forexAccountModel.SettingsTemplateList.Count == 0)
            {
                forexAccountModel.Settings = graphTemplateManager.GetAll().ToList()
                    .FirstOrDefault(r => r.VisitedTime == graphTemplateManager.GetAll().ToList().Max(s => s.VisitedTime));
            }
            else
            {
                forexAccountModel.Settings = forexAccountModel.SettingsTemplateList.FirstOrDefault(r => r.VisitedTime == forexAccountModel.SettingsTemplateList.Max(s => s.VisitedTime));
            }
            // The email format with id 1 is loaded for every trader, whatever the userId.
            forexAccountModel.EmailFormat = emailFormatManager.Get(1);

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

        /// <summary>
        /// action result for the contact page
        /// </summary>
        /// <returns></returns>
        public IActionResult Contact()
        {
            return View();
        }

        /// <summary>
        /// action result for the about secreen
        /// </summary>
        /// <returns></returns>
        public IActionResult About()
        {
            return View();
        }

        /// <summary>
        /// action result for the developer home page
        /// </summary>
        /// <returns></returns>
        public IActionResult DeveloperHome()
        {
            // The id from GetUserIdFromIdentity is passed to GetDeveloperInformation as returned,
            // without the int conversion that Trader applies.
            var model = new OpenAccountModel
            {
                DeveloperAccount = userManager.GetDeveloperInformation(GetUserIdFromIdentity()),
                LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                LoggedUserRole = this.GetUserRoleFromIdentity(),
                IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                Impersonator = this.GetImpersonatorFromIdentity()
            };
            if (TempData["SuccessMessage"] != null)
            {
                ViewBag.Success = TempData["SuccessMessage"];
            }
            else if (TempData["ErrorMessage"] != null)
            {
                ViewBag.Error = TempData["ErrorMessage"];
            }
            return View(model);
        }

        /// <summary>
        /// action result for the guru home page
        /// </summary>
        /// <returns></returns>
        public IActionResult Guru()
        {
            
                // The guru screen receives the full user profile from userManager.Get rather than
                // developer information, inside the same AutoTradingModel type that the signal
                // screens use.
                var model = new AutoTradingModel
                {
                    UserProfile = userManager.Get(GetUserIdFromIdentity()),
                    LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                    LoggedUserRole = this.GetUserRoleFromIdentity(),
                    IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                    Impersonator = this.GetImpersonatorFromIdentity()
                };
                if (TempData["SuccessMessage"] != null)
                {
                    ViewBag.Success = TempData["SuccessMessage"];
                }
                else if (TempData["ErrorMessage"] != null)
                {
                    ViewBag.Error = TempData["ErrorMessage"];
                }

                return View(model);
        }

        /// <summary>
        /// action result for the error controller
        /// </summary>
        /// <returns></returns>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // The ResponseCache attribute turns caching off, so every failure renders afresh. The
            // shown RequestId is the current diagnostic Activity id when one exists, otherwise the
            // request's TraceIdentifier.
            return View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}

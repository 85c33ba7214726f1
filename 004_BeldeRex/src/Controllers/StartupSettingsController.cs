/*
 * Renders a page showing the startup settings and details of the signed-in user, and lets the user
 * reset or edit those settings. Both POST actions clear any earlier outcome message, call the
 * settings manager, then read the stored settings back and pass them to the shared StripeService
 * instance so its configuration matches what was stored. Each POST then records a success or error
 * message in TempData and redirects to GetSettings, which copies that message into ViewBag for the
 * view.
 */
using System;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;
using BeldeRex.Models;
using Business.Interfaces;
using BeldeRex.Services;

namespace BeldeRex.Controllers
{
    [Authorize]
    public class StartupSettingsController : BaseController
    {
        private const string SuccessMessageKey = "SuccessMessage";
        private const string ErrorMessageKey = "ErrorMessage";

        private const string ControllerName = "StartupSettings";
        private const string DefaultAction = "GetSettings";
        private readonly IStartupSettingsManager StartupSettingsManager;

        public StartupSettingsController(IStartupSettingsManager startupSettingsManager)
        {
            StartupSettingsManager = startupSettingsManager;
        }

        public IActionResult GetSettings()
        {
            var model = new StartupSettingsModel
            {
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity(),
                StartupSettings = StartupSettingsManager.Get()
            };

            // Only one message is shown, and if both keys are set the success message wins.
            // TempData values are marked for removal once read, so the message appears only on the
            // first page load after the redirect.
            if (TempData[SuccessMessageKey] != null)
            {
                ViewBag.Success = TempData[SuccessMessageKey];
            }
            else if (TempData[ErrorMessageKey] != null)
            {
                ViewBag.Error = TempData[ErrorMessageKey];
            }

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ResetSettings()
        {
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;

            var response = StartupSettingsManager.Reset();

            // update stripe configuration with new settings
            var stripeService = StripeService.Instance;
            // This runs whether or not the reset succeeded, so Stripe always gets whatever
            // settings are currently stored.
            stripeService.UpdateConfiguration(StartupSettingsManager.Get());

            var model = new StartupSettingsModel()
            {
                StartupSettings = StartupSettingsManager.Get()
            };

            // Success needs both a 200 status from Reset and a non-null read-back of the settings;
            // for example, a 200 with Get returning null still reports the error message.
            if (model.StartupSettings != null && response == 200)
            {
                TempData[SuccessMessageKey] = "Settings successfully reset.";
                TempData[ErrorMessageKey] = null;
            }
            else
            {
                TempData[SuccessMessageKey] = null;
                TempData[ErrorMessageKey] = "Changes were not reset, something went wrong.";
            }

            // Redirecting instead of rendering the view means a browser refresh reloads
            // GetSettings rather than posting the reset again.
            return RedirectToAction(DefaultAction, ControllerName);
        }

        [HttpPost]
        public IActionResult EditSettings(StartupSettingsModel model)
        {
            var startupSettings = model.StartupSettings;

            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;

            var result = StartupSettingsManager.Update(startupSettings);

            // The settings are reloaded from the manager instead of reusing the posted object, so
            // Stripe receives the stored values even when Update returned false.
            startupSettings = StartupSettingsManager.Get();

            // update stripe configuration with new settings
            var stripeService = StripeService.Instance;
            stripeService.UpdateConfiguration(startupSettings);

            if (result)
            {
                TempData[SuccessMessageKey] = "Changes successfully saved";
                TempData[ErrorMessageKey] = null;
            }
            else
            {
                TempData[SuccessMessageKey] = null;
                TempData[ErrorMessageKey] = "Changes were not saved, something went wrong";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }
    }
}

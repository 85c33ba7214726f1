/*
 * Serves the admin settings page and handles its two form posts: resetting the settings and saving
 * edits. Every action reads or writes through the settings manager. The VPS password is decrypted
 * for display and encrypted again before saving, so the form shows plain text while the store
 * holds the encrypted value. Both posts follow post-redirect-get: they clear the two TempData
 * messages, store one outcome message and redirect to GetSettings, which moves that message into
 * ViewBag for the view.
 */
using Business.Interfaces;
using Business.Services.Interfaces;
using Entities;
using BeldeRex.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace BeldeRex.Controllers
{
    [Authorize]
    public class AdminSettingsController : BaseController
    {
        /// <summary>
        /// TempData keys written by the post actions and read by GetSettings after the redirect;
        /// the other controllers use the same strings.
        /// </summary>
        private const string SuccessMessageKey = "SuccessMessage";
        private const string ErrorMessageKey = "ErrorMessage";
        /// <summary>
        /// Every post action redirects to this controller and action pair, so the outcome message
        /// always lands on the settings page.
        /// </summary>
        private const string ControllerName = "AdminSettings";
        private const string DefaultAction = "GetSettings";

        private readonly IAdminSettingsManager adminSettingsManager;
        private readonly IExpertAdvisorManager expertAdvisorManager;
        private readonly IScriptManager scriptManager;
        private readonly IUserManager userManager;

        /// <summary>
        /// Decrypt in GetSettings and Encrypt in EditSettings must stay paired, or the stored
        /// password gets encrypted twice or shown encrypted.
        /// </summary>
        private readonly IEncryptionService encryptionService;

        public AdminSettingsController(
            IAdminSettingsManager adminSettingsManager,
            IExpertAdvisorManager expertAdvisorManager,
            IUserManager userManager,
            IScriptManager scriptManager,
            IEncryptionService encryptionService)
        {
            this.adminSettingsManager = adminSettingsManager;
            this.expertAdvisorManager = expertAdvisorManager;
            this.userManager = userManager;
            this.scriptManager = scriptManager;
            this.encryptionService = encryptionService;
        }

        /// <summary>
        /// Builds the settings page model from the stored settings, the enabled advisors and all
        /// scripts, plus the logged-in identity details the layout needs.
        /// </summary>
        public IActionResult GetSettings()
        {
            AdminSettings settings = adminSettingsManager.GetSettings();
            // Decrypts in place on the returned entity, so the form posts plain text back and
            // EditSettings encrypts it exactly once.
            settings.VPSPassword = encryptionService.Decrypt(settings.VPSPassword);

            SettingsModel model = new SettingsModel {
                AdminSettings = settings,
                ListOfAdvisors = expertAdvisorManager.GetAllEnabled(),
                ListOfScripts = scriptManager.GetAll(),
                
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = System.Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };

            // Success takes precedence: if both keys were set, only the success message is shown.
            // Reading TempData marks the value for removal, so the message appears on one render
            // only.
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
            // Clears any message left by an earlier post, so a stale result cannot ride along with
            // this redirect.
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;

            int result = adminSettingsManager.ResetSettings();

            SettingsModel model = new SettingsModel {
                AdminSettings = adminSettingsManager.GetSettings(),
                ListOfAdvisors = expertAdvisorManager.GetAllEnabled()
            };

            // Success needs both a result of exactly 200 and a non-null settings read after the
            // reset; any other code, or a null read, produces the error message.
            if (result == 200 && model.AdminSettings != null)
            {
                TempData[SuccessMessageKey] = "Settings successfully reset.";
                TempData[ErrorMessageKey] = null;
            }
            else
            {
                TempData[SuccessMessageKey] = null;
                TempData[ErrorMessageKey] = "Changes were not reset, something went wrong.";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// Binds the whole SettingsModel but reads only AdminSettings; if that is null, the Encrypt
        /// line throws a NullReferenceException.
        /// </summary>
        [HttpPost]
        public IActionResult EditSettings(SettingsModel model)
        {
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;

            AdminSettings adminSettings = model.AdminSettings;
            // Overwrites the plain text from the form with its encrypted form before the value
            // reaches the manager.
            adminSettings.VPSPassword = encryptionService.Encrypt(adminSettings.VPSPassword);

            // Arguments are positional and must follow the manager's parameter order; swapping two
            // same-typed ids such as PublisherId and SubscriberId still compiles but stores them
            // in the wrong fields.
            int result = adminSettingsManager.EditSettings(
                adminSettings.ExpertAdvisorId,
                adminSettings.PublisherId,
                adminSettings.SubscriberId,
                adminSettings.ValidatorScriptId,
                adminSettings.StarterScriptId,
                adminSettings.RefreshRate,
                
                adminSettings.ThumbnailFile,
                adminSettings.ReportFile,
                adminSettings.SharedBaseUrl,
                adminSettings.SharedFolderDirectory,
                adminSettings.VPSUsername,
                adminSettings.VPSPassword,
                adminSettings.DefaultDesktopSessionNumber
            );

            // Only exactly 200 counts as saved; every other code reports an error.
            if (result == 200)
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

/*
 * Lists, creates, edits, deletes and switches signals on and off through ISignalManager. Every
 * screen carries the logged user's name, role and impersonation state from BaseController. GET
 * form actions clear both TempData message keys before rendering. POST actions store one outcome
 * message and redirect to ViewSignals, which moves that message into ViewBag. The class-level
 * Authorize attribute requires an authenticated user for every action.
 */
using Business.Interfaces;
using BeldeRex.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Linq;

namespace BeldeRex.Controllers
{
    /// <summary>
    /// Class for the signal endpoint calls. Inherits the class base controller
    /// </summary>
    [Authorize]
    public class SignalController : BaseController
    {
        /// <summary>
        /// These keys and the redirect target drive the post-redirect-get flow: POST actions write
        /// the message keys, then return to DefaultAction on ControllerName, where the keys are
        /// read.
        /// </summary>
        private const string SuccessMessageKey = "SuccessMessage";
        private const string ErrorMessageKey = "ErrorMessage";
        private const string ControllerName = "Signal";
        private const string DefaultAction = "ViewSignals";
        private readonly ISignalManager signalManager;

        /// <summary>
        /// constructor for signal controller
        /// </summary>
        /// <param name="signalManager"></param>
        public SignalController(ISignalManager signalManager)
        {
            this.signalManager = signalManager;
        }

        /// <summary>
        /// action result for the view of the signals list
        /// </summary>
        /// <returns></returns>
        public IActionResult ViewSignals()
        {
            // The signal list from GetAll is materialised with ToList, so the view receives a
            // concrete list rather than a deferred query.
            var autoTradingModel = new AutoTradingModel
            {
                ForexSignalList = signalManager.GetAll().ToList(),
                LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                LoggedUserRole = this.GetUserRoleFromIdentity(),
                IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                Impersonator = this.GetImpersonatorFromIdentity()
            };
            // When both keys hold a value, only the success message is shown.
            if (TempData[SuccessMessageKey] != null)
            {
                ViewBag.Success = TempData[SuccessMessageKey];
            }
            else if (TempData[ErrorMessageKey] != null)
            {
                ViewBag.Error = TempData[ErrorMessageKey];
            }
            return View(autoTradingModel);
        }

        /// <summary>
        /// action result for the add signal view
        /// </summary>
        /// <returns></returns>
        public IActionResult AddSignal()
        {
            // Setting both keys to null drops any message left by an earlier action, so a stale
            // result does not show once the form posts and the list reloads.
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;
            var autoTradingModel = new AutoTradingModel
            {
                LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                LoggedUserRole = this.GetUserRoleFromIdentity(),
                IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                Impersonator = this.GetImpersonatorFromIdentity()
            };
            return View(autoTradingModel);
        }

        /// <summary>
        /// action result for the add signal functionality
        /// </summary>
        /// <param name="forexSignal"></param>
        /// <returns></returns>
        [HttpPost]
        public IActionResult AddSignal(Entities.Signal forexSignal)
        {
            // Add reports success as a bool. Only one key is written here, so the other keeps
            // whatever value it held, which the GET form set to null.
            var result = signalManager.Add(forexSignal);
            if (result)
            {
                TempData[SuccessMessageKey] = "Signal successfully added";
            }
            else
            {
                TempData[ErrorMessageKey] = "Signal was not added";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// action result for the edit signal view
        /// </summary>
        /// <param name="signalId"></param>
        /// <returns></returns>
        public IActionResult EditSignal(int signalId)
        {
            // Both keys are cleared for the same reason as in AddSignal. The signal to edit is
            // loaded by the id from the route or query string.
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;
            var autoTradingModel = new AutoTradingModel
            {
                ForexSignal = signalManager.Get(signalId),
                LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                LoggedUserRole = this.GetUserRoleFromIdentity(),
                IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                Impersonator = this.GetImpersonatorFromIdentity()
            };
            return View(autoTradingModel);
        }

        /// <summary>
        /// action result for the edit signal functionality
        /// </summary>
        /// <param name="forexSignal"></param>
        /// <returns></returns>
        [HttpPost]
        public IActionResult EditSignal(Entities.Signal forexSignal)
        {
            // Unlike AddSignal, both keys are written and the unused one is set to null, so
            // ViewSignals shows only this outcome.
            var result = signalManager.Update(forexSignal);
            if (result)
            {
                TempData[SuccessMessageKey] = "Signal successfully edited";
                TempData[ErrorMessageKey] = null;
            }
            else
            {
                TempData[SuccessMessageKey] = null;
                TempData[ErrorMessageKey] = "Signal was not edited, something went wrong";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// action result for the delete signal functionality
        /// </summary>
        /// <param name="signalId"></param>
        /// <returns></returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteSignal(int signalId)
        {
            // The ValidateAntiForgeryToken attribute requires the form's antiforgery token.
            // Delete's bool result selects the message.
            var result = signalManager.Delete(signalId);
            if (result)
            {
                TempData[SuccessMessageKey] = "Signal successfully deleted";
            }
            else
            {
                TempData[ErrorMessageKey] = "Signal was not deleted";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// action result for the toggle signal functionality (activate/deactivate)
        /// </summary>
        /// <param name="signalId"></param>
        /// <returns></returns>
        [HttpPost]
        public IActionResult ToggleSignal(int signalId)
        {
            // The result of Toggle is not checked and no message is stored, so the list reloads
            // with whatever TempData already holds.
            signalManager.Toggle(signalId);
            return RedirectToAction(DefaultAction, ControllerName);
        }
    }
}

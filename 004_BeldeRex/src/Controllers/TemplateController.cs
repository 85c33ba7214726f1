/*
 * Manages templates through ITemplateManager using the same flow as the signal screens. GET
 * actions build a TemplateModel holding the logged user's identity details. POST actions change
 * data, store one outcome message in TempData and redirect to ViewTemplates. The list screen and
 * the edit form both show the full template list, and an empty list replaces a null result from
 * the manager. Forms bind to TemplateModel, and only its Template property is passed to the
 * manager. The class-level Authorize attribute requires an authenticated user.
 */
using System.Collections.Generic;
using Business.Interfaces;
using BeldeRex.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace BeldeRex.Controllers
{
    /// <summary>
    /// Template controller
    /// </summary>
    [Authorize]
    public class TemplateController : BaseController
    {
        private const string SuccessMessageKey = "SuccessMessage";
        private const string ErrorMessageKey = "ErrorMessage";
        private const string ControllerName = "Template";
        private const string DefaultAction = "ViewTemplates";
        /// <summary>
        /// Injected manager that every action here reads from or writes through.
        /// </summary>
        private readonly ITemplateManager TemplateManager;

        /// <summary>
        /// Constructor for the template controller
        /// </summary>
        /// <param name="TemplateManager"></param>
        public TemplateController(ITemplateManager TemplateManager)
        {
            this.TemplateManager = TemplateManager;
        }

        /// <summary>
        /// action result for the templates list view
        /// </summary>
        /// <returns></returns>
        public IActionResult ViewTemplates()
        {
            // A null result from GetAll becomes an empty list, so the view can enumerate
            // ListOfTemplates without a null check.
            IEnumerable<Entities.Template> templates = TemplateManager.GetAll();
            if (templates == null)
            {
                templates = new List<Entities.Template>();
            }
            // Template is set to a new empty instance, so the list view receives a non-null
            // Template next to the list.
            TemplateModel TemplateModel = new TemplateModel
            {
                Template = new Entities.Template(),
                ListOfTemplates = templates,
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
            return View(TemplateModel);
        }

        /// <summary>
        /// action result for the add template view
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public IActionResult AddTemplate()
        {
            // Setting both keys to null drops messages left by earlier actions, so only this
            // form's outcome appears after it posts.
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;
            TemplateModel Model = new TemplateModel
            {
                Template = new Entities.Template(),
                LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                LoggedUserRole = this.GetUserRoleFromIdentity(),
                IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                Impersonator = this.GetImpersonatorFromIdentity()
            };
            return View(Model);
        }

        /// <summary>
        /// action result for the add template functionality
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        [HttpPost]
        public IActionResult AddTemplate(TemplateModel t)
        {
            // Add returns an int, and any non-zero value counts as success. Example: a result of 5
            // stores the success message, while 0 stores the error message.
            var result = TemplateManager.Add(t.Template);
            if (result != 0)
            {
                TempData[SuccessMessageKey] = "Template successfully added";
            }
            else
            {
                TempData[ErrorMessageKey] = "Template was not added";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// action result for the edit template view
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IActionResult EditTemplate(int id)
        {
            // Clears stale messages as AddTemplate does.
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;
            // The edit form receives the full template list as well as the chosen template, with
            // the same null-to-empty-list rule as ViewTemplates.
            IEnumerable<Entities.Template> templates = TemplateManager.GetAll();
            if (templates == null)
            {
                templates = new List<Entities.Template>();
            }
            var Model = new TemplateModel
            {
                Template = TemplateManager.Get(id),
                ListOfTemplates = templates,
                LoggedUserFullName = this.GetUserFullNameFromIdentity(),
                LoggedUserRole = this.GetUserRoleFromIdentity(),
                IsImpersonated = this.GetUserIsImpersonatedFromIdentity(),
                Impersonator = this.GetImpersonatorFromIdentity()
            };
            
            return View(Model);
        }

        /// <summary>
        /// action result for the edit template functionality
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        [HttpPost]
        public IActionResult EditTemplate(TemplateModel t)
        {
            // Update returns a bool. Both keys are written and the unused one is set to null, so
            // ViewTemplates shows only this outcome.
            var result = TemplateManager.Update(t.Template);
            if (result)
            {
                TempData[SuccessMessageKey] = "Template successfully edited";
                TempData[ErrorMessageKey] = null;
            }
            else
            {
                TempData[SuccessMessageKey] = null;
                TempData[ErrorMessageKey] = "Template was not edited, something went wrong";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// action result for the delete template functionality
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteTemplate(int id)
        {
            // The ValidateAntiForgeryToken attribute requires the form's antiforgery token.
            // Delete's bool result selects which message is stored.
            var result = TemplateManager.Delete(id);
            if (result)
            {
                TempData[SuccessMessageKey] = "Template successfully deleted";
            }
            else
            {
                TempData[ErrorMessageKey] = "Template was not deleted";
            }

            return RedirectToAction(DefaultAction, ControllerName);
        }

        /// <summary>
        /// action result for the toggle template functionality
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public IActionResult ToggleTemplate(int id)
        {
            // The result of Toggle is not checked and no message is written, so the list shows
            // whatever TempData already holds.
            TemplateManager.Toggle(id);
            return RedirectToAction(DefaultAction, ControllerName);
        }
    }

}

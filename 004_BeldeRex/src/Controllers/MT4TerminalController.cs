/*
 * Handles per-terminal actions on the VPS management page: listing a server's terminals, opening
 * the edit modal, connecting, disconnecting, editing assignments, pausing, stopping, starting and
 * closing errors. Outcome messages go through TempData, and redirects name MT4Server so they land
 * on that controller's VPSManagement page. The managers report success in different ways: connect,
 * disconnect and edit treat any positive number as success, pause and stop need exactly 200, and
 * start returns a bool.
 */
using Business.Interfaces;
using Entities;
using BeldeRex.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;

namespace BeldeRex.Controllers
{
	[Authorize]
	public class MT4TerminalController : BaseController
	{
		private const string SuccessMessageKey = "SuccessMessage";
		private const string ErrorMessageKey = "ErrorMessage";
		/// <summary>
		/// Redirects below pass "MT4Server" literally, so this value is not the redirect target.
		/// </summary>
		private const string ControllerName = "MT4Terminal";
		private const string DefaultAction = "VPSManagement";
		private readonly IMT4TerminalManager MT4TerminalManager;
		private readonly IForexManager ForexManager;
		private readonly IUserManager UserManager;
		private readonly IExpertAdvisorManager ExpertAdvisorManager;
		private readonly IMT4ServerManager MT4ServerManager;
		private readonly IScriptManager scriptManager;

		public MT4TerminalController(IMT4TerminalManager MT4TerminalManager,
			IForexManager ForexManager,
			IUserManager UserManager,
			IExpertAdvisorManager ExpertAdvisorManager,
			IMT4ServerManager MT4ServerManager,
			IScriptManager scriptManager)
		{
			this.MT4TerminalManager = MT4TerminalManager;
			this.ForexManager = ForexManager;
			this.UserManager = UserManager;
			this.ExpertAdvisorManager = ExpertAdvisorManager;
			this.MT4ServerManager = MT4ServerManager;
			this.scriptManager = scriptManager;
        }

		[HttpPost]
		public IActionResult GetListMT4Terminals(int serverId)
		{
			// Three separate reads are combined into one anonymous object, so the JSON has
			// terminals, scripts and errors properties. The errors are read without the serverId.
			IEnumerable<MT4Terminal> terminals = MT4TerminalManager.GetListMT4Terminals(serverId);
            IEnumerable<Script> scripts = scriptManager.GetAll();
			IEnumerable<TerminalError> errors = MT4TerminalManager.GetTerminalErrors();

			return Json(new { terminals, scripts, errors });
		}

		[HttpPost]
		public IActionResult GetTerminal(int terminalId)
		{
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			// The terminal must exist; a null result throws when ScriptId is read below.
			MT4Terminal terminal = MT4TerminalManager.GetTerminal(terminalId);

			// ListForexAccounts starts with every account, and the branch below replaces it.
			AdminModel model = new AdminModel
			{
				EditTerminal = terminal,
				ListBasicTraders = UserManager.GetListBasicTraders().ToList(),
				ListExpertAdvisors = ExpertAdvisorManager.GetAllEnabled().ToList(),
				ListForexAccounts = ForexManager.GetAll().ToList(),
				LoggedUserFullName = GetUserFullNameFromIdentity(),
				LoggedUserRole = GetUserRoleFromIdentity(),
				IsImpersonated = System.Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
				Impersonator = GetImpersonatorFromIdentity(),
                ScriptList = scriptManager.GetAll().ToList(),
                ScriptId = terminal.ScriptId
			};

			// A UserId of 0 means no trader is assigned, so the account list is empty. Otherwise
			// it holds only that user's accounts, the same list GetForexAccounts returns.
			if (model.EditTerminal.UserId != 0)
			{
				model.ListForexAccounts = ForexManager.GetAll(model.EditTerminal.UserId).ToList();
			}
			else
			{
				model.ListForexAccounts = new List<ForexLogin>();
			}

			// Full view path because this partial lives in the MT4Server views folder, not this
			// controller's.
			return PartialView("~/Views/MT4Server/_ModalEditTerminal.cshtml", model);
		}

		public IActionResult ConnectTerminal(int terminalId)
		{
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

            // Confirms the terminal is still listed for its server before connecting. For example,
            // if terminal 7 says server 2 but GetAllByServerId(2) lacks id 7, an error is shown
            // and the connect is not called.
            MT4Terminal terminal = MT4TerminalManager.GetTerminal(terminalId);
            List<MT4Terminal> terminals = MT4ServerManager.GetAllByServerId(terminal.ServerId).ToList();
            bool exists = terminals.Any(term => term.Id == terminalId);

            if (!exists)
            {
                TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Terminal was not started, it has been removed due to no longer existing on the VPS server";
				return RedirectToAction(DefaultAction, "MT4Server");
            }

            // Any positive result counts as started; zero or a negative value is an error.
            int result = MT4TerminalManager.ConnectTerminal(terminalId);

			if (result > 0)
			{
				TempData[SuccessMessageKey] = "Terminal successfully started";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Terminal was not started, something went wrong";
			}

			return RedirectToAction(DefaultAction, "MT4Server");
		}

		public IActionResult DisconnectTerminal(int terminalId)
		{
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

            // Same existence guard as ConnectTerminal, so a terminal no longer on the VPS is never
            // sent a shutdown.
            MT4Terminal terminal = MT4TerminalManager.GetTerminal(terminalId);
            List<MT4Terminal> terminals = MT4ServerManager.GetAllByServerId(terminal.ServerId).ToList();
            bool exists = terminals.Any(term => term.Id == terminalId);

            if (!exists)
            {
                TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Terminal was not shutdown, it has been removed due to no longer existing on the VPS server";
				return RedirectToAction(DefaultAction, "MT4Server");
			}

			int result = MT4TerminalManager.DisconnectTerminal(terminalId);

			if (result > 0)
			{
				TempData[SuccessMessageKey] = "Terminal successfully shutdown";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Terminal was not shutdown, something went wrong";
			}

			return RedirectToAction(DefaultAction, "MT4Server");
		}

		[HttpPost]
		public IActionResult ManageTerminal(AdminModel model)
		{
			// Terminal, user, forex and advisor ids come from the posted EditTerminal, but the
			// script comes from the model's top-level ScriptId, which GetTerminal pre-fills for
			// the modal.
			MT4Terminal terminal = model.EditTerminal;

			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			int result =
				MT4TerminalManager.EditTerminal(terminal.Id
				, terminal.UserId
				, terminal.ForexId
				, terminal.ExpertAdvisorId
                , model.ScriptId);

			if (result > 0)
			{
				TempData[SuccessMessageKey] = "Changes successfully saved";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Changes were not saved, something went wrong";
			}

			return RedirectToAction(DefaultAction, "MT4Server");
		}

		public IActionResult PauseTerminal(int terminalId)
		{
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			// Unlike connect, only exactly 200 counts here; a positive 1 is reported as a failure.
			int result = MT4TerminalManager.PauseTerminal(terminalId);

			if (result == 200)
			{
				TempData[SuccessMessageKey] = "Terminal successfully paused";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Terminal was not paused, something went wrong";
			}

			return RedirectToAction(DefaultAction, "MT4Server");
		}

		/// <summary>
		/// Returns the manager's raw code to the caller; the TempData message it sets shows on the
		/// next VPSManagement render.
		/// </summary>
		public int StopTerminal(int terminalId)
		{
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			int result = MT4TerminalManager.StopTerminal(terminalId);

			if (result == 200)
			{
				TempData[SuccessMessageKey] = "Terminal successfully stopped";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Terminal was not stopped, something went wrong";
			}

			return result;
        }

		[HttpPost]
		public IEnumerable<ForexLogin> GetForexAccounts(int userId)
		{
			// The per-user account list is returned as the action result.
			return ForexManager.GetAll(userId);
		}

		[HttpPost]
		public IActionResult CloseError(int errorId)
		{
			// The manager's outcome is not inspected; the reply is always the same "Closed Error"
			// string.
			MT4TerminalManager.CloseError(errorId);

			return Json("Closed Error");
		}

		[HttpPost]
		public IActionResult StartTerminal(int terminalId)
		{
			// Both TempData keys are set in either branch, so no separate clearing step is needed
			// before the call.
			bool result = MT4TerminalManager.StartTerminal(terminalId);

			if (result)
			{
				TempData[SuccessMessageKey] = "Expert Advisor Started";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Expert Advisor not started, something went wrong";
			}

			return RedirectToAction(DefaultAction, "MT4Server");
		}
	}
}

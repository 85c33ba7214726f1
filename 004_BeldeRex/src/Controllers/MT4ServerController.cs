/*
 * Drives the VPS management page: it lists MT4 servers with their installed terminals and
 * reachability, and it connects, disconnects, adds, edits and deletes servers. Page actions return
 * the VPSManagement view or modal partials, and the JSON actions feed the page's server lists.
 * Every state-changing post clears the two TempData messages, sets one outcome message and
 * redirects back to VPSManagement, which moves that message into ViewBag. Connecting a server also
 * connects each terminal installed on it, so the server manager is called before the terminal
 * manager.
 */
using Business.Interfaces;
using System.Linq;
using Entities;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System;
using BeldeRex.Models;
using Microsoft.AspNetCore.Authorization;

namespace BeldeRex.Controllers
{
    [Authorize]
	public class MT4ServerController : BaseController
    {
        private const string SuccessMessageKey = "SuccessMessage";
        private const string ErrorMessageKey = "ErrorMessage";
        private const string ControllerName = "MT4Server";
        private const string DefaultAction = "VPSManagement";

        private readonly IMT4ServerManager MT4ServerManager;
        private readonly IMT4TerminalManager MT4TerminalManager;

		public MT4ServerController(IMT4ServerManager MT4ServerManager, IMT4TerminalManager MT4TerminalManager)
		{
			this.MT4ServerManager = MT4ServerManager;
			this.MT4TerminalManager = MT4TerminalManager;
		}

		/// <summary>
		/// Holds only identity details; the server data itself arrives later through
		/// GetListMT4Servers and PingServers.
		/// </summary>
		public IActionResult VPSManagement()
        {
			AdminModel model = new AdminModel {
				LoggedUserFullName = GetUserFullNameFromIdentity(),
				LoggedUserRole = GetUserRoleFromIdentity(),
				IsImpersonated = System.Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
				Impersonator = GetImpersonatorFromIdentity()
			};

			// Success is checked first, so only one of the two messages is shown even if both were
			// set.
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
		public IActionResult GetListMT4Servers()
		{
			// Materialised into a list so it can be counted and each item enriched in place.
			IList<MT4Server> list = MT4ServerManager.GetListMT4Servers().ToList();
			// No servers yields JSON null rather than an empty array, so the caller must handle
			// null.
			if (list.Count == 0)
            {
				return Json(null);
            }

			// Makes two more manager calls per server, one for its terminals and one for a ping; 5
			// servers cost 1 list call plus 10 more.
			foreach (MT4Server server in list)
            {
				server.Terminals = MT4ServerManager.GetInstalledTerminals(server.Id);
				server.IsActive = MT4ServerManager.Ping(server.Id);
            }

			return Json(list);
		}

		public IActionResult PingServers()
        {
			// Keyed by server Id, so a duplicate Id throws ArgumentException. The JSON comes out
			// as an object whose property names are the ids, not as an array.
			IDictionary<int, MT4Server> servers = MT4ServerManager.GetListMT4Servers().ToDictionary(s => s.Id);
            foreach (var key in servers)
            {
				key.Value.IsActive = MT4ServerManager.Ping(key.Key);
            }
			var json = Json(servers);
			return json;
		}

        [HttpGet]
        public IActionResult ConnectMT4Server(int id)
        {
            MT4Server server = new MT4Server() { Id = id };
            AdminModel model = new AdminModel
            {
                EditServer = server,
                ListInstalledTerminals = MT4ServerManager.GetAllByServerId(id).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = System.Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
            return PartialView("_ModalConnectServer", model);
        }

		[HttpPost]
		public IActionResult ConnectMT4Server(AdminModel item)
        {
            TempData[SuccessMessageKey] = null;
            TempData[ErrorMessageKey] = null;

            // The server is connected first, and its terminals are then connected one by one.
            bool serverConnected = MT4ServerManager.ConnectServer(item.EditServer.Id);

            item.ListInstalledTerminals = MT4ServerManager.GetInstalledTerminals(item.EditServer.Id).ToList();
            // Terminals are connected even when the server connect returned false, and their
            // results are not checked; the message reflects only the server result.
            foreach (MT4Terminal terminal in item.ListInstalledTerminals)
            {
                MT4TerminalManager.ConnectTerminal(terminal.Id);
            }

			if (serverConnected)
			{
				TempData[SuccessMessageKey] = "Server successfully connected";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Server was not connected, something went wrong";
			}

			return RedirectToAction(DefaultAction, ControllerName);
        }

		[HttpGet]
        public IActionResult DisconnectMT4Server(int id)
        {
            MT4Server server = new MT4Server() { Id = id };
            AdminModel model = new AdminModel
            {
                EditServer = server,
                ListInstalledTerminals = MT4ServerManager.GetAllByServerId(id).ToList(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity(),
                IsImpersonated = System.Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
                Impersonator = GetImpersonatorFromIdentity()
            };
            return PartialView("_ModalConnectServer", model);
        }

        [HttpPost]
        public IActionResult DisconnectMT4Server(AdminModel item)
        {
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

            // Only the server is disconnected here; no terminal call is made.
            bool serverDisconnected = MT4ServerManager.DisconnectServer(item.EditServer.Id);

			if (serverDisconnected)
			{
				TempData[SuccessMessageKey] = "Server successfully disconnected";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Server was not disconnected, something went wrong";
			}

			return RedirectToAction(DefaultAction, ControllerName);
        }

		[HttpPost]
		public IActionResult AddMT4VPS(AdminModel model)
        {
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			bool result;
            if (model.EditServer.Id == 0)
            {
                result = MT4ServerManager.AddServer(model.EditServer);
                if (result)
                {
                    TempData[SuccessMessageKey] = "Server successfully added";
					TempData[ErrorMessageKey] = null;
                }
                else
                {
					TempData[SuccessMessageKey] = null;
					TempData[ErrorMessageKey] = "Server was not added, something went wrong";
				}
			}
            else
            {
                result = MT4ServerManager.EditServer(model.EditServer);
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
			}

			return RedirectToAction(DefaultAction, ControllerName);
		}

        [HttpPost]
        public IActionResult GetVPS(int id)
        {
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			MT4Server model = MT4ServerManager.GetServer(id);
			AdminModel adminModel = new AdminModel() {
				EditServer = model,
				LoggedUserFullName = GetUserFullNameFromIdentity(),
				LoggedUserRole = GetUserRoleFromIdentity(),
				IsImpersonated = System.Convert.ToBoolean(GetUserIsImpersonatedFromIdentity()),
				Impersonator = GetImpersonatorFromIdentity()
			};

            return PartialView("_ModalAddServer", adminModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteVPS(int id)
        {
			TempData[SuccessMessageKey] = null;
			TempData[ErrorMessageKey] = null;

			// A true result means the manager removed the server; false produces the error
			// message.
			bool removeResult = MT4ServerManager.DeleteServer(id);

			if (removeResult)
			{
				TempData[SuccessMessageKey] = "Server successfully removed";
				TempData[ErrorMessageKey] = null;
			}
			else
			{
				TempData[SuccessMessageKey] = null;
				TempData[ErrorMessageKey] = "Server was not removed, something went wrong";
			}

			return RedirectToAction(DefaultAction, ControllerName);
		}
	}
}

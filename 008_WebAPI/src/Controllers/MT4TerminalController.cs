/*
 * Exposes HTTP endpoints for managing MT4 terminals: listing them per server, connecting and
 * disconnecting, editing their assignments, handling error reports, and starting, pausing and
 * stopping them. Most actions pass straight through to IMT4TerminalService and turn a false or
 * null result into 404 NotFound. StartTerminal is the exception. It loads the terminal and then
 * its expert advisor, server, broker account, script, admin settings, symbol, period and template
 * from their own services, and sends the combined data to the terminal service in one call.
 * ReportError is open to anonymous callers and identifies the server by comparing the caller's IP
 * with each server's resolved host addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entities;
using Entities.Requests;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Models.Requests;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class MT4TerminalController : ControllerBase
    {
        /// <summary>
        /// Each service is injected once and kept for the controller's lifetime; StartTerminal is
        /// the only action that needs more than the terminal and server services.
        /// </summary>
        private readonly IMT4TerminalService terminalService;
        private readonly IMT4ServerService serverService;
        private readonly IExpertAdvisorService expertAdvisorService;
        private readonly IForexService forexService;
        private readonly IScriptService scriptService;
        private readonly IAdminSettingsService adminSettingsService;
        private readonly ISymbolService symbolService;
        private readonly IPeriodService periodService;
        private readonly ITemplateService templateService;

        /// <summary>
        /// The dependency-injection container supplies every service, so each one must be
        /// registered for this controller to be constructed.
        /// </summary>
        public MT4TerminalController(
            IMT4TerminalService terminalService,
            IMT4ServerService serverService,
            IExpertAdvisorService expertAdvisorService,
            IForexService forexService,
            IScriptService scriptService,
            IAdminSettingsService adminSettingsService,
            ISymbolService symbolService,
            IPeriodService periodService,
            ITemplateService templateService
        )
        {
            this.terminalService = terminalService;
            this.serverService = serverService;
            this.expertAdvisorService = expertAdvisorService;
            this.forexService = forexService;
            this.scriptService = scriptService;
            this.adminSettingsService = adminSettingsService;
            this.symbolService = symbolService;
            this.periodService = periodService;
            this.templateService = templateService;
        }

        /// <summary>
        /// Returns whatever the service yields for the server id unchanged, so an unknown server id
        /// still gets 200 OK.
        /// </summary>
        [HttpGet("GetListMT4Terminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetListMT4Terminals(int serverId)
        {
            var result = terminalService.GetAllByServerId(serverId);
            return Ok(result);
        }

        /// <summary>
        /// Both connect and disconnect reply with the constant 1 on success, and the service's
        /// false result is reported as a missing terminal.
        /// </summary>
        [HttpPost("ConnectTerminal/{terminalId}")]
        public ActionResult<int> ConnectTerminal(int terminalId)
        {
            bool connected = terminalService.Connect(terminalId);
            if (!connected) return NotFound("The terminal was not found");

            return Ok(1);
        }

        [HttpPost("DisconnectTerminal/{terminalId}")]
        public ActionResult<int> DisconnectTerminal(int terminalId)
        {
            bool disconnected = terminalService.Disconnect(terminalId);
            if (!disconnected) return NotFound("The terminal was not found");

            return Ok(1);
        }

        [HttpGet("GetTerminal/{terminalId}")]
        public ActionResult<MT4Terminal> GetTerminal(int terminalId)
        {
            var terminal = terminalService.Get(terminalId);
            return Ok(terminal);
        }

        /// <summary>
        /// The terminal id comes from the route, not the body, and only the forex, expert advisor,
        /// user and script references are forwarded to the service.
        /// </summary>
        [HttpPost("EditTerminal/{id}")]
        public ActionResult<int> EditTerminal(int id,[FromBody] UpdateTerminalRequest data)
        {
            // A body that cannot be bound to UpdateTerminalRequest arrives as null and is rejected
            // here, before the service is called.
            if (data == null) return BadRequest("MT4Terminal is null.");

            bool updated = terminalService.Update(id, data.ForexId, data.ExpertAdvisorId, data.UserId, data.ScriptId);
            if (!updated) return NotFound("The MT4Terminal record couldn't be found.");
            
            return Ok(1);
        }

        /// <summary>
        /// Queries the database for the server address using the caller request's IP address.
        /// Then, based on the given server details, it attempts to find the terminal with the given robot instance.
        /// When the correct terminal has been found, the error report is generated with the additional terminal and server details.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("ReportError")]
        public IActionResult ReportError([FromBody] ReportErrorRequest reportError)
        {
            // Get the remote's IP address, this is used to determine the unique server address.
            var remoteIp = HttpContext.Connection.RemoteIpAddress;
            
            // Iterate trough all servers to find the correct first, in future a more efficient approach can be made.
            var servers = serverService.GetAll();
            // Servers are checked in the order GetAll returns them, and the first one whose host
            // resolves to the caller's address decides the outcome.
            foreach (var server in servers)
            {
                // Use URI to parse from a full URL to just a host and than get the IPv4 and IPv6 addresses.
                var serverUri = new Uri(server.ServerAddress);
                System.Net.IPAddress[] ips;
                try
                {
                    // Resolves the server's host name through DNS; a literal IP host resolves to
                    // itself, so both named and numeric server addresses can be matched.
                    ips = System.Net.Dns.GetHostAddresses(serverUri.Host);
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // A host that fails to resolve is skipped so that the remaining servers can
                    // still be tried.
                    continue;
                }

                // IPAddress.Equals compares both the address family and the bytes, so the caller's
                // address has to appear among the resolved addresses in the same family to count
                // as a match.
                if (!ips.Any(ip => ip.Equals(remoteIp))) continue;

                // At this point in time, the server was found, now we must determine and iterate through all terminals on the server.
                var terminals = terminalService.GetAllByServerId(server.Id);
                // The caller-supplied TerminalId is compared with each terminal's TerminalInstance
                // value, not with its database Id.
                foreach (var terminal in terminals)
                {
                    // Check if the terminal's instance id matches with the user's given terminal instance id.
                    if (terminal.TerminalInstance != reportError.TerminalId) continue;

                    // Terminal has been found, generate the error report.
                    terminalService.ReportError(server.Id, terminal.Id, reportError.ErrorMessage);
                    // The report is stored under the matched server's Id and the terminal's
                    // database Id, not under the instance id the caller sent.
                    return Ok("The error report has been saved");
                }

                // Once a server has matched the caller's IP, a missing terminal ends the request
                // here, and no later server is examined.
                return NotFound($"Could not find terminal with instance id: {reportError.TerminalId}");
            }

            // Reached when no server resolves to the caller's address, including the case where
            // there are no servers at all.
            return NotFound(string.Format("Could not find the server with the server address: {0}", remoteIp));
        }

        /// <summary>
        /// Returns every stored error report in one list; there is no filtering by server or
        /// terminal.
        /// </summary>
        [HttpGet("errors")]
        public ActionResult<int> GetErrors()
        {
            var errors = terminalService.GetErrors();
            return Ok(errors);
        }

        /// <summary>
        /// Always answers 200 OK, because DeleteErrorReport gives the controller no result to
        /// check.
        /// </summary>
        [HttpPost("errors/{reportId}/close")]
        public ActionResult<int> CloseErrorReport(int reportId)
        {
            terminalService.DeleteErrorReport(reportId);
            return Ok("The error report has been closed");
        }

        
        /// <summary>
        /// Starts the terminal by retrieving the user and system settings for the selected terminal.
        /// Than it calls the server.
        /// </summary>
        /// <param name="id">the ID of the terminal in the database</param>
        [HttpPost("{id}/start")]
        public ActionResult<int> StartTerminal(int id)
        {
            // Retrieve the terminal object based on the ID, terminal object contains a lot of useful information.
            var terminal = terminalService.Get(id);
            // Only the terminal lookup is checked for null. The related records loaded after it
            // are assumed to exist, except the script and template, which are read through
            // null-conditional access.
            if (terminal == null)
            {
                return NotFound("Terminal Not Found");
            }
            
            // Retrieve the expert advisor from the database.
            var ea = expertAdvisorService.Get(terminal.ExpertAdvisorId);
            
            // Retrieve the server from the database.
            var server = serverService.Get(terminal.ServerId);

            // Retrieve the broker account from the database.
            var account = forexService.Get(terminal.ForexId);
            
            // Retrieve the script from the database.
            var script = scriptService.Get(terminal.ScriptId);
            
            // Retrieve the admin settings from the database.
            var settings = adminSettingsService.GetSettings();
            
            // Query the symbol and period from the database.
            var symbol = symbolService.Get(ea.DefaultSymbol).SymbolValue;
            // The expert advisor's DefaultSymbol and DefaultPeriod are ids, and they are resolved
            // here to the plain SymbolValue and PeriodValue that the start call sends.
            var period = periodService.Get(ea.DefaultPeriod).PeriodValue;

            // Query the template from the database.
            var template = templateService.Get(ea.DefaultTemplate);
            
            
            
            // Determine the session number under which session the terminal should run.
            var sessionNumber = server.DesktopSessionNumber;
            
            // Determine script metadata.
            var scriptFilename = script?.Name; // ok to be null since script is optional meta data
            // With no script, both the file name and the parameters are sent as null, and the
            // start call still goes ahead.
            var scriptParameters = script?.Parameters; // ok to be null since script is optional meta data

            // Attempt to make generate a path to the settings folder based on the given admin setting.
            var settingsFolder =
                $"{settings.SharedFolderDirectory}\\{terminal.UserName}\\{account.Server}\\{account.ForexId}";
            if (settings.SharedFolderDirectory.EndsWith("\\"))
            {
                settingsFolder =
                    $"{settings.SharedFolderDirectory}{terminal.UserName}\\{account.Server}\\{account.ForexId}";
            }
            
            
            // Call the start function from the terminal service.
            // This will either return true or false based on the response from the server.
            var result = terminalService.StartTerminal(id, server.Id, server.ServerAddress,
                terminal.TerminalInstance, server.ServerDataFolder,
                account.Server, account.ForexId, account.Password, 
                ea.ExpertName, ea.ExpertParameters,
                scriptFilename, scriptParameters,
                symbol, period, template?.Filename,
                settings.SharedBaseUrl, settingsFolder,
                settings.VPSUsername, settings.VPSPassword, sessionNumber
                );
            
            // A 200 OK with an empty body means the server accepted the start request; it does not
            // confirm that the terminal is already running.
            if (result)
            {
                // The status is changed only on the terminal object loaded at the start of this
                // request, and no save call follows in this method.
                terminal.ExpertAdvisorConnectionStatus = 1;
                return Ok();
            }

            return BadRequest("The server could not start the terminal with the given data");
        }

        /// <summary>
        /// Pause and stop each pass the terminal id to their own service call and treat a false
        /// result as a missing terminal.
        /// </summary>
        [HttpPost("{terminalId}/pause")]
        public ActionResult<int> PauseEATerminal(int terminalId)
        {
            var disconnected = terminalService.PauseTerminal(terminalId);
            if (!disconnected) return NotFound("The terminal was not found");
            return Ok();
        }

        /// <summary>
        /// Mirrors the pause action but calls StopTerminal, and answers with an empty 200 OK on
        /// success.
        /// </summary>
        [HttpPost("{terminalId}/stop")]
        public ActionResult<int> StopEATerminal(int terminalId)
        {
            var disconnected = terminalService.StopTerminal(terminalId);
            if (!disconnected) return NotFound("The terminal was not found");
            return Ok();
        }
    }
}

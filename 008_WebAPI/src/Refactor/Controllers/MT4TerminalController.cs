/*
 * Exposes MT4 terminal operations for a server over HTTP: listing all, installed or running
 * terminals, fetching one terminal, and connecting, disconnecting, shutting down and editing
 * terminals. Each action makes exactly one call to the injected IMT4TerminalService and maps its
 * result to a response. Query results go out unchanged with status 200. The boolean results of the
 * commands become 200 on success, or 404 with a fixed message when false. The controller has no
 * Authorize attribute.
 */
using Entities;
using Entities.RequestData;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;

namespace WebAPI.Refactor.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class MT4TerminalController : ControllerBase
    {
        /// <summary>
        /// The service holds all terminal logic. The controller only turns its return values into
        /// HTTP results.
        /// </summary>
        private readonly IMT4TerminalService MT4TerminalService;

        public MT4TerminalController(IMT4TerminalService MT4TerminalService)
        {
            this.MT4TerminalService = MT4TerminalService;
        }

        /// <summary>
        ///     This is a list of mt4terminals related to a particular server
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns> list of mt4terminals</returns>
        [HttpGet("GetListMT4Terminals/{serverId}")]
        public ActionResult<MT4Terminal> GetListMT4Terminals(int serverId)
        {
            // This and the other query actions return the service result with status 200 without
            // inspecting it. An unknown serverId or an empty list is therefore never turned into
            // 404.
            var mt4Terminals = MT4TerminalService.GetAllByServerId(serverId);
            return Ok(mt4Terminals);
        }

        /// <summary>
        ///     This is a list of installed mt4terminals related to a particular server
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns> list of installed mt4terminals</returns>
        [HttpGet("GetInstalledTerminals/{serverId}")]
        public ActionResult<MT4Terminal> GetInstalledTerminals(int serverId)
        {
            var mt4Terminals = MT4TerminalService.GetInstalled(serverId);
            return Ok(mt4Terminals);
        }


        /// <summary>
        ///     This is a list of running mt4terminals related to a particular server
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns> list of running mt4terminals</returns>
        [HttpGet("GetRunningTerminals/{serverId}")]
        public ActionResult<MT4Terminal> GetRunningTerminals(int serverId)
        {
            var mt4Terminals = MT4TerminalService.GetRunning(serverId);
            return Ok(mt4Terminals);
        }

        /// <summary>
        ///     This connects an MT4 Terminal
        /// </summary>
        /// <param name="terminalId"></param>
        /// <returns> status code</returns>
        [HttpPost("ConnectTerminal/{terminalId}")]
        public ActionResult<int> ConnectTerminal(int terminalId)
        {
            // Connect reports every failure as false, which always maps to 404 "not found",
            // whatever the cause. On success the body is the integer 1.
            var isTerminalConnected = MT4TerminalService.Connect(terminalId);
            if (!isTerminalConnected) return NotFound("The terminal was not found");
            return Ok(1);
        }

        /// <summary>
        ///     This disconnects an MT4 Terminal
        /// </summary>
        /// <param name="terminalId"></param>
        /// <returns> status code</returns>
        [HttpPost("DisconnectTerminal/{terminalId}")]
        public ActionResult<int> DisconnectTerminal(int terminalId)
        {
            // Follows the same mapping as ConnectTerminal: false gives 404, and true gives 200
            // with body 1.
            var isTerminalDisconnected = MT4TerminalService.Disconnect(terminalId);
            if (!isTerminalDisconnected) return NotFound("The terminal was not found");
            return Ok(1);
        }

        /// <summary>
        ///     This fetches an MT4 Terminal by Id
        /// </summary>
        /// <param name="terminalId"></param>
        /// <returns> the MT4 Terminal</returns>
        [HttpGet("GetTerminal/{terminalId}")]
        public ActionResult<MT4Terminal> GetTerminal(int terminalId)
        {
            // No check for an unknown terminalId: whatever Get returns is sent with status 200.
            var terminal = MT4TerminalService.Get(terminalId);
            return Ok(terminal);
        }


        /// <summary>
        ///     This shuts down all MT4 Terminals
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns> status code</returns>
        [HttpGet("ShutDownAllTerminals/{serverId}")]
        public ActionResult<int> ShutDownAllTerminals(int serverId)
        {
            // This action is bound to GET. A false result gives 404. Success returns Ok() with an
            // empty body, unlike Connect and Disconnect, which return 1.
            var areTerminalsShutDown = MT4TerminalService.ShutDownAll(serverId);
            if (!areTerminalsShutDown) return NotFound("The MT4 Terminals could not be shut down");
            return Ok();
        }

        /// <summary>
        ///     This edits an mt4Terminal.
        /// </summary>
        /// <param name="id">Terminal Id</param>
        /// <param name="data"></param>
        /// <returns>http action result</returns>
        [HttpPost("EditTerminal/{id}")]
        public ActionResult<int> EditTerminal(int id,
            [FromBody] UpdateTerminalRequestData data)
        {
            // Rejects a null body with 400 before any of its fields are read or the service is
            // called.
            if (data == null) return BadRequest("MT4Terminal is null.");

            // The terminal is identified by the route id, not by the body. Only ForexId,
            // ExpertAdvisorId and UserId are passed on, and a false result maps to 404.
            var updated = MT4TerminalService.Update(id, data.ForexId, data.ExpertAdvisorId, data.UserId);
            if (!updated) return NotFound("The MT4Terminal record couldn't be found.");

            return Ok(1);
        }
    }
}

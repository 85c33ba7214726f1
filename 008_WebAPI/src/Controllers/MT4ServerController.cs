/*
 * Manages MT4 server records under the MT4Server route, lists the terminals attached to a server,
 * and checks whether a server can be reached. The reachability check sends a GET to the server's
 * stored address through injected RestSharp client and request factories. Creating, editing,
 * deleting, connecting and disconnecting servers go through the server service. A false result
 * there becomes a 400 when adding and a 404 in the other cases. Terminal listings go through the
 * terminal service and always return 200. Every route needs an authenticated caller.
 */
using System;
using System.Collections.Generic;
using Entities;
using WebAPI.Factories.Interfaces;
using WebAPI.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RestSharp;
using Microsoft.AspNetCore.Authorization;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class MT4ServerController : ControllerBase
    {
        private readonly IMT4ServerService serverService;
        private readonly IMT4TerminalService terminalService;
        /// <summary>
        /// Used only by Ping, which sets the base address on the client it gets from the factory.
        /// </summary>
        private readonly IRestClientFactory clientFactory;
        private readonly IRestRequestFactory requestFactory;

        public MT4ServerController(
            IMT4ServerService serverService,
            IMT4TerminalService terminalService,
            IRestClientFactory clientFactory,
            IRestRequestFactory requestFactory)
        {
            this.serverService = serverService;
            this.terminalService = terminalService;
            this.clientFactory = clientFactory;
            this.requestFactory = requestFactory;
        }

        [HttpPost("add")]
        public ActionResult<MT4Server> AddServer([FromBody] MT4Server server)
        {
            if (server == null)
            {
                return BadRequest("MT4Server is null.");
            }

            // A false result from Add is reported as the server giving no token; the controller
            // only ever sees the boolean.
            if (!serverService.Add(server))
            {
                return BadRequest("The server gave no token.");
            }

            // Reads the record back by the Id left on the object after Add. If that read misses,
            // the caller gets 404 even though Add returned true.
            return GetServer(server.Id);
        }

        [HttpPost("{serverId}/edit")]
        public ActionResult<int> EditServer(int serverId, [FromBody] MT4Server server)
        {
            if (server == null)
            {
                return BadRequest("MT4Server is null.");
            }

            bool isFound = serverService.Update(serverId, server);

            if (!isFound)
            {
                return NotFound("The MT4Server record couldn't be found.");
            }

            return Ok();
        }

        [HttpDelete("{serverId}/delete")]
        public ActionResult<int> DeleteServer(int serverId)
        {
            bool isFound = serverService.Delete(serverId);

            if (!isFound)
            {
                return NotFound("The MT4Server record couldn't be found.");
            }

            return Ok();
        }

        [HttpPost("{serverId}/connect")]
        public ActionResult<int> ConnectServer(int serverId)
        {
            // Reports only found or not found. Whatever connecting involves is carried entirely by
            // the service's boolean.
            bool isFound = serverService.ConnectServer(serverId);
            if (!isFound)
            {
                return NotFound("The MT4Server record couldn't be found.");
            }

            return Ok();
        }

        [HttpPost("{serverId}/disconnect")]
        public ActionResult<int> DisconnectServer(int serverId)
        {
            bool isFound = serverService.DisconnectServer(serverId);
            if (!isFound)
            {
                return NotFound("The MT4Server record couldn't be found.");
            }

            return Ok();
        }

        [HttpGet("{serverId}")]
        public ActionResult<MT4Server> GetServer(int serverId)
        {
            MT4Server server = serverService.Get(serverId);

            if (server == null)
            {
                return NotFound("The MT4Server record couldn't be found.");
            }

            return Ok(server);
        }

        [HttpGet("list")]
        public ActionResult<IEnumerable<MT4Server>> GetListMT4Servers()
        {
            IEnumerable<MT4Server> servers = serverService.GetAll();

            return Ok(servers);
        }

        [HttpGet("{serverId}/terminals")]
        public ActionResult<MT4Terminal> GetAllByServerId(int serverId)
        {
            // The server id is not checked here, so the response is always 200 with whatever the
            // service returns.
            IEnumerable<MT4Terminal> terminals = terminalService.GetAllByServerId(serverId);

            return Ok(terminals);
        }

        [HttpGet("{serverId}/terminals/installed")]
        public ActionResult<IEnumerable<MT4Terminal>> GetInstalledTerminals(int serverId)
        {
            IEnumerable<MT4Terminal> terminals = terminalService.GetInstalled(serverId);

            return Ok(terminals);
        }

        [HttpGet("{serverId}/terminals/running")]
        public ActionResult<IEnumerable<MT4Terminal>> GetRunningTerminals(int serverId)
        {
            IEnumerable<MT4Terminal> terminals = terminalService.GetRunning(serverId);

            return Ok(terminals);
        }

        [HttpGet("{serverId}/ping")]
        public IActionResult Ping(int serverId)
        {
            MT4Server server = serverService.Get(serverId);

            if (server == null)
            {
                return NotFound($"Server with ID {serverId} not found");
            }

            if (string.IsNullOrEmpty(server.ServerAddress))
            {
                return NotFound("The server does not have a valid address");
            }

            // The empty resource path makes the GET go to the server's stored address exactly as
            // written.
            IRestRequest request = requestFactory.GetRequest(string.Empty, Method.GET);
            IRestClient client = clientFactory.GetClient();
            // new Uri throws UriFormatException when the stored address is not an absolute URI,
            // and nothing here catches it.
            client.BaseUrl = new Uri(server.ServerAddress);
            IRestResponse response = client.Execute(request);

            // A status code of 0 means no HTTP response arrived, even if the transport reports
            // completion. Both that case and an incomplete transport become 503.
            if (response.ResponseStatus != ResponseStatus.Completed || response.StatusCode == 0)
            {
                return StatusCode(StatusCodes.Status503ServiceUnavailable, "The server is unreachable");
            }

            // Otherwise the server's own status is passed back with no body. A server that answers
            // 404 therefore makes Ping return 404 too, the same code as the record-not-found
            // branches above.
            return StatusCode((int)response.StatusCode);
        }
    }
}

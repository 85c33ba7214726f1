/*
 * Exposes MT4 server, terminal, trader and expert-advisor operations under legacy/MT4 as thin
 * pass-throughs to MT4DB. Every action builds its own MT4DB, makes one call with the bound route
 * id or JSON body, and returns that result unchanged, so actions share no state held by this
 * controller. All routes use POST, reads included, and the class-level [Authorize] means each
 * needs an authenticated caller. Int results from MT4DB become the response body as they are; this
 * controller never turns them into status codes.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Entities.Legacy;
using DataAccess;

namespace WebAPI.Controllers.Legacy
{
    /// <summary>
    /// [ApiController] answers 400 before any action runs when a route id fails int binding or a
    /// JSON body cannot be read. [controller] resolves to MT4, so routes look like
    /// legacy/MT4/AddServer.
    /// </summary>
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class MT4Controller : ControllerBase
    {
        /// <summary>
        /// Binds the whole MT4Server from the JSON body; which fields must be filled is decided
        /// inside MT4DB, not here.
        /// </summary>
        [HttpPost]
        [Route("AddServer/")]
        public ActionResult<int> AddServer([FromBody] MT4Server item)
        {
            // A fresh MT4DB per request; the same pattern repeats in every action below.
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.AddServer(item);
            // The int converts implicitly to ActionResult<int> and is written as the body of a 200
            // response.
            return result;
        }

        [HttpPost]
        [Route("EditServer/")]
        public ActionResult<int> EditServer([FromBody] MT4Server item)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.EditServer(item);
            return result;
        }

        /// <summary>
        /// serverId is the last path segment, e.g. POST legacy/MT4/DeleteServer/7 calls
        /// MT4Db.DeleteServer(7).
        /// </summary>
        [HttpPost]
        [Route("DeleteServer/{serverId}")]
        public ActionResult<int> DeleteServer(int serverId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.DeleteServer(serverId);
            return result;
        }

        [HttpPost]
        [Route("ConnectServer/{serverId}")]
        public ActionResult<int> ConnectServer(int serverId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.ConnectServer(serverId);
            return result;
        }

        [HttpPost]
        [Route("DisconnectServer/{serverId}")]
        public ActionResult<int> DisconnectServer(int serverId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.DisconnectServer(serverId);
            return result;
        }

        [HttpPost]
        [Route("GetServer/{serverId}")]
        public ActionResult<MT4Server> GetServer(int serverId)
        {
            MT4Server l = new MT4Server();

            MT4DB MT4Db = new MT4DB();
            // If GetServer yields null, ASP.NET Core's default formatters answer 204 No Content
            // rather than 404.
            l = MT4Db.GetServer(serverId);
            return l;
        }

        [HttpPost]
        [Route("GetListMT4Servers/")]
        public ActionResult<IEnumerable<MT4Server>> GetListMT4Servers()
        {
            List<MT4Server> l = new List<MT4Server>();

            MT4DB MT4Db = new MT4DB();
            // ToList enumerates the MT4DB result inside the action, so the response serializes a
            // fixed list.
            l = MT4Db.GetListMT4Servers().ToList();
            return l;
        }

        /// <summary>
        /// This action, GetInstalledTerminals and GetRunningTerminals all take a serverId and
        /// differ only in which MT4DB query they call; the filtering lives in MT4DB.
        /// </summary>
        [HttpPost]
        [Route("GetListMT4Terminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetListMT4Terminals(int serverId)
        {
            List<MT4Terminal> l = new List<MT4Terminal>();

            MT4DB MT4Db = new MT4DB();
            l = MT4Db.GetListMT4Terminals(serverId).ToList();
            return l;
        }

        [HttpPost]
        [Route("GetInstalledTerminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetInstalledTerminals(int serverId)
        {
            List<MT4Terminal> l = new List<MT4Terminal>();

            MT4DB MT4Db = new MT4DB();
            l = MT4Db.GetInstalledTerminals(serverId).ToList();
            return l;
        }

        [HttpPost]
        [Route("GetRunningTerminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetRunningTerminals(int serverId)
        {
            List<MT4Terminal> l = new List<MT4Terminal>();

            MT4DB MT4Db = new MT4DB();
            l = MT4Db.GetRunningTerminals(serverId).ToList();
            return l;
        }

        /// <summary>
        /// ConnectTerminal and DisconnectTerminal are keyed by terminalId, not serverId.
        /// </summary>
        [HttpPost]
        [Route("ConnectTerminal/{terminalId}")]
        public ActionResult<int> ConnectTerminal(int terminalId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.ConnectTerminal(terminalId);
            return result;
        }

        [HttpPost]
        [Route("DisconnectTerminal/{terminalId}")]
        public ActionResult<int> DisconnectTerminal(int terminalId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.DisconnectTerminal(terminalId);
            return result;
        }

        /// <summary>
        /// Takes a serverId, unlike the per-terminal actions around it; which terminals are
        /// affected is decided inside MT4DB.
        /// </summary>
        [HttpPost]
        [Route("ShutDownAllTerminals/{serverId}")]
        public ActionResult<int> ShutDownAllTerminals(int serverId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.ShutDownAllTerminals(serverId);
            return result;
        }

        [HttpPost]
        [Route("GetTerminal/{terminalId}")]
        public ActionResult<MT4Terminal> GetTerminal(int terminalId)
        {
            MT4Terminal l = new MT4Terminal();

            MT4DB MT4Db = new MT4DB();
            l = MT4Db.GetTerminal(terminalId);
            return l;
        }

        [HttpPost]
        [Route("GetListBasicTraders/")]
        public ActionResult<IEnumerable<User>> GetListBasicTraders()
        {
            List<User> l = new List<User>();

            MT4DB MT4Db = new MT4DB();
            l = MT4Db.GetListBasicTraders().ToList();
            return l;
        }


        [HttpPost]
        [Route("GetEnabledExpertAdvisors/")]
        public ActionResult<IEnumerable<ExpertAdvisor>> GetEnabledExpertAdvisors()
        {
            MT4DB MT4Db = new MT4DB();
            List<ExpertAdvisor> l = new List<ExpertAdvisor>();
            l = MT4Db.GetEnabledExpertAdvisors().ToList();
            return l;
        }

        /// <summary>
        /// Like EditServer, binds the full MT4Terminal from the body and returns MT4DB's int
        /// unchanged.
        /// </summary>
        [HttpPost]
        [Route("EditTerminal/")]
        public ActionResult<int> EditTerminal([FromBody] MT4Terminal item)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.EditTerminal(item);
            return result;
        }

        /// <summary>
        /// StartEATerminal, PauseEATerminal and StopEATerminal are keyed by an expert advisor
        /// instance id, not a terminal id, e.g. StopEATerminal/12 calls MT4Db.StopEATerminal(12).
        /// </summary>
        [HttpPost]
        [Route("StartEATerminal/{expertAdvisorInstanceId}")]
        public ActionResult<int> StartEATerminal(int expertAdvisorInstanceId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.StartEATerminal(expertAdvisorInstanceId);
            return result;
        }

        [HttpPost]
        [Route("PauseEATerminal/{expertAdvisorInstanceId}")]
        public ActionResult<int> PauseEATerminal(int expertAdvisorInstanceId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.PauseEATerminal(expertAdvisorInstanceId);
            return result;
        }

        [HttpPost]
        [Route("StopEATerminal/{expertAdvisorInstanceId}")]
        public ActionResult<int> StopEATerminal(int expertAdvisorInstanceId)
        {
            MT4DB MT4Db = new MT4DB();
            int result = MT4Db.StopEATerminal(expertAdvisorInstanceId);
            return result;
        }
    }
}

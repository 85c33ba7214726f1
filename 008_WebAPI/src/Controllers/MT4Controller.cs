/*
 * Manages MT4 servers, terminals and expert-advisor instances through authenticated POST
 * endpoints, each action creating a fresh MT4DB and forwarding its route id or JSON body. Command
 * actions return the data layer's int unchanged, and the controller never interprets it as success
 * or failure. Queries return the entities MT4DB gives, with lists copied by ToList inside the
 * action. No state is held between calls, and the controller imposes no order, such as connecting
 * a server before starting its terminals.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Entities;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using DataAccess;
namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class MT4Controller : ControllerBase
    {
        /// <summary>
        /// The JSON body binds to MT4Server, and the int from AddServer is returned as it is, not
        /// reduced to true or false.
        /// </summary>
        [HttpPost("AddServer/")]
        public ActionResult<int> AddServer([FromBody] MT4Server item)
        {
            MT4DB objData = new MT4DB();
            int isServerAdded = objData.AddServer(item);
            return isServerAdded;

        }

        /// <summary>
        /// Takes the same MT4Server body shape as AddServer, with no route id.
        /// </summary>
        [HttpPost("EditServer/")]
        public ActionResult<int> EditServer([FromBody] MT4Server item)
        {
            MT4DB objData = new MT4DB();
            int isServerAdded = objData.EditServer(item);
            return isServerAdded;
        }

        /// <summary>
        /// DeleteServer takes only the route id, and the int from MT4DB is returned without any
        /// check.
        /// </summary>
        [HttpPost("DeleteServer/{serverId}")]
        public ActionResult<int> DeleteServer(int serverId)
        {
            MT4DB objData = new MT4DB();
            int isServerDeleted = objData.DeleteServer(serverId);
            return isServerDeleted;
        }

        /// <summary>
        /// ConnectServer and DisconnectServer act on the server id from the route, and the result
        /// int passes through untouched.
        /// </summary>
        [HttpPost("ConnectServer/{serverId}")]
        public ActionResult<int> ConnectServer(int serverId)
        {
            MT4DB objData = new MT4DB();
            int isServerConnected = objData.ConnectServer(serverId);
            return isServerConnected;
        }

        [HttpPost("DisconnectServer/{serverId}")]
        public ActionResult<int> DisconnectServer(int serverId)
        {
            MT4DB objData = new MT4DB();
            int isServerDeleted = objData.DisconnectServer(serverId);
            return isServerDeleted;
        }

        [HttpPost("GetServer/{serverId}")]
        public ActionResult<MT4Server> GetServer(int serverId)
        {
            // The new MT4Server is only a placeholder that GetServer's return replaces, so a null
            // from the data layer reaches the client as null.
            MT4Server myServer = new MT4Server();
            MT4DB objData = new MT4DB();
            myServer = objData.GetServer(serverId);
            return myServer;
        }

        [HttpPost("GetListMT4Servers/")]
        public ActionResult<IEnumerable<MT4Server>> GetListMT4Servers()
        {
            List<MT4Server> lstMT4Servers = new List<MT4Server>();
            MT4DB objData = new MT4DB();
            // ToList enumerates the result here, before the response is written, not during
            // serialization.
            lstMT4Servers = objData.GetListMT4Servers().ToList();
            
            return lstMT4Servers;
        }

        /// <summary>
        /// This action and the two list actions after it differ only in which MT4DB query they call
        /// for the server id.
        /// </summary>
        [HttpPost("GetListMT4Terminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetListMT4Terminals(int serverId)
        {
            List<MT4Terminal> lstMT4Terminals = new List<MT4Terminal>();
            MT4DB objData = new MT4DB();
            lstMT4Terminals = objData.GetListMT4Terminals(serverId).ToList();

            return lstMT4Terminals;
        }

        [HttpPost("GetInstalledTerminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetInstalledTerminals(int serverId)
        {
            List<MT4Terminal> lstMT4Terminals = new List<MT4Terminal>();
            MT4DB objData = new MT4DB();
            lstMT4Terminals = objData.GetInstalledTerminals(serverId).ToList();

            return lstMT4Terminals;
        }

        [HttpPost("GetRunningTerminals/{serverId}")]
        public ActionResult<IEnumerable<MT4Terminal>> GetRunningTerminals(int serverId)
        {
            List<MT4Terminal> lstMT4Terminals = new List<MT4Terminal>();
            MT4DB objData = new MT4DB();
            lstMT4Terminals = objData.GetRunningTerminals(serverId).ToList();

            return lstMT4Terminals;
        }

        /// <summary>
        /// Connect and disconnect here take a terminal id, not a server id.
        /// </summary>
        [HttpPost("ConnectTerminal/{terminalId}")]
        public ActionResult<int> ConnectTerminal(int terminalId)
        {
            MT4DB objData = new MT4DB();
            int isTerminalConnected = objData.ConnectTerminal(terminalId);
            return isTerminalConnected;
        }

        [HttpPost("DisconnectTerminal/{terminalId}")]
        public ActionResult<int> DisconnectTerminal(int terminalId)
        {
            MT4DB objData = new MT4DB();
            int isTerminalConnected = objData.DisconnectTerminal(terminalId);
            return isTerminalConnected;
        }

        /// <summary>
        /// Takes a server id and acts on all of its terminals in one call, returning MT4DB's int.
        /// </summary>
        [HttpPost("ShutDownAllTerminals/{serverId}")]
        public ActionResult<int> ShutDownAllTerminals(int serverId)
        {
            MT4DB objData = new MT4DB();
            int isTerminalsShutDown = objData.ShutDownAllTerminals(serverId);
            return isTerminalsShutDown;
        }

        [HttpPost("GetTerminal/{terminalId}")]
        public ActionResult<MT4Terminal> GetTerminal(int terminalId)
        {
            MT4Terminal myTerminal = new MT4Terminal();
            MT4DB objData = new MT4DB();
            myTerminal = objData.GetTerminal(terminalId);
            return myTerminal;
        }

        /// <summary>
        /// Returns User entities rather than MT4 records, with no parameter to filter them.
        /// </summary>
        [HttpPost("GetListBasicTraders/")]
        public ActionResult<IEnumerable<User>> GetListBasicTraders()
        {
            List<User> myListBasicTraders = new List<User>();
            MT4DB objData = new MT4DB();
            myListBasicTraders = objData.GetListBasicTraders().ToList();
            
            return myListBasicTraders;
         }

        /// <summary>
        /// Takes no input, and the controller applies no filter of its own.
        /// </summary>
        [HttpPost("GetEnabledExpertAdvisors/")]
        public ActionResult<IEnumerable<ExpertAdvisor>> GetEnabledExpertAdvisors()
        {
            MT4DB objData = new MT4DB();
            List<ExpertAdvisor> mylistEAs = new List<ExpertAdvisor>();
            mylistEAs = objData.GetEnabledExpertAdvisors().ToList();

            return mylistEAs;
        }

        /// <summary>
        /// EditTerminal takes the whole MT4Terminal from the body, with no route id.
        /// </summary>
        [HttpPost("EditTerminal/")]
        public ActionResult<int> EditTerminal([FromBody] MT4Terminal item)
        {
            MT4DB objData = new MT4DB();
            int isTerminalEdited = objData.EditTerminal(item);
            return isTerminalEdited;
        }

        /// <summary>
        /// Start, pause and stop are keyed by expert-advisor instance id, not by terminal id,
        /// though the MT4DB methods have Terminal in their names.
        /// </summary>
        [HttpPost("StartEATerminal/{expertAdvisorInstanceId}")]
        public ActionResult<int> StartEATerminal(int expertAdvisorInstanceId)
        {
            MT4DB objData = new MT4DB();
            int isEATerminalStarted = objData.StartEATerminal(expertAdvisorInstanceId);
            return isEATerminalStarted;
        }

        [HttpPost("PauseEATerminal/{expertAdvisorInstanceId}")]
        public ActionResult<int> PauseEATerminal(int expertAdvisorInstanceId)
        {
            MT4DB objData = new MT4DB();
            int isEATerminalPaused = objData.PauseEATerminal(expertAdvisorInstanceId);
            return isEATerminalPaused;
        }

        [HttpPost("StopEATerminal/{expertAdvisorInstanceId}")]
        public ActionResult<int> StopEATerminal(int expertAdvisorInstanceId)
        {
            MT4DB objData = new MT4DB();
            int isEATerminalStopped = objData.StopEATerminal(expertAdvisorInstanceId);
            return isEATerminalStopped;
        }
    }
}

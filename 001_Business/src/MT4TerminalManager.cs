/*
 * Controls single MT4 terminals and their error records through the REST service, each method
 * sending one request on the client created at construction. Return conventions differ, and
 * callers must follow each one. Connect, disconnect, edit and closing an error return the int
 * body, which is 0 when none could be read. Pause and stop return the raw HTTP status code, and
 * start returns true only for status 200. Reads return the terminal or list, or null when the call
 * fails.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using DataAccess;
using System.Collections.Generic;
using Entities.Requests;
using System.Net;

namespace Business
{
    public class MT4TerminalManager : IMT4TerminalManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        /// <summary>
        /// Route prefix. Pause, Stop and GetTerminalErrors write it out literally, so changing it
        /// here does not move those routes.
        /// </summary>
        private const string Endpoint = "MT4Terminal";
        /// <summary>
        /// Joined with Endpoint, so errorId 7 gives the route MT4Terminal/errors/7/close.
        /// </summary>
        private const string TerminalErrorsEndpoint = "errors";

        public MT4TerminalManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public IEnumerable<MT4Terminal> GetListMT4Terminals(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/GetListMT4Terminals/{serverId}", Method.GET);
            var response = client.Execute<List<MT4Terminal>>(request);

            return response.Data;
        }

        public int ConnectTerminal(int terminalId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/ConnectTerminal/{terminalId}", Method.POST);
            var response = client.Execute<int>(request);

            // 0 means no int could be read, whether the call failed or the reply was empty.
            return response.Data;
        }

        public int DisconnectTerminal(int terminalId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/DisconnectTerminal/{terminalId}", Method.POST);
            var response = client.Execute<int>(request);
            return response.Data;
        }

        public int PauseTerminal(int terminalId)
        {
            var request = requestFactory.GetRequest($"MT4Terminal/{terminalId}/pause", Method.POST);
            var response = client.Execute<int>(request);
            // Returns the status as a number, e.g. 200 for OK or 500 for a server error. RestSharp
            // leaves it at 0 when no response arrived.
            return (int)response.StatusCode;
        }

        public int StopTerminal(int terminalId)
        {
            var request = requestFactory.GetRequest($"MT4Terminal/{terminalId}/stop", Method.POST);
            var response = client.Execute<int>(request);
            return (int)response.StatusCode;
        }

        public MT4Terminal GetTerminal(int terminalId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/GetTerminal/{terminalId}", Method.GET);
            var response = client.Execute<MT4Terminal>(request);
            return response.Data;
        }

        /// <summary>
        /// The terminal id goes only in the route. The body always carries all four ids, so one
        /// field cannot be sent on its own.
        /// </summary>
        public int EditTerminal(int id, int UserId, int ForexId,
                                int ExpertAdvisorId, int ScriptId)
        {
            UpdateTerminalRequest item = new UpdateTerminalRequest()
            {
                UserId = UserId,
                ForexId = ForexId,
                ExpertAdvisorId = ExpertAdvisorId,
                ScriptId = ScriptId
            };

            var request = requestFactory.GetRequest($"{Endpoint}/EditTerminal/{id}",
                                                                           Method.POST);
            request.AddJsonBody(item);
            var response = client.Execute<int>(request);
            return response.Data;
        }

        public IEnumerable<TerminalError> GetTerminalErrors()
        {
            // Same route that Endpoint and TerminalErrorsEndpoint would build, written out in
            // full.
            var request = requestFactory.GetRequest($"MT4Terminal/errors", Method.GET);
            var response = client.Execute<List<TerminalError>>(request);
            return response.Data;
        }

        public int CloseError(int errorId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{TerminalErrorsEndpoint}/{errorId}/close", Method.POST);
            var response = client.Execute<int>(request);
            // Returns the int body, or 0 when none could be read.
            return response.Data;
        }

        public bool StartTerminal(int terminalId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{terminalId}/start", Method.POST);
            var response = client.Execute<int>(request);

            // Unlike Pause and Stop, the outcome is reduced to true for status 200 and false
            // otherwise.
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

/*
 * Client for the remote service's server, terminal, trader and expert-advisor routes. Every method
 * sends a POST with the caller's bearer token through one shared RestSharp client and returns the
 * deserialized body directly. An id goes in the URL path or an entity goes in a JSON body. Write
 * operations pass through whatever integer the service sends. Status codes are never checked, so a
 * failed call shows up as 0 from the int methods and null from the others.
 */
using System.Collections.Generic;
using DataAccess;
using Entities;
using User = Entities.Legacy.User;
using Business.AppConfig;
using RestSharp;

namespace Business
{
    public class MT4Manager
    {
        /// <summary>
        /// Read-only and shared by every call; routes resolve against the base URL that the
        /// initializer below reads before the constructor runs.
        /// </summary>
        private readonly RestClient service;
        private readonly string serviceURL = new AppConfiguration().ServiceURL;
        
        public MT4Manager()
        {
            service = new RestClient(serviceURL);
        }

        public int AddServer(MT4Server item, string token)
        {
            RestRequest request = new RestRequest("MT4/AddServer/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // Set alongside RequestFormat and AddJsonBody; the entity's properties become the JSON
            // body.
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer "+token);
            request.AddJsonBody(item);
            // The integer comes straight from the response body, with no meaning added here, and
            // is 0 when the call fails.
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int EditServer(MT4Server item, string token)
        {
            // Same shape as AddServer: the whole entity is posted and no id goes in the route.
            RestRequest request = new RestRequest("MT4/EditServer/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer "+token);
            request.AddJsonBody(item);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int DeleteServer(int serverId, string token)
        {
            RestRequest request = new RestRequest("MT4/DeleteServer/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // serverId fills the {serverId} placeholder, so 7 turns the route's placeholder into
            // /7.
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int ConnectServer(int serverId, string token)
        {
            // Connect and disconnect differ only in route, and both return the service's integer
            // unchanged.
            RestRequest request = new RestRequest("MT4/ConnectServer/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int DisconnectServer(int serverId, string token)
        {
            // Mirror of ConnectServer on the disconnect route, with the same serverId placeholder.
            RestRequest request = new RestRequest("MT4/DisconnectServer/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }


        public MT4Server GetServer(int serverId, string token)
        {
            // Null when the call fails or the body cannot be deserialized, so callers need a null
            // check before use.
            RestRequest request = new RestRequest("MT4/GetServer/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<MT4Server> response = service.Execute<MT4Server>(request);
            return response.Data;
        }

        public IEnumerable<MT4Server> GetListMT4Servers(string token)
        {
            // No id is sent; the list is whatever the service returns for this token.
            RestRequest request = new RestRequest("MT4/GetListMT4Servers/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Authorization", "Bearer "+token);
            // Deserialized as a List but exposed as IEnumerable; the result is null, not an empty
            // sequence, on failure.
            IRestResponse<List<MT4Server>> response = service.Execute<List<MT4Server>>(request);
            return response.Data;

        }

        public IEnumerable<MT4Terminal> GetListMT4Terminals(int serverId, string token)
        {
            // Lists the terminals for one server. The installed and running queries below use the
            // same request shape with a different route.
            RestRequest request = new RestRequest("MT4/GetListMT4Terminals/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<List<MT4Terminal>> response = service.Execute<List<MT4Terminal>>(request);
            return response.Data;

        }

        public IEnumerable<MT4Terminal> GetInstalledTerminals(int serverId, string token)
        {
            // Same request as GetListMT4Terminals apart from the route, and null rather than empty
            // when the call fails.
            RestRequest request = new RestRequest("MT4/GetInstalledTerminals/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<List<MT4Terminal>> response = service.Execute<List<MT4Terminal>>(request);
            return response.Data;

        }

        public IEnumerable<MT4Terminal> GetRunningTerminals(int serverId, string token)
        {
            // Another route-only variant of the terminal list query; nothing is filtered on this
            // side.
            RestRequest request = new RestRequest("MT4/GetRunningTerminals/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<List<MT4Terminal>> response = service.Execute<List<MT4Terminal>>(request);
            return response.Data;
        }

        public int ConnectTerminal(int terminalId, string token)
        {
            // Terminal routes take a terminalId in the path rather than a serverId.
            RestRequest request = new RestRequest("MT4/ConnectTerminal/{terminalId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("terminalId", terminalId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;

        }

        public int DisconnectTerminal(int terminalId, string token)
        {
            // Mirror of ConnectTerminal on the disconnect route.
            RestRequest request = new RestRequest("MT4/DisconnectTerminal/{terminalId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("terminalId", terminalId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int ShutDownAllTerminals(int serverId, string token)
        {
            // One call covers every terminal of the given server, and the returned integer is
            // passed through as is.
            RestRequest request = new RestRequest("MT4/ShutDownAllTerminals/{serverId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("serverId", serverId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public MT4Terminal GetTerminal(int terminalId, string token)
        {
            // Null on failure, like GetServer.
            RestRequest request = new RestRequest("MT4/GetTerminal/{terminalId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("terminalId", terminalId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<MT4Terminal> response = service.Execute<MT4Terminal>(request);
            return response.Data;
        }

      

        public IEnumerable<User> GetListBasicTraders(string token)
        {
            // Takes no id, so only the token goes with the request. User here is the legacy type
            // aliased at the top of the file.
            RestRequest request = new RestRequest("MT4/GetListBasicTraders/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<List<User>> response = service.Execute<List<User>>(request);
            return response.Data;
        }

        public IEnumerable<ExpertAdvisor> GetEnabledExpertAdvisors(string token)
        {
            // Like GetListBasicTraders, no id is sent, and a failed call gives null.
            RestRequest request = new RestRequest("MT4/GetEnabledExpertAdvisors/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<List<ExpertAdvisor>> response = service.Execute<List<ExpertAdvisor>>(request);
            return response.Data;
        }

        public int EditTerminal(MT4Terminal item, string token)
        {
            RestRequest request = new RestRequest("MT4/EditTerminal/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // Posts the whole terminal entity as JSON, mirroring EditServer.
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer "+token);
            request.AddJsonBody(item);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int StartEATerminal(int expertAdvisorInstanceId, string token)
        {
            // This and the two calls below put an expert-advisor instance id in the path, not a
            // terminal id.
            RestRequest request = new RestRequest("MT4/StartEATerminal/{expertAdvisorInstanceId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("expertAdvisorInstanceId", expertAdvisorInstanceId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int PauseEATerminal(int expertAdvisorInstanceId, string token)
        {
            // Differs from StartEATerminal only in route.
            RestRequest request = new RestRequest("MT4/PauseEATerminal/{expertAdvisorInstanceId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("expertAdvisorInstanceId", expertAdvisorInstanceId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        public int StopEATerminal(int expertAdvisorInstanceId, string token)
        {
            // Differs from the start and pause calls only in route, and the returned integer is
            // passed through unchanged.
            RestRequest request = new RestRequest("MT4/StopEATerminal/{expertAdvisorInstanceId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("expertAdvisorInstanceId", expertAdvisorInstanceId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<int> response = service.Execute<int>(request);
            return response.Data;
        }

        

    }
}

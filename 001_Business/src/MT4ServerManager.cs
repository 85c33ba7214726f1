/*
 * Drives remote MT4 servers through the REST service: each method builds one request under the
 * mt4server route, usually with the server id in the path. Every request runs on the single client
 * fetched at construction. Commands such as add, edit, connect, disconnect, delete and terminal
 * shutdown report only whether the service answered 200; any body is ignored. Reads return the
 * server, the server list or a server's terminals, and give null when the call fails.
 */
using System.Collections.Generic;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Net;

namespace Business
{
    public class MT4ServerManager : IMT4ServerManager
    {
        /// <summary>
        /// Taken once from the factory, so every call from this instance shares it.
        /// </summary>
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "mt4server";


        public MT4ServerManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public bool AddServer(MT4Server item)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/add", Method.POST);
            request.AddJsonBody(item);
            var response = client.Execute<MT4Server>(request);

            // Only 200 counts as success. The MT4Server body the service may send back is not
            // read, so the caller gets no id for the new server.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool EditServer(MT4Server item)
        {
            // The id travels in the route and again inside the body.
            var request = requestFactory.GetRequest($"{Endpoint}/{item.Id}/edit", Method.POST);
            request.AddJsonBody(item);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool DeleteServer(int serverId)
        {
            // Sent as HTTP DELETE, while the other commands here use POST.
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/delete", Method.DELETE);

            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool ConnectServer(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/connect", Method.POST);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool DisconnectServer(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/disconnect", Method.POST);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public MT4Server GetServer(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}", Method.GET);
            var response = client.Execute<MT4Server>(request);
            return response.Data;
        }

        public IEnumerable<MT4Server> GetListMT4Servers()
        {
            var request = requestFactory.GetRequest($"{Endpoint}/list", Method.GET);
            var response = client.Execute<List<MT4Server>>(request);
            // Null when the call fails, not an empty sequence.
            return response.Data;
        }

        public IEnumerable<MT4Terminal> GetAllByServerId(int serverId)
        {
            // Lists all terminals of a server; the next two methods add /installed and /running to
            // this same route.
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/terminals", Method.GET);
            var response = client.Execute<List<MT4Terminal>>(request);
            return response.Data;
        }

        public IEnumerable<MT4Terminal> GetInstalledTerminals(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/terminals/installed", Method.GET);
            var response = client.Execute<List<MT4Terminal>>(request);
            return response.Data;
        }

        public IEnumerable<MT4Terminal> GetRunningTerminals(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/terminals/running", Method.GET);
            var response = client.Execute<List<MT4Terminal>>(request);
            return response.Data;
        }

        public bool ShutDownAllTerminals(int serverId)
        {
            // Acts on every terminal of the server in one call. The result is just whether the
            // status was 200, with no count of terminals affected.
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/terminals/shutdown", Method.POST);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Ping(int serverId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{serverId}/ping", Method.GET);
            // Uses the untyped Execute because only the status matters. Any non-200, including no
            // response at all, gives false.
            var response = client.Execute(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        
    }
}

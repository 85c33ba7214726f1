/*
 * Keeps MT4 server records and their connection state in step with the VPS hosts they describe.
 * Adding a server stores it and fetches a token from the host. If no token comes back, the record
 * is removed again; otherwise the default VPS credentials are pushed to the host. Disconnecting
 * stops every terminal on the server through the terminal service before clearing
 * ServerConnectionStatus, and Update wraps its save in a disconnect and reconnect. REST clients
 * come from the factory, keyed by server address and id.
 */
using System.Collections.Generic;
using System.Net;
using System.Linq;
using RestSharp;
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Factories.Interfaces;
using WebAPI.Models.Requests;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class MT4ServerService : IMT4ServerService
    {
        private readonly IMT4ServerRepository serverRepository;
        private readonly IAdminSettingsRepository settingsRepository;
        private readonly IMT4TerminalService terminalService;
        private readonly IVpsTokenService tokenService;
        private readonly IVpsRestClientFactory clientFactory;
        private readonly IRestRequestFactory requestFactory;

        public MT4ServerService(IMT4ServerRepository serverRepository, IAdminSettingsRepository settingsRepository, IMT4TerminalService terminalService, IVpsTokenService tokenService, IVpsRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.serverRepository = serverRepository;
            this.settingsRepository = settingsRepository;
            this.terminalService = terminalService;
            this.tokenService = tokenService;
            this.clientFactory = clientFactory;
            this.requestFactory = requestFactory;
        }

        public bool Add(MT4Server server)
        {
            if (server == null)
            {
                return false;
            }
            serverRepository.Add(server);
            // Runs after Add so the token is tied to the server's Id as it stands once the record
            // is stored.
            var token = tokenService.SaveTokenFromServer(server.ServerAddress, server.Id);
            
            if(token == null)
            {
                // Rolls back the insert when the host gives no token, so a server without one is
                // not left in the repository.
                serverRepository.Delete(server);
                return false;
            }

            var settings = settingsRepository.GetDefaultSettings();
            // Settings may be null; the null-conditionals then push null credentials instead of
            // throwing. The push's bool result is ignored, so Add returns true even if the host
            // rejects the credentials.
            UpdateBelderexCredentials(server.Id, server.ServerAddress, settings?.VPSUsername, settings?.VPSPassword, server.ServerDataFolder);

            return true;
        }

        public bool Delete(int id)
        {
            var server = serverRepository.Get(id);
            if (server == null)
            {
                return false;
            }

            // Disconnects first, so terminals receive stop commands while the record and its
            // address still exist.
            DisconnectServer(id);
            serverRepository.Delete(server);

            return true;
        }

        public MT4Server Get(int id)
        {
            return serverRepository.Get(id);
        }

        public IEnumerable<MT4Server> GetAll()
        {
            return serverRepository.GetAll();
        }

        public bool Update(int id, MT4Server server)
        {
            if (server == null)
            {
                return false;
            }

            var entity = serverRepository.Get(id);
            if(entity == null)
            {
                return false;
            }

            // DisconnectServer reads the stored record, so terminals are stopped using the old
            // address and folder before the new values are saved. ConnectServer then leaves
            // ServerConnectionStatus true whatever it was before.
            DisconnectServer(id);
            serverRepository.Update(entity, server);
            ConnectServer(id);
            return true;
        }

        public bool ConnectServer(int id)
        {
            var entity = serverRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            // Only sets the flag; no request goes to the host here.
            entity.ServerConnectionStatus = true;
            serverRepository.Update(entity, entity);

            return true;
        }
        public bool DisconnectServer(int id)
        {
            var entity = serverRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            ShutDownTerminals(id);
            entity.ServerConnectionStatus = false;
            serverRepository.Update(entity, entity);

            return true;
        }

        private bool ShutDownTerminals(int id)
        {
            // GetAllByServerId also reconciles the database with the host's discovered terminals.
            // False is returned only for a null list, and each terminal's Disconnect result is
            // ignored.
            var terminals = terminalService.GetAllByServerId(id);
            if (terminals == null) return false;
            foreach (var terminal in terminals)
            {
                terminalService.Disconnect(terminal);
            }
            return true;
        }

        public IEnumerable<MT4Server> GetAllActiveServers()
        {
            // Deferred filter over all servers, evaluated on enumeration.
            return serverRepository.GetAll().Where(x => x.ServerConnectionStatus);
        }

        /// <summary>
        /// Pushes to every server whatever its connection status, ignoring each result.
        /// </summary>
        public void UpdateBelderexCredentialsForAllServers(string username, string password)
        {
            var servers = GetAll();
            foreach (var server in servers)
            {
                UpdateBelderexCredentials(server.Id, server.ServerAddress, username, password, server.ServerDataFolder);
            }
        }

        private bool UpdateBelderexCredentials(int serverId, string address, string username, string password, string path)
        { 
            var belderexRequest = new UpdateBelderexCredentialsRequest
            {
                Username = username,
                Password = password,
                Path = path
            };

            var client = clientFactory.GetClient(address, serverId);
            var request = requestFactory.GetRequest("terminal/setefortcredentials", Method.POST);

            request.AddJsonBody(belderexRequest);
            var vpsResponse = client.Execute(request);

            // Only HTTP 200 counts as success; any other status, including other 2xx codes,
            // returns false.
            return vpsResponse.StatusCode == HttpStatusCode.OK;
        }
    }
}

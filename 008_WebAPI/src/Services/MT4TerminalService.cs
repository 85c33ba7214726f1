/*
 * Tracks MT4 terminal records per server and drives the terminals on the VPS host over REST.
 * Terminal lists come from the host's DiscoverTerminals endpoint and are reconciled with the
 * database: new instance names are inserted and vanished ones deleted. Start, resume, pause and
 * stop send StartTerminal or RunCommand requests, and ExpertAdvisorConnectionStatus is saved only
 * after an HTTP 200 reply. GetInstalled and GetRunning sync first, so the repository queries see
 * current rows. Terminal error reports are kept in a separate repository.
 */
using System.Collections.Generic;
using System.Net;
using System.Linq;
using WebAPI.Factories.Interfaces;
using WebAPI.Models.Requests;
using RestSharp;
using Entities;
using Entities.Config;
using DataAccess.Repositories.Interfaces;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class MT4TerminalService : IMT4TerminalService
    {
        private readonly IMT4TerminalRepository terminalRepository;
        private readonly IMT4ServerRepository serverRepository;
        private readonly ILoginService loginService;
        private readonly IForexService forexService;
        private readonly IExpertAdvisorService expertAdvisorService;
        private readonly IVpsRestClientFactory clientFactory;
        private readonly IRestRequestFactory requestFactory;
        private readonly IRestClient client;
        private readonly ITerminalErrorRepository terminalErrorRepository;
        public MT4TerminalService(IMT4TerminalRepository terminalRepository, IMT4ServerRepository serverRepository, ITerminalErrorRepository terminalErrorRepository,
            ILoginService loginService, IForexService forexService, IExpertAdvisorService expertAdvisorService, IVpsRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.terminalRepository = terminalRepository;
            this.serverRepository = serverRepository;
            this.loginService = loginService;
            this.forexService = forexService;
            this.expertAdvisorService = expertAdvisorService;
            this.requestFactory = requestFactory;
            this.clientFactory = clientFactory;
            this.terminalErrorRepository = terminalErrorRepository;
        }
        public MT4Terminal Get(int id)
        {
            return terminalRepository.Get(id);
        }

        public IEnumerable<MT4Terminal> GetAll()
        {
            return terminalRepository.GetAll();
        }

        public IEnumerable<MT4Terminal> GetAllByServerId(int serverId)
        {
            var terminals = GetTerminalsFromServer(serverId);
            // A null Data (a failed request or an unreadable body) yields an empty list. The sync
            // is then skipped and database rows stay untouched.
            if (terminals == null) return new List<MT4Terminal>();
            // ToHashSet drops duplicate instance names from the host before syncing.
            return SynchronizeTerminals(terminals.ToHashSet(), serverId);
        }

        private IEnumerable<string> GetTerminalsFromServer(int serverId)
        {
            var server = serverRepository.Get(serverId);
            var client = clientFactory.GetClient(server.ServerAddress, serverId);
            // Sends the server's data folder as the body and reads the reply as a list of terminal
            // instance names.
            var request = requestFactory.GetRequest(server.ServerAddress + "/Terminal/DiscoverTerminals", Method.POST);
            request.AddBody(server.ServerDataFolder);
            var response = client.Execute<List<string>>(request);

            return response.Data;
        }

        private IEnumerable<MT4Terminal> SynchronizeTerminals(IEnumerable<string> terminals, int serverId)
        {
            IList<MT4Terminal> syncedTerminals = new List<MT4Terminal>();
            // Keyed by TerminalInstance. ToDictionary throws if two stored terminals on this
            // server share an instance name.
            IDictionary<string, MT4Terminal> dbTerminals = terminalRepository.GetAllByServerId(serverId).ToDictionary(terminal => terminal.TerminalInstance);
            var vpsTerminals = terminals.ToHashSet();

            foreach (var terminal in vpsTerminals)
            {
                // Example: the host reports A and B while the database holds B and C. A is
                // inserted, B is reused, and C is deleted in the second loop, so the result is A
                // and B in host order.
                if (!dbTerminals.ContainsKey(terminal))
                {
                    // Newly discovered terminals are stored as connected, with
                    // ExpertAdvisorConnectionStatus 2.
                    var newTerminal = new MT4Terminal { ServerId = serverId, TerminalInstance = terminal, TerminalConnectionStatus = true, ExpertAdvisorConnectionStatus = 2 };
                    // Keeps the dictionary matching what is now stored. The instance is in
                    // vpsTerminals, so the deletion pass leaves it alone.
                    dbTerminals.Add(terminal, newTerminal);
                    terminalRepository.Add(newTerminal);
                    syncedTerminals.Add(newTerminal);
                }
                else
                {
                    syncedTerminals.Add(dbTerminals[terminal]);
                }
            }

            foreach (var terminal in dbTerminals)
            {
                // Deletes stored terminals the host no longer reports; they are also absent from
                // the returned list.
                if (!vpsTerminals.Contains(terminal.Key))
                {
                    terminalRepository.Delete(terminal.Value);
                }
            }
            return syncedTerminals;
        }

        public bool Add(MT4Terminal entity)
        {
            if (entity != null)
            {
                terminalRepository.Add(entity);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only for an unknown terminal. UserName, ForexAccount and ExpertAdvisorName
        /// are copied from the looked-up records and stay as copied here if those records change
        /// later.
        /// </summary>
        public bool Update(int id, int ForexId, int ExpertAdvisorId, int UserId, int ScriptId)
        {
            var terminal = terminalRepository.Get(id);
            if(terminal == null)
            {
                return false;
            }

            var login = loginService.Get(UserId);
            var forex = forexService.Get(ForexId);
            var expertAdvisor = expertAdvisorService.Get(ExpertAdvisorId);

            // ForexId comes from the fetched forex record, while ForexAccount is that record's
            // ForexId as text; the other ids are taken straight from the arguments.
            terminal.ForexId = forex.Id;
            terminal.ExpertAdvisorId = ExpertAdvisorId;
            terminal.UserId = UserId;
            terminal.ScriptId = ScriptId;
            terminal.UserName = login.Username;
            terminal.ForexAccount = forex.ForexId.ToString();
            terminal.ExpertAdvisorName = expertAdvisor.ExpertName;
            terminalRepository.Update(terminal, terminal);

            return true;
        }

        public bool Delete(int id)
        {
            var entity = terminalRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            terminalRepository.Delete(entity);

            return true;
        }

        public bool Connect(int id)
        {
            var entity = terminalRepository.Get(id);
            if(entity == null)
            {
                return false;
            }
            // Writes flags only, without contacting the host. 1 is the same status Started writes.
            entity.TerminalConnectionStatus = true;
            entity.ExpertAdvisorConnectionStatus = 1;
            terminalRepository.Update(entity, entity);
            return true;
        }

        public bool Disconnect(int id)
        {
            var entity = terminalRepository.Get(id);
            if (entity == null)
            {
                return false;
            }
            return Disconnect(entity);
        }

        /// <summary>
        /// Sends a Stop command for this terminal's instance in the server's data folder. Used by
        /// MT4ServerService when it shuts down a server's terminals.
        /// </summary>
        public bool Disconnect(MT4Terminal terminal)
        {
            var server = serverRepository.Get(terminal.ServerId);
            var client = clientFactory.GetClient(server.ServerAddress, server.Id);
            IRestRequest request = requestFactory.GetRequest(server.ServerAddress + "/Terminal/RunCommand/", Method.POST);

            request.AddJsonBody(new VPSRunCommandRequest
            {
                Path = server.ServerDataFolder,
                TerminalIdentifier = terminal.TerminalInstance,
                Cmd = "Stop"
            });

            var vpsResponse = client.Execute(request);

            // Only on HTTP 200 is the terminal marked disconnected with status 2. Otherwise the
            // stored record is unchanged and false is returned.
            if (vpsResponse.StatusCode == HttpStatusCode.OK)
            {
                terminal.TerminalConnectionStatus = false;
                terminal.ExpertAdvisorConnectionStatus = 2;
                terminalRepository.Update(terminal, terminal);
                return true;
            }

            return false;
        }
                
        public IEnumerable<MT4Terminal> GetInstalled(int serverId)
        {
            // The result is discarded; the call runs for its side effect of reconciling stored
            // terminals with the host before the query.
            GetAllByServerId(serverId);
            var terminals = terminalRepository.GetInstalled(serverId);
            return terminals;
        }

        public IEnumerable<MT4Terminal> GetRunning(int serverId)
        {
            GetAllByServerId(serverId);
            var terminals = terminalRepository.GetRunning(serverId);
            return terminals;
        }

        public bool ReportError(int serverId, int terminalId, string ErrorMessage)
        {
            // A null message is the only rejection. Server and terminal ids are stored as given
            // without checking that they exist.
            if (ErrorMessage == null) { return false; }

            terminalErrorRepository.Add(new TerminalError
            {
                ServerId = serverId,
                TerminalId = terminalId,
                ErrorMessage = ErrorMessage
            });

            return true;
        }

        public IEnumerable<TerminalError> GetErrors()
        {
            return terminalErrorRepository.GetAll();
        }

        public bool DeleteErrorReport(int id)
        {
            var entity = terminalErrorRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            terminalErrorRepository.Delete(entity);
            return true;
        }


        /// <summary>
        /// The stored ExpertAdvisorConnectionStatus picks the path. A Paused terminal is resumed
        /// with a RunCommand request. Any other status starts the terminal with every argument sent
        /// as a query parameter, so most arguments matter only on that second path.
        /// </summary>
        public bool StartTerminal(int terminalId, int serverId, string serveraddress, string terminalInstance, string datafolder, string servername, int forexId, string password, string expertAdvisorName, string expertAdvisorParams, string script, string scriptParams, string symbol, string period, string template, string ftpserver, string ftpdirectory, string ftpusername, string ftppassword, int sessionNumber)
        {
            var terminal = terminalRepository.Get(terminalId);
            if(terminal == null)
            {
                return false;
            }

            // The client is keyed by the address and id passed in, not by the stored server
            // record.
            var client = clientFactory.GetClient(serveraddress, serverId);

            if (terminal.ExpertAdvisorConnectionStatus == (int)TerminalStatus.Paused)
            {
                IRestRequest request = requestFactory.GetRequest(serveraddress + "/Terminal/RunCommand", Method.POST);
                // Resume targets the stored TerminalInstance, while the start path below uses the
                // terminalInstance argument.
                request.AddBody(new VPSRunCommandRequest
                {
                    TerminalIdentifier = terminal.TerminalInstance,
                    Cmd = VPSRunCommandRequest.Resume,
                    Path = datafolder
                });
                var vpsResponse = client.Execute(request);

                if (vpsResponse.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return false;
                }

                return Started(terminal);
            }
            else 
            {
                //Start new terminal
                IRestRequest request = requestFactory.GetRequest("Terminal/StartTerminal", Method.POST);

                request.AddQueryParameter("TerminalInstance", terminalInstance);
                request.AddQueryParameter("Datafolder", datafolder);
                request.AddQueryParameter("Servername", servername);
                request.AddQueryParameter("ForexId", forexId.ToString());
                request.AddQueryParameter("Password", password);
                request.AddQueryParameter("ExpertAdvisorName", expertAdvisorName);
                request.AddQueryParameter("ScriptName", script);
                request.AddQueryParameter("ScriptParameters", scriptParams);
                request.AddQueryParameter("Parameters", expertAdvisorParams);
                request.AddQueryParameter("Symbol", symbol);
                request.AddQueryParameter("Period", period);
                request.AddQueryParameter("Template", template);
                request.AddQueryParameter("FTPServer", ftpserver);
                request.AddQueryParameter("FTPDirectory", ftpdirectory);
                request.AddQueryParameter("FTPUsername", ftpusername);
                request.AddQueryParameter("FTPPassword", ftppassword);
                request.AddQueryParameter("SessionNumber", sessionNumber.ToString());

                var vpsResponse = client.Execute(request);

                // The && short-circuits, so the started status is saved only after an HTTP 200
                // reply.
                return vpsResponse.StatusCode == System.Net.HttpStatusCode.OK && Started(terminal);
            }



        }

        // Saves the started status once the VPS has started or resumed the expert advisor.
        private bool Started(MT4Terminal terminal)
        {
            // Always returns true, so the caller's result rests on the HTTP check that comes
            // before it.
            terminal.ExpertAdvisorConnectionStatus = 1;
            terminalRepository.Update(terminal, terminal);
            return true;
        }

        public bool StopTerminal(int id)
        {
            var terminal = terminalRepository.Get(id);
            if(terminal == null) return false;
            var server = serverRepository.Get(terminal.ServerId);
            var ea = expertAdvisorService.Get(terminal.ExpertAdvisorId);
            // The expert advisor record must exist even though only its presence is checked.
            if (server == null || ea == null) return false;

            var client = clientFactory.GetClient(server.ServerAddress, server.Id);
            IRestRequest request = requestFactory.GetRequest(server.ServerAddress + "/Terminal/RunCommand", Method.POST);

            request.AddBody(new VPSRunCommandRequest
            {
                TerminalIdentifier = terminal.TerminalInstance,
                Cmd = VPSRunCommandRequest.Stop,
                Path = server.ServerDataFolder
            });

            var vpsResponse = client.Execute(request);

            if (vpsResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return false;
            }
            // Unlike Disconnect, this changes only the expert advisor status and leaves
            // TerminalConnectionStatus as it was.
            terminal.ExpertAdvisorConnectionStatus = (int)TerminalStatus.Disconnected;
            terminalRepository.Update(terminal, terminal);
            return true;

        }

        public bool PauseTerminal(int id)
        {
            var terminal = terminalRepository.Get(id);
            if (terminal == null) return false;
            var server = serverRepository.Get(terminal.ServerId);
            var ea = expertAdvisorService.Get(terminal.ExpertAdvisorId);
            // Same preconditions as StopTerminal: terminal, server and expert advisor records must
            // all exist.
            if (server == null || ea == null) return false;

            var client = clientFactory.GetClient(server.ServerAddress, server.Id);
            IRestRequest request = requestFactory.GetRequest(server.ServerAddress + "/Terminal/RunCommand", Method.POST);

            request.AddBody(new VPSRunCommandRequest
            {
                TerminalIdentifier = terminal.TerminalInstance,
                Cmd = VPSRunCommandRequest.Pause,
                Path = server.ServerDataFolder
            });

            var vpsResponse = client.Execute(request);

            if (vpsResponse.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return false;
            }
            // Saving Paused makes the next StartTerminal call take the resume path instead of a
            // fresh start.
            terminal.ExpertAdvisorConnectionStatus = (int)TerminalStatus.Paused;
            terminalRepository.Update(terminal, terminal);
            return true;
        }

    }
}

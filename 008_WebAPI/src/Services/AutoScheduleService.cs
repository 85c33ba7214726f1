/*
 * Chooses an MT4 server and terminal, then asks the terminal service to start that terminal with a
 * forex login, an optional expert advisor and a script. AutoSchedule treats an id of 0 as not
 * chosen and sends the request down one of four paths. Any path whose chosen server or terminal is
 * missing or not ready falls back to NoTerminalOrServerSelected, which picks the active server
 * with the most ready terminals. Every path ends in terminalService.StartTerminal, and its bool
 * result is returned unchanged. A terminal counts as ready when its ExpertAdvisorConnectionStatus
 * is 2, and for automatic picking TerminalConnectionStatus must also be true.
 */
using System.Linq;
using Entities;
using WebAPI.Models;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class AutoScheduleService : IAutoScheduleService
    {
        private readonly IMT4ServerService serverService;
        private readonly IMT4TerminalService terminalService;
        private readonly ILoginService loginService;
        private readonly IForexService forexService;
        private readonly IExpertAdvisorService expertAdvisorService;
        private readonly IAdminSettingsService settingsService;
        private readonly IScriptService scriptService;
        private readonly ISymbolService symbolService;
        private readonly IPeriodService periodService;
        private readonly ITemplateService templateService;

        public AutoScheduleService(IPeriodService periodService, ISymbolService symbolService, IScriptService scriptService,
            IAdminSettingsService settingsService, IMT4ServerService serverService, IMT4TerminalService terminalService,
            ILoginService loginService, IForexService forexService, IExpertAdvisorService expertAdvisorService,
            ITemplateService templateService)
        {
            this.terminalService = terminalService;
            this.serverService = serverService;
            this.loginService = loginService;
            this.forexService = forexService;
            this.expertAdvisorService = expertAdvisorService;
            this.settingsService = settingsService;
            this.scriptService = scriptService;
            this.periodService = periodService;
            this.symbolService = symbolService;
            this.templateService = templateService;
        }

        /// <summary>
        /// The four cases are: both ids 0 gives an automatic pick; a server id alone uses the first
        /// ready terminal on that server; a terminal id alone uses that terminal on its own server;
        /// two non-zero ids must agree with each other. forexId and expertId pass through
        /// unchanged, and expertId 0 means no expert, which selects the validator script instead of
        /// the starter script.
        /// </summary>
        public bool AutoSchedule(int serverId, int terminalId, int forexId, int expertId)
        {
            if (serverId == 0 && terminalId == 0)
            {
                return NoTerminalOrServerSelected(forexId, expertId);
            }

            if (serverId != 0 && terminalId == 0)
            {
                return ServerSelected(serverId, forexId, expertId);
            }

            if (serverId == 0 && terminalId != 0)
            {
                return TerminalSelected(terminalId, forexId, expertId);
            }

            return TerminalAndServerSelected(serverId, terminalId, forexId, expertId);
        }

        /// <summary>
        /// The server is taken from the terminal's own ServerId rather than chosen. The terminal is
        /// used only if that server exists and is connected and the terminal's
        /// ExpertAdvisorConnectionStatus is 2; TerminalConnectionStatus is not checked on this
        /// path. Otherwise the request falls back to the automatic pick.
        /// </summary>
        private bool TerminalSelected(int terminalId, int forexId, int expertId)
        {
            var terminal = terminalService.Get(terminalId);
            if (terminal == null)
            {
                return NoTerminalOrServerSelected(forexId, expertId);
            }
            var server = serverService.Get(terminal.ServerId);
            if (server != null && server.ServerConnectionStatus && terminal != null && terminal.ExpertAdvisorConnectionStatus == 2)
            {
                var terminalParams = GetTerminalParameters(forexId, expertId, server.Id, terminalId);
                return StartTerminal(terminalParams);
            }
            return NoTerminalOrServerSelected(forexId, expertId);
        }

        private bool ServerSelected(int serverId, int forexId, int expertId)
        {
            var server = serverService.Get(serverId);
            if (server == null)
            {
                return NoTerminalOrServerSelected(forexId, expertId);
            }

            // GetTerminalToUse reads server.Terminals, so the list must be loaded onto the entity
            // before that call.
            server.Terminals = terminalService.GetAllByServerId(server.Id).ToList();
            var terminalToUse = GetTerminalToUse(server);
            // Having no ready terminal and having a disconnected server both send the request to
            // the automatic pick, which may choose a different server.
            if (terminalToUse == null || !server.ServerConnectionStatus)
            {
                return NoTerminalOrServerSelected(forexId, expertId);
            }

            var terminalParams = GetTerminalParameters(forexId, expertId, serverId, terminalToUse.Id);
            return StartTerminal(terminalParams);
        }

        /// <summary>
        /// In the automatic pick, the server comes from GetServerToUse and the terminal is that
        /// server's first ready one. GetServerToUse only returns a server that has at least one
        /// terminal passing the same test, so terminal is non-null whenever server is. When no
        /// active server has a ready terminal, the method returns false without starting anything.
        /// </summary>
        private bool NoTerminalOrServerSelected(int forexId, int expertId)
        {
            var server = GetServerToUse();
            if (server == null)
            {
                return false;
            }
            var terminal = GetTerminalToUse(server);
            var settings = settingsService.GetSettings();
            // An expertId of 0 skips the lookup. With no expert, the expert name, parameters,
            // symbol, period and template are empty strings, and the validator script is used
            // instead of the starter script.
            var expert = expertId != 0 ? expertAdvisorService.Get(expertId) : null;
            var serverAddress = server.ServerAddress;
            var terminalInstance = terminal.TerminalInstance;
            var dataFolder = server.ServerDataFolder;
            var serverName = forexService.Get(forexId).Server;
            var password = forexService.Get(forexId).Password;
            var expertName = expert != null? expert.ExpertName : string.Empty;
            var expertParams = expert != null ? expert.ExpertParameters : string.Empty;
            var symbol = expert != null ? symbolService.Get(expert.DefaultSymbol).SymbolValue : string.Empty;
            var period =expert != null ?  periodService.Get(expert.DefaultPeriod).PeriodValue : string.Empty;
            // If an expert is present but its DefaultTemplate finds nothing, the template is null
            // rather than empty.
            var template = expert != null ? templateService.Get(expert.DefaultTemplate)?.Filename : string.Empty;
            var scriptId = expert != null ? settings.StarterScriptId : settings.ValidatorScriptId;
            var scriptName = scriptService.Get(scriptId).Name;
            var scriptParams = scriptService.Get(scriptId).Parameters;
            var ftpServer = settings.SharedBaseUrl;
            var ftpDirectory = settings.SharedFolderDirectory;
            var ftpUserName = settings.VPSUsername;
            var ftpPassword = settings.VPSPassword;
            var sessionNumber = server.DesktopSessionNumber;

            // The forex login's ForexId property is passed here, not the forexId argument, which
            // is only the id used to load that login.
            return terminalService.StartTerminal(terminal.Id, server.Id, serverAddress, terminalInstance, dataFolder,
                serverName, forexService.Get(forexId).ForexId, password, expertName, expertParams, scriptName, scriptParams, symbol,
                period, template, ftpServer, ftpDirectory, ftpUserName, ftpPassword, sessionNumber);
        }

        /// <summary>
        /// Both records must exist, the terminal's ServerId must equal the server's Id, the server
        /// must be connected and the terminal's ExpertAdvisorConnectionStatus must be 2. Failing
        /// any check discards both chosen ids and falls back to the automatic pick. Example:
        /// terminal 7 with ServerId 3, requested together with server 4, is rejected.
        /// </summary>
        private bool TerminalAndServerSelected(int serverId, int terminalId, int forexId, int expertId)
        {
            var terminal = terminalService.Get(terminalId);
            var server = serverService.Get(serverId);
            if (terminal == null || server == null || terminal.ServerId != server.Id || !server.ServerConnectionStatus ||
                terminal.ExpertAdvisorConnectionStatus != 2)
            {
                return NoTerminalOrServerSelected(forexId, expertId);
            }

            var terminalParams = GetTerminalParameters(forexId, expertId, serverId, terminalId);
            return StartTerminal(terminalParams);
        }
        private MT4Server GetServerToUse()
        {
            MT4Server server = null;
            var serverList = serverService.GetAllActiveServers().ToList();
            if (serverList.Count == 0)
            {
                return server;
            }
            // Keeps the server with the strictly largest count of ready terminals. smallest starts
            // at 0, so a server with no ready terminal is never chosen, and on a tie the earlier
            // server in the list stays. Example: counts 2, 3, 3 pick the second server, and counts
            // 0, 0 return null.
            var smallest = 0;
            foreach (var s in serverList)
            {

                // Loads each server's terminals onto the entity so GetTerminalToUse can reuse the
                // list without another query.
                s.Terminals = terminalService.GetAllByServerId(s.Id).ToList();
                var enabledTerminals = s.Terminals.ToList().Where(x => x.TerminalConnectionStatus && x.ExpertAdvisorConnectionStatus == 2)
                    .ToList().Count;
                if (enabledTerminals > smallest)
                {
                    smallest = enabledTerminals;
                    server = s;
                }
            }

            return server;
        }

        /// <summary>
        /// Returns the first terminal in list order that is connected and has
        /// ExpertAdvisorConnectionStatus 2. It returns null for a null server or when no terminal
        /// qualifies, and Terminals must already be loaded.
        /// </summary>
        private static MT4Terminal GetTerminalToUse(MT4Server serverToUse)
        {
            if (serverToUse == null)
            {
                return null;
            }
            return serverToUse.Terminals.FirstOrDefault(x => x.TerminalConnectionStatus && x.ExpertAdvisorConnectionStatus == 2);
        }

        /// <summary>
        /// Re-reads the server and terminal by id and gathers every start argument into one
        /// StartTerminalParameters object. Unlike the automatic path, the expert lookup runs even
        /// for expertId 0. A missing template or script leaves Template, ScriptName or ScriptParams
        /// null rather than empty.
        /// </summary>
        private StartTerminalParameters GetTerminalParameters(int forexId, int expertId, int serverId, int terminalId)
        {
            var settings = settingsService.GetSettings();
            var expert = expertAdvisorService.Get(expertId);
            var script = scriptService.Get(expert != null ? settings.StarterScriptId : settings.ValidatorScriptId);
            var template = expert != null ? templateService.Get(expert.DefaultTemplate) : null;
            var server = serverService.Get(serverId);
            var terminal = terminalService.Get(terminalId);

            var terminalParams = new StartTerminalParameters
            {
                TerminalId = terminal.Id,
                ServerId = server.Id,
                ServerAddress = server.ServerAddress,
                TerminalInstance = terminal.TerminalInstance,
                DataFolder = server.ServerDataFolder,
                ServerName = forexService.Get(forexId).Server,
                ForexId = forexService.Get(forexId).ForexId,
                Password = forexService.Get(forexId).Password,
                ExpertAdvisorName = expert != null ? expert.ExpertName : string.Empty,
                ExpertAdvisorParams = expert != null ? expert.ExpertParameters : string.Empty,
                Symbol = expert != null ? symbolService.Get(expert.DefaultSymbol).SymbolValue : string.Empty,
                Period = expert != null ? periodService.Get(expert.DefaultPeriod).PeriodValue : string.Empty,
                Template = template?.Filename,
                ScriptName = script?.Name,
                ScriptParams = script?.Parameters,
                FtpServer = settings.SharedBaseUrl,
                FtpDirectory = settings.SharedFolderDirectory,
                FtpUserName = settings.VPSUsername,
                FtpPassword = settings.VPSPassword,
                SessionNumber = server.DesktopSessionNumber
            };
            return terminalParams;
        }

        /// <summary>
        /// Unpacks the parameter object positionally, so the argument order must match
        /// terminalService.StartTerminal's signature; NoTerminalOrServerSelected uses the same
        /// order.
        /// </summary>
        private bool StartTerminal(StartTerminalParameters parameters)
        {
            return terminalService.StartTerminal(parameters.TerminalId, parameters.ServerId, parameters.ServerAddress, parameters.TerminalInstance, parameters.DataFolder,
                parameters.ServerName, parameters.ForexId, parameters.Password, parameters.ExpertAdvisorName, parameters.ExpertAdvisorParams,
                parameters.ScriptName, parameters.ScriptParams, parameters.Symbol, parameters.Period, parameters.Template, parameters.FtpServer,
                parameters.FtpDirectory, parameters.FtpUserName, parameters.FtpPassword, parameters.SessionNumber);
        }
    }
}

/*
 * MT4Terminal operations keyed by terminal id or serverId: CRUD, connect, pause, stop and
 * disconnect, per-server listings of installed and running terminals, and error reports with their
 * own ids. Update takes forex, expert advisor, user and script ids rather than a whole terminal.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IMT4TerminalService
    {
        MT4Terminal Get(int id);
        IEnumerable<MT4Terminal> GetAll();
        bool Add(MT4Terminal terminal);
        bool Update(int id, int ForexId, int ExpertAdvisorId, int UserId, int ScriptId);
        bool Delete(int id);
        bool Disconnect(MT4Terminal terminal);
        IEnumerable<MT4Terminal> GetAllByServerId(int serverId);
        bool PauseTerminal(int id);
        bool StopTerminal(int id);
        IEnumerable<MT4Terminal> GetInstalled(int serverId);
        IEnumerable<MT4Terminal> GetRunning(int serverId);
        bool Connect(int id);
        /// <summary>
        /// Disconnect is overloaded: one form takes the terminal object, this one only its id.
        /// </summary>
        bool Disconnect(int id);
        bool ReportError(int serverId, int terminalId, string ErrorMessage);
        IEnumerable<TerminalError> GetErrors();
        bool DeleteErrorReport(int id);

        /// <summary>
        /// Every launch detail arrives as an argument, among them server address, data folder,
        /// credentials, expert and script parameters, symbol, period, template, FTP settings and a
        /// session number, so callers must gather them all before calling.
        /// </summary>
        bool StartTerminal(
            int id,
            int serverId,
            string serveraddress,
            string terminalInstance,
            string datafolder,
            string servername,
            int forexId,
            string password,
            string expertAdvisorName,
            string expertAdvisorParams,
            string script,
            string scriptParams,
            string symbol,
            string period,
            string template,
            string ftpserver,
            string ftpdirectory,
            string ftpusername,
            string ftppassword,
            int sessionNumber
        );
    }
}

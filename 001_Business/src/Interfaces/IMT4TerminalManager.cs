/*
 * Controls MT4 terminals by id (connect, start, pause, stop, disconnect) and edits a terminal with
 * user, forex, expert advisor and script ids. It also lists terminal errors and closes one by id.
 */
using Entities;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IMT4TerminalManager
    {
        IEnumerable<MT4Terminal> GetListMT4Terminals(int serverId);
        int ConnectTerminal(int terminalId);
        int DisconnectTerminal(int terminalId);
        int PauseTerminal(int terminalId);
        int StopTerminal(int terminalId);
        MT4Terminal GetTerminal(int terminalId);
        int EditTerminal(int id, int UserId, int ForexId, int ExpertAdvisorId, int ScriptId);
        IEnumerable<TerminalError> GetTerminalErrors();
        int CloseError(int errorId);
        bool StartTerminal(int terminalId);
    }
}

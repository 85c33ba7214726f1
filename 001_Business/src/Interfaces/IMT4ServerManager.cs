/*
 * Manages MT4 servers by id: add, edit, delete, connect, disconnect and ping a server. It also
 * lists the server's terminals (all, installed or running) and shuts all of them down.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IMT4ServerManager
    {
        bool AddServer(MT4Server item);
        bool ConnectServer(int serverId);
        bool DeleteServer(int serverId);
        bool DisconnectServer(int serverId);
        bool EditServer(MT4Server item);
        IEnumerable<MT4Server> GetListMT4Servers();
        MT4Server GetServer(int serverId);
        IEnumerable<MT4Terminal> GetAllByServerId(int serverId);
        IEnumerable<MT4Terminal> GetInstalledTerminals(int serverId);
        IEnumerable<MT4Terminal> GetRunningTerminals(int serverId);
        bool ShutDownAllTerminals(int serverId);
        bool Ping(int serverId);
    }
}

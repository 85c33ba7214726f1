/*
 * Extends base CRUD for MT4 terminals with three queries by server id: all terminals, installed
 * ones and running ones.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IMT4TerminalRepository : IBaseRepository<MT4Terminal>
    {
        public IEnumerable<MT4Terminal> GetAllByServerId(int serverId);
        public IEnumerable<MT4Terminal> GetInstalled(int serverId);

        public IEnumerable<MT4Terminal> GetRunning(int serverId);
    }
}

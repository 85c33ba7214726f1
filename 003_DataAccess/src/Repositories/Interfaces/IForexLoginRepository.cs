/*
 * Extends base CRUD for forex logins with lookups by login id, for one or all, and by forex id
 * paired with a server name.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IForexLoginRepository : IBaseRepository<ForexLogin>
    {
        public ForexLogin GetByLoginId(int loginId);
        public ForexLogin GetByForexId(int forexId, string serverName);
        public IEnumerable<ForexLogin> GetAllWithLoginId(int loginId);

    }
}

/*
 * Extends base CRUD for VPS tokens with a single-token lookup by server id.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IVpsTokenRepository : IBaseRepository<VpsToken>
    {
        VpsToken GetByServerId(int serverId);
    }
}

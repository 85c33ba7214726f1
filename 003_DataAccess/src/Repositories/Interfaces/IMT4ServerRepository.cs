/*
 * MT4Server repository, adding no members beyond IBaseRepository<MT4Server>.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IMT4ServerRepository : IBaseRepository<MT4Server>
    {
    }
}

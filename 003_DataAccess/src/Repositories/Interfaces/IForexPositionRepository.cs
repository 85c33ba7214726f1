/*
 * ForexPosition storage through the inherited generic repository members only.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IForexPositionRepository : IBaseRepository<ForexPosition>
    {
    }
}

/*
 * ForexOrder repository, limited to the generic IBaseRepository members it inherits.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IForexOrderRepository : IBaseRepository<ForexOrder>
    {
    }
}

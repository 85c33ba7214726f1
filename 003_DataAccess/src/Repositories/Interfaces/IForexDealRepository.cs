/*
 * ForexDeal repository; all operations are inherited from IBaseRepository<ForexDeal>.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IForexDealRepository : IBaseRepository<ForexDeal>
    {
    }
}

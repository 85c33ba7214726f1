/*
 * Extends base CRUD for forex balances with a log method that returns a bool.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IForexBalanceRepository : IBaseRepository<ForexBalance>
    {
        public bool LogForexBalance(ForexBalance forexBalance);
    }
}

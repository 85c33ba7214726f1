/*
 * Account repository; every member comes from IBaseRepository<Account>, none added.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IAccountsRepository : IBaseRepository<Account>
    {
    }
}

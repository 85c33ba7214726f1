/*
 * Account CRUD keyed by int id, plus ChangeBalance by a double amount and AddDescription; every
 * write reports success as bool.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IAccountsService
    {
        IEnumerable<Account> GetAll();
        Account Get(int id);
        bool Add(Account entity);
        bool Update(int id, Account entity);
        bool Delete(int id);
        bool ChangeBalance(int id, double change);
        bool AddDescription(int id, string description);
    }
}

/*
 * Operations on accounts keyed by integer id: list, fetch, add, update and delete, plus applying a
 * balance change and setting a description.
 */
using Entities;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IAccountsManager
    {
        IEnumerable<Account> GetAll();
        Account Get(int id);
        int Add(Account Account);
        bool Update(int id, Account Account);
        bool Delete(int id);
        bool ChangeBalance(int id, double change);
        bool AddDescription(int id, string description);
    }
}

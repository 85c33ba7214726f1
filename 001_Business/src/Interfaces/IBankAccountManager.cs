/*
 * Operations on bank accounts keyed by id, plus setting a nickname and listing the accounts that
 * belong to one user id.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IBankAccountManager
    {
        IEnumerable<BankAccount> GetAll();
        BankAccount Get(int id);
        int Add(BankAccount Account);
        bool Update(int id, BankAccount Account);
        bool Delete(int id);
        bool AddNickname(int id, string nickname);
        IEnumerable<BankAccount> GetUserBankAccounts(int id);
    }
}

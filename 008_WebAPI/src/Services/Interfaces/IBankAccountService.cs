/*
 * Bank account CRUD keyed by int id, plus AddNickname and GetUserBankAccounts, which lists
 * accounts for an int id; writes return bool.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IBankAccountService
    {
        IEnumerable<BankAccount> GetAll();
        BankAccount Get(int id);
        bool Add(BankAccount entity);
        bool Update(int id, BankAccount entity);
        bool Delete(int id);
        bool AddNickname(int id, string nickname);
        IEnumerable<BankAccount> GetUserBankAccounts(int id);
    }
}

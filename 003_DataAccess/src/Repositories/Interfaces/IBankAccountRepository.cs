/*
 * Extends base CRUD for bank accounts with a list lookup by an int id.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IBankAccountRepository : IBaseRepository<BankAccount>
    {
        public IEnumerable<BankAccount> GetUserAccounts(int id);
    }
}

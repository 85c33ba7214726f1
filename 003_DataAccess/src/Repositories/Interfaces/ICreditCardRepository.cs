/*
 * Extends base CRUD for credit cards with a list lookup by an int id and a FindDefault lookup by
 * login id.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface ICreditCardRepository : IBaseRepository<CreditCard>
    {
        public IEnumerable<CreditCard> GetUserAccounts(int id);
        public CreditCard FindDefault(int loginId);
    }
}

/*
 * Extends base CRUD for transactions with lookups by external id and by login id, plus Invalidate,
 * which also takes a reason string, and Approve, both given a transaction instance.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface ITransactionRepository : IBaseRepository<Transaction>
    {
        public Transaction GetByExternalId(string externalId);
        public IEnumerable<Transaction> GetAllByLoginId(int loginId);
        public void Invalidate(Transaction dbEntity, string reason);
        public void Approve(Transaction dbEntity);
    }
}

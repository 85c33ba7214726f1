/*
 * Transactions keyed by id or by an external id string, listed per login. Approve takes only an
 * id, while Invalidate also takes a reason.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface ITransactionManager
    {
        IEnumerable<Transaction> GetAll();
        Transaction Get(int id);
        int Add(Transaction Transaction);
        bool Update(int id, Transaction Transaction);
        bool Delete(int id);
        Transaction GetByExternalId(string externalId);
        IEnumerable<Transaction> GetAllByLoginId(int loginId);
        bool Approve(int transactionId);
        bool Invalidate(int transactionId, string reason);
    }
}

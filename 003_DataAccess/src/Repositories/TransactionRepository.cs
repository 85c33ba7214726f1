/*
 * Manages transactions on top of BaseRepository, adding lookups by id, by external id and by
 * requesting login. Update copies every editable field from the incoming object onto the tracked
 * one before handing off to the base. Invalidate and Approve change the flags on the tracked
 * entity itself and pass it as both arguments. Both of them mark the transaction final.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using Microsoft.EntityFrameworkCore;

namespace DataAccess.Repositories
{
    public class TransactionRepository : BaseRepository<Transaction>, ITransactionRepository
    {
        private readonly BelderexContext _repoContext;
        private readonly DbSet<Transaction> _entities;
        public TransactionRepository(BelderexContext repoContext) : base(repoContext, repoContext.Transaction)
        {
            _repoContext = repoContext;
            _entities = repoContext.Transaction;
        }

        public override Transaction Get(int id)
        {
            // Gives null when no transaction has this id.
            return _entities
                .Where(e => e.Id == id)
                .FirstOrDefault();
        }

        public Transaction GetByExternalId(string externalId)
        {
            // Gives the first match or null. Nothing here stops two transactions from sharing an
            // external id.
            return _entities
                .Where(e => e.ExternalTransactionID == externalId)
                .FirstOrDefault();
        }

        public IEnumerable<Transaction> GetAllByLoginId(int loginId)
        {
            // ToList runs the query right away. A login that requested nothing gets an empty list.
            return _entities
                .Where(e => e.RequestedBy == loginId)
                .ToList();
        }

        public override void Update(Transaction dbEntity, Transaction entity)
        {
            // Setting updated properties here since for now updating whole object
            dbEntity.RequestedBy = entity.RequestedBy;
            dbEntity.PerformedBy = entity.PerformedBy;
            dbEntity.FromAccount = entity.FromAccount;
            dbEntity.ToAccount = entity.ToAccount;
            dbEntity.Amount = entity.Amount;
            dbEntity.TransactionType = entity.TransactionType;
            dbEntity.ExternalTransactionID = entity.ExternalTransactionID;
            dbEntity.IsInvalid = entity.IsInvalid;
            dbEntity.IsFinal = entity.IsFinal;
            dbEntity.InvalidationReason = entity.InvalidationReason;
            dbEntity.AmountLeftToRefund = entity.AmountLeftToRefund;
            dbEntity.RefundFrom = entity.RefundFrom;

            // The base call comes after the copying, so the tracked entity already holds the new
            // values when it runs.
            base.Update(dbEntity, entity);
        }

        public void Invalidate(Transaction dbEntity, string reason)
        {
            dbEntity.IsInvalid = true;
            dbEntity.IsFinal = true;
            dbEntity.InvalidationReason = reason;
            // The same tracked object goes in as both arguments because the new values are already
            // set on it.
            base.Update(dbEntity, dbEntity);
        }

        public void Approve(Transaction dbEntity)
        {
            dbEntity.IsInvalid = false;
            dbEntity.IsFinal = true;
            // Any earlier InvalidationReason is kept, because Approve only sets the two flags.
            base.Update(dbEntity, dbEntity);
        }
    }
}

/*
 * Puts ITransactionRepository behind the service interface: reads pass straight through, while
 * each write first checks its input and returns false for a null entity or an unknown id instead
 * of calling the repository. Update, Delete, Invalidate and Approve all load the transaction by id
 * first and hand the loaded object, not the id, to the repository. The service keeps no state
 * besides the repository.
 */
using System.Collections.Generic;
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class TransactionService : ITransactionService
    {
        private readonly ITransactionRepository transactionRepository;

        public TransactionService(ITransactionRepository transactionRepository)
        {
            this.transactionRepository = transactionRepository;
        }

        public IEnumerable<Transaction> GetAll()
        {
            return transactionRepository.GetAll();
        }

        /// <summary>
        /// There is no null check here, so an unknown id gives whatever the repository returns for
        /// it.
        /// </summary>
        public Transaction Get(int id)
        {
            return transactionRepository.Get(id);
        }

        public Transaction GetByExternalId(string externalId)
        {
            return transactionRepository.GetByExternalId(externalId);
        }

        public IEnumerable<Transaction> GetAllByLoginId(int loginId)
        {
            return transactionRepository.GetAllByLoginId(loginId);
        }

        public bool Add(Transaction entity)
        {
            if (entity == null)
            {
                return false;
            }

            // The true result only means the entity was not null; any exception from the
            // repository is not caught here.
            transactionRepository.Add(entity);
            return true;
        }

        public bool Update(int id, Transaction entity)
        {
            if (entity == null)
            {
                return false;
            }

            var transaction = transactionRepository.Get(id);
            if (transaction == null)
            {
                return false;
            }

            // The stored transaction goes first and the incoming values second; the id argument,
            // not any id inside entity, chooses which record changes.
            transactionRepository.Update(transaction, entity);
            return true;
        }

        public bool Delete(int id)
        {
            var transaction = transactionRepository.Get(id);
            if (transaction == null)
            {
                return false;
            }

            transactionRepository.Delete(transaction);
            return true;
        }

        public bool Invalidate(int id, string reason)
        {
            var transaction = transactionRepository.Get(id);
            if (transaction == null)
            {
                return false;
            }

            // The reason is passed on as given, so a null or empty reason reaches the repository
            // unchanged.
            transactionRepository.Invalidate(transaction, reason);
            return true;
        }

        public bool Approve(int id)
        {
            var transaction = transactionRepository.Get(id);
            if (transaction == null)
            {
                return false;
            }

            transactionRepository.Approve(transaction);
            return true;
        }
    }
}

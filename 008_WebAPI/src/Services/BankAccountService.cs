/*
 * Passes bank account reads and writes through to the bank account repository. A null input or an
 * unknown id becomes a false result instead of a repository call. Update, Delete and AddNickname
 * first load the stored record by id and hand it to the repository together with the new values.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using System.Linq;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class BankAccountService : IBankAccountService
    {
        private readonly IBankAccountRepository _bankAccountRepository;

        public BankAccountService(IBankAccountRepository BankAccountRepository)
        {
            _bankAccountRepository = BankAccountRepository;
        }
        public BankAccount Get(int id)
        {
            return _bankAccountRepository.Get(id);
        }

        public IEnumerable<BankAccount> GetAll()
        {
            return _bankAccountRepository.GetAll();
        }

        public bool Add(BankAccount Account)
        {
            if (Account == null)
            {
                return false;
            }
            _bankAccountRepository.Add(Account);
            return true;
        }

        /// <summary>
        /// The repository receives the stored record and the incoming values as separate arguments.
        /// The id argument, not any id inside Account, selects the record.
        /// </summary>
        public bool Update(int id, BankAccount Account)
        {
            if (Account == null)
            {
                return false;
            }

            var foundBankAccount = _bankAccountRepository.Get(id);
            if (foundBankAccount == null)
            {
                return false;
            }

            _bankAccountRepository.Update(foundBankAccount, Account);
            return true;
        }

        public bool Delete(int id)
        {
            var foundAccount = _bankAccountRepository.Get(id);
            if (foundAccount == null)
            {
                return false;
            }
            _bankAccountRepository.Delete(foundAccount);
            return true;
        }
        /// <summary>
        /// Loads the record twice by the same id, sets Nickname on the second result and passes
        /// both to Update as the stored and the incoming record. An unknown id returns false before
        /// any change.
        /// </summary>
        public bool AddNickname(int id, string nickname)
        {
            var foundAccount = _bankAccountRepository.Get(id);
            if (foundAccount == null)
            {
                return false;
            }
            var Account = _bankAccountRepository.Get(id);
            if (Account == null)
            {
                return false;
            }
            Account.Nickname = nickname;
            _bankAccountRepository.Update(foundAccount, Account);
            return true;
        }

        /// <summary>
        /// A null result from the repository becomes an empty list, so callers can enumerate
        /// without a null check.
        /// </summary>
        public IEnumerable<BankAccount> GetUserBankAccounts(int id)
        {
            var results = _bankAccountRepository.GetUserAccounts(id);
            return results?? Enumerable.Empty<BankAccount>().ToList();
        }
    }
}

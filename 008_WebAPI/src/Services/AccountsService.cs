/*
 * Account CRUD service over IAccountsRepository that reports success as a bool. Each write first
 * loads the stored account by id and returns false when the input or that lookup is null;
 * otherwise it hands the stored entity to the repository. Balance changes and descriptions are
 * applied to the loaded entity itself before it is written back.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class AccountsService : IAccountsService
    {
        private readonly IAccountsRepository _accountsRepository;

        public AccountsService(IAccountsRepository AccountRepository)
        {
            _accountsRepository = AccountRepository;
        }

        public Account Get(int id)
        {
            return _accountsRepository.Get(id);
        }

        public IEnumerable<Account> GetAll()
        {
            return _accountsRepository.GetAll();
        }

        public bool Add(Account Account)
        {
            if (Account == null)
            {
                return false;
            }

            _accountsRepository.Add(Account);
            return true;
        }

        /// <summary>
        /// The lookup uses only the id argument, not any Id on the incoming account; the stored
        /// entity is passed first and the incoming one second.
        /// </summary>
        public bool Update(int id, Account Account)
        {
            if (Account == null)
            {
                return false;
            }

            Account AccountInRepo = _accountsRepository.Get(id);

            if (AccountInRepo == null)
            {
                return false;
            }

            _accountsRepository.Update(AccountInRepo, Account);
            return true;
        }

        public bool Delete(int id)
        {
            Account AccountInRepo = _accountsRepository.Get(id);

            if (AccountInRepo == null)
            {
                return false;
            }

            _accountsRepository.Delete(AccountInRepo);
            return true;
        }

        public bool ChangeBalance(int id, double change)
        {
            Account AccountInRepo = _accountsRepository.Get(id);

            if (AccountInRepo == null)
            {
                return false;
            }
            // updatedAccount is the same object as AccountInRepo, so the += changes the loaded
            // entity and Update receives one instance twice; for example, a balance of 100 with
            // change -25 becomes 75.
            Account updatedAccount = AccountInRepo;
            updatedAccount.Balance += change;
            _accountsRepository.Update(AccountInRepo, updatedAccount);
            return true;
        }

        public bool AddDescription(int id, string description)
        {
            Account AccountInRepo = _accountsRepository.Get(id);
            if (AccountInRepo == null)
            {
                return false;
            }
            Account updatedAccount = AccountInRepo;
            // As in ChangeBalance, both variables refer to the loaded entity, so this assignment
            // is what Update writes; a null description is stored as given.
            AccountInRepo.Description = description;
            _accountsRepository.Update(updatedAccount, AccountInRepo);
            return true;
        }
    }
}

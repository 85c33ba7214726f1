/*
 * Passes credit card reads and writes through to the credit card repository, returning false for a
 * null card or an unknown id instead of calling it. Update, Delete and AddNickname load the stored
 * card first and pass it to the repository along with the change.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using System.Linq;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class CreditCardService : ICreditCardService
    {
        private readonly ICreditCardRepository _CreditCardRepository;

        public CreditCardService(ICreditCardRepository CreditCardRepository)
        {
            _CreditCardRepository = CreditCardRepository;
        }
        public CreditCard Get(int id)
        {
            return _CreditCardRepository.Get(id);
        }

        public IEnumerable<CreditCard> GetAll()
        {
            return _CreditCardRepository.GetAll();
        }

        public bool Add(CreditCard Card)
        {
            if (Card == null)
            {
                return false;
            }
            _CreditCardRepository.Add(Card);
            return true;
        }

        /// <summary>
        /// The parameter is named Account but holds the incoming card values. The stored card found
        /// by id is passed to the repository first.
        /// </summary>
        public bool Update(int id, CreditCard Account)
        {
            if (Account == null)
            {
                return false;
            }

            var foundCreditCard = _CreditCardRepository.Get(id);
            if (foundCreditCard == null)
            {
                return false;
            }

            _CreditCardRepository.Update(foundCreditCard, Account);
            return true;
        }

        public bool Delete(int id)
        {
            var foundAccount = _CreditCardRepository.Get(id);
            if (foundAccount == null)
            {
                return false;
            }
            _CreditCardRepository.Delete(foundAccount);
            return true;
        }
        /// <summary>
        /// Both reads use the same id. NickName is set on the second result, and both results go to
        /// Update as the stored and the incoming card.
        /// </summary>
        public bool AddNickname(int id, string nickname)
        {
            var foundAccount = _CreditCardRepository.Get(id);
            if (foundAccount == null)
            {
                return false;
            }
            var Account = _CreditCardRepository.Get(id);
            if (Account == null)
            {
                return false;
            }
            Account.NickName = nickname;
            _CreditCardRepository.Update(foundAccount, Account);
            return true;
        }

        /// <summary>
        /// Reads through the repository's GetUserAccounts, and a null result becomes an empty list.
        /// </summary>
        public IEnumerable<CreditCard> GetUserCreditCards(int id)
        {
            var results = _CreditCardRepository.GetUserAccounts(id);
            return results ?? Enumerable.Empty<CreditCard>().ToList();
        }

        /// <summary>
        /// Delegates the default-card lookup for a login id to the repository and returns its
        /// result unchanged.
        /// </summary>
        public CreditCard FindDefault(int loginId)
        {
            return this._CreditCardRepository.FindDefault(loginId);
        }
    }
}

/*
 * Operations on stored credit cards keyed by id, plus setting a nickname, listing one user's cards
 * and finding the default card for a login.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface ICreditCardManager
    {
        IEnumerable<CreditCard> GetAll();
        CreditCard Get(int id);
        int Add(CreditCard Account);
        bool Update(int id, CreditCard Account);
        bool Delete(int id);
        bool AddNickname(int id, string nickname);
        IEnumerable<CreditCard> GetUserCreditCards(int id);
        CreditCard FindDefault(int loginId);
    }
}

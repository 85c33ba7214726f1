/*
 * Credit card CRUD keyed by int id, plus GetUserCreditCards and AddNickname by id, and
 * FindDefault, which looks a card up by loginId.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface ICreditCardService
    {
        IEnumerable<CreditCard> GetAll();
        CreditCard Get(int id);
        bool Add(CreditCard entity);
        bool Update(int id, CreditCard entity);
        bool Delete(int id);
        IEnumerable<CreditCard> GetUserCreditCards(int id);
        bool AddNickname(int id, string nickname);
        CreditCard FindDefault(int loginId);
    }
}

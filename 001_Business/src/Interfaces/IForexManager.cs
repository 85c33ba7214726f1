/*
 * Base manager for forex logins, adding a listing for one login and a validation check for a
 * login.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IForexManager : IBaseManager<ForexLogin>
    {
        IEnumerable<ForexLogin> GetAll(int loginId);
        bool ValidateForexAccount(int loginId);
    }
}

/*
 * Base manager for user profiles that also opens trader accounts from a profile with answers, and
 * developer accounts from a request object. It also checks usernames and emails against an id,
 * updates contracts and lists basic traders.
 */
using Entities;
using Entities.Requests;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IUserManager : IBaseManager<UserProfile>
    {
        DeveloperProfile GetDeveloperInformation(int loginId);
        bool ValidateUsername(int id, string username);
        bool ValidateEmail(int id, string email);
        int OpenTraderAccount(UserProfile profile, IList<UserAnswer> answers);
        int OpenDeveloperAccount(OpenDeveloperAccountRequest requestData);
        bool UpdateContract(UserContract contract);
        IEnumerable<UserProfile> GetListBasicTraders();
    }
}

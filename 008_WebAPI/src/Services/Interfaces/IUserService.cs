/*
 * Contract for user and developer profiles: reading profiles by login id, updating profiles and
 * contracts, opening standard or developer accounts, and fetching security questions and a user's
 * answers.
 */
using Entities;
using Entities.Requests;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IUserService
    {
        IEnumerable<UserProfile> GetAll();
        UserProfile GetUserProfileByLoginId(int loginId);
        DeveloperProfile GetDeveloperProfile(int loginId);
        bool Update(int id, UserProfile profile);
        void OpenAccount(UserProfile profile, IList<UserAnswer> answers);
        void OpenDeveloperAccount(OpenDeveloperAccountRequest item);
        /// <summary>
        /// Keyed by username, unlike the login-id lookups around it.
        /// </summary>
        IEnumerable<UserAnswer> GetUserSecurityQuestions(string username);
        bool UpdateContract(int id, UserContract contract);
        IEnumerable<UserAnswer> GetUserAnswers(int loginId);
        SecurityQuestion GetSecurityQuestion(int id);
        IEnumerable<UserProfile> GetListBasicTraders();
    }
}

/*
 * Serves user profiles, developer contracts and security answers by combining four repositories
 * with ILoginService, which resolves usernames and the basic-trader list. Reads mostly pass
 * through. Updates load the stored record by id and return false when it or the input is missing.
 * Account opening must add the profile before its answers and contract, because both copy their
 * LoginId from the profile once it is saved.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Repositories.Interfaces;
using Entities;
using Entities.Requests;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    /// <summary>
    /// User profiles, the accounts opened with them and their security answers.
    /// </summary>
    public class UserService : IUserService
    {
        private readonly IUserProfileRepository profileRepository;
        private readonly IUserAnswerRepository answerRepository;
        private readonly IContractRepository contractRepository;
        private readonly ISecurityQuestionRepository securityQuestionRepository;
        private readonly ILoginService loginService;

        public UserService(IUserProfileRepository profileRepository, IUserAnswerRepository answerRepository, IContractRepository contractRepository,
            ISecurityQuestionRepository securityQuestionRepository, ILoginService loginService)
        {
            this.profileRepository = profileRepository;
            this.answerRepository = answerRepository;
            this.contractRepository = contractRepository;
            this.securityQuestionRepository = securityQuestionRepository;
            this.loginService = loginService;
        }

        public IEnumerable<UserProfile> GetAll()
        {
            return profileRepository.GetAll();
        }

        public UserProfile GetUserProfileByLoginId(int loginId)
        {
            return profileRepository.GetByLoginId(loginId);
        }

        public DeveloperProfile GetDeveloperProfile(int loginId)
        {
            var profile = profileRepository.GetByLoginId(loginId);
            if (profile == null)
            {
                return null;
            }

            // This returns null only when there is no profile. A profile without a contract still
            // gives a DeveloperProfile, whose Contract is whatever contractRepository returns for
            // that login.
            return new DeveloperProfile
            {
                Profile = profile,
                Contract = contractRepository.GetByLoginId(loginId)
            };
        }

        public bool Update(int id, UserProfile profile)
        {
            if (profile == null)
            {
                return false;
            }

            var entity = profileRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            profileRepository.Update(entity, profile);
            return true;
        }

        /// <summary>
        /// The profile carries its new Login, which is saved with it; the answers then take its id.
        /// </summary>
        public void OpenAccount(UserProfile profile, IList<UserAnswer> answers)
        {
            profileRepository.Add(profile);
            // A null answers list is treated as empty, so a profile can be opened alone; each
            // answer's own LoginId is overwritten. If one Add fails, the profile and the earlier
            // answers stay saved, because nothing in this method undoes them.
            foreach (var answer in answers ?? new List<UserAnswer>())
            {
                answer.LoginId = profile.LoginId;
                answerRepository.Add(answer);
            }
        }

        public void OpenDeveloperAccount(OpenDeveloperAccountRequest item)
        {
            // The contract is optional; when it is present, it is tied to the same LoginId the
            // profile received.
            OpenAccount(item.Profile, item.Answers);
            if (item.Contract != null)
            {
                item.Contract.LoginId = item.Profile.LoginId;
                contractRepository.Add(item.Contract);
            }
        }

        public IEnumerable<UserAnswer> GetUserSecurityQuestions(string username)
        {
            // An unknown username gives an empty list, not null, so callers cannot tell it apart
            // from a user with no answers.
            var login = loginService.GetLoggedUser(username);
            if (login == null)
            {
                return new List<UserAnswer>();
            }

            // ToList runs the query here, once, and hands back a materialized list.
            return answerRepository.GetUserAnswers(login.Id).ToList();
        }

        public bool UpdateContract(int id, UserContract contract)
        {
            if (contract == null)
            {
                return false;
            }

            var entity = contractRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            contractRepository.Update(entity, contract);
            return true;
        }

        public IEnumerable<UserAnswer> GetUserAnswers(int loginId)
        {
            return answerRepository.GetUserAnswers(loginId).ToList();
        }

        public SecurityQuestion GetSecurityQuestion(int id)
        {
            return securityQuestionRepository.Get(id);
        }

        /// <summary>
        /// The profiles of the logins that ILoginService counts as basic traders.
        /// </summary>
        public IEnumerable<UserProfile> GetListBasicTraders()
        {
            // Each basic-trader login costs one profile lookup. Logins with no profile are
            // dropped, so the result can be shorter than the login list: three logins, one lacking
            // a profile, give two profiles.
            return loginService.GetListBasicTraders()
                .Select(login => profileRepository.GetByLoginId(login.Id))
                .Where(profile => profile != null)
                .ToList();
        }
    }
}

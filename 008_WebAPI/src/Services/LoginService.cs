/*
 * Handles login records through the login repository: create, update, delete, enable toggling,
 * password reset, credential checks, and the lookups used for registration and password recovery.
 * Lookups by username or email scan GetAll in memory and take the first match. If several logins
 * share a value, whichever the repository yields first wins. ValidateLogin also reads the admin
 * settings repository. The role and profile repositories are only read to fill in or verify a
 * login already found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BCrypt.Net;
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class LoginService : ILoginService
    {
        private readonly ILoginRepository loginRepository;
        private readonly IRoleRepository roleRepository;
        private readonly IForexLoginRepository forexLoginRepository;
        private readonly IUserProfileRepository profileRepository;
        private readonly IAdminSettingsRepository adminRepository;

        public LoginService(ILoginRepository loginRepository, IRoleRepository roleRepository, IForexLoginRepository forexLoginRepository, IUserProfileRepository profileRepository, IAdminSettingsRepository adminRepository)
        {
            this.loginRepository = loginRepository;
            this.roleRepository = roleRepository;
            this.forexLoginRepository = forexLoginRepository;
            this.profileRepository = profileRepository;
            this.adminRepository = adminRepository;
        }

        public Login Get(int id)
        {
            return loginRepository.Get(id);
        }

        public Login GetLoggedUser(string username)
        {
            // A null username or no match returns null, and the role lookup is skipped.
            var user = loginRepository.GetAll().FirstOrDefault(e => e.Username == username);
            if(user != null)
            {
               // Attaches the role object by RoleId, so callers get the login together with its
               // role.
               user.Role = roleRepository.Get(user.RoleId);
            }

            return user;
        }
        public IEnumerable<Login> GetAll()
        {
            return loginRepository.GetAll();
        }

        public bool Add(Login login)
        {
            // Null is the only input rejected. No uniqueness check runs here; ValidateNewUsername
            // and ValidateNewEmail do that separately.
            if (login == null)
            {
                return false;
            }

            loginRepository.Add(login);
            return true;
        }

        public bool Update(int id, Login login)
        {
            if(login == null)
            {
                return false;
            }

            var entity = loginRepository.Get(id);
            if(entity == null)
            {
                return false;
            }

            // The id argument picks the stored record, and the repository applies the incoming
            // values to it. The Id carried inside login is not consulted here.
            loginRepository.Update(entity, login);

            return true;
        }

        public bool Delete(int id)
        {
            var entity = loginRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            loginRepository.Delete(entity);

            return true;
        }

        public bool Toggle(int id)
        {
            var entity = loginRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            // Flips the flag and saves by passing the same object as both target and source.
            entity.LoginEnabled = !entity.LoginEnabled;
            loginRepository.Update(entity, entity);

            return true;
        }

        public bool ResetPassword(int id, string newPassword)
        {
            var entity = loginRepository.Get(id);
            if (entity == null)
            {
                return false;
            }

            // Stored exactly as given. ValidateLogin checks passwords with BCrypt.Verify against
            // this field, so it must hold a BCrypt hash for later logins to verify.
            entity.Password = newPassword;
            loginRepository.Update(entity, entity);

            return true;
        }

        /// <summary>
        /// Returns null for an unknown username, a null password or a mismatch. It returns
        /// "Inactive" when the login is disabled, and otherwise the stored password hash.
        /// </summary>
        public string ValidateLogin(string username, string password)
        {
            var user = loginRepository.GetAll().FirstOrDefault(e => e.Username == username);
            var adminUser = adminRepository.GetAll().FirstOrDefault(e => e.VPSUsername == username);
            if (user == null && adminUser == null)
            {
                return null;
            }

            // When the username matches an admin settings VPSUsername, the password is checked
            // against the "administrator" login instead. This holds even if a login with that
            // exact username also exists.
            if(adminUser != null)
            {
                user = loginRepository.GetAll().FirstOrDefault(e => e.Username == "administrator");
            }

            // The null check comes first and short-circuits, so BCrypt.Verify is never handed a
            // null password.
            if(password == null || !BCrypt.Net.BCrypt.Verify(password, user.Password))
            {
                return null;
            }

            return user.LoginEnabled ? user.Password : "Inactive";
        }

        public bool ForgotPassword(string username, string email)
        {
            // Only reports whether a login has both this username and this email; nothing is
            // changed.
            var user = loginRepository.GetAll().FirstOrDefault(e => e.Username == username && e.Email == email);
            return user != null;
        }

        public bool ValidateNewUsername(string username)
        {
            var user = loginRepository.GetAll().FirstOrDefault(e => e.Username == username);
            return user == null;
        }

        public bool ValidateNewEmail(string email)
        {
            var user = loginRepository.GetAll().FirstOrDefault(e => e.Email == email);
            return user == null;
        }

        /// <summary>
        /// Succeeds only when username, email and the profile's date of birth all match.
        /// </summary>
        public bool UserForgetPassword(DateTime dob, string username, string email)
        {
            var user = loginRepository.GetAll().FirstOrDefault(e => e.Username == username && e.Email == email);
            if (user == null)
            {
                return false;
            }
            var uprofile = profileRepository.GetByLoginId(user.Id);
            // Compares calendar dates only. A stored birth date carrying a time of day still
            // matches a dob on the same day.
            if (uprofile.DateOfBirth.Date == dob.Date)
            {
                return true;
            }
            return false;
        }
        public IEnumerable<Login> GetListBasicTraders()
        {
            // Keeps only role ids 1 and 6. The Where is deferred, so the filter runs when the
            // caller enumerates.
            return loginRepository.GetAll().Where(e => e.RoleId == 1 || e.RoleId == 6);                
        }
    }
}

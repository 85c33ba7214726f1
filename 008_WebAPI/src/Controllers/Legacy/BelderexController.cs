/*
 * Exposes the legacy user, login, lookup and security-question endpoints under legacy/Belderex.
 * Each is a thin POST action that builds a fresh object from the DataAccess namespace, makes one
 * call on it and returns that call's value as the response. No state is shared between actions or
 * requests, and no action depends on another being called first. Class-level Authorize requires an
 * authenticated caller unless an action carries AllowAnonymous. Dictionary bodies are read by
 * fixed keys, so a missing key throws and the request fails.
 */
using System.Collections.Generic;
using System.Linq;
using Entities.Legacy;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Data.SqlClient;
using Business;
using Microsoft.AspNetCore.Authorization;

namespace WebAPI.Controllers.Legacy
{
    /// <summary>
    /// Authorize here applies to every action, and the AllowAnonymous attributes below are the only
    /// exemptions; [controller] resolves to Belderex, so paths read legacy/Belderex/ActionPath.
    /// </summary>
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]

    public class BelderexController : ControllerBase
    {
        #region BeldeRex
        ////////////////////////// USER PROFILE API ////////////////////////////////
        [HttpPost("GetUserInformation/{loginId}")]
        public ActionResult<User> GetUserInformation(int loginId)
        {
            // Reads also use POST. The loginId segment must bind as an int, and under
            // ApiController a segment that fails to bind produces a 400 response before this body
            // runs.
            DataAccess.UserDB user = new DataAccess.UserDB();

            User _user = new User();

            // Whatever the data layer returns is sent back as is; a null User becomes an empty 204
            // response under the default output formatters.
            _user = user.GetUserInformation(loginId);

            return _user;
        }
        [HttpPost("GetDeveloperInformation/{loginId}")]
        public ActionResult<User> GetDeveloperInformation(int loginId)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            User _user = user.GetDeveloperInformation(loginId);

            return _user;
        }
        [HttpPost("GetDeveloperProfile/{loginId}")]
        public ActionResult<User>  GetDeveloperProfile(int loginId)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            User _user = user.GetDeveloperProfile(loginId);

            return _user;
        }
        [HttpPost("GetLoggedUser/{username}")]
        public ActionResult<User> GetLoggedUser(string username)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            User _user = user.GetLoggedUser(username);
            
            return _user;
        }
        
        [HttpPost("UpdateUserProfile/")]
        public ActionResult<int> UpdateUserProfile([FromBody]User item)
        {
            // The body must deserialize into a User. Under ApiController an empty or malformed
            // body is answered with 400 before UpdateUserProfile is reached, and the int result is
            // passed through unchanged.
            DataAccess.UserDB user = new DataAccess.UserDB();

            int result = user.UpdateUserProfile(item);

            return result;
            
        }
        /// <summary>
        /// OpenAccount and InsertContract are reachable without authentication, while
        /// UpdateContract below keeps the class-level requirement.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("OpenAccount/")]
        public ActionResult<int> OpenAccount([FromBody]User item)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            int result = user.OpenAccount(item);

            return result;
        }
        [AllowAnonymous]
        [HttpPost("InsertContract/")]
        public ActionResult<int> InsertContract([FromBody] Contract item)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            int result = user.InsertContract(item);

            return result;
        }

        [HttpPost("UpdateContract/")]
        public ActionResult<int> UpdateContract([FromBody] Contract item)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            int result = user.UpdateContract(item);

            return result;
        }
        [AllowAnonymous]
        [HttpPost("GetListOfTitles/")]
        public ActionResult<IEnumerable<ITitle>> GetListOfTitles()
        {
            List<ITitle> titles = new List<ITitle>();
            DataAccess.TitleDB title = new DataAccess.TitleDB();
            // ToList runs any deferred enumeration inside the action, so errors from the data
            // layer surface here rather than while the response is being written.
            titles = title.GetListOfTitles().ToList();
            return titles;
        }
        [HttpPost("GetUsersAccount/")]
        public ActionResult<IEnumerable<User>> GetUsersAccount()
        {
            List<User> users = new List<User>();
            DataAccess.UserDB user = new DataAccess.UserDB();
            // Follows the same pattern as the anonymous lookups, but the account list keeps the
            // class-level authentication requirement.
            users = user.GetUsersAccount().ToList();
            return users;
        }
        [HttpPost("UpdateUsersAccount/")]
        public ActionResult<int> UpdateUsersAccount([FromBody]User item)
        {
            DataAccess.UserDB user = new DataAccess.UserDB();

            int result = user.UpdateUsersAccount(item);

            return result;

        }
        [AllowAnonymous]
        [HttpPost("GetListOfStates/")]
        public ActionResult<IEnumerable<IState>> GetListOfStates()
        {
            List<IState> states = new List<IState>();
            DataAccess.StateDB state = new DataAccess.StateDB();
            states = state.GetListOfStates().ToList();
            return states;
        }
        [AllowAnonymous]
        [HttpPost("GetListOfRoles/")]
        public ActionResult<IEnumerable<IRole>> GetListOfRoles()
        {
            List<IRole> roles = new List<IRole>();
            DataAccess.RoleDB role = new DataAccess.RoleDB();
            roles = role.GetListOfRoles().ToList();
            return roles;
        }
        [AllowAnonymous]
        [HttpPost("GetListOfCountries/")]
        public ActionResult<IEnumerable<ICountry>> GetListOfCountries()
        {
            List<ICountry> countries = new List<ICountry>();
            DataAccess.CountryDB country = new DataAccess.CountryDB();
            countries = country.GetListOfCountries().ToList();
            return countries;
        }

        ////////////////////////// LOGIN API ////////////////////////////////
        [HttpPost("ValidateUser/")]
        public ActionResult<User> ValidateUser([FromBody]Dictionary<string, string> validate)
        {
            User userNotValid = new User();
            DataAccess.LoginDB login = new DataAccess.LoginDB();
            // Only the username key is read and other keys in the body are ignored; a body without
            // username throws KeyNotFoundException, which fails the request.
            userNotValid = login.ValidateUser(validate["username"]);
            return userNotValid;
        }
        [AllowAnonymous]
        [HttpPost("UserForgetPassword/")]
        public ActionResult<int> UserForgetPassword([FromBody]Dictionary<string, string> validate)
        {
            DataAccess.LoginDB login = new DataAccess.LoginDB();

            int returnValue;

            // The three keys are passed positionally as dob, username, email. All three must be
            // present, or the indexer throws before the data layer is called.
            returnValue = login.UserForgetPassword (validate["dob"], validate["username"], validate["email"]);

            return returnValue;
        }
        [AllowAnonymous]
        [HttpPost("ValidateUsername/{username}")]
        public ActionResult<bool?> ValidateUsername(string username)
        {
            DataAccess.UserDB login = new DataAccess.UserDB();

            bool? returnValue;

            // The nullable bool from the data layer is returned directly, so a null value yields a
            // 204 response rather than false.
            returnValue = login.ValidateUsername(username);
            
            return returnValue;
        }
        [AllowAnonymous]
        [HttpPost("ValidateUserEmail/{email}")]
        public ActionResult<bool?> ValidateUserEmail(string email)
        {
            DataAccess.UserDB login = new DataAccess.UserDB();

            bool? returnValue;

            returnValue = login.ValidateUserEmail(email);

            return returnValue;
        }
        /// <summary>
        /// These overloads share a name but not a template. ValidateUsername/bob hits the
        /// one-argument version and ValidateUsername/bob/7 reaches this one with loginId 7, so the
        /// segment count picks the data-layer overload.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("ValidateUsername/{username}/{loginId}")]
        public ActionResult<bool?> ValidateUsername(string username, int loginId)
        {
            DataAccess.UserDB login = new DataAccess.UserDB();

            bool? returnValue;

            returnValue = login.ValidateUsername(username, loginId);

            return returnValue;
        }
        [AllowAnonymous]
        [HttpPost("ValidateUserEmail/{email}/{loginId}")]
        public ActionResult<bool?> ValidateUserEmail(string email, int loginId)
        {
            DataAccess.UserDB login = new DataAccess.UserDB();

            bool? returnValue;

            returnValue = login.ValidateUserEmail(email, loginId);

            return returnValue;
        }

        /// <summary>
        /// loginEnabled binds from the path text, so true or false in any case is accepted; a value
        /// such as yes fails binding and returns 400.
        /// </summary>
        [HttpPost("SetLoginEnabled/{loginId}/{loginEnabled}")]
        public ActionResult<int> SetLoginEnabled(int loginId, bool loginEnabled)
        {
            DataAccess.UserDB login = new DataAccess.UserDB();

            int returnValue;

            returnValue = login.SetLoginEnabled(loginId, loginEnabled);

            return returnValue;
        }
        [AllowAnonymous]
        [HttpPost("GetListOfSecurityQuestions")]
        public ActionResult<IEnumerable<SecurityQuestions>> GetListOfSecurityQuestions ()
        {
            // This endpoint returns the full question list, while GetUserSecurityQuestions below
            // narrows it by username and GetUserAnswers by loginId; all three are anonymous.
            List<SecurityQuestions> securityQuestions = new List<SecurityQuestions>();
            DataAccess.SecurityQuestionsDB security = new DataAccess.SecurityQuestionsDB();
            securityQuestions = security.GetListOfSecurityQuestions().ToList();
            return securityQuestions;
        }
        [AllowAnonymous]
        [HttpPost("GetUserSecurityQuestions/{username}")]
        public ActionResult<IEnumerable<SecurityQuestions>> GetUserSecurityQuestions(string username)
        {
            List<SecurityQuestions> userSecurityQuestions = new List<SecurityQuestions>();
            DataAccess.SecurityQuestionsDB security = new DataAccess.SecurityQuestionsDB();
            userSecurityQuestions = security.GetUserSecurityQuestions(username).ToList();
            return userSecurityQuestions;
        }
        [AllowAnonymous]
        [HttpPost("GetUserAnswers/{loginId}")]
        public ActionResult<IEnumerable<UserSecurityQuestion>> GetUserAnswers(int loginId)
        {
            List<UserSecurityQuestion> userAnswers = new List<UserSecurityQuestion>();
            DataAccess.SecurityQuestionsDB security = new DataAccess.SecurityQuestionsDB();
            userAnswers = security.GetUserAnswers(loginId).ToList();
            return userAnswers;
        }
        [AllowAnonymous]
        [HttpPost("ValidateSecurityAnswer/{loginId}/{questionId1}/{questionId2}/{questionId3}/{answer1}/{answer2}/{answer3}")]
        public ActionResult<int> ValidateSecurityAnswer(int loginId, int questionId1, int questionId2, int questionId3, string answer1, string answer2, string answer3)
        {
            DataAccess.SecurityQuestionsDB security = new DataAccess.SecurityQuestionsDB();
            int returnValue;
            // Each questionIdN is paired with answerN, and all seven route values are forwarded in
            // route order; the returned int is passed through unchanged.
            returnValue = security.ValidateSecurityAnswer(loginId, questionId1, questionId2, questionId3, answer1, answer2, answer3);            
            return returnValue;
        }
        [AllowAnonymous]
        [HttpPost("ResetPassword")]
        public ActionResult<int> ResetPassword([FromBody]Dictionary<string, string> validate)
        {
            DataAccess.ResetPasswordDB reset = new DataAccess.ResetPasswordDB();

            int returnValue;

            // loginId arrives as text and is parsed with int.Parse, so "12" becomes 12, while
            // "12a" or a missing key throws before ResetPassword is called.
            returnValue = reset.ResetPassword(int.Parse(validate["loginId"]), validate["newPassword"]);

            return returnValue;
        }

        #endregion


    }
}

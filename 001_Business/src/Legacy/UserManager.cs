/*
 * Client for the legacy user endpoints of the service whose URL comes from appsettings.json. Each
 * method builds one POST, fills path placeholders from its arguments, adds a bearer header when it
 * takes a token, executes synchronously and returns the deserialized Data. SetLoginEnabled chains
 * calls: after a successful disable it fetches the user and cancels that user's tokens by
 * username. Registration, contract insertion, availability checks, token cancellation and the
 * security question list send no token.
 */
using Business.AppConfig;
using Entities.Legacy;
using RestSharp;
using System.Collections.Generic;

namespace Business.Legacy
{
    public class UserManager
    {
        /// <summary>
        /// Shared by every call on this instance and bound to serviceURL at construction, so a
        /// changed setting applies only to a new UserManager.
        /// </summary>
        private readonly RestClient service;        
        private readonly string serviceURL;

        /// <summary>
        /// Builds a fresh AppConfiguration, which rereads appsettings.json from the current
        /// directory; a missing file throws before any request is possible.
        /// </summary>
        public UserManager()
        {
            serviceURL = new AppConfiguration().ServiceURL;
            service = new RestClient(serviceURL);
        }

        /// <summary>
        /// Fills {loginId}, so 5 posts to legacy/belderex/GetUserInformation/5. The returned User
        /// is also what SetLoginEnabled uses to learn the username.
        /// </summary>
        public User GetUser(int loginId, string token)
        {
            var request = new RestRequest("legacy/belderex/GetUserInformation/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            // Only Data is returned; status and error fields are ignored, so a failed or unparsed
            // reply gives the caller a null User.
            var response = service.Execute<User>(request);

            return response.Data;
        }

        /// <summary>
        /// Same request shape as GetUser, aimed at the developer information endpoint.
        /// </summary>
        public User GetDeveloperInformation(int loginId, string token)
        {
            var request = new RestRequest("legacy/belderex/GetDeveloperInformation/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<User>(request);

            return response.Data;
        }

        /// <summary>
        /// Same request shape as GetUser, aimed at the admin information endpoint.
        /// </summary>
        public User GetAdminInformation(int loginId, string token)
        {
            var request = new RestRequest("legacy/belderex/GetAdminInformation/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<User>(request);

            return response.Data;
        }

        /// <summary>
        /// Posts the whole User as a JSON body and returns the service's int; a reply that did not
        /// deserialize leaves 0.
        /// </summary>
        public int UpdateUsersAccount(User item, string token)
        {
            var request = new RestRequest("legacy/belderex/UpdateUsersAccount/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);
            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }
        
        /// <summary>
        /// Both values go into the path, and the bool is written as text, so disabling login 7
        /// posts to legacy/belderex/SetLoginEnabled/7/False.
        /// </summary>
        public int SetLoginEnabled(int loginId, bool loginEnabled, string token)
        {
            var request = new RestRequest("legacy/belderex/SetLoginEnabled/{loginId}/{loginEnabled}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddParameter("loginEnabled", loginEnabled, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<int>(request);
            
            // Tokens are cancelled only when login is being disabled and the service reports a
            // positive result; enabling, or a result of 0 or less, returns with no further calls.
            if(!loginEnabled)
            {
                if(response.Data > 0) 
                {
                    // The username is not among the arguments, so an extra GetUser round trip with
                    // the same token fetches it before cancellation.
                    var user = GetUser(loginId, token);
                    CancelAllTokenAdmin(user.UserName);
                }
            }

            // The result is the SetLoginEnabled reply, not whether token cancellation succeeded;
            // the CancelAllTokenAdmin result is discarded.
            return response.Data;
        }

        /// <summary>
        /// Posts the username in the path with no Authorization header and returns the service's
        /// boolean, which is false when nothing deserialized.
        /// </summary>
        public bool CancelAllTokenAdmin(string username)
        {
            var request = new RestRequest("legacy/token/CancelAllTokenAdmin/{username}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("username", username, ParameterType.UrlSegment);           

            var response = service.Execute<bool>(request);
            
            return response.Data;
        }

        /// <summary>
        /// Same shape as GetDeveloperInformation, but a distinct endpoint that returns the
        /// developer profile.
        /// </summary>
        public User GetDeveloperProfile(int loginId, string token)
        {
            var request = new RestRequest("legacy/belderex/GetDeveloperProfile/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<User>(request);

            return response.Data;
        }

        /// <summary>
        /// Looks a user up by username instead of login id; the name is URL-encoded into the
        /// {username} segment.
        /// </summary>
        public User GetLoggedUser(string username, string token)
        {
            var request = new RestRequest("legacy/belderex/GetLoggedUser/{username}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("username", username, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<User>(request);

            return response.Data;
        }

        /// <summary>
        /// Same body-posting pattern as UpdateUsersAccount, sent to the profile update endpoint.
        /// </summary>
        public int UpdateUserProfile(User item, string token)
        {
            var request = new RestRequest("legacy/belderex/UpdateUserProfile/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);
            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Registration call: posts the User as JSON with no token and returns the service's int.
        /// </summary>
        public int OpenAccount(User item)
        {
            var request = new RestRequest("legacy/belderex/OpenAccount/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");
            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// Tokenless like OpenAccount; UpdateContract below is the counterpart that carries a
        /// bearer header.
        /// </summary>
        public int InsertContract(Contract item)
        {
            var request = new RestRequest("legacy/belderex/InsertContract/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");
            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public int UpdateContract(Contract item, string token)
        {
            var request = new RestRequest("legacy/belderex/UpdateContract/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);
            request.AddJsonBody(item);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        /// <summary>
        /// The bool? return type lets a reply that did not deserialize come back as null, apart
        /// from an explicit false.
        /// </summary>
        public bool? ValidateUsername(string username)
        {
            var request = new RestRequest("legacy/belderex/ValidateUsername/{username}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("username", username, ParameterType.UrlSegment);

            var response = service.Execute<bool?>(request);

            return response.Data;
        }

        /// <summary>
        /// Same as ValidateUsername, with the email URL-encoded into the {email} segment.
        /// </summary>
        public bool? ValidateUserEmail(string email)
        {
            var request = new RestRequest("legacy/belderex/ValidateUserEmail/{email}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("email", email, ParameterType.UrlSegment);

            var response = service.Execute<bool?>(request);

            return response.Data;
        }

        /// <summary>
        /// Uses the ValidateUsername route with an extra loginId segment, so username abc and login
        /// 3 post to legacy/belderex/ValidateUsername/abc/3.
        /// </summary>
        public bool? ValidateAdminUsername(string username, int loginId)
        {
            var request = new RestRequest("legacy/belderex/ValidateUsername/{username}/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("username", username, ParameterType.UrlSegment);
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);

            var response = service.Execute<bool?>(request);

            return response.Data;
        }
        /// <summary>
        /// Uses the ValidateUserEmail route with an extra loginId segment, with the same bool?
        /// semantics.
        /// </summary>
        public bool? ValidateAdminUserEmail(string email, int loginId)
        {
            var request = new RestRequest("legacy/belderex/ValidateUserEmail/{email}/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("email", email, ParameterType.UrlSegment);
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);

            var response = service.Execute<bool?>(request);

            return response.Data;
        }

        /// <summary>
        /// Deserializes into List&lt;User&gt; and returns it as IEnumerable; it is null when the
        /// reply did not deserialize.
        /// </summary>
        public IEnumerable<User> GetUsersAccount(string token)
        {
            var request = new RestRequest("legacy/belderex/GetUsersAccount/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<List<User>>(request);

            return response.Data;
        }

        /// <summary>
        /// Fetches the security question list with no token.
        /// </summary>
        public IEnumerable<SecurityQuestions> GetListOfSecurityQuestions()
        {
            var request = new RestRequest("legacy/belderex/GetListOfSecurityQuestions/", Method.POST) { RequestFormat = DataFormat.Json };
            
            var response = service.Execute<List<SecurityQuestions>>(request);

            return response.Data;
        }
    }
}

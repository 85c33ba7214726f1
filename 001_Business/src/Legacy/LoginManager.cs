/*
 * Sends login and password requests to a remote REST service and returns what it answers. Each
 * network method builds a JSON POST to its own route and sends it synchronously through one shared
 * RestClient. It then returns the deserialized body. HashPassword makes no call and hashes locally
 * with BCrypt.
 */
using Entities.Legacy;
using RestSharp;
using System.Collections.Generic;

namespace Business.Legacy
{
    public class LoginManager
    {
        readonly RestClient service;
        /// <summary>
        /// The field initializer runs before the constructor body, so the configured URL is already
        /// set when the client is built.
        /// </summary>
        readonly string serviceURL = new AppConfig.AppConfiguration().ServiceURL;
        public LoginManager()
        {
            service = new RestClient(serviceURL);
        }

        public int ResetPassword(int loginId, string newPassword)
        {
            var request = new RestRequest("legacy/belderex/ResetPassword/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");
            var payload = new Dictionary<string, string>();
            payload.Add("loginId", loginId.ToString());
            payload.Add("newPassword", newPassword);

            request.AddJsonBody(payload);

            // If the call fails or the body is not an int, Data keeps its default 0, so a 0 result
            // does not prove the server answered.
            var response = service.Execute<int>(request);

            return response.Data;
        }

        public string ValidateUserFromAccess(string username, string password)
        {
            var request = new RestRequest("legacy/token/GetToken/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");

            var credentials = new Dictionary<string, string>
                {
                    {"username", username},
                    {"password", password }
                };

            request.AddJsonBody(credentials);

            var response = service.Execute<User>(request);

            // Returns the UserPassword value of the returned User, or null when no body could be
            // read into a User.
            return response.Data == null ? null : response.Data.UserPassword;
        }

        public int UserForgetPassword(string dob, string username, string email)
        {
            var request = new RestRequest("legacy/belderex/UserForgetPassword/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            request.AddHeader("Content-type", "application/json");

            var credentials = new Dictionary<string, string>
                {
                    {"dob", dob},
                    {"username", username },
                    {"email", email }
                };

            request.AddJsonBody(credentials);

            var response = service.Execute<int>(request);

            return response.Data;
        }

        public string HashPassword(string password)
        {
            // Cost 10 means 2^10 key-setup rounds and 'b' picks the $2b$ format. A fresh salt each
            // call gives a different hash for the same password, so check passwords with
            // BCrypt.Verify rather than string comparison.
            return BCrypt.Net.BCrypt.HashPassword(password, BCrypt.Net.BCrypt.GenerateSalt(10, 'b'));
        }

        public bool Logout(string token)
        {
            var request = new RestRequest("legacy/token/CancelToken/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };
            // Only the bearer header carries the token and no body is sent. A missing or
            // unreadable reply yields false.
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<bool>(request);

            return response.Data;
        }
    }
}

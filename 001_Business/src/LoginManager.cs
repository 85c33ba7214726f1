/*
 * Manages login accounts through a remote REST API and checks passwords locally with BCrypt. Most
 * methods build a request with the injected request factory, send it through one shared client,
 * and turn the response body or the HTTP status into the return value. ValidateUser combines both
 * parts: it asks the server for a stored value for the user, then either returns a server word as
 * is or verifies the password locally through ValidatePassword. Results of ValidateUser are
 * strings, either such a word or "True"/"False".
 */
using BCrypt.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using Entities.Requests;
using System.Net;


namespace Business
{
    public class LoginManager : ILoginManager
    {
        /// <summary>
        /// Obtained once in the constructor and reused by every request this instance sends.
        /// </summary>
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        /// <summary>
        /// Base path for the requests that use it; other methods spell out their own "login/..."
        /// paths.
        /// </summary>
        private const string Endpoint = "login";

        public LoginManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(Login entity)
        {
            var request = requestFactory.GetRequest("login/Add/", Method.POST);
            request.AddHeader("Content-type", "application/json");
            request.AddJsonBody(entity);

            var response = client.Execute<Login>(request);
            // Returns 0 when no Login could be read from the response; otherwise it returns the Id
            // in the returned Login.
            return response.Data == null ? 0 : response.Data.Id;
        }

        public bool Delete(Login entity)
        {
            throw new NotImplementedException();
        }

        public int ForgotPassword(DateTime dob, string username, string email)
        {
            throw new NotImplementedException();
        }

        public Login Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<Login>(request);
            // Data stays null when no Login could be read from the response, so callers must
            // handle a null result.
            return response.Data;
        }

        public IEnumerable<Login> GetAll()
        {
            var request = requestFactory.GetRequest($"{Endpoint}", Method.GET);
            var response = client.Execute<List<Login>>(request);
            return response.Data;
        }

        public Login GetLoggedUser(string username)
        {
            var request = requestFactory.GetRequest($"login/GetLoggedUser/{username}", Method.GET);
            var response = client.Execute<Login>(request);
            return response.Data;
        }

        public string HashPassword(string password)
        {
            // Cost 10 means 2^10 key-expansion rounds, and 'b' selects the "$2b$" revision. Every
            // call generates a fresh salt, so hashing the same password twice gives different
            // strings. Compare with ValidatePassword, never with string equality.
            return BCrypt.Net.BCrypt.HashPassword(password, BCrypt.Net.BCrypt.GenerateSalt(10, 'b'));
        }

        public bool Logout()
        {
            throw new NotImplementedException();
        }

        public int ResetPassword(int loginId, string newPassword)
        {
            var request = requestFactory.GetRequest($"login/ResetPassword/", Method.POST);
            request.AddHeader("Content-type", "application/json");

            // The dictionary holds only strings, so loginId is sent as text, for example
            // {"loginId":"5","newPassword":"..."}.
            var data = new Dictionary<string, string>
            {
                { "loginId", loginId.ToString()},
                { "newPassword", newPassword }
            };
            request.AddJsonBody(data);
            var response = client.Execute<int>(request);
            // An unreadable or missing body yields the int default, 0.
            return response.Data;
        }

        public bool Toggle(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}/toggle", Method.POST);
            var response = client.Execute<bool>(request);
            // Success is judged only by status 200 and the body is ignored, so any other status,
            // even another 2xx, gives false.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Update(Login entity)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/update/{entity.Id}", Method.POST);
            request.AddJsonBody(entity);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool ValidateNewEmail(string email)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/ValidateNewEmail/{email}", Method.POST);
            var response = client.Execute<bool>(request);
            // An unreadable body leaves the bool default, so a failed call reads as false.
            return response.Data;
        }

        public bool ValidateNewUsername(string username)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/ValidateNewUsername/{username}", Method.POST);
            var response = client.Execute<bool>(request);
            return response.Data;
        }

        public bool ValidatePassword(string submittedPassword, string storedPassword)
        {
            var isPasswordValid = false;
            try
            {
                // Verify takes the salt and cost from storedPassword, hashes submittedPassword
                // with them and compares the results.
                isPasswordValid = BCrypt.Net.BCrypt.Verify(submittedPassword, storedPassword);
            }
            catch (Exception error)
            {
                // Any exception leaves the result false, whatever its message.
                if (error.Message.ToString() == "Invalid salt version")
                {
                    isPasswordValid = false; //stored value is not a bcrypt hash, so it cannot be verified
                }
            }

            return isPasswordValid;
        }

        public string ValidateUser(string username, string password)
        {
            // Posts the username and password as a JSON object and expects a list of strings back.
            var request = new RestRequest($"login/ValidateLogin", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");

            var data = new Dictionary<string, string>
            {
                { "username", username },
                { "password", password }
            };
            request.AddJsonBody(data);
            var response = client.Execute<List<string>>(request);

            // A missing or empty list gives "False" before any element is read.
            if (response.Data == null || response.Data.Count == 0)
            {
                return false.ToString();
            }

            // On 404 the first element is returned unchanged, so the caller sees the server's own
            // text rather than "True"/"False".
            if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                return response.Data.ToArray()[0].ToString();
            }
            else
            {
                // An "Inactive" answer is passed through so the caller can tell a disabled account
                // from a wrong password.
                if (response.Data.ToArray()[0].ToString() == "Inactive")
                {
                    return response.Data.ToArray()[0].ToString();
                }
            }
            // Any other first element is treated as the stored hash. For example, a 200 reply
            // whose first element is the user's bcrypt hash returns "True" when the password
            // matches; bool.ToString gives "True" or "False".
            return ValidatePassword(password, response.Data.ToArray()[0].ToString()).ToString();
        }

        public int UserForgetPassword(DateTime Dob, string Username, string Email)
        {
            var request = requestFactory.GetRequest($"login/UserForgetPassword/", Method.POST);
            request.AddHeader("Content-type", "application/json");

            UserForgetPassword userForgetPassword = new UserForgetPassword
            {
                DateOfBirth = Dob,
                Username = Username,
                Email = Email
            };
            request.AddJsonBody(userForgetPassword);
            var response = client.Execute<int>(request);
            return response.Data;
        }
    }

    /// <summary>
    /// Request body for UserForgetPassword, serialized as JSON with these three properties.
    /// </summary>
    class UserForgetPassword
    {
        public DateTime DateOfBirth { get; set; }

        public string Username { get; set; }

        public string Email { get; set; }
    }
}

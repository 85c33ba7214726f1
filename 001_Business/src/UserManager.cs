/*
 * Client for the user service. Each method gets a request from the injected request factory, runs
 * it on the one client taken at construction, and maps the reply. Reads return the deserialized
 * Data, updates report success through HTTP 200, and the two account-opening calls return a login
 * id taken from the caller's own data on 200, or -1 otherwise. Username and e-mail checks first
 * fetch the login and ask the service only when the value differs. Add and Delete always throw.
 */
using System.Collections.Generic;
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using DataAccess;
using RestSharp;
using Entities;
using Entities.Requests;
using Microsoft.Extensions.Configuration;

namespace Business
{
    public class UserManager : IUserManager
    {
        /// <summary>
        /// Most paths build on this, but the open-account and basic-trader calls spell out
        /// "user/..." directly.
        /// </summary>
        private const string Endpoint = "user";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public UserManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            // Fetched once and shared by every call on this instance.
            client = clientFactory.GetClient();
        }

        public int OpenTraderAccount(UserProfile profile, IList<UserAnswer> answers)
        {
            var traderAccountRequest = new OpenTraderAccountRequest()
            {
                Profile = profile,
                Answers = answers
            };

            var request = requestFactory.GetRequest("user/openaccount/", Method.POST);
            request.AddJsonBody(traderAccountRequest);
            var response = client.Execute(request);
            // Only an exact 200 counts; a 201 or 204 still returns -1.
            if(response.StatusCode == HttpStatusCode.OK)
            {
                // The id comes from the profile passed in, not from the response body.
                // Profile.Login.Id 7 returns 7 after a 200.
                return profile.Login.Id;
            }
            else
            {
                return -1;
            }
        }

        public IEnumerable<UserProfile> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var result = client.Execute<List<UserProfile>>(request);
            return result.Data;
        }

        public UserProfile Get(int loginId)
        {
            // The id is interpolated into the path, so 15 becomes "user/15".
            var request = requestFactory.GetRequest($"{Endpoint}/{loginId}", Method.GET);
            var result = client.Execute<UserProfile>(request);
            return result.Data;
        }

        public DeveloperProfile GetDeveloperInformation(int loginId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/developer/{loginId}", Method.GET);
            var result = client.Execute<DeveloperProfile>(request);
            return result.Data;
        }

        public bool Update(UserProfile entity)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/update/{entity.Id}", Method.POST);
            request.AddJsonBody(entity);
            var result = client.Execute<bool>(request);
            // Only the status is checked, so a 200 whose body says false still returns true.
            return result.StatusCode == HttpStatusCode.OK;
        }

        public int OpenDeveloperAccount(OpenDeveloperAccountRequest requestData)
        {
            var request = requestFactory.GetRequest("user/opendeveloperaccount/", Method.POST);
            request.AddJsonBody(requestData);
            var response = client.Execute(request);
            
            if (response.StatusCode == HttpStatusCode.OK) 
            {
                // This path reads Profile.LoginId, while the trader path reads Login.Id.
                return requestData.Profile.LoginId;
            }
            else
            {
                return -1;
            }
        }

        public bool UpdateContract(UserContract entity)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/updatecontract/{entity.Id}", Method.POST);
            request.AddJsonBody(entity);
            var result = client.Execute<bool>(request);
            return result.StatusCode == HttpStatusCode.OK;
        }

        public int Add(UserProfile entity)
        {
            // Profiles are created by OpenTraderAccount and OpenDeveloperAccount.
            throw new System.NotImplementedException();
        }

        public bool Delete(UserProfile entity)
        {
            throw new System.NotImplementedException();
        }

        public bool ValidateUsername(int id, string username)
        {
            // A login may keep its own name; any other name must still be free.
            var login = client.Execute<Login>(requestFactory.GetRequest($"login/{id}", Method.GET)).Data;
            // A null login, from an unknown id or a failed call, falls through to the service
            // check. The == comparison is ordinal and case-sensitive, so "Bob" against a stored
            // "bob" is sent to the service.
            if (login != null && login.Username == username)
            {
                return true;
            }
            // The name is placed raw in the path; the service's bool decides the result.
            var request = requestFactory.GetRequest($"login/ValidateNewUsername/{username}", Method.POST);
            return client.Execute<bool>(request).Data;
        }

        public bool ValidateEmail(int id, string email)
        {
            // A login may keep its own e-mail; any other address must still be free.
            var login = client.Execute<Login>(requestFactory.GetRequest($"login/{id}", Method.GET)).Data;
            // Same flow as ValidateUsername, but it compares the Email field and calls the e-mail
            // endpoint.
            if (login != null && login.Email == email)
            {
                return true;
            }
            var request = requestFactory.GetRequest($"login/ValidateNewEmail/{email}", Method.POST);
            return client.Execute<bool>(request).Data;
        }

        public IEnumerable<UserProfile> GetListBasicTraders()
        {
            // Written as a literal path instead of using Endpoint.
            var request = requestFactory.GetRequest("user/basictraders", Method.GET);
            var result = client.Execute<List<UserProfile>>(request);
            return result.Data;
        }
    }
}

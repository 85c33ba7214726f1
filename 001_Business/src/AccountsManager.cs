/*
 * Wraps the account endpoints under "accounts". Each method gets a request from the factory, may
 * attach a JSON body, and runs it on the client created once in the constructor. Reads return
 * RestSharp's deserialized Data. Add returns the integer body. The other writes turn the HTTP
 * status into a bool. An error status reaches callers as null, 0 or false, so those values must be
 * read as possible failures.
 */
using System.Collections.Generic;
using System.Net;
using RestSharp;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;

namespace Business
{
    public class AccountsManager : IAccountsManager
    {
        private const string Endpoint = "accounts";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public AccountsManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public IEnumerable<Account> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<Account>>(request);

            return response.Data;
        }

        public bool AddDescription(int id, string description)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/adddescription/{id}", Method.POST);
            // The description is serialized as a bare JSON string body, not as a form field.
            request.AddJsonBody(description);
            var response = client.Execute<int>(request);
            // Only an exact 200 counts as success; a 201 or 204 from the service would return
            // false. The integer body is ignored.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public Account Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<Account>(request);

            return response.Data;
        }

        public bool ChangeBalance(int id, double change)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/changebalance/{id}", Method.POST);
            // The amount goes as a bare JSON number, for example 25.5 is sent as 25.5, with the
            // account id in the path.
            request.AddJsonBody(change);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public int Add(Account Account)
        {
            // This literal path matches Endpoint plus "/add", but it does not follow the constant
            // if Endpoint is changed.
            var request = requestFactory.GetRequest("accounts/add", Method.POST);
            request.AddJsonBody(Account);
            var response = client.Execute<int>(request);
            // Returns the integer body as deserialized, which stays 0 when the body is empty or
            // not a number.
            return response.Data;
        }

        public bool Update(int id, Account Account)
        {
            // AddJsonBody returns the same request, so chaining it here sends the account as the
            // body just as the separate call does in ChangeBalance.
            var request = requestFactory.GetRequest($"{Endpoint}/update/{id}", Method.POST).AddJsonBody(Account);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(int id)
        {
            // Issues an HTTP DELETE with the id in the path and no body.
            var request = requestFactory.GetRequest($"{Endpoint}/delete/{id}", Method.DELETE);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

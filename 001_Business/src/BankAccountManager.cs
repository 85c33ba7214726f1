/*
 * Wraps the bank account endpoints under "bankaccount" using the shared client and request
 * factory. Reads return RestSharp's deserialized Data and Add returns the integer body.
 * AddNickname, Update and Delete succeed only on status 200. GetUserBankAccounts differs from
 * GetAll by putting an id in the path, which the service uses to narrow the list.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class BankAccountManager : IBankAccountManager
    {
        private const string Endpoint = "bankaccount";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public BankAccountManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public IEnumerable<BankAccount> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<BankAccount>>(request);

            // This is a GET on the bare endpoint path with no filter.
            return response.Data;
        }

        public bool AddNickname(int id, string nickname)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/addnickname/{id}", Method.POST);
            // The nickname is sent as a bare JSON string body, with the target id in the path.
            request.AddJsonBody(nickname);
            var response = client.Execute<int>(request);
            // Only an exact 200 counts as success; the integer body is not examined.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public BankAccount Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<BankAccount>(request);

            return response.Data;
        }

        public int Add(BankAccount Account)
        {
            // This literal path matches Endpoint plus "/add", but it does not follow the constant
            // if Endpoint is changed.
            var request = requestFactory.GetRequest("bankaccount/add", Method.POST);
            request.AddJsonBody(Account);
            var response = client.Execute<int>(request);
            // Returns the integer body, which is 0 when the body is empty or not a number.
            return response.Data;
        }

        public bool Update(int id, BankAccount Account)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/update/{id}", Method.POST);
            // The id goes in the path and the full entity goes in the body, so both travel with
            // each update.
            request.AddJsonBody(Account);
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

        public IEnumerable<BankAccount> GetUserBankAccounts(int id)
        {
            // The same id parameter name as Get, but here it selects a list through the
            // getuserbankaccounts path.
            var request = requestFactory.GetRequest($"{Endpoint}/getuserbankaccounts/{id}", Method.GET);
            var response = client.Execute<List<BankAccount>>(request);

            return response.Data;
        }
    }
}

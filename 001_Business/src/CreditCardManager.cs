/*
 * Wraps the credit card endpoints under "CreditCard" through the client fetched once in the
 * constructor and the request factory. Reads return RestSharp's deserialized Data and Add returns
 * the integer body. AddNickname, Update and Delete report true only on status 200. FindDefault and
 * GetUserCreditCards are keyed by a login or user id rather than a card id, so the card methods
 * are not interchangeable on the same id value.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class CreditCardManager : ICreditCardManager
    {
        private const string Endpoint = "CreditCard";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public CreditCardManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }
        public IEnumerable<CreditCard> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<CreditCard>>(request);

            // This is a GET on the bare endpoint path with no filter.
            return response.Data;
        }

        public bool AddNickname(int id, string nickname)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/addnickname/{id}", Method.POST);
            // The nickname is sent as a bare JSON string body, with the card id in the path.
            request.AddJsonBody(nickname);
            var response = client.Execute<int>(request);
            // Only an exact 200 counts as success; the integer body is not examined.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public CreditCard Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<CreditCard>(request);

            return response.Data;
        }

        public int Add(CreditCard Account)
        {
            // This literal path matches Endpoint plus "/add", but it does not follow the constant
            // if Endpoint is changed.
            var request = requestFactory.GetRequest("CreditCard/add", Method.POST);
            request.AddJsonBody(Account);
            var response = client.Execute<int>(request);
            // Returns the integer body, which is 0 when the body is empty or not a number.
            return response.Data;
        }

        public bool Update(int id, CreditCard Account)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/update/{id}", Method.POST);
            // The id goes in the path and the whole card goes as the JSON body.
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

        public CreditCard FindDefault(int loginId)
        {
            // Takes a login id in the path and returns one card. The result is null when the body
            // cannot be deserialized into a CreditCard.
            var request = requestFactory.GetRequest($"{Endpoint}/finddefault/{loginId}", Method.GET);
            var response = client.Execute<CreditCard>(request);

            return response.Data;
        }

        public IEnumerable<CreditCard> GetUserCreditCards(int id)
        {
            // The path keeps its mixed casing exactly as written.
            var request = requestFactory.GetRequest($"{Endpoint}/getuserCreditCards/{id}", Method.GET);
            var response = client.Execute<List<CreditCard>>(request);

            return response.Data;
        }
    }
}

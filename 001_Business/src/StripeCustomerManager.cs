/*
 * Maps Stripe customer records onto the remote stripecustomer endpoints, with the HTTP client and
 * requests coming from injected factories. Reads and Add return the deserialized body, while
 * Update and Delete report success only when the status is 200 OK. For id 3 the paths are
 * stripecustomer/3, stripecustomer/update/3 and stripecustomer/delete/3.
 */
using System.Collections.Generic;
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;

namespace Business
{
    public class StripeCustomerManager : IStripeCustomerManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "stripecustomer";

        public StripeCustomerManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public IEnumerable<StripeCustomer> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<StripeCustomer>>(request);
            return response.Data;
        }

        public StripeCustomer Get(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}", Endpoint, id), Method.GET);
            var response = client.Execute<StripeCustomer>(request);
            return response.Data;
        }

        public int Add(StripeCustomer Customer)
        {
            var request = requestFactory.GetRequest("stripecustomer/add", Method.POST);
            request.AddJsonBody(Customer);
            var response = client.Execute<int>(request);
            // The new record's id is taken from the int body; a failed or non-numeric response
            // leaves it at 0.
            return response.Data;
        }

        /// <summary>
        /// The target id comes from the parameter, not from the customer object, so the two can
        /// differ.
        /// </summary>
        public bool Update(int id, StripeCustomer Customer)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/update/{1}", Endpoint, id), Method.POST);
            request.AddJsonBody(Customer);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/delete/{1}", Endpoint, id), Method.DELETE);
            var response = client.Execute<int>(request);
            // Any status other than 200, including 204, yields false.
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

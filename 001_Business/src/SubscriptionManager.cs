/*
 * Client for the remote subscription endpoints, combining a client from the injected client
 * factory with requests from the request factory. Subscriptions can be addressed by internal id,
 * by external id or by login id, and each operation is a single request whose body or status
 * becomes the result. Reads and Add return deserialized data. Updates and deletes return true only
 * on 200 OK, and the paid check returns the service's boolean.
 */
using System.Collections.Generic;
using System.Net;
using Business.AppConfig;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;

namespace Business
{
    public class SubscriptionManager : ISubscriptionManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "subscription";

        public SubscriptionManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public bool Update(int id, Subscription subscription)
        {
            // AddJsonBody returns the request, so the body can be attached in the same expression.
            var request = requestFactory.GetRequest(string.Format("{0}/update/{1}", Endpoint, id), Method.POST).AddJsonBody(subscription);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public Subscription GetSubscription(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}", Endpoint, id), Method.GET);
            var response = client.Execute<Subscription>(request);
            return response.Data;
        }

        public IEnumerable<Subscription> GetAllSubscriptions()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<Subscription>>(request);
            return response.Data;
        }

        public int Add(Subscription subscription)
        {
            var request = requestFactory.GetRequest("subscription/add", Method.POST);
            request.AddJsonBody(subscription);
            var response = client.Execute<int>(request);
            // The id assigned by the service is read from the int body, and 0 means none could be
            // read.
            return response.Data;
        }

        public bool DeleteSubscription(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/delete/{1}", Endpoint, id), Method.DELETE);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public Subscription GetSubscriptionByExternalId(string externalId)
        {
            // The external id is appended to the path as given, while the internal-id routes build
            // their paths from the Endpoint constant.
            var request = requestFactory.GetRequest("subscription/getByExternalId/" + externalId, Method.GET);
            var response = client.Execute<Subscription>(request);
            return response.Data;
        }

        public bool UpdateByExternalId(string externalId, Subscription subscription)
        {
            var request = requestFactory.GetRequest("subscription/updateByExternalId/" + externalId, Method.POST).AddJsonBody(subscription);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool HasUserPaidForSubscription(int loginId)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/hasUserPaidForSubscription/{1}", Endpoint, loginId), Method.GET);
            var response = client.Execute<bool>(request);
            // A failed or unparsable response leaves Data false, so an unreachable service reads
            // as not paid.
            return response.Data;
        }

        public IEnumerable<Subscription> GetByLoginId(int loginId)
        {
            // All subscriptions for a login come back as one list, and a failed call gives null.
            var request = requestFactory.GetRequest(string.Format("{0}/getByLoginId/{1}", Endpoint, loginId), Method.GET);
            var response = client.Execute<List<Subscription>>(request);
            return response.Data;
        }
    }
}

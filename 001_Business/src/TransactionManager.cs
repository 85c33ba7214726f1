/*
 * Client for the remote transaction endpoints, built from a client and request factory supplied by
 * injection. Transactions can be read singly, by external id, by login or all at once, and can be
 * created, updated, deleted, approved and invalidated, each through one request. Reads and Add
 * return deserialized data, and Update and Delete report 200 OK. Approve and Invalidate return the
 * boolean the service sends.
 */
using System.Collections.Generic;
using System.Net;
using System.Diagnostics;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;

namespace Business
{
    public class TransactionManager : ITransactionManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "transaction";

        public TransactionManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public IEnumerable<Transaction> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<Transaction>>(request);
            return response.Data;
        }

        public Transaction Get(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}", Endpoint, id), Method.GET);
            var response = client.Execute<Transaction>(request);
            return response.Data;
        }

        public Transaction GetByExternalId(string externalId)
        {
            // The external id is appended to the path as given.
            var request = requestFactory.GetRequest("transaction/getbyexternalid/" + externalId, Method.GET);
            var response = client.Execute<Transaction>(request);
            return response.Data;
        }

        public IEnumerable<Transaction> GetAllByLoginId(int loginId)
        {
            // Login 12 gives the path transaction/getallbyloginid/12.
            var request = requestFactory.GetRequest(string.Format("{0}/getallbyloginid/{1}", Endpoint, loginId), Method.GET);
            var response = client.Execute<List<Transaction>>(request);
            return response.Data;
        }

        public int Add(Transaction Transaction)
        {
            var request = requestFactory.GetRequest("transaction/add", Method.POST);
            request.AddJsonBody(Transaction);
            var response = client.Execute<int>(request);
            // The new id comes from the int body, which stays 0 if it cannot be read.
            return response.Data;
        }

        /// <summary>
        /// The id in the path is the parameter, independent of any id inside the transaction body.
        /// </summary>
        public bool Update(int id, Transaction Transaction)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/update/{1}", Endpoint, id), Method.POST);
            request.AddJsonBody(Transaction);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/delete/{1}", Endpoint, id), Method.DELETE);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Approve(int transactionId)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/approve/{1}", Endpoint, transactionId), Method.POST);
            var response = client.Execute<bool>(request);
            // The result is the boolean body, not the status, so a failed call reads as false.
            return response.Data;
        }

        public bool Invalidate(int transactionId, string reason)
        {
            // Debug.WriteLine is compiled only into builds with DEBUG defined, so these traces are
            // absent from release builds.
            Debug.WriteLine("Running TransactionManager.Invalidate with:\n\tID: " + transactionId + "\n\tReason: ");

            var request = requestFactory.GetRequest("transaction/invalidate", Method.POST);
            // Both values travel as strings, so transaction 42 with reason "expired" becomes
            // {"transactionId":"42","reason":"expired"} in the JSON body.
            var props = new Dictionary<string, string>
            {
                { "transactionId", transactionId.ToString() },
                { "reason", reason }
            };

            request.AddJsonBody(props);

            Debug.WriteLine("Executing rest request.");
            var response = client.Execute<bool>(request);
            return response.Data;
        }
    }
}

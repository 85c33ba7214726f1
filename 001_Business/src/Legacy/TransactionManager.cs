/*
 * Client for the legacy transaction endpoints of the service whose URL comes from
 * appsettings.json. Every call is a synchronous POST, including reads, and each one carries the
 * caller's token as a bearer header. Ids go into the path through URL segment placeholders, while
 * new transactions and invalidations travel as JSON bodies. Each method returns only the
 * deserialized Data of the response.
 */
using System.Collections.Generic;
using Business.AppConfig;
using Entities.Legacy;
using RestSharp;

namespace Business.Legacy
{
    public class TransactionManager
    {
        /// <summary>
        /// One client per manager instance, bound to the URL read at construction, so a changed
        /// setting applies only to new instances.
        /// </summary>
        private readonly RestClient service;
        private readonly string serviceURL;

        /// <summary>
        /// Builds a fresh AppConfiguration, which rereads appsettings.json from the current
        /// directory; a missing file throws here, before any request can be made.
        /// </summary>
        public TransactionManager()
        {
            serviceURL = new AppConfiguration().ServiceURL;
            service = new RestClient(serviceURL);
        }

        /// <summary>
        /// RestSharp replaces the {userId} placeholder with the argument, so userId 12 posts to
        /// legacy/transaction/GetListOfTransactions/12.
        /// </summary>
        public List<Transaction> GetListOfTransactions(int userId, string token)
        {
            var request = new RestRequest("legacy/transaction/GetListOfTransactions/{userId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("userId", userId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            // Only Data is handed back; the response status and error fields are not read, so a
            // reply that did not deserialize reaches the caller as a null list.
            var response = service.Execute<List<Transaction>>(request);

            return response.Data;
        }

        /// <summary>
        /// Same shape as GetListOfTransactions, but fills {transactionId} and deserializes a single
        /// Transaction.
        /// </summary>
        public Transaction GetTransaction(int transactionId, string token)
        {
            var request = new RestRequest("legacy/transaction/GetTransaction/{transactionId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("transactionId", transactionId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<Transaction>(request);

            return response.Data;
        }

        /// <summary>
        /// The int? return type keeps an absent id apart from 0: null comes back when the reply
        /// yields no number.
        /// </summary>
        public int? CreateTransaction(Transaction transaction, string token)
        {
            var request = new RestRequest("legacy/transaction/CreateTransaction/", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddHeader("Content-type", "application/json");
            request.AddHeader("Authorization", "Bearer " + token);
            // The whole transaction is serialized as the JSON body, so every property the entity
            // exposes is sent.
            request.AddJsonBody(transaction);

            var response = service.Execute<int?>(request);

            return response.Data;
        }

        public bool InvalidateTransaction(int transactionId, string reason, string token)
        {
            var request = new RestRequest("legacy/transaction/InvalidateTransaction/", Method.POST) { RequestFormat = DataFormat.Json };
            // The id is converted to text before it enters the body, so transaction 42 with reason
            // "dup" is sent as {"transactionId":"42","reason":"dup"}.
            var body = new Dictionary<string, string>
            {
                {"transactionId", transactionId.ToString()},
                {"reason", reason},
            };

            request.AddHeader("Authorization", "Bearer " + token);
            request.AddJsonBody(body);

            // Returns the service's boolean; a reply that did not deserialize leaves Data at
            // false.
            var response = service.Execute<bool>(request);

            return response.Data;
        }

        /// <summary>
        /// The id goes in the path, and no body is sent.
        /// </summary>
        public bool ApproveTransaction(int transactionId, string token)
        {
            var request = new RestRequest("legacy/transaction/ApproveTransaction/{transactionId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("transactionId", transactionId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<bool>(request);

            return response.Data;
        }

        /// <summary>
        /// The external id string is placed in the path segment and URL-encoded by RestSharp, so
        /// characters such as slashes do not split the route.
        /// </summary>
        public Transaction GetTransactionFromExternalId(string externalTransactionId, string token)
        {
            var request = new RestRequest("legacy/transaction/GetTransactionFromExternalId/{externalTransactionId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("externalTransactionId", externalTransactionId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = service.Execute<Transaction>(request);

            return response.Data;
        }
    }
}

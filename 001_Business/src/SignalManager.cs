/*
 * Wraps the remote signal endpoints, pairing a client from the injected client factory with
 * requests from the request factory, one call per operation. Reads return the deserialized body.
 * Writes report success by comparing the HTTP status against the single code each operation
 * accepts. Paths are built on the signal prefix: for id 5 they are signal/5, signal/update/5,
 * signal/delete/5 and signal/5/toggle.
 */
using System.Collections.Generic;
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using Newtonsoft.Json;
using RestSharp;

namespace Business
{
    public class SignalManager : ISignalManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "signal";

        /// <summary>
        /// The client is fetched once here and reused for every call this instance makes.
        /// </summary>
        public SignalManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public IEnumerable<Signal> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<Signal>>(request);
            return response.Data;
        }

        public Signal Get(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}", Endpoint, id), Method.GET);
            var response = client.Execute<Signal>(request);
            return response.Data;
        }

        public bool Add(Signal signal)
        {
            var request = requestFactory.GetRequest("signal/add", Method.POST);
            request.AddJsonBody(signal);
            var response = client.Execute<int>(request);
            // Only 201 Created counts as success, so a 200 from the same call returns false, and
            // the int body is never read.
            return response.StatusCode == HttpStatusCode.Created;
        }

        public bool Update(Signal signal)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/update/{1}", Endpoint, signal.Id), Method.POST);
            request.AddJsonBody(signal);
            var response = client.Execute<int>(request);
            // Only 200 OK counts as success, so a 204 No Content reply is reported as false.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/delete/{1}", Endpoint, id), Method.DELETE);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Toggle(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}/toggle", Endpoint, id), Method.POST);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }


    }
}

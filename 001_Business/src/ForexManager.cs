/*
 * Manages forex logins under "forex" through the shared client and request factory. Add posts to
 * the bare endpoint and reads back a ForexLogin to get its Id. Delete, Update and
 * ValidateForexAccount put the id before the action segment and succeed only on status 200,
 * whatever bool the body holds. The two GetAll overloads differ only in whether a login path
 * narrows the list.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class ForexManager : IForexManager, IBaseManager<ForexLogin>
    {
        const string Endpoint = "forex";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public ForexManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(ForexLogin forex)
        {
            // Creation is a POST to the bare endpoint, the same path GetAll reads with GET.
            var request = requestFactory.GetRequest(Endpoint, Method.POST);
            request.AddJsonBody(forex);
            var response = client.Execute<ForexLogin>(request);

            // Returns 0 when Data is null, such as on a failed call.
            return response.Data == null ? 0 : response.Data.Id;
        }

        public bool Delete(ForexLogin forex)
        {
            // The id comes from the entity, so a null argument throws before any request is made.
            // Only the id is sent, in the path.
            var request = requestFactory.GetRequest($"{Endpoint}/{forex.Id}/delete", Method.DELETE);
            var response = client.Execute<bool>(request);

            // Success depends on the status alone; the deserialized bool body is not examined.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public ForexLogin Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<ForexLogin>(request);

            return response.Data;
        }

        /// <summary>
        /// With no argument this reads the whole collection from "forex".
        /// </summary>
        public IEnumerable<ForexLogin> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<ForexLogin>>(request);

            return response.Data;
        }

        public IEnumerable<ForexLogin> GetAll(int loginId)
        {
            // The login id goes under a "login" segment, for example "forex/login/12", which keeps
            // it apart from the single-item path "forex/{id}".
            var request = requestFactory.GetRequest($"{Endpoint}/login/{loginId}", Method.GET);
            var response = client.Execute<List<ForexLogin>>(request);
            
            return response.Data;
        }

        public bool Update(ForexLogin entity)
        {
            // The id is in the path and the whole entity is the JSON body.
            var request = requestFactory.GetRequest($"{Endpoint}/{entity.Id}/update", Method.POST);
            request.AddJsonBody(entity);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool ValidateForexAccount(int loginId)
        {
            // The loginId fills the same path position that Update and Delete use for an entity
            // id. No body is sent.
            var request = requestFactory.GetRequest($"{Endpoint}/{loginId}/validate", Method.POST);
            var response = client.Execute<bool>(request);

            // Only an exact 200 means validated; the bool body is ignored.
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

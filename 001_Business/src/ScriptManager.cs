/*
 * Manages scripts through the REST service under the script route, one request per method on the
 * client taken at construction. Reads use GET and return the script or list, null on failure. Add
 * returns the id from the body, and update, delete and toggle report success only as HTTP 200.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class ScriptManager : IScriptManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "script";


        public ScriptManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public IEnumerable<Script> GetAll()
        {
            var request = requestFactory.GetRequest($"{Endpoint}", Method.GET);
            var response = client.Execute<List<Script>>(request);
            return response.Data;
        }

        public Script Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<Script>(request);
            return response.Data;
        }

        public int Add(Script Script)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/add", Method.POST);

            request.AddJsonBody(Script);
            var response = client.Execute<int>(request);
            // 0 when no id could be read from the reply.
            return response.Data;
        }

        public bool Update(Script Script)
        {
            // The id goes in the route and the whole script again in the body.
            var request = requestFactory.GetRequest($"{Endpoint}/update/{Script.Id}", Method.POST);

            request.AddJsonBody(Script);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(int id)
        {
            // Takes a bare id and uses HTTP DELETE, while the other managers' Delete methods take
            // an entity and POST.
            var request = requestFactory.GetRequest($"{Endpoint}/delete/{id}", Method.DELETE);

            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Toggle(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}/toggle", Method.POST);
            var response = client.Execute<int>(request);
            // Only status 200 counts as success; the int body is ignored.
            return response.StatusCode == HttpStatusCode.OK;
        }


    }
}

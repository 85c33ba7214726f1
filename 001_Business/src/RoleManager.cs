/*
 * Manages roles through the REST service, one request per method on the client taken at
 * construction. A role can be read by id or by description, and both reads and GetAll are sent as
 * POST. Add returns the new id from the body, or 0 when none could be read. Update and Delete
 * report success only as HTTP 200.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class RoleManager : IRoleManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "role";

        public RoleManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(Role entity)
        {
            var request = requestFactory.GetRequest($"role/Add", Method.POST);

            request.AddJsonBody(entity);

            var response = client.Execute<int>(request);
            // 0 when no int could be read from the reply.
            return response.Data;
        }

        public bool Update(Role entity)
        {
            var request = requestFactory.GetRequest($"role/Update", Method.POST);

            // The record is identified by the body alone; no id goes in the route.
            request.AddJsonBody(entity);

            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(Role entity)
        {
            // Only the entity's id is sent, in the route.
            var request = requestFactory.GetRequest($"{Endpoint}/Delete/{entity.Id}", Method.POST);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public Role Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/Get/{id}", Method.POST);
            var response = client.Execute<Role>(request);
            return response.Data;
        }

        public Role Get(string description)
        {
            // The description goes in a JSON body {"description":...} rather than the route, so
            // spaces or slashes in it do not change the path.
            var request = requestFactory.GetRequest($"{Endpoint}/GetDescription", Method.POST);
            request.AddHeader("Content-type", "application/json");

            var data = new Dictionary<string, string>
            {
                { "description", description}
            };
            request.AddJsonBody(data);
            var response = client.Execute<Role>(request);
            // Null when no role came back or the call failed.
            return response.Data;
        }

        public IEnumerable<Role> GetAll()
        {
            var request = requestFactory.GetRequest($"role/GetAll/", Method.POST);
            var response = client.Execute<List<Role>>(request);
            // Null on failure rather than an empty list.
            return response.Data;
        }
    }
}

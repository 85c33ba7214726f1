/*
 * Stores and loads graph templates under "graphtemplate". Add and Update post the entity as JSON
 * to fixed paths. Delete and Get send only an id in the path, using POST. GetAll has two forms:
 * the no-argument one uses POST, and the per-login one uses GET with the login id in the path. Add
 * returns the integer body and the other writes report true only on status 200.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class GraphTemplateManager : IGraphTemplateManager, IBaseManager<GraphTemplate>
    {
        private const string Endpoint = "graphtemplate";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public GraphTemplateManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(GraphTemplate entity)
        {
            // The literal path matches Endpoint plus "/add". Returns 0 when the body is empty or
            // not an integer.
            var request = requestFactory.GetRequest("graphtemplate/add", Method.POST);
            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            return response.Data;
        }

        public bool Update(GraphTemplate entity)
        {
            // No id is in the path, so the service must take it from the Id inside the JSON body.
            var request = requestFactory.GetRequest("graphtemplate/update", Method.POST);
            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(GraphTemplate entity)
        {
            // Only entity.Id is sent, and a null entity throws before any request is made.
            var request = requestFactory.GetRequest($"{Endpoint}/delete/{entity.Id}", Method.POST);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public GraphTemplate Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/Get/{id}", Method.POST);
            var response = client.Execute<GraphTemplate>(request);

            return response.Data;
        }

        public IEnumerable<GraphTemplate> GetAll()
        {
            // This overload uses POST with no body, while the per-login overload below uses GET.
            var request = requestFactory.GetRequest($"graphtemplate/GetAll/", Method.POST);
            var response = client.Execute<List<GraphTemplate>>(request);

            return response.Data;
        }

        public IEnumerable<GraphTemplate> GetAll(int loginId)
        {
            // The login id is appended after "GetAll/", for example "graphtemplate/GetAll/5", to
            // ask for one login's templates.
            var request = requestFactory.GetRequest($"{Endpoint}/GetAll/{loginId}", Method.GET);
            var response = client.Execute<List<GraphTemplate>>(request);

            return response.Data;
        }
    }
}

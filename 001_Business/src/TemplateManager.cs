/*
 * Wraps the remote Template endpoints using a client and request builder from injected factories.
 * Reads return deserialized data, and Add returns the id of the template the service sends back.
 * Update, Delete and Toggle succeed only on 200 OK. For id 7 the paths are Template/7,
 * Template/update/7, Template/delete/7 and Template/7/toggle.
 */
using System.Collections.Generic;
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;

namespace Business
{
    public class TemplateManager : ITemplateManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        /// <summary>
        /// Capitalised, so every path built from it starts with Template.
        /// </summary>
        private const string Endpoint = "Template";

        public TemplateManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public IEnumerable<Template> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<Template>>(request);
            return response.Data;
        }

        public Template Get(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}", Endpoint, id), Method.GET);
            var response = client.Execute<Template>(request);
            return response.Data;
        }

        public int Add(Template t)
        {
            var request = requestFactory.GetRequest("Template/add", Method.POST);
            request.AddJsonBody(t);
            // The other writes here read an int, but this response is read as a whole Template and
            // its Id is returned; a null body yields 0.
            var response = client.Execute<Template>(request);
            return response.Data?.Id ?? 0;
        }

        public bool Update(Template t)
        {
            // The path id is taken from the template itself, so t has to carry the id of the
            // record being changed.
            var request = requestFactory.GetRequest(string.Format("{0}/update/{1}", Endpoint, t.Id), Method.POST);
            request.AddJsonBody(t);
            var response = client.Execute<int>(request);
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

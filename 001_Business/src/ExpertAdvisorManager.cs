/*
 * Wraps the expert advisor endpoints under "expertadvisor". Add treats only 201 Created as
 * success, while Delete, Toggle and Update treat only 200 OK as success. Reads return RestSharp's
 * deserialized Data. GetAllEnabled uses its own path and leaves any narrowing of the list to the
 * service. Update reads the id from the entity itself, so it needs a non-null entity.
 */
using System.Collections.Generic;
using System.Net;
using RestSharp;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;

namespace Business
{
    public class ExpertAdvisorManager : IExpertAdvisorManager
    {
        private const string Endpoint = "expertadvisor";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public ExpertAdvisorManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public bool Add(ExpertAdvisor ExpertAdvisor)
        {
            var request = requestFactory.GetRequest("expertadvisor/add", Method.POST);
            request.AddJsonBody(ExpertAdvisor);
            var response = client.Execute<int>(request);
            // Add returns true only on 201; a 200 from the service would report false here.
            return response.StatusCode == HttpStatusCode.Created;
        }

        public bool Delete(int id)
        {
            // Issues an HTTP DELETE with the id in the path and no body.
            var request = requestFactory.GetRequest($"{Endpoint}/delete/{id}", Method.DELETE);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public ExpertAdvisor Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}", Method.GET);
            var response = client.Execute<ExpertAdvisor>(request);

            return response.Data;
        }

        public IEnumerable<ExpertAdvisor> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<ExpertAdvisor>>(request);

            return response.Data;
        }

        public bool Toggle(int id)
        {
            // The id comes before the action segment here, for example "expertadvisor/7/toggle",
            // unlike the "delete/{id}" order above. No body is sent.
            var request = requestFactory.GetRequest($"{Endpoint}/{id}/toggle", Method.POST);
            var response = client.Execute<int>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Update(ExpertAdvisor ExpertAdvisor)
        {
            // The id is read from the entity itself, so a null entity throws before any request is
            // made. The same entity is then sent as the JSON body.
            var request = requestFactory.GetRequest($"{Endpoint}/update/{ExpertAdvisor.Id}", Method.POST);
            request.AddJsonBody(ExpertAdvisor);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public IEnumerable<ExpertAdvisor> GetAllEnabled()
        {
            // A GET on a fixed path with no parameters; the caller receives whatever list the
            // service returns.
            var request = requestFactory.GetRequest("expertadvisor/get-enabled", Method.GET);
            var response = client.Execute<List<ExpertAdvisor>>(request);

            return response.Data;
        }
    }
}

/*
 * Stores and loads email formats under "EmailFormat". Every operation, reads and deletes included,
 * is sent as POST. Add and Update carry the entity as a JSON body. Delete and Get carry only an id
 * in the path. Writes other than Add report true only on status 200, while Add returns the integer
 * body.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class EmailFormatManager : IEmailFormatManager, IBaseManager<EmailFormat>
    {
        private const string Endpoint = "EmailFormat";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public EmailFormatManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(EmailFormat entity)
        {
            // The literal path matches Endpoint plus "/Add". Returns the integer body, or 0 when
            // it is empty or not a number.
            var request = requestFactory.GetRequest("EmailFormat/Add", Method.POST);
            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);

            return response.Data;
        }

        public bool Update(EmailFormat entity)
        {
            // No id is in the path, so the service must find the record from the Id inside the
            // JSON body.
            var request = requestFactory.GetRequest("EmailFormat/Update/", Method.POST);
            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(EmailFormat entity)
        {
            // Only entity.Id is sent; the rest of the entity is ignored, and a null entity throws
            // before any request is made.
            var request = requestFactory.GetRequest($"{Endpoint}/Delete/{entity.Id}", Method.POST);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public EmailFormat Get(int id)
        {
            // A POST with no body; the id travels in the path.
            var request = requestFactory.GetRequest($"{Endpoint}/Get/{id}", Method.POST);
            var response = client.Execute<EmailFormat>(request);

            return response.Data;
        }

        public IEnumerable<EmailFormat> GetAll()
        {
            // A POST with no body and a trailing slash in the path.
            var request = requestFactory.GetRequest("EmailFormat/GetAll/", Method.POST);
            var response = client.Execute<List<EmailFormat>>(request);

            return response.Data;
        }
    }
}

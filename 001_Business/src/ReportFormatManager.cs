/*
 * Manages report formats over the REST service, one request per method on the client taken at
 * construction. Update, delete and toggle report success only as HTTP 200. Add returns the new id
 * from the body, or 0 when none could be read. Reads return the format or the list, null on
 * failure.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class ReportFormatManager : IReportFormatManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "reportFormat";

        public ReportFormatManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(ReportFormat entity)
        {
            var request = requestFactory.GetRequest($"reportFormat/Add", Method.POST);

            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            return response.Data;
        }

        public bool Update(ReportFormat entity)
        {
            // The record is identified by the body alone; unlike Delete, no id is put in the
            // route.
            var request = requestFactory.GetRequest($"reportFormat/Update", Method.POST);

            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(ReportFormat entity)
        {
            // Only the id is sent; the rest of the entity is not.
            var request = requestFactory.GetRequest($"{Endpoint}/Delete/{entity.Id}", Method.POST);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public ReportFormat Get(int id)
        {
            // This read is sent as POST rather than GET, as is GetAll's.
            var request = requestFactory.GetRequest($"{Endpoint}/Get/{id}", Method.POST);
            var response = client.Execute<ReportFormat>(request);
            return response.Data;
        }

        public IEnumerable<ReportFormat> GetAll()
        {
            var request = requestFactory.GetRequest($"reportFormat/GetAll/", Method.POST);
            var response = client.Execute<List<ReportFormat>>(request);
            return response.Data;
        }

        public bool Toggle(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}/toggle", Method.POST);
            var response = client.Execute<bool>(request);

            // Success is status 200 only. The bool body is not read, so the caller does not learn
            // the new state.
            return response.StatusCode == HttpStatusCode.OK;
        }

    }
}

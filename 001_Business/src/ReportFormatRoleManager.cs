/*
 * Manages report-format role records through the REST service, one request per method on the
 * client taken at construction. Records can be listed whole, per report format id or per role id.
 * Update, delete and toggle report success only as HTTP 200, Add returns the id from the body, and
 * reads return the record or list, null on failure. The parameterless GetAll and Get read with
 * POST, while the filtered lists use GET with the id in the route.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System.Net;

namespace Business
{
    public class ReportFormatRoleManager : IReportFormatRoleManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "reportFormatRole";

        public ReportFormatRoleManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(ReportFormatRole entity)
        {
            var request = requestFactory.GetRequest($"reportFormatRole/add", Method.POST);

            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            // Returns the id from the body, or 0 when none could be read.
            return response.Data;
        }

        public bool Update(ReportFormatRole entity)
        {
            var request = requestFactory.GetRequest($"reportFormatRole/update", Method.POST);

            request.AddJsonBody(entity);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(ReportFormatRole entity)
        {
            // Only the entity's id is sent.
            var request = requestFactory.GetRequest($"{Endpoint}/delete/{entity.Id}", Method.POST);
            var response = client.Execute<bool>(request);

            return response.StatusCode == HttpStatusCode.OK;
        }

        public ReportFormatRole Get(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/Get/{id}", Method.POST);
            var response = client.Execute<ReportFormatRole>(request);
            return response.Data;
        }

        public IEnumerable<ReportFormatRole> GetAll()
        {
            var request = requestFactory.GetRequest($"reportFormatRole/GetAll/", Method.POST);
            var response = client.Execute<List<ReportFormatRole>>(request);
            return response.Data;
        }

        public IEnumerable<ReportFormatRole> GetAllEnabled(int reportFormatId)
        {
            // A separate route from GetAll(int) for the same report format id; which records it
            // leaves out is decided by the service.
            var request = requestFactory.GetRequest($"{Endpoint}/GetAllEnabled/{reportFormatId}", Method.GET);
            var response = client.Execute<List<ReportFormatRole>>(request);
            return response.Data;
        }
        /// <summary>
        /// Overload of GetAll(): this one filters by report format id and uses GET, while the
        /// parameterless one lists every record with POST.
        /// </summary>
        public IEnumerable<ReportFormatRole> GetAll(int reportFormatId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/GetAll/{reportFormatId}", Method.GET);
            var response = client.Execute<List<ReportFormatRole>>(request);
            return response.Data;
        }

        public IEnumerable<ReportFormatRole> GetAllByRole(int roleId)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/GetAllByRole/{roleId}", Method.GET);
            var response = client.Execute<List<ReportFormatRole>>(request);
            return response.Data;
        }

        public AdminSettings GetSettings()
        {
            // The route sits outside Endpoint, so a change to this class's base path does not
            // affect it.
            var request = requestFactory.GetRequest($"AdminSettings/GetSettings/", Method.POST);
            var response = client.Execute<AdminSettings>(request);
            return response.Data;
        }

        public bool Toggle(int id)
        {
            var request = requestFactory.GetRequest($"{Endpoint}/{id}/toggle", Method.POST);
            var response = client.Execute<bool>(request);

            // Only status 200 counts as success; the bool body is ignored.
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

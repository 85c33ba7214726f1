/*
 * Fetches titles with a POST to GetListOfTitles, sending no token. It returns the concrete Title
 * list through the ITitle interface.
 */
using Business.AppConfig;
using Entities.Legacy;
using RestSharp;
using System.Collections.Generic;

namespace Business.Legacy
{
    public class TitleManager
    {
        RestClient service = null;

        private readonly string serviceURL =
            new AppConfiguration().ServiceURL;

        public TitleManager()
        {
            service = new RestClient(serviceURL);
        }

        public IEnumerable<ITitle> GetListOfTitles()
        {
            RestRequest request = new RestRequest(@"legacy/belderex/GetListOfTitles/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            
            // Data is null when the call fails or the body can't be deserialized, so callers get
            // null rather than an empty list.
            IRestResponse<List<Title>> response = service.Execute<List<Title>>(request);
            return response.Data;
        }
    }
}

/*
 * Fetches states with a POST to GetListOfStates, sending no token. It returns the concrete State
 * list through the IState interface.
 */
using Business.AppConfig;
using Entities.Legacy;
using RestSharp;
using System.Collections.Generic;

namespace Business.Legacy
{
    public class StateManager
    {
        RestClient service = null;

        private readonly string serviceURL =
            new AppConfiguration().ServiceURL;

        public StateManager()
        {
            service = new RestClient(serviceURL);
        }

        public IEnumerable<IState> GetListOfStates()
        {
            RestRequest request = new RestRequest(@"legacy/belderex/GetListOfStates/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            
            // Data is null when the call fails or the body can't be deserialized, so callers get
            // null rather than an empty list.
            IRestResponse<List<State>> response = service.Execute<List<State>>(request);
            return response.Data;
        }
    }
}

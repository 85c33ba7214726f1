/*
 * Each call creates a new RestSharp request for the given resource and method; with no arguments
 * it is a GET on the client's base address.
 */
using RestSharp;
using WebAPI.Factories.Interfaces;

namespace WebAPI.Factories
{
    /// <summary>
    /// Builds JSON-format requests, so AddBody sends JSON.
    /// </summary>
    public class RestRequestFactory : IRestRequestFactory
    {
        public IRestRequest GetRequest(string resource = "", Method method = Method.GET)
        {
            IRestRequest request = new RestRequest(resource, method)
            {
                RequestFormat = DataFormat.Json
            };

            return request;
        }
    }
}

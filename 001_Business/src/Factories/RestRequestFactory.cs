/*
 * Creates RestSharp requests for a resource path and HTTP method, with the request format set to
 * JSON so an object added as the body is serialized as JSON.
 */
using Business.Factories.Interfaces;
using Business.Services.Interfaces;
using RestSharp;

namespace Business.Factories
{
    public class RestRequestFactory : IRestRequestFactory
    {
        private readonly IAppSettingsService settingsService;

        public RestRequestFactory(IAppSettingsService settingsService)
        {
            this.settingsService = settingsService;
        }

        public IRestRequest GetRequest(string resource, Method method = Method.GET) {
            IRestRequest request = new RestRequest(resource, method)
            {
                RequestFormat = DataFormat.Json
            };

            return request;
        }
    }
}

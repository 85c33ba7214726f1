using System;
using RestSharp;
using WebAPI.Factories.Interfaces;

namespace WebAPI.Factories
{
    /// <summary>
    /// Builds plain clients; without an address the caller sets BaseUrl itself.
    /// </summary>
    public class RestClientFactory : IRestClientFactory
    {
        public IRestClient GetClient()
        {
            return new RestClient();
        }

        public IRestClient GetClient(Uri url)
        {
            return new RestClient(url);
        }

        public IRestClient GetClient(string address)
        {
            return new RestClient(address);
        }
    }
}

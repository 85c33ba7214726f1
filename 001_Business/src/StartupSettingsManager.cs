/*
 * Reads, resets and updates the single startup-settings record on the remote service, using a
 * client and request builder supplied by the injected factories. No call takes an id; every
 * request goes to a fixed startupsettings path.
 */
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using Newtonsoft.Json;
using RestSharp;

namespace Business
{
    public class StartupSettingsManager : IStartupSettingsManager
    {
        private const string Endpoint = "startupsettings";
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        public StartupSettingsManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public StartupSettings Get()
        {
            var request = requestFactory.GetRequest("startupsettings/get", Method.GET);

            var response = client.Execute<StartupSettings>(request);
            // The returned object comes from Newtonsoft.Json parsing the raw body, not from the
            // typed Data that RestSharp also produced.
            var settings = JsonConvert.DeserializeObject<StartupSettings>(response.Content);
            return settings;
        }

        public int Reset()
        {
            var request = requestFactory.GetRequest("startupsettings/reset", Method.POST);
            var response = client.Execute<int>(request);
            // The raw HTTP status is returned as a number, for example 200 for OK, and the caller
            // decides what it means.
            return (int)response.StatusCode;
        }

        public bool Update(StartupSettings Settings)
        {
            var request = requestFactory.GetRequest("startupsettings/update", Method.POST)
                .AddJsonBody(Settings);

            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

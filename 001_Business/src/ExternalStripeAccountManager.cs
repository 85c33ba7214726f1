/*
 * Fetches one external account record from the remote service, using a RestSharp client built from
 * the configured base URL.
 */
using DataAccess;
using Entities;
using Entities.Legacy;
using Business.AppConfig;
using RestSharp;

namespace Business
{
    public class ExternalStripeAccountManager
    {
        protected RestClient service;
        private readonly string serviceURL = new AppConfiguration().ServiceURL;

        public ExternalStripeAccountManager()
        {
            service = new RestClient(serviceURL);
        }

        public ExternalStripeAccount GetAccount(int loginId, string token)
        {
            RestRequest request = new RestRequest("externalstripeaccount/GetAccount/{loginId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // loginId fills the route placeholder. The body is returned without a status check, so
            // a failed call yields null.
            request.AddParameter("loginId", loginId,ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<ExternalStripeAccount> response = service.Execute<ExternalStripeAccount>(request);
            return response.Data;
        }
    }
  
}

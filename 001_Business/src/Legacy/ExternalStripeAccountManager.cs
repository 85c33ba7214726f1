/*
 * Looks up the external Stripe account record for a login through the legacy service. It sends one
 * POST with the login id in the path and a bearer token, on a client built in the constructor from
 * the configured URL. The deserialized record is returned with no status check.
 */
using System;
using RestSharp;
using Entities.Legacy;
using DataAccess;
using Business.AppConfig;
using Business.Services.Interfaces;
using Business.Services;

namespace Business.Legacy
{
    public class ExternalStripeAccountManager
    {
        protected RestClient service;
        private readonly String serviceURL = new AppConfiguration().ServiceURL;

        public ExternalStripeAccountManager()
        {
            service = new RestClient(serviceURL);
        }

        public ExternalStripeAccount GetAccount(int loginId, string token)
        {
            // The {loginId} placeholder must match the UrlSegment name on the next line.
            var request = new RestRequest("legacy/externalstripeaccount/GetAccount/{loginId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("loginId", loginId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);
            var response = service.Execute<ExternalStripeAccount>(request);
            return response.Data;
        }
    }
}

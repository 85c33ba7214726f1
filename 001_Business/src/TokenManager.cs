/*
 * Obtains an access token by posting a username and password to token/create. On success the token
 * is stored in the injected token service, which is the only state this manager writes.
 */
using System.Collections.Generic;
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Business.Services.Interfaces;
using Entities;
using RestSharp;

namespace Business
{
    public class TokenManager : ITokenManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private readonly ITokenService tokenService;

        public TokenManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory, ITokenService tokenService)
        {
            this.client = clientFactory.GetClient();
            this.requestFactory = requestFactory;
            this.tokenService = tokenService;
        }

        public Token Get(string username, string password)
        {
            var parameters = new Dictionary<string, string>
                {
                    { "username", username },
                    { "password", password }
                };

            var request = requestFactory.GetRequest("token/create", Method.POST);
            // AddBody serializes the dictionary according to the request's RequestFormat, which
            // the request factory sets.
            request.AddBody(parameters);
            var response = client.Execute<Token>(request);

            // The token is stored only for a 200 reply with a non-null token other than the
            // literal Inactive. The response data is returned either way, so the caller still sees
            // an Inactive token.
            if (response.StatusCode == HttpStatusCode.OK && response.Data?.AccessToken != null && response.Data.AccessToken != "Inactive")
            {
                tokenService.AccessToken = response.Data?.AccessToken;
            }

            return response.Data;
        }
    }
}

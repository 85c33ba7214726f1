/*
 * Fetches a fresh access token from a VPS and stores it per server in IVpsTokenRepository, so
 * GetByServerId later reads the saved copy without contacting the VPS. SaveTokenFromServer builds
 * a client for the given address, sends the request, checks the answer, then either inserts a new
 * row or updates the stored one, keeping one token per ServerId. The secret is read from
 * configuration on every call.
 */
using System.Net;
using RestSharp;
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Configurations.Interfaces;
using WebAPI.Factories.Interfaces;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    /// <summary>
    /// Obtains a VPS's access token and keeps it per server. The VPS is asked with
    /// POST {address}/token/create, JSON { "ServerId", "Secret": AppSettings:Secret }, and answers
    /// 200 with JSON { "AccessToken", "IssuedAt", "ExpiresAt" }.
    /// </summary>
    public class VpsTokenService : IVpsTokenService
    {
        private readonly IVpsTokenRepository tokenRepository;
        private readonly IVpsConfiguration configuration;
        private readonly IRestClientFactory clientFactory;
        private readonly IRestRequestFactory requestFactory;

        public VpsTokenService(IVpsTokenRepository tokenRepository, IVpsConfiguration configuration, IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.tokenRepository = tokenRepository;
            this.configuration = configuration;
            this.clientFactory = clientFactory;
            this.requestFactory = requestFactory;
        }

        public VpsToken GetByServerId(int serverId)
        {
            return tokenRepository.GetByServerId(serverId);
        }

        /// <summary>
        /// Returns null when the VPS gives no token.
        /// </summary>
        public VpsToken SaveTokenFromServer(string address, int serverId)
        {
            var client = clientFactory.GetClient(address);
            var request = requestFactory.GetRequest("token/create", Method.POST);
            request.AddJsonBody(new { ServerId = serverId, Secret = configuration.Secret });
            var response = client.Execute<Token>(request);

            // Any status other than 200, a body that did not deserialize into Token, or an empty
            // AccessToken gives null, and the stored token is then left untouched.
            if (response.StatusCode != HttpStatusCode.OK || string.IsNullOrEmpty(response.Data?.AccessToken))
            {
                return null;
            }

            var token = new VpsToken
            {
                ServerId = serverId,
                AccessToken = response.Data.AccessToken,
                IssuedAt = response.Data.IssuedAt,
                ExpiresAt = response.Data.ExpiresAt
            };

            var stored = tokenRepository.GetByServerId(serverId);
            if (stored == null)
            {
                tokenRepository.Add(token);
                return token;
            }

            // On update, the already-stored instance is returned rather than the newly built
            // token.
            tokenRepository.Update(stored, token);
            return stored;
        }
    }
}

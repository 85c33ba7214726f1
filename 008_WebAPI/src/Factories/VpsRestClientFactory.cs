using System;
using RestSharp;
using RestSharp.Authenticators;
using WebAPI.Factories.Interfaces;
using WebAPI.Services.Interfaces;

namespace WebAPI.Factories
{
    /// <summary>
    /// Builds clients for a VPS; a client for a known server sends the token stored for it as a
    /// bearer token.
    /// </summary>
    public class VpsRestClientFactory : RestClientFactory, IVpsRestClientFactory
    {
        private readonly IVpsTokenService tokenService;

        public VpsRestClientFactory(IVpsTokenService tokenService)
        {
            this.tokenService = tokenService;
        }

        public IRestClient GetClient(string serverAddress, int serverId)
        {
            IRestClient client = GetClient(serverAddress);
            var token = tokenService.GetByServerId(serverId);
            if (!string.IsNullOrEmpty(token?.AccessToken))
            {
                client.Authenticator = new JwtAuthenticator(token.AccessToken);
            }

            return client;
        }
    }
}

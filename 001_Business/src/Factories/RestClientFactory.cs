/*
 * Builds RestSharp clients aimed at the configured API URL and registers itself as their
 * authenticator. RestSharp calls Authenticate for each request, so the bearer token is read from
 * the token service at send time, and a token set after the client was created is still picked up.
 */
using Business.Factories.Interfaces;
using Business.Services.Interfaces;
using RestSharp;
using RestSharp.Authenticators;

namespace Business.Factories
{
    public class RestClientFactory : IRestClientFactory, IAuthenticator
    {
        private readonly IAppSettingsService settingsService;
        private readonly ITokenService tokenService;

        public RestClientFactory(IAppSettingsService settingsService, ITokenService tokenService)
        {
            this.settingsService = settingsService;
            this.tokenService = tokenService;
        }

        public IRestClient GetClient() {
            IRestClient client = new RestClient(settingsService.ApiUrl)
            {
                Authenticator = this
            };

            return client;
        }


        public void Authenticate(IRestClient client, IRestRequest request)
        {
            var token = tokenService.AccessToken;

            // With a null or empty token the request goes out with no Authorization header at all,
            // rather than a bare "Bearer " value.
            if (!string.IsNullOrEmpty(token))
            {
                request.AddHeader("Authorization", "Bearer " + tokenService.AccessToken);
            }
        }
    }
}

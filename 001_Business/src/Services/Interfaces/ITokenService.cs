/*
 * Holds the current access token, which RestClientFactory reads for each request to add a bearer
 * header.
 */
namespace Business.Services.Interfaces
{
    public interface ITokenService
    {
        string AccessToken { get; set; }
    }
}

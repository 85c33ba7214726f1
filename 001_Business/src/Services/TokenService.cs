/*
 * Holds one access token that any holder of this instance may read or replace.
 */
namespace Business.Services
{
    public class TokenService : Interfaces.ITokenService
    {
        public string AccessToken { get; set; }
    }
}

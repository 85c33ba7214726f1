/*
 * Contract for creating a token from credentials and for asynchronously checking or deactivating
 * either the current token or a token given as a string.
 */
using Entities;
using System.Threading.Tasks;

namespace WebAPI.Services.Interfaces
{
    public interface ITokenService
    {
        Token Create(string username, string password);
        Task<bool> WasTokenGeneratedAfterPWReset();
        Task AddDateUserChangedPW();
        Task AddDateUserChangedPW(string username);
        Task<bool> IsCurrentActiveToken();
        Task DeactivateCurrentAsync();
        Task<bool> IsActiveAsync(string token);
        Task DeactivateAsync(string token);
    }
}

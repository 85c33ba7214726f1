/*
 * Asynchronous token bookkeeping: recording when a user changed a password, checking whether a
 * token came after that change, and checking or deactivating the current or a given token.
 */
using Business.Services.Interfaces;
using System.Threading.Tasks;

namespace Business.Legacy
{
    public interface ICheckToken
    {
        Task<bool> WasTokenGeneratedAfterPWReset();
        Task AddDateUserChangedPW();
        Task AddDateUserChangedPW(string username);
        Task<bool> IsCurrentActiveToken();
        Task DeactivateCurrentAsync();
        Task<bool> IsActiveAsync(string token);
        Task DeactivateAsync(string token);
    }
}

/*
 * Contract for the token checks used by the request middleware: password-change timestamps, plus
 * revocation of the current or a given token and queries on it.
 */
using System.Threading.Tasks;

namespace Business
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

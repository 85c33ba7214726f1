/*
 * Contract to get the VPS token for a server id, or to save a token given a server address and id.
 */
using Entities;
namespace WebAPI.Services.Interfaces
{
    public interface IVpsTokenService
    {
        VpsToken GetByServerId(int serverId);
        VpsToken SaveTokenFromServer(string address, int serverId);
    }
}

/*
 * Adds a client overload taking a server address together with a server id.
 */
using RestSharp;

namespace WebAPI.Factories.Interfaces
{
    public interface IVpsRestClientFactory : IRestClientFactory
    {
        IRestClient GetClient(string serverAddress, int serverId);
    }
}

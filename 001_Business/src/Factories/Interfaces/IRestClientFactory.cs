/*
 * Contract for handing out a REST client that callers use to send requests.
 */
using RestSharp;

namespace Business.Factories.Interfaces
{
    public interface IRestClientFactory
    {
        IRestClient GetClient();
    }
}

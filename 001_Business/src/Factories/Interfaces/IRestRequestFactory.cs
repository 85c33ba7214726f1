/*
 * Contract for building a request for a resource path, defaulting to GET.
 */
using RestSharp;

namespace Business.Factories.Interfaces
{
    public interface IRestRequestFactory
    {
        IRestRequest GetRequest(string resource, Method method = Method.GET);
    }
}

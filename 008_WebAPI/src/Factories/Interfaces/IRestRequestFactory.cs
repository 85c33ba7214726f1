/*
 * Builds RestSharp requests; omitted arguments give an empty resource and GET.
 */
using RestSharp;

namespace WebAPI.Factories.Interfaces
{
    public interface IRestRequestFactory
    {
        IRestRequest GetRequest(string resource = "", Method method = Method.GET);
    }
}

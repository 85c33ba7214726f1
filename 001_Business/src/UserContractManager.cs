/*
 * Wraps the remote contract endpoints with a client and request builder from injected factories.
 * Contracts are read all at once, by id or by login. They are written through add, update and
 * delete calls whose success is judged only by the HTTP status. For id 9 the paths are contract/9,
 * contract/login/9, contract/update/9 and contract/delete/9.
 */
using System.Collections.Generic;
using System.Net;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;

namespace Business
{
    public class UserContractManager : IUserContractManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "contract";

        public UserContractManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public IEnumerable<UserContract> GetAll()
        {
            var request = requestFactory.GetRequest(Endpoint, Method.GET);
            var response = client.Execute<List<UserContract>>(request);
            return response.Data;
        }

        public UserContract Get(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/{1}", Endpoint, id), Method.GET);
            var response = client.Execute<UserContract>(request);
            return response.Data;
        }

        public UserContract GetByLoginId(int loginid)
        {
            // Returns one contract per login, and a failed call gives null.
            var request = requestFactory.GetRequest(string.Format("{0}/login/{1}", Endpoint, loginid), Method.GET);
            var response = client.Execute<UserContract>(request);
            return response.Data;
        }

        public bool Add(UserContract signal)
        {
            var request = requestFactory.GetRequest("contract/add", Method.POST);
            request.AddJsonBody(signal);
            var response = client.Execute<int>(request);
            // Only 201 Created counts as success, and the int body is ignored.
            return response.StatusCode == HttpStatusCode.Created;
        }

        public bool Update(UserContract signal)
        {
            // The path id comes from the contract object, so the record updated is the one its Id
            // names.
            var request = requestFactory.GetRequest(string.Format("{0}/update/{1}", Endpoint, signal.Id), Method.POST);
            request.AddJsonBody(signal);
            var response = client.Execute<int>(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        public bool Delete(int id)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/delete/{1}", Endpoint, id), Method.DELETE);
            var response = client.Execute<int>(request);
            // Any status other than 200, such as 204, yields false.
            return response.StatusCode == HttpStatusCode.OK;
        }
    }
}

/*
 * Fetches the role list from the legacy service's GetListOfRoles endpoint. It deserializes
 * concrete Role objects and returns them through the IRole interface.
 */
using System.Collections.Generic;
using Entities.Legacy;
using RestSharp;
using Business.AppConfig;

namespace Business.Legacy
{
    public class RoleManager
    {
        RestClient service = null;

        private readonly string serviceURL =
            new AppConfiguration().ServiceURL;

        public RoleManager()
        {
            service = new RestClient(serviceURL);
        }

        public IEnumerable<IRole> GetListOfRoles()
        {
            // No method is given, so RestSharp's default GET is used. No Authorization header is
            // sent, unlike the MT4 calls.
            RestRequest request = new RestRequest(@"legacy/belderex/GetListOfRoles/");
            request.RequestFormat = DataFormat.Json;

            IRestResponse<List<Role>> response = service.Execute<List<Role>>(request);
            return response.Data;
        }
    }
}

using System.Collections.Generic;
using System.Net;
using DataAccess.Repositories.Interfaces;
using Entities;
using Entities.Requests;
using FakeItEasy;
using NUnit.Framework;
using RestSharp;
using WebAPI.Configurations.Interfaces;
using WebAPI.Factories.Interfaces;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace BeldeRex.UnitTests
{
    /// <summary>
    /// The API service that obtains VPS tokens, over a faked repository.
    /// </summary>
    [TestFixture]
    public class ApiServiceTests
    {
        [Test]
        public void SaveTokenFromServer_StoresTheVpsTokenUnderTheServer()
        {
            var repository = A.Fake<IVpsTokenRepository>();
            A.CallTo(() => repository.GetByServerId(3)).Returns(null);
            var configuration = A.Fake<IVpsConfiguration>();
            A.CallTo(() => configuration.Secret).Returns("secret");
            var client = A.Fake<IRestClient>();
            A.CallTo(() => client.Execute<Token>(A<IRestRequest>._)).Returns(new RestResponse<Token>
            {
                StatusCode = HttpStatusCode.OK,
                ResponseStatus = ResponseStatus.Completed,
                Data = new Token { AccessToken = "vps-token" }
            });
            var clients = A.Fake<IRestClientFactory>();
            A.CallTo(() => clients.GetClient("http://127.0.0.1:5080")).Returns(client);
            var requests = A.Fake<IRestRequestFactory>();
            A.CallTo(() => requests.GetRequest(A<string>._, A<Method>._)).ReturnsLazily((string resource, Method method) => new RestRequest(resource, method));
            var service = new VpsTokenService(repository, configuration, clients, requests);

            var token = service.SaveTokenFromServer("http://127.0.0.1:5080", 3);

            Assert.AreEqual("vps-token", token.AccessToken);
            A.CallTo(() => repository.Add(A<VpsToken>.That.Matches(t => t.ServerId == 3 && t.AccessToken == "vps-token"))).MustHaveHappenedOnceExactly();
        }
    }
}

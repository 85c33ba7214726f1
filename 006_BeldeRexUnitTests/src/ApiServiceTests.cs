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
    /// The API services that open accounts, settle transactions and obtain VPS tokens, each over
    /// faked repositories.
    /// </summary>
    [TestFixture]
    public class ApiServiceTests
    {
        [Test]
        public void OpenAccount_GivesTheAnswersTheNewLoginsId()
        {
            var profiles = A.Fake<IUserProfileRepository>();
            var answers = A.Fake<IUserAnswerRepository>();
            A.CallTo(() => profiles.Add(A<UserProfile>._)).Invokes((UserProfile p) => p.LoginId = 42);
            var service = new UserService(profiles, answers, A.Fake<IContractRepository>(), A.Fake<ISecurityQuestionRepository>(), A.Fake<ILoginService>());
            var answer = new UserAnswer { SecurityQuestionId = 1, Answer = "hash" };

            service.OpenAccount(new UserProfile { Login = new Login { Username = "trader" } }, new List<UserAnswer> { answer });

            A.CallTo(() => answers.Add(A<UserAnswer>.That.Matches(a => a.LoginId == 42))).MustHaveHappenedOnceExactly();
        }

        [Test]
        public void Approve_SettlesAKnownTransactionOnly()
        {
            var repository = A.Fake<ITransactionRepository>();
            var transaction = new Transaction { Id = 7 };
            A.CallTo(() => repository.Get(7)).Returns(transaction);
            A.CallTo(() => repository.Get(8)).Returns(null);
            var service = new TransactionService(repository);

            Assert.IsTrue(service.Approve(7));
            Assert.IsFalse(service.Approve(8));
            A.CallTo(() => repository.Approve(transaction)).MustHaveHappenedOnceExactly();
        }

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

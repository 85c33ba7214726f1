/*
 * Drives the API directly through ApiHost, with requests shaped as the site's managers send them;
 * each test builds its own host and disposes it at the end of its using block. A test first gets
 * an administrator token for the routes that need one, then opens its own users through the
 * AuthTests helpers and looks them up again by the name or id it just made. The tests also rely on
 * the seeded logins 2 and 4, and besides the success path they check a 400 for bad input and a 404
 * for the id 99999.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Entities;
using Entities.Requests;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// Opening accounts, user profiles and developer contracts (A4, A7, A8), through the API's
    /// routes as the site's UserManager and UserContractManager call them.
    /// </summary>
    [TestFixture]
    public class UserTests
    {
        /// <summary>
        /// Opens a trader and a developer with a contract, reads back the profile, answers, token
        /// and contract, then shows that an incomplete profile is refused.
        /// </summary>
        [Test]
        public void A4_TraderAndDeveloperAccounts_AreOpened()
        {
            using (var api = new ApiHost())
            {
                var admin = api.AdminToken();
                var trader = ApiHost.Unique("trader");
                var developer = ApiHost.Unique("dev");

                var login = AuthTests.OpenTrader(api, trader, "pw", new DateTime(1990, 3, 4));
                // The trader's profile reads back with first name Ann, and three security answers
                // are stored for it.
                Assert.AreEqual("Ann", ApiHost.Read<UserProfile>(api.Send(HttpMethod.Get, $"User/{login.Id}", token: admin)).FirstName);
                Assert.AreEqual(3, ApiHost.Read<List<UserAnswer>>(api.Post($"User/GetUserAnswers/{login.Id}")).Count);
                // A token issued for the new credentials starts with ey, as a JSON Web Token does,
                // because its header is base64url-encoded JSON that begins with {".
                Assert.That(AuthTests.CreateToken(api, trader, "pw").AccessToken, Does.StartWith("ey"));

                var contract = new UserContract { ContractType = "Lease", LeaseFrequency = "Monthly", SellType = "Direct", ReportUrl = "r", DemoUrl = "d" };
                // Only the status of the open call is used; the developer's login is then found by
                // name, and its id is used to fetch the contract.
                var opened = api.Post("User/opendeveloperaccount", new OpenDeveloperAccountRequest { Profile = AuthTests.Profile(developer, "pw", new DateTime(1985, 1, 1)), Contract = contract });
                Assert.AreEqual(HttpStatusCode.OK, opened.StatusCode);
                var devLogin = ApiHost.Read<Login>(api.Send(HttpMethod.Get, "Login/GetLoggedUser/" + developer, token: admin));
                Assert.AreEqual("Lease", ApiHost.Read<UserContract>(api.Send(HttpMethod.Get, $"Contract/login/{devLogin.Id}", token: admin)).ContractType);

                var incomplete = AuthTests.Profile(ApiHost.Unique("none"), "pw", new DateTime(1990, 3, 4));
                // With FirstName null the open call is refused with 400, and the name is still
                // free afterwards, so nothing of the refused account was stored.
                incomplete.FirstName = null;
                Assert.AreEqual(HttpStatusCode.BadRequest, api.Post("User/openaccount", new OpenTraderAccountRequest { Profile = incomplete }).StatusCode);
                Assert.IsTrue(ApiHost.Read<bool>(api.Post("Login/ValidateNewUsername/" + incomplete.Login.Username)));
            }
        }

        [Test]
        public void A7_Profiles_AreListedReadAndUpdated()
        {
            using (var api = new ApiHost())
            {
                var admin = api.AdminToken();
                var developer = ApiHost.Unique("dev");
                api.Post("User/opendeveloperaccount", new OpenDeveloperAccountRequest { Profile = AuthTests.Profile(developer, "pw", new DateTime(1985, 1, 1)), Contract = new UserContract { ContractType = "Lease" } });
                var login = ApiHost.Read<Login>(api.Send(HttpMethod.Get, "Login/GetLoggedUser/" + developer, token: admin));

                // The full profile list holds both the new developer and the seeded login 2.
                Assert.That(ApiHost.Read<List<UserProfile>>(api.Send(HttpMethod.Get, "User", token: admin)).Select(p => p.LoginId), Has.Member(login.Id).And.Member(2));
                var developerProfile = ApiHost.Read<DeveloperProfile>(api.Send(HttpMethod.Get, $"User/developer/{login.Id}", token: admin));
                Assert.AreEqual(login.Id, developerProfile.Profile.LoginId);
                Assert.AreEqual("Lease", developerProfile.Contract.ContractType);

                // The profile from the developer view is changed and posted back under its own id,
                // and reading by login id then shows the new city.
                var profile = developerProfile.Profile;
                profile.City = "Shelbyville";
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"User/update/{profile.Id}", profile, admin).StatusCode);
                Assert.AreEqual("Shelbyville", ApiHost.Read<UserProfile>(api.Send(HttpMethod.Get, $"User/{login.Id}", token: admin)).City);

                // The contract likewise changes from Lease to Sale through its own id, as the
                // developer view then shows.
                var contract = developerProfile.Contract;
                contract.ContractType = "Sale";
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"User/updatecontract/{contract.Id}", contract, admin).StatusCode);
                Assert.AreEqual("Sale", ApiHost.Read<DeveloperProfile>(api.Send(HttpMethod.Get, $"User/developer/{login.Id}", token: admin)).Contract.ContractType);

                Assert.That(ApiHost.Read<List<UserProfile>>(api.Send(HttpMethod.Get, "User/basictraders", token: admin)).Select(p => p.LoginId), Has.Member(login.Id));
                // Ids that do not exist give 404 both for reading a profile and for updating a
                // contract.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "User/99999", token: admin).StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("User/updatecontract/99999", contract, admin).StatusCode);
            }
        }

        [Test]
        public void A8_Contracts_AreAddedReadAndUpdated()
        {
            using (var api = new ApiHost())
            {
                var admin = api.AdminToken();

                // A contract is added for the seeded login 4, and the add call answers with the
                // new contract's id in its body.
                var added = api.Post("Contract/add", new UserContract { LoginId = 4, ContractType = "Lease", SellType = "Direct" }, admin);
                Assert.AreEqual(HttpStatusCode.OK, added.StatusCode);
                var id = ApiHost.Read<int>(added);
                Assert.AreEqual("Lease", ApiHost.Read<UserContract>(api.Send(HttpMethod.Get, $"Contract/{id}", token: admin)).ContractType);
                // The update replaces the type by contract id, and the contract is also found
                // through its login id.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"Contract/update/{id}", new UserContract { LoginId = 4, ContractType = "Sale" }, admin).StatusCode);
                Assert.AreEqual("Sale", ApiHost.Read<UserContract>(api.Send(HttpMethod.Get, $"Contract/{id}", token: admin)).ContractType);
                Assert.AreEqual(4, ApiHost.Read<UserContract>(api.Send(HttpMethod.Get, "Contract/login/4", token: admin)).LoginId);

                // An unknown contract id gives 404 for both reading and updating.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "Contract/99999", token: admin).StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("Contract/update/99999", new UserContract { ContractType = "Sale" }, admin).StatusCode);
            }
        }
    }
}

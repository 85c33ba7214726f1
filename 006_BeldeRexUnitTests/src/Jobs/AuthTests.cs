/*
 * Exercises the API's token and login routes through ApiHost. Each test starts its own host and
 * builds distinct user names with Unique. The internal static helpers build a profile, open a
 * trader account and request tokens, so other fixtures can reuse them. The tests rely on seeded
 * data the host provides: the administrator and trader logins, login 5 being trader, and security
 * questions 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Entities;
using Entities.Requests;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.ApiHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// Tokens, name and e-mail checks, forgotten passwords and logins (A1, A3, A5, A6), through the
    /// API's routes as the site's managers call them.
    /// </summary>
    [TestFixture]
    public class AuthTests
    {
        /// <summary>
        /// Posts form fields to token/create and reads a Token. Bad credentials are expected to
        /// give a Token with a null AccessToken, and a disabled login the text Inactive in its
        /// place.
        /// </summary>
        internal static Token CreateToken(ApiHost api, string username, string password) =>
            ApiHost.Read<Token>(api.Post("token/create", new Dictionary<string, string> { ["username"] = username, ["password"] = password }));

        /// <summary>
        /// The password is sent already hashed with BCrypt. The e-mail is always the user name at
        /// example.test, which A5 rebuilds the same way.
        /// </summary>
        internal static UserProfile Profile(string username, string password, DateTime dateOfBirth) => new UserProfile
        {
            Login = new Login { Username = username, Email = username + "@example.test", Password = BCrypt.Net.BCrypt.HashPassword(password), RoleId = 1 },
            TitleId = 1, FirstName = "Ann", LastName = "Lee", DateOfBirth = dateOfBirth, Phone = "555-0100",
            AddressLine1 = "1 Main St", City = "Springfield", StateId = 1, CountryId = 1, ZipCode = "12345",
        };

        /// <summary>Opens a trader account as the site's LoginController does; answers "a1", "a2", "a3".</summary>
        internal static Login OpenTrader(ApiHost api, string username, string password, DateTime dateOfBirth)
        {
            // The answers are hashed as well, which is why A5 checks them with BCrypt.Verify
            // rather than by equality.
            var answers = new[] { 1, 2, 3 }.Select(q => new UserAnswer { SecurityQuestionId = q, Answer = BCrypt.Net.BCrypt.HashPassword("a" + q) }).ToList();
            var response = api.Post("User/openaccount", new OpenTraderAccountRequest { Profile = Profile(username, password, dateOfBirth), Answers = answers });
            Assert.AreEqual(HttpStatusCode.OK, response.StatusCode);
            // The new Login is read back by name with the administrator token, because only the OK
            // status of the open-account response is checked.
            return ApiHost.Read<Login>(api.Send(HttpMethod.Get, "Login/GetLoggedUser/" + username, token: api.AdminToken()));
        }

        /// <summary>
        /// Returns only the status code, so a revoked token shows up as Unauthorized.
        /// </summary>
        private static HttpStatusCode LoggedUser(ApiHost api, string username, string token) =>
            api.Send(HttpMethod.Get, "Login/GetLoggedUser/" + username, token: token).StatusCode;

        /// <summary>
        /// Covers issuing a token, cancelling one, cancelling all by the user and by an
        /// administrator, and finally disabling the login.
        /// </summary>
        [Test]
        public void A1_Tokens_AreIssuedRefusedForDisabledAndRevoked()
        {
            using (var api = new ApiHost())
            {
                var admin = api.AdminToken();
                var first = Unique("tok");
                var second = Unique("tok");
                var login = OpenTrader(api, first, "pw-1", new DateTime(1980, 1, 2));
                OpenTrader(api, second, "pw-2", new DateTime(1980, 1, 2));

                var token = CreateToken(api, first, "pw-1");
                Assert.That(token.AccessToken, Does.StartWith("ey"));
                Assert.Greater(token.ExpiresAt, token.IssuedAt);
                Assert.IsNull(CreateToken(api, first, "wrong").AccessToken, "nothing for bad credentials");
                Assert.AreEqual(HttpStatusCode.OK, LoggedUser(api, first, token.AccessToken));

                Assert.AreEqual(HttpStatusCode.OK, api.Post("Token/CancelToken", token: token.AccessToken).StatusCode);
                // Cancelling takes effect at once: the same token is refused on the next call.
                Assert.AreEqual(HttpStatusCode.Unauthorized, LoggedUser(api, first, token.AccessToken));

                var other = CreateToken(api, second, "pw-2").AccessToken;
                Assert.AreEqual(HttpStatusCode.OK, api.Post("Token/CancelAllToken", token: other).StatusCode);
                Assert.AreEqual(HttpStatusCode.Unauthorized, LoggedUser(api, second, other));
                // The 1100 ms pause separates the new token's issue time from the cancel-all by
                // more than a second before that token is expected to work.
                Thread.Sleep(1100);
                var later = CreateToken(api, second, "pw-2").AccessToken;
                Assert.AreEqual(HttpStatusCode.OK, LoggedUser(api, second, later));
                // A valid token without the administrator role gets Forbidden rather than
                // Unauthorized.
                Assert.AreEqual(HttpStatusCode.Forbidden, api.Post("Token/CancelAllTokenAdmin/" + first, token: later).StatusCode, "not an administrator");
                Assert.AreEqual(HttpStatusCode.OK, api.Post("Token/CancelAllTokenAdmin/" + second, token: admin).StatusCode);
                Assert.AreEqual(HttpStatusCode.Unauthorized, LoggedUser(api, second, later));

                // Toggling the first login disables it, and token/create then answers with
                // Inactive instead of a token.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"Login/{login.Id}/toggle", token: admin).StatusCode);
                Assert.AreEqual("Inactive", CreateToken(api, first, "pw-1").AccessToken);
            }
        }

        /// <summary>
        /// These checks run without a token: fresh names from Unique are free, while the seeded
        /// trader name and its e-mail are taken.
        /// </summary>
        [Test]
        public void A3_NamesAndEmails_AreFreeUntilTaken()
        {
            using (var api = new ApiHost())
            {
                var name = Unique("free");

                Assert.IsTrue(ApiHost.Read<bool>(api.Post("Login/ValidateNewUsername/" + name)));
                Assert.IsTrue(ApiHost.Read<bool>(api.Post($"Login/ValidateNewEmail/{name}@example.test")));
                Assert.IsFalse(ApiHost.Read<bool>(api.Post("Login/ValidateNewUsername/trader")));
                Assert.IsFalse(ApiHost.Read<bool>(api.Post("Login/ValidateNewEmail/trader@localhost.com")));
            }
        }

        [Test]
        public void A5_ForgottenPassword_ChecksIdentityAndAnswersThenResets()
        {
            using (var api = new ApiHost())
            {
                var admin = api.AdminToken();
                var name = Unique("forgot");
                var dateOfBirth = new DateTime(1975, 6, 7);
                var login = OpenTrader(api, name, "old-pw", dateOfBirth);
                var email = name + "@example.test";

                // Date of birth, name and e-mail must all match; a date one day off is enough to
                // fail.
                Assert.IsTrue(ApiHost.Read<bool>(api.Post("Login/UserForgetPassword/", new { DateOfBirth = dateOfBirth, Username = name, Email = email })));
                Assert.IsFalse(ApiHost.Read<bool>(api.Post("Login/UserForgetPassword/", new { DateOfBirth = dateOfBirth.AddDays(1), Username = name, Email = email })));
                // ForgotPassword answers NotFound when the e-mail does not belong to the given
                // name.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("Login/ForgotPassword", new { Username = name, Email = email }, admin).StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("Login/ForgotPassword", new { Username = name, Email = "other@example.test" }, admin).StatusCode);

                // The listed questions are exactly the three sent by OpenTrader, all tied to the
                // new login id.
                var questions = ApiHost.Read<List<UserAnswer>>(api.Post("User/GetUserSecurityQuestions/" + name));
                Assert.That(questions.Select(q => q.SecurityQuestionId), Is.EquivalentTo(new[] { 1, 2, 3 }));
                Assert.IsTrue(questions.All(q => q.LoginId == login.Id));
                var answers = ApiHost.Read<List<UserAnswer>>(api.Post($"User/GetUserAnswers/{login.Id}"));
                Assert.IsTrue(BCrypt.Net.BCrypt.Verify("a2", answers.Single(a => a.SecurityQuestionId == 2).Answer));
                Assert.That(ApiHost.Read<SecurityQuestion>(api.Send(HttpMethod.Get, "User/GetSecurityQuestion/2")).Description, Is.Not.Empty);

                // The new password is posted already hashed. Afterwards only the new plain
                // password yields a token, and the old one yields none.
                var reset = new Dictionary<string, string> { ["loginId"] = login.Id.ToString(), ["newPassword"] = BCrypt.Net.BCrypt.HashPassword("new-pw") };
                Assert.IsTrue(ApiHost.Read<bool>(api.Post("Login/ResetPassword", reset)));
                Assert.IsNull(CreateToken(api, name, "old-pw").AccessToken);
                Assert.That(CreateToken(api, name, "new-pw").AccessToken, Does.StartWith("ey"));
            }
        }

        [Test]
        public void A6_Logins_AreListedAddedUpdatedToggledAndDeleted()
        {
            using (var api = new ApiHost())
            {
                var admin = api.AdminToken();
                var name = Unique("login");
                var hash = BCrypt.Net.BCrypt.HashPassword("pw");

                var added = ApiHost.Read<Login>(api.Post("Login/Add", new Login { Username = name, Email = name + "@example.test", Password = hash, RoleId = 1 }, admin));
                // An id above 5 shows that the seeded logins come first.
                Assert.That(added.Id, Is.GreaterThan(5));
                Assert.That(ApiHost.Read<List<Login>>(api.Send(HttpMethod.Get, "Login", token: admin)).Select(l => l.Username), Has.Member(name).And.Member("trader"));
                Assert.AreEqual("trader", ApiHost.Read<Login>(api.Send(HttpMethod.Get, "Login/5", token: admin)).Username);
                Assert.AreEqual("Administrator", ApiHost.Read<Login>(api.Send(HttpMethod.Get, "Login/GetLoggedUser/administrator", token: admin)).Role.Description);

                Assert.AreEqual(HttpStatusCode.OK, api.Post($"Login/update/{added.Id}", new Login { Username = name, Email = "changed@example.test", Password = hash, RoleId = 6, LoginEnabled = true }, admin).StatusCode);
                var updated = ApiHost.Read<Login>(api.Send(HttpMethod.Get, $"Login/{added.Id}", token: admin));
                Assert.AreEqual("changed@example.test", updated.Email);
                Assert.AreEqual(6, updated.RoleId);

                var check = new Dictionary<string, string> { ["username"] = name, ["password"] = "pw" };
                // ValidateLogin returns a one-item list: the stored hash for correct credentials,
                // Inactive once the login is disabled, and NotFound for a wrong password.
                Assert.AreEqual(hash, ApiHost.Read<List<string>>(api.Post("Login/ValidateLogin", check, admin)).Single());
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"Login/{added.Id}/toggle", token: admin).StatusCode);
                Assert.AreEqual("Inactive", ApiHost.Read<List<string>>(api.Post("Login/ValidateLogin", check, admin)).Single());
                check["password"] = "wrong";
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("Login/ValidateLogin", check, admin).StatusCode);

                // Delete answers NoContent but only marks the row, which can still be read with
                // IsDeleted set.
                Assert.AreEqual(HttpStatusCode.NoContent, api.Post($"Login/Delete/{added.Id}", token: admin).StatusCode);
                Assert.IsTrue(ApiHost.Read<Login>(api.Send(HttpMethod.Get, $"Login/{added.Id}", token: admin)).IsDeleted);
                // An id never used gives NotFound, unlike a deleted one.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "Login/99999", token: admin).StatusCode);
            }
        }
    }
}

/*
 * Drives the web site's login, account-opening, password-reset, profile and administrator flows as
 * plain HTTP round trips. The whole fixture shares one SiteHost, started once before the first
 * test and disposed after the last. Each test makes fresh clients from it, so every simulated
 * browser keeps its own cookies. Tests assert on redirect Location headers, Set-Cookie values and
 * page text. Accounts a test creates take names from Unique with a short prefix, and Field reads
 * input values out of returned HTML so later posts can echo ids the server issued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.ApiHost;
using static BeldeRex.UnitTests.Jobs.SiteHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The web site's user jobs (B1-B4, B14, B15) through its own pages and managers, against the
    /// API running on https://localhost:44308. Each client has accepted the cookie policy.
    /// </summary>
    [TestFixture]
    public class SiteUserTests
    {
        /// <summary>
        /// Shared by every test in the fixture; only the clients it hands out hold per-browser
        /// state, so tests must never reuse another test's client.
        /// </summary>
        private SiteHost site;

        /// <summary>
        /// OneTimeSetUp runs once before any test, so all tests talk to the same running site.
        /// </summary>
        [OneTimeSetUp]
        public void StartSite() => this.site = new SiteHost();

        [OneTimeTearDown]
        public void StopSite() => this.site.Dispose();

        [Test]
        public void B1_LogIn_RememberMe_RoutingByRole_LogOut()
        {
            var trader = this.site.Client();
            // The login page must render its password input before a login post makes sense.
            Assert.That(Text(trader.GetAsync("/Login/AccountLogin").Result), Does.Contain("id=\"userpassword\""));
            // With remember-me on, a good login answers with a redirect to "/" rather than to the
            // role's home; routing by role happens on the next GET.
            var login = LogIn(trader, "trader", "<DEFAULT_PASSWORD>", remember: true);
            Assert.AreEqual("/", login.Headers.Location.OriginalString);
            // Single throws unless the response sets exactly one belderexCookie header, so a login
            // that sets it twice or not at all fails here.
            var remembered = login.Headers.GetValues("Set-Cookie").Single(c => c.StartsWith("belderexCookie="));
            Assert.That(remembered, Does.Contain("; secure").And.Contain("; httponly").And.Not.Contain("DEFAULT_PASSWORD"), "kept by browsers only when Secure; no script reads it; no plain password");
            // Because the client now holds the login cookie, "/" redirects the trader to its home.
            Assert.AreEqual("/Home/Trader", trader.GetAsync("/").Result.Headers.Location.OriginalString);
            Assert.That(Text(trader.GetAsync("/Login/UnauthorizedUser").Result), Does.Contain("You are not allowed to open this page."));

            // Each seeded user logs in on its own client, so one login's cookie cannot decide
            // another user's routing.
            foreach (var (user, home) in new[] { ("developer", "/Home/DeveloperHome"), ("guru", "/Home/Guru"), ("administrator", "/UserManagement/AdminAccount") })
            {
                var client = this.site.Client();
                LogIn(client, user, "<DEFAULT_PASSWORD>");
                Assert.AreEqual(home, client.GetAsync("/").Result.Headers.Location.OriginalString, user);
            }

            // The remember-me cookie alone signs the browser in again.
            var returning = this.site.Client(new Cookie("belderexCookie", remembered.Split(';')[0].Substring("belderexCookie=".Length)));
            // The returning client holds only the cookie value, the text between "belderexCookie="
            // and the first ';'. "/" therefore first sends it to the login page. Opening that page
            // signs it in from the cookie and redirects to "/", after which "/" routes by role.
            // The three GETs must keep this order.
            Assert.AreEqual("/Login/AccountLogin", returning.GetAsync("/").Result.Headers.Location.OriginalString);
            Assert.AreEqual("/", returning.GetAsync("/Login/AccountLogin").Result.Headers.Location.OriginalString);
            Assert.AreEqual("/Home/Trader", returning.GetAsync("/").Result.Headers.Location.OriginalString);

            // Logout redirects to "/" and overwrites the cookie; the pattern needs an empty value
            // right after '=' and still the Secure flag.
            var logout = trader.GetAsync("/Login/Logout").Result;
            Assert.AreEqual("/", logout.Headers.Location.OriginalString);
            Assert.That(logout.Headers.GetValues("Set-Cookie"), Has.Some.Matches("^belderexCookie=;.*; secure"));
            // After logout the same client is anonymous: "/" renders with the login link instead
            // of redirecting.
            var anonymous = trader.GetAsync("/").Result;
            Assert.AreEqual(HttpStatusCode.OK, anonymous.StatusCode);
            Assert.That(Text(anonymous), Does.Contain("id=\"navbar-login\""));
            // AbsolutePath compares the path only, so any query string on the redirect does not
            // affect the check.
            Assert.AreEqual("/Login/AccountLogin", trader.GetAsync("/Trader/EditUserProfile").Result.Headers.Location.AbsolutePath);

            // A wrong password does not redirect; the login page is rendered again with status 200
            // and the error text.
            var wrong = LogIn(this.site.Client(), "trader", "not the password");
            Assert.AreEqual(HttpStatusCode.OK, wrong.StatusCode);
            Assert.That(Text(wrong), Does.Contain("The entered credentials are invalid. Please try again or reset your password."));
        }

        [Test]
        public void B2_TraderAndDeveloperAccounts_AreOpenedWithRemoteChecks()
        {
            var client = this.site.Client();
            // QuestionId3 is the last of the three security questions the form asks.
            Assert.That(Text(client.GetAsync("/Login/OpenAccount").Result), Does.Contain("Basic Trader").And.Contain("name=\"QuestionId3\""));
            var trader = Unique("st");
            // The remote checks answer the body "true" for a free name or e-mail and an error
            // message for a taken one, as the checks at the end of this test show.
            Assert.AreEqual("true", Text(Post(client, "/Login/ValidateNewUsername", ("username", trader))));
            Assert.AreEqual("true", Text(Post(client, "/Login/ValidateNewEmail", ("useremail", trader + "@mail.test"))));

            // Opening an account signs the new user in. That is why the same client routes to
            // /Home/Trader without a LogIn call.
            var opened = OpenAccount(client, "/Login/OpenAccount", trader, ("Login.RoleId", "1"));
            Assert.AreEqual("/", opened.Headers.Location.OriginalString);
            Assert.AreEqual("/Home/Trader", client.GetAsync("/").Result.Headers.Location.OriginalString);

            // Each trader level gets the trader menu.
            var advanced = this.site.Client();
            // RoleId 2 is a second trader level; its root page must still link to the trader home.
            OpenAccount(advanced, "/Login/OpenAccount", Unique("sv"), ("Login.RoleId", "2"));
            Assert.That(Get(advanced, "/"), Does.Contain("href=\"/Home/Trader\""));
            Get(advanced, "/Home/Trader");

            var developer = Unique("sd");
            var devClient = this.site.Client();
            // Only the developer form carries the contract-type fields.
            Assert.That(Text(devClient.GetAsync("/Login/OpenDeveloperAccount").Result), Does.Contain("ContractType.LeaseFrequency"));
            // RoleId 6 opens a developer with a monthly lease contract, and the developer home
            // later shows "Monthly".
            OpenAccount(devClient, "/Login/OpenDeveloperAccount", developer, ("Login.RoleId", "6"),
                ("ContractType.ContractType", "Lease"), ("ContractType.LeaseFrequency", "Monthly"), ("ContractType.SellType", "Direct"));
            Assert.AreEqual("/Home/DeveloperHome", devClient.GetAsync("/").Result.Headers.Location.OriginalString);
            // The welcome reads the first name Ann and then the username, which serves as the last
            // name.
            Assert.That(Text(devClient.GetAsync("/Home/DeveloperHome").Result), Does.Contain("Welcome, Ann " + developer).And.Contain("Monthly"));

            // A taken name or e-mail is refused by the remote checks.
            Assert.That(Text(Post(client, "/Login/ValidateNewUsername", ("username", trader))), Does.Contain("User name already exists."));
            // Checking the developer's e-mail from the trader's client shows that the check covers
            // accounts of every role.
            Assert.That(Text(Post(client, "/Login/ValidateNewEmail", ("useremail", developer + "@mail.test"))), Does.Contain("Email is already in use."));
        }

        /// <summary>
        /// Runs once for the trader form with role 1 and once for the developer form with role 6.
        /// </summary>
        [TestCase("/Login/OpenAccount", "1")]
        [TestCase("/Login/OpenDeveloperAccount", "6")]
        public void B3_ForgottenPassword_IsResetAfterTheSecurityAnswers(string form, string roleId)
        {
            var user = Unique("sr");
            // The account is opened on a throwaway client; the reset steps then run on a fresh
            // anonymous one.
            OpenAccount(this.site.Client(), form, user, ("Login.RoleId", roleId), ("ContractType.ContractType", "Lease"));

            var client = this.site.Client();
            // The date of birth is one year off the 1990-03-04 that the next post gets accepted
            // with, so only that field is wrong.
            var wrongDetails = Post(client, "/Login/ForgetPassword", ("UserName", user), ("UserEmail", user + "@mail.test"), ("UserDOB", "1991-03-04"));
            Assert.That(Text(wrongDetails), Does.Contain("some of the details you entered appear to be incorrect"));

            var found = Post(client, "/Login/ForgetPassword", ("UserName", user), ("UserEmail", user + "@mail.test"), ("UserDOB", "1990-03-04"));
            Assert.AreEqual("/Login/ForgetPasswordConfirmation", found.Headers.Location.OriginalString);
            // The page is read once here because the second GET below no longer shows the
            // questions.
            var questions = Text(client.GetAsync("/Login/ForgetPasswordConfirmation").Result);
            // Reloaded, the page has no user to ask for and goes back to the first step.
            Assert.AreEqual("/Login/ForgetPassword", client.GetAsync("/Login/ForgetPasswordConfirmation").Result.Headers.Location?.OriginalString);
            // The login id and question ids come from the page's inputs, so the answers post back
            // exactly what the server issued.
            var loginId = Field(questions, "LoginId");
            var posted = new List<(string, string)> { ("LoginId", loginId) };
            // The list ends up with seven pairs: LoginId, QuestionId1, Answer1, QuestionId2,
            // Answer2, QuestionId3, Answer3. "answer1" to "answer3" are accepted below as the
            // right answers.
            for (var i = 1; i <= 3; i++)
            {
                posted.Add(("QuestionId" + i, Field(questions, "QuestionId" + i)));
                posted.Add(("Answer" + i, "answer" + i));
            }

            // Take(6) keeps everything up to QuestionId3 and drops the correct Answer3, and Append
            // puts "wrong" in its place.
            var wrong = Post(client, "/Login/ForgetPasswordConfirmation", posted.Take(6).Append(("Answer3", "wrong")).ToArray());
            Assert.That(Text(wrong), Does.Contain("some of the answers you entered appear to be incorrect"));

            var answered = Post(client, "/Login/ForgetPasswordConfirmation", posted.ToArray());
            // Correct answers lead to the reset page keyed by the same login id.
            Assert.AreEqual("/Login/ResetPassword/" + loginId, answered.Headers.Location.OriginalString);
            Assert.That(Text(client.GetAsync(answered.Headers.Location).Result), Does.Contain("NewPassword"));
            var reset = Post(client, "/Login/ResetPassword", ("LoginId", loginId), ("NewPassword", "Newpass99"), ("ConfirmNewPassword", "Newpass99"));
            Assert.AreEqual("/Login/ResetPasswordConfirmation", reset.Headers.Location.OriginalString);
            Assert.That(Text(client.GetAsync("/Login/ResetPasswordConfirmation").Result), Does.Contain("Password reset was successful."));

            // After the reset the new password logs in with a redirect, and the Password the
            // account was opened with is refused.
            Assert.AreEqual(HttpStatusCode.Redirect, LogIn(this.site.Client(), user, "Newpass99").StatusCode);
            Assert.That(Text(LogIn(this.site.Client(), user, Password)), Does.Contain("The entered credentials are invalid."));
        }

        [Test]
        public void B4_OwnProfile_IsEdited()
        {
            var user = Unique("sp");
            var client = this.site.Client();
            OpenAccount(client, "/Login/OpenAccount", user, ("Login.RoleId", "1"));

            // The form comes prefilled from the opening data: the username as a value and the city
            // Springfield.
            var form = Text(client.GetAsync("/Trader/EditUserProfile").Result);
            Assert.That(form, Does.Contain("value=\"" + user + "\"").And.Contain("value=\"Springfield\""));
            // Id and LoginId are echoed from the form's inputs; the other fields are replaced,
            // with first name Anna and city Shelbyville.
            var fields = new List<(string, string)>
            {
                ("UserProfile.Id", Field(form, "UserProfile.Id")), ("UserProfile.LoginId", Field(form, "UserProfile.LoginId")),
                ("UserProfile.TitleId", "1"), ("UserProfile.FirstName", "Anna"), ("UserProfile.LastName", user),
                ("UserProfile.DateOfBirth", "1990-03-04"), ("UserProfile.Phone", "555-0200"), ("UserProfile.AddressLine1", "2 High St"),
                ("UserProfile.City", "Shelbyville"), ("UserProfile.StateId", "1"), ("UserProfile.CountryId", "1"), ("UserProfile.ZipCode", "12345"),
            };
            // A save redirects to "/", and Follow reads the page after the redirect, where the
            // result message shows.
            var saved = Post(client, "/Trader/EditUserProfile", fields.ToArray());
            Assert.AreEqual("/", saved.Headers.Location.OriginalString);
            Assert.That(Follow(client, saved), Does.Contain("Profile successfully edited"));
            Assert.That(Text(client.GetAsync("/Trader/EditUserProfile").Result), Does.Contain("value=\"Shelbyville\"").And.Contain("value=\"Anna\""));

            // Another user's post naming this profile changes nothing of it.
            var other = this.site.Client();
            // The second user posts the first profile's Id and LoginId with only City changed; the
            // first profile must still read Shelbyville.
            OpenAccount(other, "/Login/OpenAccount", Unique("sp"), ("Login.RoleId", "1"));
            Post(other, "/Trader/EditUserProfile", fields.Select(f => f.Item1 == "UserProfile.City" ? (f.Item1, "Capital City") : f).ToArray());
            Assert.That(Text(client.GetAsync("/Trader/EditUserProfile").Result), Does.Contain("value=\"Shelbyville\""));

            // An empty first name is refused and the profile stays as it was.
            var refused = Post(client, "/Trader/EditUserProfile", fields.Select(f => f.Item1 == "UserProfile.FirstName" ? (f.Item1, "") : f).ToArray());
            // A refused save also redirects, so the failure message is read after following it,
            // and the first name stays Anna.
            Assert.That(Follow(client, refused), Does.Contain("Profile was not edited, something went wrong"));
            Assert.That(Text(client.GetAsync("/Trader/EditUserProfile").Result), Does.Contain("value=\"Anna\""));
        }

        [Test]
        public void B14_DeveloperGuruAndInformationPages()
        {
            var guru = this.site.Client();
            LogIn(guru, "guru", "<DEFAULT_PASSWORD>");
            // The guru home links to the signals view.
            Assert.That(Text(guru.GetAsync("/Home/Guru").Result), Does.Contain("<h1>Guru home</h1>").And.Contain("/Signal/ViewSignals"));

            var developer = this.site.Client();
            LogIn(developer, "developer", "<DEFAULT_PASSWORD>");
            // The seeded developer has no contract (the seeded one is the guru's): the page says so.
            Assert.That(Text(developer.GetAsync("/Home/DeveloperHome").Result), Does.Contain("Welcome, BeldeRex Developer.").And.Contain("No contract was found for this account."));

            var anonymous = this.site.Client();
            // Each information page opens without login with status 200. The heading is matched
            // with its closing tag, so "Error." must end in the dot.
            foreach (var (page, heading) in new[] { ("/Home/About", "About"), ("/Home/Contact", "Contact"), ("/Home/Privacy", "Privacy"), ("/Home/Error", "Error.") })
            {
                var response = anonymous.GetAsync(page).Result;
                Assert.AreEqual(HttpStatusCode.OK, response.StatusCode, page);
                Assert.That(Text(response), Does.Contain(heading + "</h1>"), page);
            }
        }

        [Test]
        public void B15_Administrator_ListsViewsEditsEnablesAndImpersonatesUsers()
        {
            var user = Unique("sa");
            // The user is opened on its own client, and the administrator logs in on another.
            OpenAccount(this.site.Client(), "/Login/OpenAccount", user, ("Login.RoleId", "1"));
            var admin = this.site.Client();
            LogIn(admin, "administrator", "<DEFAULT_PASSWORD>");

            // The admin page holds the users list and a role choice named Guru.
            Assert.That(Text(admin.GetAsync("/UserManagement/AdminAccount").Result), Does.Contain("id=\"users-list\"").And.Contain(">Guru</option>"));
            // GetListOfUsers answers JSON. The regex captures the numeric id of the entry whose
            // firstName is Ann and whose lastName is the new username, and it depends on the
            // properties id, firstName, lastName coming in that order. On no match Groups[1].Value
            // is empty, which the next assert reports together with the list.
            var list = Text(Post(admin, "/UserManagement/GetListOfUsers"));
            var id = Regex.Match(list, "\\{\"id\":(\\d+),\"firstName\":\"Ann\",\"lastName\":\"" + user + "\"").Groups[1].Value;
            Assert.That(id, Is.Not.Empty, list);
            Assert.That(list, Does.Contain("\"username\":\"guru\""));
            Assert.That(Text(Post(admin, "/UserManagement/GetUser", ("userId", id))), Does.Contain("View user details for: <span class=\"text-secondary text-bold-700\">Ann " + user));

            // The user may keep its own name; another login's name or e-mail is refused.
            Assert.AreEqual("true", Text(Post(admin, "/UserManagement/ValidateUsername", ("Username", user), ("OriginalUsername", user))));
            // The username check refuses "guru" because it belongs to another login, while keeping
            // the user's own name passes.
            Assert.That(Text(Post(admin, "/UserManagement/ValidateUsername", ("Username", "guru"), ("OriginalUsername", user))), Does.Contain("User name already exists."));
            Assert.That(Text(Post(admin, "/UserManagement/ValidateEmail", ("Email", "guru@localhost.com"), ("OriginalEmail", user + "@mail.test"))), Does.Contain("Email is already in use."));
            Assert.AreEqual("true", Text(Post(admin, "/UserManagement/ValidateEmail", ("Email", user + "@mail.test"), ("OriginalEmail", user + "@mail.test"))));

            // EditUser.Enabled is posted twice, "true" before "false", the shape a checked
            // checkbox and its hidden field give. RoleId 2 then reads back as Advanced Trader.
            var edited = Post(admin, "/UserManagement/EditUserAccount", ("EditUser.Id", id), ("OriginalUsername", user), ("Username", user),
                ("Email", user + "@mail.test"), ("EditUser.FirstName", "Annie"), ("EditUser.LastName", user), ("EditUser.RoleId", "2"),
                ("EditUser.DateOfBirth", "1990-03-04"), ("EditUser.Phone", "555-0300"), ("EditUser.Enabled", "true"), ("EditUser.Enabled", "false"));
            Assert.AreEqual("/UserManagement/AdminAccount", edited.Headers.Location.OriginalString);
            Assert.That(Follow(admin, edited), Does.Contain("Profile successfully edited"));
            Assert.That(Text(Post(admin, "/UserManagement/GetUser", ("userId", id))), Does.Contain("Annie " + user).And.Contain(">Advanced Trader<").And.Contain("555-0300"));

            // Disabling blocks login with a message, and enabling again lets the same password log
            // in with a redirect.
            Post(admin, "/UserManagement/SetLoginEnabled", ("userId", id), ("loginEnabled", "false"));
            Assert.That(Text(LogIn(this.site.Client(), user, Password)), Does.Contain("Your account has been disabled"));
            Post(admin, "/UserManagement/SetLoginEnabled", ("userId", id), ("loginEnabled", "true"));
            Assert.AreEqual(HttpStatusCode.Redirect, LogIn(this.site.Client(), user, Password).StatusCode);

            // Impersonation redirects to "/" and makes the admin client act as the user. Its
            // profile shows Annie along with a way back naming the administrator.
            Assert.AreEqual("/", admin.GetAsync("/UserManagement/ImpersonateUser?userName=" + user).Result.Headers.Location.OriginalString);
            Assert.That(Text(admin.GetAsync("/Trader/EditUserProfile").Result), Does.Contain("value=\"Annie\"").And.Contain("Back to admin (administrator)"));
            // ReturnAdminPanel restores the administrator's session, and the admin page reports
            // that impersonation finished.
            Assert.AreEqual("/UserManagement/AdminAccount", admin.GetAsync("/UserManagement/ReturnAdminPanel").Result.Headers.Location.OriginalString);
            Assert.That(Text(admin.GetAsync("/UserManagement/AdminAccount").Result), Does.Contain("Impersonation finished"));
        }

        /// <summary>The value of the input named name in a page.</summary>
        private static string Field(string page, string name)
            => WebUtility.HtmlDecode(Regex.Match(page, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
    }
}

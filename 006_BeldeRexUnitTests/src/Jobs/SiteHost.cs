using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Mvc.Testing.Handlers;
using Microsoft.AspNetCore.TestHost;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The web site as its Program builds it (Startup, managers, views), in process; its managers
    /// call the running API at the appsettings' ServiceURL (https://localhost:44308/, started by
    /// scripts/test.sh).
    /// </summary>
    public class SiteHost : WebApplicationFactory<BeldeRex.Startup>
    {
        /// <summary>The password of the accounts that OpenAccount opens.</summary>
        public const string Password = "Pass1234";

        public SiteHost()
        {
            this.ClientOptions.BaseAddress = new Uri("https://localhost");
            this.ClientOptions.AllowAutoRedirect = false;
        }

        /// <summary>Synchronous body reads, as Program.cs allows them on Kestrel.</summary>
        protected override TestServer CreateServer(IWebHostBuilder builder)
        {
            var server = base.CreateServer(builder);
            server.AllowSynchronousIO = true;
            return server;
        }

        /// <summary>A client that has accepted the cookie policy, as the layout's button does, holding any cookies given.</summary>
        public HttpClient Client(params Cookie[] cookies) => Client(this, cookies);

        /// <inheritdoc cref="Client(Cookie[])"/>
        public static HttpClient Client(WebApplicationFactory<BeldeRex.Startup> site, params Cookie[] cookies)
        {
            var container = new CookieContainer();
            container.Add(new Uri("https://localhost"), new Cookie(".AspNet.Consent", "yes"));
            foreach (var cookie in cookies)
            {
                container.Add(new Uri("https://localhost"), cookie);
            }
            return site.CreateDefaultClient(new Uri("https://localhost"), new CookieContainerHandler(container));
        }

        public static HttpResponseMessage Post(HttpClient client, string url, params (string, string)[] fields) =>
            client.PostAsync(url, new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)))).GetAwaiter().GetResult();

        /// <summary>Posts as a page's own form does, with the antiforgery token that the page holds.</summary>
        public static HttpResponseMessage PostFrom(HttpClient client, string page, string url, params (string, string)[] fields)
        {
            var token = Regex.Match(Get(client, page), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            return Post(client, url, fields.Append(("__RequestVerificationToken", token)).ToArray());
        }

        /// <summary>The text of a page, which must answer 200 OK.</summary>
        public static string Get(HttpClient client, string url)
        {
            var response = client.GetAsync(url).GetAwaiter().GetResult();
            Assert.AreEqual(HttpStatusCode.OK, response.StatusCode, url + " " + response.Headers.Location);
            return Text(response);
        }

        public static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

        public static HttpResponseMessage LogIn(HttpClient client, string user, string password, bool remember = false) =>
            Post(client, "/Login/AccountLogin", ("username", user), ("userpassword", password), ("rememberme", remember ? "true" : "false"));

        /// <summary>A client logged in as the seeded administrator.</summary>
        public static HttpClient Administrator(WebApplicationFactory<BeldeRex.Startup> site)
        {
            var client = Client(site);
            Assert.AreEqual(HttpStatusCode.Redirect, LogIn(client, "administrator", "<DEFAULT_PASSWORD>").StatusCode, "administrator login");
            return client;
        }

        /// <summary>Posts a registration form with the fields a user fills in; the answers are answer1..3.</summary>
        public static HttpResponseMessage OpenAccount(HttpClient client, string path, string user, params (string, string)[] extra)
        {
            var fields = new List<(string, string)>
            {
                ("UserName", user), ("UserEmail", user + "@mail.test"), ("UserPassword", Password), ("ComparePassword", Password),
                ("UserProfile.TitleId", "1"), ("UserProfile.FirstName", "Ann"), ("UserProfile.LastName", user),
                ("UserProfile.DateOfBirth", "1990-03-04"), ("UserProfile.Phone", "555-0100"), ("UserProfile.AddressLine1", "1 Main St"),
                ("UserProfile.City", "Springfield"), ("UserProfile.StateId", "1"), ("UserProfile.CountryId", "1"), ("UserProfile.ZipCode", "12345"),
                ("QuestionId1", "1"), ("Answer1", "answer1"), ("QuestionId2", "2"), ("Answer2", "answer2"), ("QuestionId3", "3"), ("Answer3", "answer3"),
            };
            var response = Post(client, path, fields.Concat(extra).ToArray());
            Assert.AreEqual(HttpStatusCode.Redirect, response.StatusCode, "account opened and signed in: " + Text(response));
            return response;
        }

        /// <summary>A new Basic Trader, signed in by the site's own registration form.</summary>
        public static HttpClient SignUp(WebApplicationFactory<BeldeRex.Startup> site, out string username)
        {
            var client = Client(site);
            OpenAccount(client, "/Login/OpenAccount", username = ApiHost.Unique("st"), ("Login.RoleId", "1"));
            return client;
        }

        /// <summary>The page a redirect leads to, through any further redirects, where the action's message shows.</summary>
        public static string Follow(HttpClient client, HttpResponseMessage response)
        {
            Assert.AreEqual(HttpStatusCode.Redirect, response.StatusCode, Text(response));
            while (response.StatusCode == HttpStatusCode.Redirect)
            {
                response = client.GetAsync(response.Headers.Location).GetAwaiter().GetResult();
            }
            Assert.AreEqual(HttpStatusCode.OK, response.StatusCode);
            return Text(response);
        }
    }
}

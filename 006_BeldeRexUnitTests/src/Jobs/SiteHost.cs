using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Mvc.Testing.Handlers;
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
        public SiteHost()
        {
            this.ClientOptions.BaseAddress = new Uri("https://localhost");
            this.ClientOptions.AllowAutoRedirect = false;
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

        /// <summary>The text of a page, which must answer 200 OK.</summary>
        public static string Get(HttpClient client, string url)
        {
            var response = client.GetAsync(url).GetAwaiter().GetResult();
            Assert.AreEqual(HttpStatusCode.OK, response.StatusCode, url + " " + response.Headers.Location);
            return Text(response);
        }

        public static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
    }
}

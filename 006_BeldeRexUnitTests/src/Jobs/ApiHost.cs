using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The API as its Program builds it (Startup, SQLite, Redis, JWT), in process, on a fresh
    /// SQLite file of its own. Redis must run on 127.0.0.1:6379 (scripts/test.sh starts it).
    /// </summary>
    public class ApiHost : WebApplicationFactory<WebAPI.Startup>
    {
        /// <summary>The VPS agent and Plaid stand-in (stubs/VpsAgent), started by scripts/test.sh.</summary>
        public const string StandIn = "http://127.0.0.1:5080";

        private readonly string databaseFile = Path.Combine(Path.GetTempPath(), "belderex-test-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>Clients call on https: the API redirects http to https, and the redirect drops the bearer header.</summary>
        public ApiHost()
        {
            this.ClientOptions.BaseAddress = new Uri("https://localhost");
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.ConfigureAppConfiguration((context, config) => config.AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionString:EForTDB"] = "Data Source=" + this.databaseFile,
            }));
        }

        public HttpResponseMessage Post(string route, object body = null, string token = null) =>
            this.Send(HttpMethod.Post, route, body, token);

        public HttpResponseMessage Send(HttpMethod method, string route, object body = null, string token = null)
        {
            var request = new HttpRequestMessage(method, route);
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }

            if (token != null)
            {
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }

            return this.CreateClient().SendAsync(request).GetAwaiter().GetResult();
        }

        public static T Read<T>(HttpResponseMessage response) =>
            JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());

        public static JToken Json(HttpResponseMessage response) => Read<JToken>(response);

        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>The seeded administrator's token, asked for as the site's TokenManager does.</summary>
        public string AdminToken() =>
            Json(this.Post("token/create", new { username = "administrator", password = "<DEFAULT_PASSWORD>" }))["accessToken"].Value<string>();

        /// <summary>What the stand-in holds: its answer to the ping on the server address.</summary>
        public static JObject AgentState()
        {
            using (var http = new HttpClient())
            {
                return JObject.Parse(http.GetStringAsync(StandIn + "/").GetAwaiter().GetResult());
            }
        }

        /// <summary>What the stand-in holds for one terminal of a data folder.</summary>
        public static JToken AgentTerminal(string folder, string instance) =>
            AgentState()["Terminals"].Single(t => (string)t["DataFolder"] == folder && (string)t["Instance"] == instance);

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(this.databaseFile);
        }
    }
}

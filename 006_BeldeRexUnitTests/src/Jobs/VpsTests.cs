/*
 * Exercises the API's MT4 server, terminal, auto-schedule and forex validation endpoints end to
 * end. Each test starts its own ApiHost in a using block and takes an admin token. It then
 * registers a server whose data folder is a temp directory made fresh in SetUp with sub-folders
 * terminal-a and terminal-b. The agent at ApiHost.StandIn treats those sub-folders as terminal
 * instances. Its recorded state, read through ApiHost.AgentState and AgentTerminal, shows what the
 * API asked it to do. TearDown deletes the folder with all its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Entities;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using WebAPI.Services.Interfaces;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// MT4 servers, terminals, auto-scheduling and forex validation through the API, against the VPS
    /// stand-in (stubs/VpsAgent) running on 127.0.0.1:5080. Each test keeps its own data folder,
    /// whose sub-folders are the terminal instances.
    /// </summary>
    [TestFixture]
    public class VpsTests
    {
        /// <summary>
        /// Holds a new path for every test. The API gets it as ServerDataFolder, and AgentTerminal
        /// uses it to find this test's terminals in the agent's state.
        /// </summary>
        private string dataFolder;

        [SetUp]
        public void MakeDataFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so the folder name carries no
            // separators.
            this.dataFolder = Path.Combine(Path.GetTempPath(), "belderex-vps-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(this.dataFolder, "terminal-a"));
            Directory.CreateDirectory(Path.Combine(this.dataFolder, "terminal-b"));
        }

        /// <summary>
        /// Recursive delete runs after every test, including failed ones, and removes the terminal
        /// sub-folders too.
        /// </summary>
        [TearDown]
        public void RemoveDataFolder() => Directory.Delete(this.dataFolder, true);

        [Test]
        public void Servers_AddPingEditConnectDisconnectDelete()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();

                var server = this.AddServer(api, token);
                // A ping records the agent's FTP credential for this data folder. It also leaves
                // the API holding a VPS access token for the server, read here straight from the
                // service container.
                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Get, $"MT4Server/{server.Id}/ping", null, token).StatusCode);
                Assert.That(ApiHost.AgentState()["Credentials"], Has.Some.Matches<JToken>(c => (string)c["Path"] == this.dataFolder && (string)c["Username"] == "belderex-ftp"));
                // The token service is resolved from a scope so that scoped dependencies can be
                // created, and the scope is disposed after the check.
                using (var scope = api.Services.CreateScope())
                {
                    Assert.IsNotEmpty(scope.ServiceProvider.GetRequiredService<IVpsTokenService>().GetByServerId(server.Id).AccessToken);
                }

                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Server/{server.Id}/connect", null, token).StatusCode);
                // Edit sends the whole server with a new name and session number 2. The list then
                // holds just this server, and it is still connected because connect ran before.
                var edited = new MT4Server { ServerName = "vps-renamed", ServerAddress = ApiHost.StandIn, ServerDataFolder = this.dataFolder, DesktopSessionNumber = 2 };
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Server/{server.Id}/edit", edited, token).StatusCode);
                var listed = ApiHost.Read<List<MT4Server>>(api.Send(HttpMethod.Get, "MT4Server/list", null, token)).Single();
                Assert.AreEqual(("vps-renamed", 2, true), (listed.ServerName, listed.DesktopSessionNumber, listed.ServerConnectionStatus));

                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Server/{server.Id}/disconnect", null, token).StatusCode);
                Assert.IsFalse(ApiHost.Read<MT4Server>(api.Send(HttpMethod.Get, $"MT4Server/{server.Id}", null, token)).ServerConnectionStatus);
                // A server that no longer answers is reported unavailable.
                edited.ServerAddress = "http://127.0.0.1:1";
                // The server stays registered after the address change, but ping now answers 503.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Server/{server.Id}/edit", edited, token).StatusCode);
                Assert.AreEqual(HttpStatusCode.ServiceUnavailable, api.Send(HttpMethod.Get, $"MT4Server/{server.Id}/ping", null, token).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, $"MT4Server/{server.Id}/delete", null, token).StatusCode);

                // A server whose address answers no token is not added.
                var nowhere = new MT4Server { ServerName = "nowhere", ServerAddress = "http://127.0.0.1:1", ServerDataFolder = this.dataFolder };
                // Adding is refused with 400, and the list is empty because the earlier server was
                // deleted above.
                Assert.AreEqual(HttpStatusCode.BadRequest, api.Post("MT4Server/add", nowhere, token).StatusCode);
                Assert.IsEmpty(ApiHost.Read<List<MT4Server>>(api.Send(HttpMethod.Get, "MT4Server/list", null, token)));
            }
        }

        [Test]
        public void Terminals_DiscoverAssignStartPauseResumeStopAndReportErrors()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                var server = this.AddServer(api, token);
                // The first discovery sees terminal-a and terminal-b. Then the folders change,
                // with b removed and c added, so the second listing sees a and c. b's record is
                // only marked IsDeleted and can still be read by its id, and two terminals count
                // as installed.
                var first = ApiHost.Read<List<MT4Terminal>>(api.Send(HttpMethod.Get, $"MT4Server/{server.Id}/terminals", null, token));
                Directory.Delete(Path.Combine(this.dataFolder, "terminal-b"));
                Directory.CreateDirectory(Path.Combine(this.dataFolder, "terminal-c"));
                var terminals = ApiHost.Read<List<MT4Terminal>>(api.Send(HttpMethod.Get, $"MT4Terminal/GetListMT4Terminals/{server.Id}"));
                Assert.AreEqual(new[] { "terminal-a", "terminal-b" }, first.Select(t => t.TerminalInstance));
                Assert.AreEqual(new[] { "terminal-a", "terminal-c" }, terminals.Select(t => t.TerminalInstance));
                Assert.IsTrue(Terminal(api, first[1].Id).IsDeleted);
                Assert.AreEqual(2, ApiHost.Read<List<MT4Terminal>>(api.Send(HttpMethod.Get, $"MT4Server/{server.Id}/terminals/installed", null, token)).Count);

                // terminals[0] is terminal-a, given the order checked above.
                var id = terminals[0].Id;
                var forex = AddForexLogin(api, token);
                // Assigns user 5, the new forex login and expert and script 2; reading back names
                // trader, 5012345 and MasterExpert.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/EditTerminal/{id}", new { UserId = 5, ForexId = forex.Id, ExpertAdvisorId = 2, ScriptId = 2 }).StatusCode);
                Assert.AreEqual(("trader", "5012345", "MasterExpert"), (Terminal(api, id).UserName, Terminal(api, id).ForexAccount, Terminal(api, id).ExpertAdvisorName));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/ConnectTerminal/{id}").StatusCode);

                // Starting makes the agent run terminal-a with the expert, script, forex number
                // and broker server assigned above.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/{id}/start").StatusCode);
                var run = this.AgentTerminal("terminal-a");
                Assert.AreEqual(("Running", "MasterExpert", "StartManageTerminalAndSyncExpert", "5012345", "Broker-Demo"),
                    ((string)run["State"], (string)run["LastRun"]["ExpertAdvisorName"], (string)run["LastRun"]["ScriptName"], (string)run["LastRun"]["ForexId"], (string)run["LastRun"]["Servername"]));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/{id}/pause").StatusCode);
                // Pause sets the agent to Paused and the API's status to 3.
                Assert.AreEqual(("Paused", 3), ((string)this.AgentTerminal("terminal-a")["State"], Terminal(api, id).ExpertAdvisorConnectionStatus));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/{id}/start").StatusCode);
                // Starting a paused terminal resumes it: Runs stays 1, so no second run is
                // launched, and status becomes 1. Stop later gives status 2.
                Assert.AreEqual(("Running", 1, 1), ((string)this.AgentTerminal("terminal-a")["State"], (int)this.AgentTerminal("terminal-a")["Runs"], Terminal(api, id).ExpertAdvisorConnectionStatus));
                // Only this terminal is listed as running on the server.
                Assert.AreEqual(new[] { id }, ApiHost.Read<List<MT4Terminal>>(api.Send(HttpMethod.Get, $"MT4Server/{server.Id}/terminals/running", null, token)).Select(t => t.Id));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/{id}/stop").StatusCode);
                Assert.AreEqual(("Stopped", 2), ((string)this.AgentTerminal("terminal-a")["State"], Terminal(api, id).ExpertAdvisorConnectionStatus));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/DisconnectTerminal/{id}").StatusCode);
                Assert.IsFalse(Terminal(api, id).TerminalConnectionStatus);
                // An unknown terminal id answers 404.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("MT4Terminal/99/start").StatusCode);

                // The VPS reports an error from the server address's host (127.0.0.1).
                var report = api.Server.SendAsync(c =>
                {
                    c.Request.Method = "POST";
                    c.Request.Scheme = "https";
                    c.Request.Path = "/MT4Terminal/ReportError";
                    c.Request.ContentType = "application/json";
                    // TerminalId carries the instance folder name, which the API maps to the
                    // numeric id checked below.
                    c.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes("{\"TerminalId\":\"terminal-a\",\"ErrorMessage\":\"login failed\"}"));
                    // The request is built by hand so the remote address can be set. Loopback
                    // matches the host of the server's address, which is how the report is tied to
                    // this server.
                    c.Connection.RemoteIpAddress = IPAddress.Loopback;
                }).GetAwaiter().GetResult();
                Assert.AreEqual(200, report.Response.StatusCode);
                // Exactly one error is recorded, and closing it empties the list.
                var error = ApiHost.Read<List<TerminalError>>(api.Send(HttpMethod.Get, "MT4Terminal/errors")).Single();
                Assert.AreEqual((server.Id, id, "login failed"), (error.ServerId, error.TerminalId, error.ErrorMessage));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"MT4Terminal/errors/{error.Id}/close").StatusCode);
                Assert.IsEmpty(ApiHost.Read<List<TerminalError>>(api.Send(HttpMethod.Get, "MT4Terminal/errors")));
            }
        }

        [Test]
        public void AutoSchedule_StartsFreeTerminalsUntilNoneIsLeft()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                var server = this.AddServer(api, token);
                // The server is connected before scheduling.
                api.Post($"MT4Server/{server.Id}/connect", null, token);
                var forex = AddForexLogin(api, token);

                // ExpertId 0 runs the validator script on terminal-a with no expert name. ExpertId
                // 2 then runs MasterExpert on EURUSD on terminal-b, the next free terminal.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("AutoSchedule", new { ForexId = forex.Id, ServerId = server.Id, ExpertId = 0 }).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post("AutoSchedule", new { ForexId = forex.Id, ServerId = server.Id, ExpertId = 2 }).StatusCode);

                var validator = (JObject)this.AgentTerminal("terminal-a")["LastRun"];
                var expert = (JObject)this.AgentTerminal("terminal-b")["LastRun"];
                Assert.AreEqual(("ValidateAccountCredential", "", "5012345", "Broker-Demo"),
                    ((string)validator["ScriptName"], (string)validator["ExpertAdvisorName"], (string)validator["ForexId"], (string)validator["Servername"]));
                Assert.AreEqual(("StartManageTerminalAndSyncExpert", "MasterExpert", "EURUSD", "5012345"),
                    ((string)expert["ScriptName"], (string)expert["ExpertAdvisorName"], (string)expert["Symbol"], (string)expert["ForexId"]));

                // Both terminals run now, so no terminal is left to start.
                Assert.AreEqual(HttpStatusCode.InternalServerError, api.Post("AutoSchedule", new { ForexId = forex.Id, ExpertId = 2 }).StatusCode);
            }
        }

        [Test]
        public void ValidateForex_RunsTheValidatorScriptOnAFreeTerminal()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                var server = this.AddServer(api, token);
                api.Post($"MT4Server/{server.Id}/connect", null, token);
                var forex = AddForexLogin(api, token);

                // Validation runs the validator script on terminal-a, the free terminal, and an
                // unknown forex id answers 404.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"Forex/{forex.Id}/validate", null, token).StatusCode);
                var run = (JObject)this.AgentTerminal("terminal-a")["LastRun"];
                Assert.AreEqual(("ValidateAccountCredential", "5012345", "Broker-Demo"), ((string)run["ScriptName"], (string)run["ForexId"], (string)run["Servername"]));
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("Forex/99/validate", null, token).StatusCode);
            }
        }

        /// <summary>
        /// Registers "vps-1" on this test's data folder with session 1. A non-200 answer fails the
        /// test, so callers get the server as the API returned it, id included.
        /// </summary>
        private MT4Server AddServer(ApiHost api, string token)
        {
            var response = api.Post("MT4Server/add", new MT4Server { ServerName = "vps-1", ServerAddress = ApiHost.StandIn, ServerDataFolder = this.dataFolder, DesktopSessionNumber = 1 }, token);
            Assert.AreEqual(HttpStatusCode.OK, response.StatusCode);
            return ApiHost.Read<MT4Server>(response);
        }

        /// <summary>
        /// Account 5012345 on Broker-Demo for login 5. These values reappear in the agent's
        /// recorded runs.
        /// </summary>
        private static ForexLogin AddForexLogin(ApiHost api, string token) =>
            ApiHost.Read<ForexLogin>(api.Post("Forex", new ForexLogin { ForexId = 5012345, LoginId = 5, Password = "encrypted-password", Server = "Broker-Demo" }, token));

        /// <summary>
        /// Read without a token, like the other MT4Terminal calls in this fixture.
        /// </summary>
        private static MT4Terminal Terminal(ApiHost api, int id) =>
            ApiHost.Read<MT4Terminal>(api.Send(HttpMethod.Get, $"MT4Terminal/GetTerminal/{id}"));

        /// <summary>What the stand-in holds for one terminal of this test's data folder.</summary>
        private JToken AgentTerminal(string instance) => ApiHost.AgentTerminal(this.dataFolder, instance);
    }
}

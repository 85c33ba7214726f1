/*
 * Drives the site's administrator pages end to end through one SiteHost, started once for the
 * fixture and disposed after its last test. Each test signs in as administrator and makes records
 * with Guid-based names, so they can be told apart from rows already on the shared host. It then
 * walks add, list, edit, toggle and delete, reading ids back from the rendered list rows with Row
 * and Id, or from form fields with Fields. Steps within a test depend on the ids and states left
 * by earlier steps, so they must keep their order. The VPS test also builds a temporary data
 * folder holding two terminal folders, and its finally block removes that folder and any server it
 * added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Business.Interfaces;
using Entities;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.ApiHost;
using static BeldeRex.UnitTests.Jobs.SiteHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The administrator's pages of the site (B9 signals, B10 file templates, B11 admin settings,
    /// B13 VPS management) through SiteHost, against the API on https://localhost:44308 and the VPS
    /// stand-in on http://127.0.0.1:5080.
    /// </summary>
    [TestFixture]
    public class SiteAdminTests
    {
        /// <summary>
        /// Shared by every test in the fixture and never reset between them, which is why each test
        /// names its own records uniquely.
        /// </summary>
        private SiteHost site;

        [OneTimeSetUp]
        public void StartSite() => this.site = new SiteHost();

        [OneTimeTearDown]
        public void StopSite() => this.site.Dispose();

        [Test]
        public void Signals_ListAddEditToggleDelete()
        {
            var client = Administrator(this.site);
            // Eight hex characters of a new Guid, for example "sig-3f2a9c1b", make the signal ids
            // of this run unique.
            var name = "sig-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            StringAssert.Contains("Add a signal", Get(client, "/Signal/AddSignal"));

            // Only the first signal is posted as Enabled, so the two rows start out in different
            // states.
            var page = Follow(client, Post(client, "/Signal/AddSignal", ("ForexSignal.SignalId", name + "-a"), ("ForexSignal.Widget", "widget a"), ("ForexSignal.Enabled", "true")));
            StringAssert.Contains("Signal successfully added", page);
            page = Follow(client, Post(client, "/Signal/AddSignal", ("ForexSignal.SignalId", name + "-b"), ("ForexSignal.Widget", "widget b")));
            // Id finds the row that shows the exact cell text and returns the pattern's first
            // group: a row linking "signalId=42" gives "42".
            var a = Id(page, name + "-a", @"signalId=(\d+)");
            var b = Id(page, name + "-b", @"signalId=(\d+)");
            StringAssert.Contains("widget a", Row(page, name + "-a"));

            StringAssert.Contains("value=\"" + name + "-a\"", Get(client, "/Signal/EditSignal?signalId=" + a));
            // ShowOnHome is set here for the first time, and the row must then show "Yes".
            page = Follow(client, Post(client, "/Signal/EditSignal", ("ForexSignal.Id", a), ("ForexSignal.SignalId", name + "-a"), ("ForexSignal.Widget", "widget edited"), ("ForexSignal.Enabled", "true"), ("ForexSignal.ShowOnHome", "true")));
            StringAssert.Contains("Signal successfully edited", page);
            StringAssert.Contains("<td>widget edited</td>", Row(page, name + "-a"));
            StringAssert.Contains("<td>Yes</td>", Row(page, name + "-a"));

            // Toggling the enabled signal leaves its row offering Enable, which shows it is now
            // disabled.
            page = Follow(client, Post(client, "/Signal/ToggleSignal", ("signalId", a)));
            StringAssert.Contains(">Enable</button>", Row(page, name + "-a"));

            // Only a is deleted, so the list must still show b. This proves the delete removed a
            // single row.
            page = Follow(client, PostFrom(client, "/Signal/ViewSignals", "/Signal/DeleteSignal", ("signalId", a)));
            StringAssert.Contains("Signal successfully deleted", page);
            StringAssert.DoesNotContain(name + "-a", page);
            StringAssert.Contains(name + "-b", page);

            // A harmless mistake: saving the edit form opened without a signal picked.
            StringAssert.Contains("value=\"\"", Get(client, "/Signal/EditSignal"));
            // An empty Id cannot match a stored signal, so the save must report failure.
            page = Follow(client, Post(client, "/Signal/EditSignal", ("ForexSignal.Id", ""), ("ForexSignal.SignalId", name + "-x")));
            StringAssert.Contains("Signal was not edited, something went wrong", page);
            // b is removed without checks, so the run leaves none of its signals behind.
            PostFrom(client, "/Signal/ViewSignals", "/Signal/DeleteSignal", ("signalId", b));
        }

        [Test]
        public void Templates_ListAddEditToggleDelete()
        {
            var client = Administrator(this.site);
            // The same unique-name scheme as the signals test, used here for file names.
            var name = "tpl-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            StringAssert.Contains("Add a file template", Get(client, "/Template/AddTemplate"));

            // a is enabled and b is not, so their rows offer Disable and Enable respectively.
            var page = Follow(client, Post(client, "/Template/AddTemplate", ("Template.Filename", name + "-a.tpl"), ("Template.Enabled", "true")));
            StringAssert.Contains("Template successfully added", page);
            page = Follow(client, Post(client, "/Template/AddTemplate", ("Template.Filename", name + "-b.tpl")));
            // Template ids come from the edit links in the list, for example "EditTemplate/42"
            // gives "42".
            var a = Id(page, name + "-a.tpl", @"EditTemplate/(\d+)");
            var b = Id(page, name + "-b.tpl", @"EditTemplate/(\d+)");
            StringAssert.Contains(">Disable</button>", Row(page, name + "-a.tpl"));
            StringAssert.Contains(">Enable</button>", Row(page, name + "-b.tpl"));

            StringAssert.Contains("value=\"" + name + "-a.tpl\"", Get(client, "/Template/EditTemplate/" + a));
            // The rename from -a to -c must keep the same id, so the row found under the new name
            // still links to a's edit page.
            page = Follow(client, Post(client, "/Template/EditTemplate", ("Template.Id", a), ("Template.Filename", name + "-c.tpl"), ("Template.Enabled", "true")));
            StringAssert.Contains("Template successfully edited", page);
            StringAssert.Contains("EditTemplate/" + a, Row(page, name + "-c.tpl"));

            // The id posted for a toggle or delete is the template's row id, not its file name.
            page = Follow(client, Post(client, "/Template/ToggleTemplate", ("id", a)));
            StringAssert.Contains(">Enable</button>", Row(page, name + "-c.tpl"));

            page = Follow(client, PostFrom(client, "/Template/ViewTemplates", "/Template/DeleteTemplate", ("id", a)));
            StringAssert.Contains("Template successfully deleted", page);
            StringAssert.DoesNotContain(name + "-c.tpl", page);

            // An add the API refuses (the id is taken) is told as such.
            page = Follow(client, Post(client, "/Template/AddTemplate", ("Template.Id", b), ("Template.Filename", name + "-b.tpl")));
            StringAssert.Contains("Template was not added", page);

            // A harmless mistake: saving the edit form opened without a template picked.
            StringAssert.Contains("value=\"\"", Get(client, "/Template/EditTemplate"));
            page = Follow(client, Post(client, "/Template/EditTemplate", ("Template.Id", ""), ("Template.Filename", name + "-x.tpl")));
            StringAssert.Contains("Template was not edited, something went wrong", page);
            // Cleanup of b, which has stayed in place through the checks above.
            PostFrom(client, "/Template/ViewTemplates", "/Template/DeleteTemplate", ("id", b));
        }

        [Test]
        public void AdminSettings_ViewEditReset()
        {
            var client = Administrator(this.site);
            // One Guid fragment marks both the password and the thumbnail name, so both can be
            // found on the saved page.
            var password = "pw-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var page = Get(client, "/AdminSettings/GetSettings");
            StringAssert.Contains("name=\"AdminSettings.VPSPassword\"", page);
            // Fields gathers every AdminSettings input and selected option, so the edit post
            // carries the whole form and only the three values set below change.
            var settings = Fields(page, "AdminSettings.");

            settings["AdminSettings.RefreshRate"] = "37";
            settings["AdminSettings.ThumbnailFile"] = "thumb-" + password + ".png";
            settings["AdminSettings.VPSPassword"] = password;
            // The dictionary becomes name/value pairs, the same shape of form post the other tests
            // send.
            page = Follow(client, Post(client, "/AdminSettings/EditSettings", settings.Select(f => (f.Key, f.Value)).ToArray()));
            StringAssert.Contains("Changes successfully saved", page);
            StringAssert.Contains("value=\"37\"", page);
            StringAssert.Contains("value=\"thumb-" + password + ".png\"", page);
            StringAssert.Contains("value=\"" + password + "\"", page);

            // The reset restores the defaults the following lines expect: refresh rate 10, the ftp
            // name, and a placeholder password that appears HTML-encoded in the value attribute.
            page = Follow(client, PostFrom(client, "/AdminSettings/GetSettings", "/AdminSettings/ResetSettings"));
            StringAssert.Contains("Settings successfully reset.", page);
            StringAssert.Contains("value=\"10\"", page);
            StringAssert.Contains("value=\"belderex-ftp\"", page);
            StringAssert.Contains("value=\"&lt;VPS_PASSWORD&gt;\"", page);

            // A harmless mistake: opening the page after logging out leads to the login page.
            client.GetAsync("/Login/Logout").GetAwaiter().GetResult();
            Assert.That(client.GetAsync("/AdminSettings/GetSettings").GetAwaiter().GetResult().Headers.Location.OriginalString, Does.Contain("/Login/AccountLogin"));
        }

        [Test]
        public void VpsManagement_ServersAndTerminals()
        {
            // The server added below uses this folder as its data folder, and its terminals are
            // listed from the two subfolders as terminal-a and terminal-b.
            var folder = Path.Combine(Path.GetTempPath(), "belderex-site-vps-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "terminal-a"));
            Directory.CreateDirectory(Path.Combine(folder, "terminal-b"));
            var client = Administrator(this.site);
            var name = "vps-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Stays 0 until a server exists and is set back to 0 once the test has deleted it, so
            // the finally block deletes only a server that is still there.
            int serverId = 0;
            try
            {
                StringAssert.Contains("id=\"servers-list\"", Get(client, "/MT4Server/VPSManagement"));
                // An Id of 0 adds a server; the same action with an existing id saves changes to
                // that server instead, as used for the rename below.
                var page = Follow(client, Post(client, "/MT4Server/AddMT4VPS", ("EditServer.Id", "0"), ("EditServer.ServerName", name),
                    ("EditServer.ServerAddress", StandIn), ("EditServer.ServerDataFolder", folder), ("EditServer.DesktopSessionNumber", "1")));
                StringAssert.Contains("Server successfully added", page);

                // Single finds the new server by its unique name and throws if there is none or
                // more than one.
                var server = Servers(client).Single(s => (string)s["serverName"] == name);
                serverId = (int)server["id"];
                Assert.IsTrue((bool)server["isActive"], "the ping answers");
                // Sorting the instance names makes the check independent of the order in which
                // terminals are listed.
                Assert.AreEqual(new[] { "terminal-a", "terminal-b" }, server["terminals"].Select(t => (string)t["terminalInstance"]).OrderBy(t => t));
                // PingServers returns an object keyed by the server id as a string.
                Assert.IsTrue((bool)Json(client.GetAsync("/MT4Server/PingServers").GetAwaiter().GetResult())[serverId.ToString()]["isActive"]);

                StringAssert.Contains("value=\"" + name + "\"", Text(Post(client, "/MT4Server/GetVPS", ("id", serverId.ToString()))));
                page = Follow(client, Post(client, "/MT4Server/AddMT4VPS", ("EditServer.Id", serverId.ToString()), ("EditServer.ServerName", name + "-renamed"),
                    ("EditServer.ServerAddress", StandIn), ("EditServer.ServerDataFolder", folder), ("EditServer.DesktopSessionNumber", "2")));
                StringAssert.Contains("Changes successfully saved", page);

                // Before connecting, the connect page lists the server's terminals as
                // disconnected.
                StringAssert.Contains("terminal-a (disconnected)", Get(client, "/MT4Server/ConnectMT4Server?id=" + serverId));
                page = Follow(client, Post(client, "/MT4Server/ConnectMT4Server", ("EditServer.Id", serverId.ToString())));
                StringAssert.Contains("Server successfully connected", page);
                server = Servers(client).Single(s => (int)s["id"] == serverId);
                // The rename and the connection are checked together as one tuple.
                Assert.AreEqual((name + "-renamed", true), ((string)server["serverName"], (bool)server["serverConnectionStatus"]));

                // Terminals: assign a trader's forex account and an expert advisor, then run it.
                var list = Json(Post(client, "/MT4Terminal/GetListMT4Terminals", ("serverId", serverId.ToString())));
                var terminal = list["terminals"].Single(t => (string)t["terminalInstance"] == "terminal-a");
                var terminalId = (string)terminal["id"];
                Assert.IsTrue((bool)terminal["terminalConnectionStatus"]);
                Assert.IsNotEmpty(list["scripts"]);
                // The account is linked to user 5 directly through the site's manager, and
                // GetForexAccounts for user 5 must then include its id.
                var forexId = this.AddForexAccount(5);
                StringAssert.Contains("\"id\":" + forexId + ",", Text(Post(client, "/MT4Terminal/GetForexAccounts", ("userId", "5"))));
                StringAssert.Contains("Terminal terminal-a", Text(Post(client, "/MT4Terminal/GetTerminal", ("terminalId", terminalId))));
                // The terminal gets user 5's new account together with an expert advisor and a
                // script; GetTerminal then shows that account as the selected option.
                page = Follow(client, Post(client, "/MT4Terminal/ManageTerminal", ("EditTerminal.Id", terminalId), ("EditTerminal.UserId", "5"),
                    ("EditTerminal.ForexId", forexId.ToString()), ("EditTerminal.ExpertAdvisorId", "2"), ("ScriptId", "2")));
                StringAssert.Contains("Changes successfully saved", page);
                StringAssert.Contains("<option selected=\"selected\" value=\"" + forexId + "\"", Text(Post(client, "/MT4Terminal/GetTerminal", ("terminalId", terminalId))));

                // After each step the agent-side state of terminal-a is read through
                // AgentTerminal, moving from Running to Paused to Stopped.
                StringAssert.Contains("Expert Advisor Started", Follow(client, Post(client, "/MT4Terminal/StartTerminal", ("terminalId", terminalId))));
                Assert.AreEqual("Running", (string)AgentTerminal(folder, "terminal-a")["State"]);
                StringAssert.Contains("Terminal successfully paused", Follow(client, client.GetAsync("/MT4Terminal/PauseTerminal?terminalId=" + terminalId).GetAwaiter().GetResult()));
                Assert.AreEqual("Paused", (string)AgentTerminal(folder, "terminal-a")["State"]);
                // StopTerminal answers with the status as text; its result message appears on the
                // next VPSManagement page.
                Assert.AreEqual("200", Get(client, "/MT4Terminal/StopTerminal?terminalId=" + terminalId));
                StringAssert.Contains("Terminal successfully stopped", Get(client, "/MT4Server/VPSManagement"));
                Assert.AreEqual("Stopped", (string)AgentTerminal(folder, "terminal-a")["State"]);

                // Harmless mistakes: pausing a terminal whose expert advisor is stopped, stopping one that has none.
                StringAssert.Contains("Terminal was not paused, something went wrong", Follow(client, client.GetAsync("/MT4Terminal/PauseTerminal?terminalId=" + terminalId).GetAwaiter().GetResult()));
                // terminal-b was never given an expert advisor, so stopping it answers "404".
                var other = (string)list["terminals"].Single(t => (string)t["terminalInstance"] == "terminal-b")["id"];
                Assert.AreEqual("404", Get(client, "/MT4Terminal/StopTerminal?terminalId=" + other));
                StringAssert.Contains("Terminal was not stopped, something went wrong", Get(client, "/MT4Server/VPSManagement"));

                // Shutting the terminal down and starting it again must both report success.
                StringAssert.Contains("Terminal successfully shutdown", Follow(client, client.GetAsync("/MT4Terminal/DisconnectTerminal?terminalId=" + terminalId).GetAwaiter().GetResult()));
                StringAssert.Contains("Terminal successfully started", Follow(client, client.GetAsync("/MT4Terminal/ConnectTerminal?terminalId=" + terminalId).GetAwaiter().GetResult()));

                // The VPS reports an error for terminal-a; the page lists it and closes it.
                ReportError("terminal-a", "login failed " + name);
                var error = Json(Post(client, "/MT4Terminal/GetListMT4Terminals", ("serverId", serverId.ToString())))["errors"]
                    .Single(e => (string)e["errorMessage"] == "login failed " + name);
                Assert.AreEqual((serverId, int.Parse(terminalId)), ((int)error["serverId"], (int)error["terminalId"]));
                // CloseError returns a JSON string, hence the quotes. The error must then be gone
                // from the list.
                Assert.AreEqual("\"Closed Error\"", Text(Post(client, "/MT4Terminal/CloseError", ("errorId", (string)error["id"]))));
                Assert.IsFalse(Json(Post(client, "/MT4Terminal/GetListMT4Terminals", ("serverId", serverId.ToString())))["errors"].Any(e => (int)e["id"] == (int)error["id"]));

                // The disconnect confirmation page lists the installed terminals before the post.
                StringAssert.Contains("Installed terminals", Get(client, "/MT4Server/DisconnectMT4Server?id=" + serverId));
                page = Follow(client, Post(client, "/MT4Server/DisconnectMT4Server", ("EditServer.Id", serverId.ToString())));
                StringAssert.Contains("Server successfully disconnected", page);
                Assert.IsFalse((bool)Servers(client).Single(s => (int)s["id"] == serverId)["serverConnectionStatus"]);

                // The server is deleted here, and serverId is cleared so the finally block does
                // not try to delete it again.
                page = Follow(client, PostFrom(client, "/MT4Server/VPSManagement", "/MT4Server/DeleteVPS", ("id", serverId.ToString())));
                StringAssert.Contains("Server successfully removed", page);
                Assert.IsFalse(Servers(client).Any(s => (int)s["id"] == serverId));
                serverId = 0;

                // A harmless mistake: a server address where no VPS agent answers.
                page = Follow(client, Post(client, "/MT4Server/AddMT4VPS", ("EditServer.Id", "0"), ("EditServer.ServerName", name + "-nowhere"),
                    ("EditServer.ServerAddress", "http://127.0.0.1:1"), ("EditServer.ServerDataFolder", folder)));
                StringAssert.Contains("Server was not added, something went wrong", page);
            }
            finally
            {
                // Runs only when an assertion failed between adding the server and deleting it.
                if (serverId != 0)
                {
                    PostFrom(client, "/MT4Server/VPSManagement", "/MT4Server/DeleteVPS", ("id", serverId.ToString()));
                }
                // Recursive delete of the data folder and both terminal folders.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>A forex account of the given login, made through the site's own manager.</summary>
        private int AddForexAccount(int loginId)
        {
            // A new scope is created for the manager and disposed after the call; Add's return
            // value is the new account id that the terminal tests use.
            using (var scope = this.site.Services.CreateScope())
            {
                return scope.ServiceProvider.GetRequiredService<IForexManager>().Add(new ForexLogin { ForexId = 5012345, LoginId = loginId, Password = "forex-password", Server = "Broker-Demo" });
            }
        }

        /// <summary>
        /// Any answer that is not a JSON array counts as no servers, so Single and Any act on an
        /// empty list instead of failing on a cast.
        /// </summary>
        private static IEnumerable<JToken> Servers(HttpClient client) =>
            Json(Post(client, "/MT4Server/GetListMT4Servers")) as JArray ?? new JArray();

        /// <summary>The table row of a list page that shows the given text.</summary>
        private static string Row(string page, string text) =>
            page.Split("<tr>").Single(r => r.Contains("<td>" + text + "</td>"));

        /// <summary>
        /// If the pattern does not match, the group value is an empty string rather than an
        /// exception.
        /// </summary>
        private static string Id(string page, string text, string pattern) =>
            Regex.Match(Row(page, text), pattern).Groups[1].Value;

        /// <summary>The named inputs and selected options of a form, as the browser would post them.</summary>
        private static Dictionary<string, string> Fields(string page, string prefix)
        {
            var fields = new Dictionary<string, string>();
            // Inputs without a name give an empty name, which never starts with the prefix, so
            // they are skipped.
            foreach (Match input in Regex.Matches(page, "<input[^>]*>"))
            {
                var name = Regex.Match(input.Value, "name=\"([^\"]+)\"").Groups[1].Value;
                if (name.StartsWith(prefix))
                {
                    // The value is HTML-decoded so the later post sends the raw text, not
                    // entities. A later input with the same name overwrites the earlier one.
                    fields[name] = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
                }
            }

            // Singleline with a lazy body matches each select over several lines separately.
            // Selects are not filtered by prefix.
            foreach (Match select in Regex.Matches(page, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // A select with no selected option is stored with an empty value.
                fields[select.Groups[1].Value] = Regex.Match(select.Groups[2].Value, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
            }

            return fields;
        }

        /// <summary>An error report, sent to the API as the VPS at 127.0.0.1 sends it.</summary>
        private static void ReportError(string instance, string message)
        {
            // Certificate validation is switched off for this one client so the post to the local
            // HTTPS port succeeds.
            using (var http = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => true }))
            {
                var body = new StringContent(new JObject { ["TerminalId"] = instance, ["ErrorMessage"] = message }.ToString(), Encoding.UTF8, "application/json");
                var response = http.PostAsync("https://127.0.0.1:44308/MT4Terminal/ReportError", body).GetAwaiter().GetResult();
                // The response body becomes the assertion message, so a refused report shows the
                // API's reason.
                Assert.AreEqual(HttpStatusCode.OK, response.StatusCode, Text(response));
            }
        }
    }
}

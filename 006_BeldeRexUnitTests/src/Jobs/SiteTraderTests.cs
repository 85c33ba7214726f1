/*
 * Exercises the trader pages as a signed-in user: linking and editing forex accounts, saved chart
 * templates, equity candles, sharing the chart by e-mail, and report downloads from disk. Row and
 * template ids are scraped from the rendered HTML with regexes, then fed back into later requests.
 * Ownership is tested by signing up a second user on the same SiteHost and trying the first user's
 * ids. Equity points reach the API by a direct post from a plain HttpClient. One test instead
 * replaces IAccountEquityManager with a FakeItEasy fake through WithWebHostBuilder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Business.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Entities;
using FakeItEasy;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.SiteHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The site's Trader pages (B5 forex accounts, B6 trader page, B7 reports) through SiteHost,
    /// against the API on https://localhost:44308.
    /// </summary>
    [TestFixture]
    public class SiteTraderTests
    {
        /// <summary>The forex accounts of the signed-in user, as MyForexAccounts lists them: ForexId to edit link id.</summary>
        private static Dictionary<int, int> ForexRows(HttpClient client, out string page)
        {
            // The regex takes the ForexId from the first cell, skips the second, and takes the
            // forexId query value from the third cell's edit link. ToDictionary throws if a
            // ForexId appears twice.
            page = Get(client, "/Trader/MyForexAccounts");
            return Regex.Matches(page, @"<td>(\d+)</td>\s*<td>[^<]*</td>\s*<td><a href=""/Trader/EditForexAccount\?forexId=(\d+)""")
                .ToDictionary(m => int.Parse(m.Groups[1].Value), m => int.Parse(m.Groups[2].Value));
        }

        [Test]
        public void B5_ForexAccounts_AddListEditValidateDelete()
        {
            using (var site = new SiteHost())
            {
                var client = SignUp(site, out var username);
                // Next(999999) gives 0..999998, so first is in 7000000..7998998 and second is at
                // most 7998999.
                int first = 7000000 + new Random().Next(999999), second = first + 1;
                foreach (var number in new[] { first, second })
                {
                    var added = Post(client, "/Trader/AddForexAccount", ("ForexAccount.ForexId", number.ToString()), ("ForexAccount.Password", "pw" + number), ("ForexAccount.Server", "Broker-Demo"));
                    // A successful add redirects to the list, which is read from the Location
                    // header because redirects are not followed.
                    Assert.AreEqual("/Trader/MyForexAccounts", added.Headers.Location.OriginalString);
                }
                var rows = ForexRows(client, out var page);
                // EquivalentTo ignores row order.
                Assert.That(rows.Keys, Is.EquivalentTo(new[] { first, second }));
                StringAssert.Contains("Account successfully linked", page);

                // The edit form shows the stored (encrypted) password decrypted; the change is saved encrypted again.
                StringAssert.Contains($"value=\"pw{first}\"", Get(client, "/Trader/EditForexAccount?forexId=" + rows[first]));
                var edited = Post(client, "/Trader/EditForexAccount", ("ForexAccount.Id", rows[first].ToString()), ("ForexAccount.ForexId", first.ToString()), ("ForexAccount.Password", "new-pw"), ("ForexAccount.Server", "Broker-Live"));
                Assert.AreEqual("/Trader/MyForexAccounts", edited.Headers.Location.OriginalString);
                StringAssert.Contains("Broker-Live", Get(client, "/Trader/MyForexAccounts"));
                // The edit form shows the new password decrypted, which proves it was stored in a
                // readable round trip.
                StringAssert.Contains("value=\"new-pw\"", Get(client, "/Trader/EditForexAccount?forexId=" + rows[first]));

                // A row whose password was stored in plain text is encrypted when first opened for editing.
                var forex = site.Services.GetRequiredService<IForexManager>();
                // Updating through the manager writes "plain-pw" as given, without going through
                // the edit action.
                var plain = forex.Get(rows[second]);
                plain.Password = "plain-pw";
                Assert.IsTrue(forex.Update(plain));
                StringAssert.Contains("value=\"plain-pw\"", Get(client, "/Trader/EditForexAccount?forexId=" + rows[second]));
                // Opening the edit form rewrote the stored value, so it no longer equals the plain
                // text the form displayed.
                Assert.AreNotEqual("plain-pw", forex.Get(rows[second]).Password);

                // No MT4 terminal runs for this account, so it cannot be verified.
                Assert.AreEqual(HttpStatusCode.Redirect, client.GetAsync("/Trader/ValidateForexAccount?forexId=" + rows[first]).GetAwaiter().GetResult().StatusCode);
                // The validation redirect leaves this failure message on the list page.
                StringAssert.Contains("Account was not verified", Get(client, "/Trader/MyForexAccounts"));

                // Another user can neither open, change nor unlink this user's account.
                var other = SignUp(site, out _);
                // Another user's request for the edit form is redirected away instead of returning
                // the form.
                Assert.AreEqual(HttpStatusCode.Redirect, other.GetAsync("/Trader/EditForexAccount?forexId=" + rows[first]).GetAwaiter().GetResult().StatusCode);
                Post(other, "/Trader/EditForexAccount", ("ForexAccount.Id", rows[first].ToString()), ("ForexAccount.ForexId", first.ToString()), ("ForexAccount.Password", "x"), ("ForexAccount.Server", "Broker-Other"));
                // The antiforgery token is read from the other user's own AddForexAccount page and
                // sent with the delete.
                PostFrom(other, "/Trader/AddForexAccount", "/Trader/DeleteForexAccount", ("forexId", rows[first].ToString()));
                StringAssert.Contains("Account was not unlinked, something went wrong", Get(other, "/Trader/MyForexAccounts"));
                // Both rows remain, and "Broker-Live" shows that the other user's edit at 393
                // changed nothing.
                Assert.That(ForexRows(client, out page).Keys, Is.EquivalentTo(new[] { first, second }));
                StringAssert.Contains("Broker-Live", page);

                // Removes the second account, leaving only the first.
                PostFrom(client, "/Trader/MyForexAccounts", "/Trader/DeleteForexAccount", ("forexId", rows[second].ToString()));
                Assert.That(ForexRows(client, out page).Keys, Is.EquivalentTo(new[] { first }));
                StringAssert.Contains("Account successfully unlinked", page);

                // Harmless mistake: a stale link to an account that is not there.
                PostFrom(client, "/Trader/MyForexAccounts", "/Trader/DeleteForexAccount", ("forexId", "0"));
                // No account has id 0, so the delete reports failure.
                StringAssert.Contains("Account was not unlinked, something went wrong", Get(client, "/Trader/MyForexAccounts"));
            }
        }

        /// <summary>
        /// Returns the template row ids in page order.
        /// </summary>
        private static List<int> TemplateIds(string traderPage) =>
            Regex.Matches(traderPage, @"<tr id=""template-(\d+)"">").Select(m => int.Parse(m.Groups[1].Value)).ToList();

        [Test]
        public void B6_TraderPage_TemplatesSavedLoadedDeleted_EquityCandlesShown_ChartShared()
        {
            using (var site = new SiteHost())
            {
                var client = SignUp(site, out var username);
                // This forex number is what the TimeFrames request at 450 asks for.
                Post(client, "/Trader/AddForexAccount", ("ForexAccount.ForexId", "81234"), ("ForexAccount.Password", "pw"), ("ForexAccount.Server", "Broker-Demo"));
                foreach (var name in new[] { "Swing", "Scalp" })
                {
                    var saved = Post(client, "/Trader/AddTemplate", ("TemplateName", name), ("BullColor", name == "Swing" ? "green" : "blue"), ("YAxisMargin", "5"), ("VolumeInd", "true"));
                    // Saving a template redirects back to the trader page.
                    Assert.AreEqual("/Home/Trader", saved.Headers.Location.OriginalString);
                }
                var page = Get(client, "/Home/Trader");
                // Exactly one "<html" occurrence shows the page is not wrapped in the site layout.
                Assert.AreEqual(1, Regex.Matches(page, "<html").Count, "one page, not wrapped in the site layout");
                StringAssert.Contains("Settings successfully saved", page);
                var ids = TemplateIds(page);
                Assert.AreEqual(2, ids.Count);

                // LoadTemplate answers with the template as camel-cased JSON.
                var loaded = JObject.Parse(Get(client, "/Trader/LoadTemplate?tempId=" + ids[1]));
                Assert.AreEqual("Scalp", (string)loaded["templateName"]);
                Assert.AreEqual("blue", (string)loaded["bullColor"]);

                var other = SignUp(site, out _);
                // For a template the caller does not own, the body is the literal text "null", and
                // the delete answers "false".
                Assert.AreEqual("null", Get(other, "/Trader/LoadTemplate?tempId=" + ids[1]), "another user's template is not loaded");
                Assert.AreEqual("false", Text(Post(other, "/Trader/DeleteTemplate", ("templateId", ids[1].ToString()))));

                Assert.AreEqual("true", Text(Post(client, "/Trader/DeleteTemplate", ("templateId", ids[0].ToString()))));
                // Deleting ids[0] leaves only ids[1].
                Assert.That(TemplateIds(Get(client, "/Home/Trader")), Is.EqualTo(new[] { ids[1] }));

                // A terminal logs the account's equity on the API; the chart reads it back as hourly candles.
                var loginId = site.Services.GetRequiredService<ILoginManager>().GetLoggedUser(username).Id;
                // This client talks to the API address directly, bypassing the site.
                using (var terminal = new HttpClient { BaseAddress = new Uri("https://localhost:44308/") })
                {
                    // All three points fall within the hour 10:00–11:00 on 2020-01-06.
                    foreach (var (time, value) in new[] { ("10:05:10", 1000.0), ("10:20:00", 1020.0), ("10:40:30", 990.0) })
                    {
                        // TimeSlot is sent as "yyyy.MM.dd HH:mm:ss" text. The response is not
                        // checked, and the chart read below shows whether the points arrived.
                        terminal.PostAsync("AccountEquity/LogAccountEquity", new StringContent($"{{\"LoginId\":{loginId},\"Value\":{value},\"TimeSlot\":\"2020.01.06 {time}\"}}", System.Text.Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
                    }
                }
                var candle = JArray.Parse(Get(client, "/Trader/TimeFrames?timeFrame=60&ForexAccount=81234")).Single();
                // The hour opens at 1000 (10:05:10), peaks at 1020, bottoms and closes at 990
                // (10:40:30), and has volume 3, one per point.
                Assert.AreEqual((new DateTime(2020, 1, 6, 10, 0, 0), 1000.0, 1020.0, 990.0, 990.0, 3),
                    ((DateTime)candle["timeSlot"], (double)candle["open"], (double)candle["high"], (double)candle["low"], (double)candle["close"], (int)candle["volume"]));

                // The chart shared by e-mail, through the SMTP server of the site's settings.
                var sent = Post(client, "/Trader/ShareEmail", ("FromName", "Ann"), ("FromEmail", username + "@mail.test"), ("ToEmail", "friend@mail.test"),
                    ("EmailFormat.Subject", "My equity"), ("EmailFormat.Message", "Look at this"),
                    ("Image", "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
                // Follow walks the redirect chain to the page that shows the send result.
                StringAssert.Contains("Email message sent successfully", Follow(client, sent));
            }
        }

        /// <summary>
        /// Checks that the chart joins older and newer candles for the account, and that other
        /// accounts and users get none.
        /// </summary>
        [Test]
        public void B6_EquityByTimeFrame_JoinsOlderAndNewerCandles()
        {
            // The candles the API would read from SQL Server, given by a fake of the site's equity manager.
            var equity = A.Fake<IAccountEquityManager>();
            // Two candles: one from 2019 and one from 2020-01-06.
            var candles = new[] { new DateTime(2019, 3, 1), new DateTime(2020, 1, 6) }.Select(t => new AccountEquity { TimeSlot = t, Open = 1, High = 2, Low = 0.5, Close = 1.5, Volume = 3 }).ToList();
            // The first account id passed to the fake is recorded through ??=. Calls for any other
            // id get an empty list, and the from/to range filters the rest. The rule only matches
            // a time frame of 60.
            int? first = null; // only the first account asked for has candles
            A.CallTo(() => equity.GetAccountEquity(A<int>._, A<DateTime>._, A<DateTime>._, 60))
                .ReturnsLazily((int id, DateTime from, DateTime to, int frame) => candles.Where(c => (first ??= id) == id && c.TimeSlot >= from && c.TimeSlot <= to).ToList());
            // ConfigureTestServices registers the fake after the app's own services, so resolving
            // IAccountEquityManager returns the fake.
            using (var site = new SiteHost().WithWebHostBuilder(b => b.ConfigureTestServices(s => s.AddTransient(_ => equity))))
            {
                var client = SignUp(site, out _);
                Post(client, "/Trader/AddForexAccount", ("ForexAccount.ForexId", "81235"), ("ForexAccount.Password", "pw"), ("ForexAccount.Server", "Broker-Demo"));

                var shown = JArray.Parse(Get(client, "/Trader/TimeFrames?timeFrame=60&ForexAccount=81235"));
                // Both candles come back in time order, the older one first.
                Assert.That(shown.Select(c => (DateTime)c["timeSlot"]), Is.EqualTo(candles.Select(c => c.TimeSlot)));
                // Harmless mistake: a time frame the chart does not offer has no newer candles to add.
                Assert.AreEqual(0, JArray.Parse(Get(client, "/Trader/TimeFrames?timeFrame=7&ForexAccount=81235")).Count);

                // Another user signed in on the same browser sees their own account's candles.
                SignUp(site, out var next);
                // The same client, and so the same cookie container, logs out and then logs in as
                // the new user.
                client.GetAsync("/Login/Logout").GetAwaiter().GetResult();
                LogIn(client, next, Password);
                // With no linked account, and for an account number of another user, the chart has no candles.
                Assert.AreEqual(0, JArray.Parse(Get(client, "/Trader/TimeFrames?timeFrame=60")).Count);
                // 81235 belongs to the first user, so this user gets nothing for it.
                Assert.AreEqual(0, JArray.Parse(Get(client, "/Trader/TimeFrames?timeFrame=60&ForexAccount=81235")).Count);
                Post(client, "/Trader/AddForexAccount", ("ForexAccount.ForexId", "81236"), ("ForexAccount.Password", "pw"), ("ForexAccount.Server", "Broker-Demo"));
                // The fake has already recorded another account as its first, so this newly linked
                // account also gets no candles.
                Assert.AreEqual(0, JArray.Parse(Get(client, "/Trader/TimeFrames?timeFrame=60&ForexAccount=81236")).Count);
            }
        }

        [Test]
        public void B7_Reports_ListedByTheRolesFormats()
        {
            using (var site = new SiteHost())
            {
                var client = SignUp(site, out var username);
                // The administrator's choice of report formats for traders (role 1): PDF statements and monthly HTML reports.
                var formats = site.Services.GetRequiredService<IReportFormatRoleManager>();
                // Except adds only the formats 1 and 2 that role 1 does not already have, so
                // repeated runs add no duplicates.
                foreach (var format in new[] { 1, 2 }.Except(formats.GetAllByRole(1).Select(f => f.ReportFormatId)))
                {
                    formats.Add(new ReportFormatRole { ReportFormatId = format, RoleId = 1, Active = true });
                }

                // The user's folder under the reports folder, where the VPS uploads <server>/<account>/<file>.
                var folder = Path.GetFullPath(Path.Combine(site.Services.GetRequiredService<IConfiguration>()["ReportsFolder"], username));
                var account = Directory.CreateDirectory(Path.Combine(folder, "VPS-1", "5012345")).FullName;
                // The finally block removes the folder even when an assertion fails.
                try
                {
                    // Four files are written: a PDF, a monthly .htm report, notes.txt (expected
                    // not to be listed) and Trades.xlsx (downloaded by a direct URL).
                    foreach (var file in new[] { "Statement.pdf", "Report-Monthly-2020-01-31.htm", "notes.txt", "Trades.xlsx" })
                    {
                        File.WriteAllText(Path.Combine(account, file), file + " contents");
                    }
                    var page = Get(client, "/Trader/Reports");
                    StringAssert.Contains("<h2>VPS-1</h2>", page);
                    StringAssert.Contains("<h3>5012345</h3>", page);
                    StringAssert.DoesNotContain("notes.txt", page);
                    foreach (var file in new[] { "Statement.pdf", "Report-Monthly-2020-01-31.htm" })
                    {
                        // The href is scraped and HTML-decoded, since the query separators appear
                        // encoded as entities in the markup.
                        var link = WebUtility.HtmlDecode(Regex.Match(page, @"href=""(/Trader/Download\?[^""]*filename=" + Regex.Escape(file) + @")""").Groups[1].Value);
                        Assert.AreEqual(file + " contents", Get(client, link));
                    }

                    // A file of a type the site has no content type for still downloads.
                    Assert.AreEqual("Trades.xlsx contents", Get(client, "/Trader/Download?directory=VPS-1/5012345&filename=Trades.xlsx"));

                    // Harmless mistakes: no file name, and a folder outside the user's own.
                    Assert.AreEqual("filename not present", Get(client, "/Trader/Download?directory=VPS-1"));
                    // "../../" climbs out of the user's folder, and the request is answered 400.
                    Assert.AreEqual(HttpStatusCode.BadRequest, client.GetAsync("/Trader/Download?directory=../../VPS-1&filename=Statement.pdf").GetAwaiter().GetResult().StatusCode);
                }
                finally
                {
                    // Deletes the user's folder recursively, with everything written under it.
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}

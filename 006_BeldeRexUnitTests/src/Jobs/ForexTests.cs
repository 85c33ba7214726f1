/*
 * End-to-end tests that run the API in process through ApiHost, each on its own fresh SQLite file,
 * send HTTP calls with an administrator or trader bearer token, and check the replies or read rows
 * back through BelderexContext. One test walks the forex account routes from add through update
 * and delete, including the lookup by account number and server. One logs balance and equity
 * samples together with an order, a deal and a position, and checks the stored rows. One reads
 * equity back as candles for two time frames. Disposing each host deletes its database file, so no
 * test sees another's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using DataAccess.Repositories.Contexts;
using Entities;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    [TestFixture]
    public class ForexTests
    {
        [Test]
        public void ForexAccounts_AddGetListUpdateDelete_AndTheTerminalFindsItsAccount()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                // The account password is posted as the output of EncryptionService.Encrypt, not
                // as plain text.
                var password = new Business.Services.EncryptionService().Encrypt("mt4-password");
                // Two accounts for login 5 on different servers give the list and by-login routes
                // more than one row to return.
                var demo = ApiHost.Read<ForexLogin>(api.Post("Forex", new ForexLogin { ForexId = 5012345, LoginId = 5, Password = password, Server = "Broker-Demo" }, token));
                var live = ApiHost.Read<ForexLogin>(api.Post("Forex", new ForexLogin { ForexId = 5012346, LoginId = 5, Password = password, Server = "Broker-Live" }, token));
                Assert.That(demo.Id, Is.GreaterThan(0));

                Assert.AreEqual(5012345, ApiHost.Read<ForexLogin>(api.Send(HttpMethod.Get, "Forex/" + demo.Id, token: token)).ForexId);
                Assert.That(ApiHost.Read<List<ForexLogin>>(api.Send(HttpMethod.Get, "Forex", token: token)).Select(f => f.Id), Is.SupersetOf(new[] { demo.Id, live.Id }));
                // A third account, owned by login 3, gives the trader's list a row that it must
                // leave out.
                api.Post("Forex", new ForexLogin { ForexId = 5012347, LoginId = 3, Password = password, Server = "Broker-Demo" }, token);
                var trader = ApiHost.Json(api.Post("token/create", new { username = "trader", password = "<DEFAULT_PASSWORD>" }))["accessToken"].Value<string>();
                // The check expects the seeded trader to be login 5: every LoginId returned must
                // be 5, and the list must not be empty.
                Assert.That(ApiHost.Read<List<ForexLogin>>(api.Send(HttpMethod.Get, "Forex", token: trader)).Select(f => f.LoginId), Is.Not.Empty.And.All.EqualTo(5), "a trader lists only their own");
                // Login 3's account is left out, so exactly the two accounts of login 5 come back.
                Assert.That(ApiHost.Read<List<ForexLogin>>(api.Send(HttpMethod.Get, "Forex/login/5", token: token)), Has.Count.EqualTo(2));

                live.Server = "Broker-Live2";
                Assert.AreEqual(HttpStatusCode.OK, api.Post("Forex/" + live.Id + "/update", live, token).StatusCode);
                // The lookup uses the account number together with the new server name, so finding
                // the same Id shows that the update changed the row in place.
                var found = ApiHost.Read<ForexLogin>(api.Post("Forex/GetForexLoginId", new { ForexId = 5012346, ServerName = "Broker-Live2" }, token));
                Assert.AreEqual(live.Id, found.Id);

                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, "Forex/" + demo.Id + "/delete", token: token).StatusCode);
                // Only the live account is left after the demo account is deleted.
                Assert.That(ApiHost.Read<List<ForexLogin>>(api.Send(HttpMethod.Get, "Forex/login/5", token: token)).Select(f => f.Id), Is.EqualTo(new[] { live.Id }));

                // Harmless mistakes: an unknown account, a terminal that names no account number.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "Forex/99999", token: token).StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Delete, "Forex/99999/delete", token: token).StatusCode);
                // ForexId 0 names no account and is rejected before any lookup.
                Assert.AreEqual(HttpStatusCode.BadRequest, api.Post("Forex/GetForexLoginId", new { ForexId = 0, ServerName = "Broker-Live2" }, token).StatusCode);
            }
        }

        [Test]
        public void TerminalLogging_BalanceAndEquityMakeOneCandlePerMinute_OrdersDealsPositionsAreStored()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                // Three samples fall in minute 10:05 and one in 11:05, and each sample is logged
                // as both balance and equity.
                foreach (var sample in new[] { ("2026.12.15 10:05:10", 1000.0), ("2026.12.15 10:05:40", 1010.0), ("2026.12.15 10:05:50", 1005.0), ("2026.12.15 11:05:20", 990.0) })
                {
                    var body = new { LoginId = 7, Value = sample.Item2, TimeSlot = sample.Item1 };
                    Assert.AreEqual(HttpStatusCode.OK, api.Post("Forex/LogForexBalance", body, token).StatusCode);
                    // The equity route is called without a token.
                    Assert.AreEqual(HttpStatusCode.OK, api.Post("AccountEquity/LogAccountEquity", body).StatusCode);
                }

                Assert.AreEqual(HttpStatusCode.OK, api.Post("Forex/LogForexOrder", new ForexOrder { ForexLoginId = 7, Ticket = 11, SymbolDescription = "EURUSD", OpenPrice = 1.1, OrderExpiration = DateTime.UtcNow }, token).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post("Forex/LogForexDeal", new ForexDeal { ForexLoginId = 7, Ticket = 12, OrderNumber = 11, DealPrice = 1.1, DealProfit = 3.5 }, token).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post("Forex/LogForexPosition", new ForexPosition { ForexAccountNumber = 5012345, Ticket = 13, SymbolDescription = "EURUSD", OpenPrice = 1.1, TimeOffset = DateTime.UtcNow }, token).StatusCode);

                using (var scope = api.Services.CreateScope())
                {
                    var db = scope.ServiceProvider.GetRequiredService<BelderexContext>();
                    var balance = db.Balance.Where(b => b.LoginId == 7).OrderBy(b => b.TimeSlot).ToList();
                    var equity = db.AccountEquities.Where(e => e.LoginId == 7).OrderBy(e => e.TimeSlot).ToList();
                    foreach (var candles in new[] { balance.Select(b => (b.Open, b.High, b.Low, b.Close, b.Volume)).ToList(), equity.Select(e => (e.Open, e.High, e.Low, e.Close, e.Volume)).ToList() })
                    {
                        // Worked example: the 10:05 samples 1000, 1010 and 1005 give open 1000
                        // (first), high 1010, low 1000, close 1005 (last) and volume 3. The 11:05
                        // sample makes its own candle with volume 1. Balance and equity must both
                        // match.
                        Assert.AreEqual(new[] { (1000.0, 1010.0, 1000.0, 1005.0, 3), (990.0, 990.0, 990.0, 990.0, 1) }, candles);
                    }

                    // Single() throws unless exactly one row exists, which holds because each host
                    // starts from an empty database.
                    Assert.AreEqual(11, db.Orders.Single().Ticket);
                    Assert.AreEqual(3.5, db.Deals.Single().DealProfit);
                    Assert.AreEqual(5012345, db.Positions.Single().ForexAccountNumber);
                }

                // A harmless mistake: a sample that names no account.
                Assert.AreEqual(HttpStatusCode.BadRequest, api.Post("AccountEquity/LogAccountEquity", new { LoginId = 0, Value = 1.0, TimeSlot = "2026.12.15 10:06:00" }).StatusCode);
                Assert.AreEqual(HttpStatusCode.BadRequest, api.Post("Forex/LogForexDeal", new ForexDeal { ForexLoginId = 0 }, token).StatusCode);
            }
        }

        [Test]
        public void A16_EquityCandles_OneBucketPerTimeFrame()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                // The candle route takes this row's Id, not a login id, so the samples of login 6
                // must not show up in the candles.
                var forex = ApiHost.Read<ForexLogin>(api.Post("Forex", new ForexLogin { ForexId = 5012345, LoginId = 5, Password = "x", Server = "Broker-Demo" }, token));
                foreach (var sample in new[] { (5, "10:05:10", 1000.0), (5, "10:20:00", 1020.0), (5, "10:40:30", 990.0), (5, "10:40:50", 1001.0), (6, "10:44:00", 5000.0), (6, "12:10:00", 5000.0) })
                {
                    api.Post("AccountEquity/LogAccountEquity", new { LoginId = sample.Item1, Value = sample.Item3, TimeSlot = "2026.12.15 " + sample.Item2 });
                }

                // The range is passed in the route as Ticks of the day's bounds.
                var from = new DateTime(2026, 12, 15, 0, 0, 0).Ticks;
                var to = new DateTime(2026, 12, 16, 0, 0, 0).Ticks;
                List<(DateTime, double, double, double, double, int)> Candles(int timeFrame) =>
                    ApiHost.Read<List<AccountEquity>>(api.Post($"AccountEquity/GetAccountEquity/{forex.Id}/{from}/{to}/{timeFrame}"))
                        .OrderBy(c => c.TimeSlot).Select(c => (c.TimeSlot, c.Open, c.High, c.Low, c.Close, c.Volume)).ToList();

                var day = new DateTime(2026, 12, 15);
                // With 15-minute buckets, 10:05:10 falls in the bucket at minute 600, 10:20 in the
                // one at 615, and 10:40:30 and 10:40:50 in the one at 630. That last bucket has
                // open 990, high 1001, close 1001 and volume 2.
                Assert.AreEqual(new[]
                {
                    (day.AddMinutes(600), 1000.0, 1000.0, 1000.0, 1000.0, 1),
                    (day.AddMinutes(615), 1020.0, 1020.0, 1020.0, 1020.0, 1),
                    (day.AddMinutes(630), 990.0, 1001.0, 990.0, 1001.0, 2),
                }, Candles(15));
                // With 60-minute buckets, all four samples of login 5 fall in the 10:00 bucket:
                // open 1000, high 1020, low 990, close 1001 and volume 4.
                Assert.AreEqual(new[] { (day.AddHours(10), 1000.0, 1020.0, 990.0, 1001.0, 4) }, Candles(60));
            }
        }
    }
}

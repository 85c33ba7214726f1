/*
 * Drives the Accounts page and the startup settings page end to end through an in-process
 * SiteHost. It posts forms and api actions the way the pages' scripts do, then checks the rendered
 * HTML, the JSON answers, and the managers resolved from the site's own service container. Helpers
 * scrape each button's data-url and the balance cell, so every call follows a link the page itself
 * rendered. Money moves settle only when a webhook arrives that is signed with HMAC-SHA256 over
 * "timestamp.body". The B8 test therefore marks charges paid in StripeStore and posts each
 * resulting event itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Business.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.SiteHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The Accounts page (B8) and the startup settings page (B12) through SiteHost, against the API on
    /// https://localhost:44308, the Stripe stand-in (in process, answers unpaid) and the Plaid
    /// stand-in of stubs/VpsAgent on http://127.0.0.1:5080.
    /// </summary>
    [TestFixture]
    public class SiteAccountsTests
    {
        /// <summary>Posts the startup settings form as the page does; Plaid is pointed at the stand-in.</summary>
        private static HttpResponseMessage EditSettings(HttpClient admin, string plaidEndpoint, string planId, string amount) =>
            Post(admin, "/StartupSettings/EditSettings",
                ("StartupSettings.Id", "1"), ("StartupSettings.PlaidEndpoint", plaidEndpoint), ("StartupSettings.PlaidClientId", "client-1"),
                ("StartupSettings.PlaidPublicKey", "public-1"), ("StartupSettings.PlaidSecret", "secret-1"), ("StartupSettings.ProductionMode", "false"),
                ("StartupSettings.StripeClientId", "ca_1"), ("StartupSettings.StripeOAuthToken", "oauth-1"), ("StartupSettings.StripePublishableKey", "pk_test_1"),
                ("StartupSettings.StripeSecretKey", "sk_test_1"), ("StartupSettings.SubscriptionPlanId", planId), ("StartupSettings.SubscriptionAmount", amount));

        /// <summary>
        /// Saved values are checked both in the re-rendered form and on StripeService.Instance,
        /// which shows that the save also reaches that shared instance.
        /// </summary>
        [Test]
        public void B12_StartupSettings_ViewEditReset_ReconfigureStripeAndPlaid()
        {
            using (var site = new SiteHost())
            {
                var admin = Administrator(site);
                StringAssert.Contains("StartupSettings.PlaidEndpoint", Get(admin, "/StartupSettings/GetSettings"));

                // A random 8-character plan id means the value="..." check can only match this
                // save, not a value left by an earlier run.
                var plan = "plan_" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // ClientOptions.AllowAutoRedirect is false, so a successful save is seen as a
                // redirect whose Location points back at GetSettings.
                Assert.AreEqual("/StartupSettings/GetSettings", EditSettings(admin, ApiHost.StandIn, plan, "25").Headers.Location.OriginalString);
                var page = Get(admin, "/StartupSettings/GetSettings");
                StringAssert.Contains("Changes successfully saved", page);
                StringAssert.Contains($"value=\"{plan}\"", page);
                Assert.AreEqual(ApiHost.StandIn, Services.StripeService.Instance.PlaidEndpoint);
                Assert.AreEqual(plan, Services.StripeService.Instance.SubscriptionPlanId);
                // The amount travels as the form text "25" and must come back as the decimal 25m.
                Assert.AreEqual(25m, Services.StripeService.Instance.SubscriptionPlanAmount);

                // Harmless mistake: a form posted without its fields changes nothing.
                Post(admin, "/StartupSettings/EditSettings");
                // After the empty post, the page reports failure and still shows the plan from the
                // earlier save.
                page = Get(admin, "/StartupSettings/GetSettings");
                StringAssert.Contains("Changes were not saved, something went wrong", page);
                StringAssert.Contains($"value=\"{plan}\"", page);

                // PostFrom first reads the antiforgery token from GetSettings, because the reset
                // goes through that page's own form; a redirect means it was accepted.
                Assert.AreEqual(HttpStatusCode.Redirect, PostFrom(admin, "/StartupSettings/GetSettings", "/StartupSettings/ResetSettings").StatusCode);
                page = Get(admin, "/StartupSettings/GetSettings");
                StringAssert.Contains("Settings successfully reset.", page);
                // After the reset, the Plaid endpoint is back to the sandbox URL, both in the form
                // and on the shared instance.
                StringAssert.Contains("value=\"https://sandbox.plaid.com\"", page);
                Assert.AreEqual("https://sandbox.plaid.com", Services.StripeService.Instance.PlaidEndpoint);
            }
        }

        /// <summary>Each api action answers {"status", "message"}.</summary>
        private static JObject Api(HttpResponseMessage response)
        {
            // The request URI is the failure message, so a failing call is named. Errors are
            // reported through "status" in a 200 body, not through the HTTP status.
            Assert.AreEqual(HttpStatusCode.OK, response.StatusCode, response.RequestMessage.RequestUri.ToString());
            return JObject.Parse(Text(response));
        }

        /// <summary>
        /// Posts the form fields, then checks and parses the answer as above.
        /// </summary>
        private static JObject Api(HttpClient client, string url, params (string, string)[] fields) => Api(Post(client, url, fields));

        /// <summary>The data-url of each button of a class on the Accounts page, in page order.</summary>
        private static List<string> Urls(string page, string cssClass) =>
            Regex.Matches(page, cssClass + @""" data-url=""([^""]*)""").Select(m => m.Groups[1].Value).ToList();

        /// <summary>
        /// Returns the text between the primary-balance element's '&gt;' and the next '&lt;'. It
        /// returns an empty string when the element is missing, so balance assertions fail instead
        /// of throwing.
        /// </summary>
        private static string Balance(string page) => Regex.Match(page, @"id=""primary-balance"">([^<]*)<").Groups[1].Value;

        /// <summary>Posts a Stripe event to the site's webhook, as Stripe does: signed with the endpoint's secret unless another is given.</summary>
        private static JObject Webhook(SiteHost site, HttpClient client, string json, string secret = null)
        {
            // The request is built by hand because the signature has to cover the exact body that
            // is sent.
            var request = new HttpRequestMessage(HttpMethod.Post, "/Accounts/api/webhook") { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            // The timestamp is in Unix seconds and is part of the signed text, so it cannot be
            // changed without breaking the signature.
            var timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // The key is the given secret or else the site's Stripe:WebhookSecret. Any other
            // secret gives a signature the site is expected to reject.
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret ?? site.Services.GetRequiredService<IConfiguration>()["Stripe:WebhookSecret"])))
            {
                // The header has the form t=<seconds>,v1=<lowercase hex of HMAC-SHA256 over
                // "<seconds>.<json>">.
                request.Headers.Add("Stripe-Signature", $"t={timestamp},v1={Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(timestamp + "." + json))).ToLowerInvariant()}");
            }
            return Api(client.SendAsync(request).GetAwaiter().GetResult());
        }

        /// <summary>
        /// Follows one user through bank linking, adding to and withdrawing from the balance, cards
        /// and the subscription. Each balance change is confirmed only by a signed webhook.
        /// </summary>
        [Test]
        public void B8_Accounts_BankAccountsBalanceCardsSubscription()
        {
            using (var site = new SiteHost())
            {
                var plan = "plan_" + Guid.NewGuid().ToString("N").Substring(0, 8);
                // The plan is registered in StripeStore at 2500 cents, which matches the 25 USD
                // amount posted in the settings on the next line.
                Stripe.StripeStore.AddPlan(plan, 2500);
                EditSettings(Administrator(site), ApiHost.StandIn, plan, "25");
                var client = SignUp(site, out var username);
                // The login id is used to query transactions and the Stripe customer directly
                // through the site's managers.
                int loginId = site.Services.GetRequiredService<ILoginManager>().GetLoggedUser(username).Id;

                // Bank accounts linked through Plaid (the stand-in), then named.
                Assert.AreEqual("0", Balance(Get(client, "/Accounts/MyAccounts")));
                foreach (var account in new[] { "acc-1", "acc-2" })
                {
                    // Each call sends a Plaid public token together with the account it links.
                    Assert.AreEqual("OK", (string)Api(client, "/Accounts/api/save-plaid-token", ("public_token", "public-sandbox-" + account), ("plaid_account_id", account))["status"]);
                }
                var page = Get(client, "/Accounts/MyAccounts");
                var nicknameUrls = Urls(page, "js-edit-nickname");
                Assert.AreEqual(2, nicknameUrls.Count);
                // Two linked accounts give two nickname buttons, each URL being this prefix
                // followed by an account id.
                Assert.That(nicknameUrls, Has.All.StartsWith("/Accounts/api/edit-bank-account-nickname/"));
                Assert.AreEqual("OK", (string)Api(client, nicknameUrls[0], ("nickname", "Checking"))["status"]);
                StringAssert.Contains("Checking", Get(client, "/Accounts/MyAccounts"));

                // 40 USD added from the bank: the charge stays pending until Stripe reports it paid.
                var addUrl = Urls(page, "js-add-balance")[0];
                // The add is accepted, but the balance stays "0" because the charge is only
                // pending.
                Assert.AreEqual("OK", (string)Api(client, addUrl, ("balance", "40"))["status"]);
                Assert.AreEqual("0", Balance(Get(client, "/Accounts/MyAccounts")));
                var transactions = site.Services.GetRequiredService<ITransactionManager>();
                // Single requires exactly one ADD_BALANCE row; its ExternalTransactionID is the
                // charge id that StripeStore knows.
                var charge = transactions.GetAllByLoginId(loginId).Single(t => t.TransactionType == "ADD_BALANCE").ExternalTransactionID;
                // MarkPaid returns the event JSON that is then posted to the webhook.
                var paid = Stripe.StripeStore.MarkPaid(charge);
                // Signed with a secret other than the configured one, the event is answered
                // "Error" and the balance stays unchanged.
                Assert.AreEqual("Error", (string)Webhook(site, client, paid, "whsec_guessed")["status"], "an event Stripe did not sign");
                Assert.AreEqual("0", Balance(Get(client, "/Accounts/MyAccounts")));
                Assert.AreEqual("OK", (string)Webhook(site, client, paid)["status"]);
                // The correctly signed event credits 0 + 40 = "40".
                Assert.AreEqual("40", Balance(Get(client, "/Accounts/MyAccounts")));

                // Harmless mistake: withdrawing more than the balance.
                var withdrawUrl = Urls(page, "js-withdraw-balance")[0];
                // 100 is more than the 40 held, so the withdrawal is refused with this message.
                StringAssert.Contains("more than your current BeldeRex balance", (string)Api(client, withdrawUrl, ("balance", "100"))["message"]);
                // A negative amount is refused with "ERROR", in upper case, unlike the webhook's
                // "Error".
                Assert.AreEqual("ERROR", (string)Api(client, withdrawUrl, ("balance", "-5"))["status"]);
                // 15 USD back to the bank: a refund of the charge, settled by Stripe's charge.refunded event.
                Assert.AreEqual("OK", (string)Api(client, withdrawUrl, ("balance", "15"))["status"]);
                // Single requires exactly one WITHDRAW_BALANCE row.
                var withdrawal = transactions.GetAllByLoginId(loginId).Single(t => t.TransactionType == "WITHDRAW_BALANCE");
                Assert.IsFalse(withdrawal.IsInvalid, "the refund the provider made is recorded as valid");
                var refund = withdrawal.ExternalTransactionID;
                // The event's data.object.id is the charge and refunds.data lists this refund at
                // 1500 cents, so the balance should drop 40 − 15 = 25.
                var refunded = new JObject { ["livemode"] = false, ["type"] = "charge.refunded", ["data"] = new JObject { ["object"] = new JObject { ["id"] = charge,
                    ["refunds"] = new JObject { ["data"] = new JArray(new JObject { ["id"] = refund, ["amount"] = 1500 }) } } } };
                Assert.AreEqual("OK", (string)Webhook(site, client, refunded.ToString())["status"]);
                Assert.AreEqual("25", Balance(Get(client, "/Accounts/MyAccounts")));

                // Cards from Stripe.js tokens; the newest is the default.
                foreach (var number in new[] { "4242424242424242", "5555555555554444" })
                {
                    // CreateCardToken gives a token for each test card number, as Stripe.js would.
                    Assert.AreEqual("OK", (string)Api(client, "/Accounts/api/save-stripe-token", ("token_id", Stripe.StripeStore.CreateCardToken(number)))["status"]);
                }
                // Harmless mistake: a card form posted without a token.
                StringAssert.Contains("Error code: 7C09.", (string)Api(client, "/Accounts/api/save-stripe-token", ("token_id", ""))["message"]);
                page = Get(client, "/Accounts/MyAccounts");
                // Cards are shown masked, keeping only the last four digits.
                StringAssert.Contains("XXXX-XXXX-XXXX-4242", page);
                StringAssert.Contains("XXXX-XXXX-XXXX-4444", page);
                Assert.AreEqual("OK", (string)Api(client, Urls(page, "js-edit-card-nickname")[0], ("nickname", "Visa"))["status"]);
                // Single holds because one of the two cards is already the default and shows no
                // make-default button.
                Assert.AreEqual("OK", (string)Api(client, Urls(page, "js-make-default-credit-card").Single())["status"]);
                page = Get(client, "/Accounts/MyAccounts");
                StringAssert.Contains("Visa", page);
                // After the default is removed, both cards offer make-default again, which the
                // next line counts.
                Assert.AreEqual("OK", (string)Api(client, Urls(page, "js-remove-default-credit-card").Single())["status"]);
                Assert.AreEqual(2, Urls(Get(client, "/Accounts/MyAccounts"), "js-make-default-credit-card").Count);
                // This still uses the page rendered at 157, whose one make-default button belongs
                // to the card that was not the default then.
                Assert.AreEqual("OK", (string)Api(client, Urls(page, "js-make-default-credit-card").Single())["status"]);

                // Subscribing waits until Stripe reports the first invoice paid.
                var customer = site.Services.GetRequiredService<IStripeCustomerManager>().Get(loginId).ExternalStripeCustomerId;
                // The post runs on a worker task because the site waits for the first invoice to
                // be paid. Every 200 ms MarkPaid is tried on the customer, ignoring
                // StripeException while there is nothing to pay yet, until the post returns.
                JObject Subscribe(string url)
                {
                    var request = Task.Run(() => Post(client, url));
                    while (!request.Wait(200))
                    {
                        try { Stripe.StripeStore.MarkPaid(customer); } catch (Stripe.StripeException) { }
                    }
                    return Api(request.Result);
                }
                page = Get(client, "/Accounts/MyAccounts");
                Assert.AreEqual("Subscription created.", (string)Subscribe(Urls(page, "js-subscribe-button").Single())["message"]);
                page = Get(client, "/Accounts/MyAccounts");
                // The check icon must sit directly before the cell naming "Regular Subscription".
                StringAssert.IsMatch(@"fa-check font-medium-3""></i></td>\s*<td align=""center"">Regular Subscription", page);
                // Subscribing again while subscribed (a stale page) starts no second Stripe subscription.
                Api(client, "/Accounts/api/create-subscription/");
                // MarkPaid is expected to throw, showing there is no second subscription waiting
                // to be paid.
                Assert.Throws<Stripe.StripeException>(() => Stripe.StripeStore.MarkPaid(customer));
                // The cancel URL comes from the page rendered at 176, while the subscription was
                // active.
                Assert.AreEqual("Subscription terminated successfully.", (string)Api(client, Urls(page, "js-cancel-subscription").Single())["message"]);
                page = Get(client, "/Accounts/MyAccounts");
                Assert.AreEqual("Subscription created.", (string)Subscribe(Urls(page, "js-subscribe-button").Single())["message"]);
                StringAssert.Contains("js-cancel-subscription", Get(client, "/Accounts/MyAccounts"));

                // Deleting a card and a bank account.
                Assert.AreEqual("OK", (string)Api(client, Urls(page, "js-delete-card")[0])["status"]);
                // Bank accounts are removed with HTTP DELETE, so this request is built by hand
                // instead of through Post.
                var deleted = client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, Urls(page, "js-delete-account")[0])).GetAwaiter().GetResult();
                Assert.AreEqual("OK", (string)Api(deleted)["status"]);
                page = Get(client, "/Accounts/MyAccounts");
                // Of two cards and two bank accounts, one of each remains.
                Assert.AreEqual(1, Urls(page, "js-delete-card").Count);
                Assert.AreEqual(1, Urls(page, "js-delete-account").Count);
            }
        }
    }
}

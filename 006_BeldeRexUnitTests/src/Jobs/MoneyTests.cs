/*
 * Exercises the account, bank account, credit card, Stripe customer, subscription and transaction
 * routes with anonymous JSON bodies. Answers are read as raw JSON, so fields are looked up by
 * their camelCase names. Every add goes through Added, which checks the Created answer and returns
 * the new id. Later steps build their routes from that id, so the steps must run in the order
 * written. Lists are reduced to their ids with Ids before they are compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.ApiHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// A22–A24 on the routes and bodies the site's managers (001_Business) send.
    /// </summary>
    [TestFixture]
    public class MoneyTests
    {
        /// <summary>
        /// Asserts 201 Created, using the endpoint as the failure message, then reads the new id
        /// from the body's id field. It also checks that the Location header ends with
        /// /endpoint/id, ignoring case. For example, id 3 from accounts/add needs a Location ending
        /// in /accounts/3.
        /// </summary>
        private static int Added(HttpResponseMessage response, string endpoint)
        {
            Assert.AreEqual(HttpStatusCode.Created, response.StatusCode, endpoint);
            int id = Json(response)["id"].Value<int>();
            Assert.That(response.Headers.Location.ToString(), Does.EndWith($"/{endpoint}/{id}").IgnoreCase);
            return id;
        }

        /// <summary>
        /// Expects the body to be a JSON array whose elements each carry an id field.
        /// </summary>
        private static IEnumerable<int> Ids(HttpResponseMessage response) => Json(response).Select(e => e["id"].Value<int>());

        [Test]
        public void Accounts_AddChangeBalanceDescribeDelete()
        {
            using (var api = new ApiHost())
            {
                // The account starts at balance 0, so the two changes below simply add up.
                int id = Added(api.Post("accounts/add", new { Balance = 0.0, LoginId = 5, Description = "Primary Account" }), "accounts");

                // changebalance takes a bare number as a delta: 0 + 100 - 25.5 gives the 74.5 read
                // back below.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"accounts/changebalance/{id}", 100.0).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"accounts/changebalance/{id}", -25.5).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"accounts/adddescription/{id}", "Savings").StatusCode);
                var stored = Json(api.Send(HttpMethod.Get, $"accounts/{id}"));
                Assert.AreEqual(74.5, stored["balance"].Value<double>());
                Assert.AreEqual("Savings", stored["description"].Value<string>());

                // update replaces the balance outright, so it reads back as 10, not 74.5 + 10.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"accounts/update/{id}", new { Balance = 10.0, LoginId = 5, Description = "Primary Account" }).StatusCode);
                Assert.AreEqual(10.0, Json(api.Send(HttpMethod.Get, $"accounts/{id}"))["balance"].Value<double>());
                Assert.That(Ids(api.Send(HttpMethod.Get, "accounts")), Has.Member(id));

                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, $"accounts/delete/{id}").StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, $"accounts/{id}").StatusCode);
                // changebalance on an id that does not exist answers NotFound.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("accounts/changebalance/9999", 5.0).StatusCode);
            }
        }

        [Test]
        public void BankAccountsCardsCustomersSubscriptions()
        {
            using (var api = new ApiHost())
            {
                int bank = Added(api.Post("bankaccount/add", new { StripeBankAccountId = "ba_1", PrimaryAccountId = 1, LoginId = 5 }), "bankaccount");
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"bankaccount/addnickname/{bank}", "Checking").StatusCode);
                Assert.AreEqual("Checking", Json(api.Send(HttpMethod.Get, $"bankaccount/{bank}"))["nickname"].Value<string>());
                // The list for login 5 must hold exactly this bank account, and must be empty once
                // it is deleted.
                Assert.That(Ids(api.Send(HttpMethod.Get, "bankaccount/getuserbankaccounts/5")), Is.EqualTo(new[] { bank }));
                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, $"bankaccount/delete/{bank}").StatusCode);
                Assert.That(Ids(api.Send(HttpMethod.Get, "bankaccount/getuserbankaccounts/5")), Is.Empty);

                int card = Added(api.Post("CreditCard/add", new { ExternalCardId = "card_1", LastFourDigits = 4242, LoginId = 5 }), "CreditCard");
                // The second card makes the per-login list count two and gives finddefault a real
                // choice.
                Added(api.Post("CreditCard/add", new { ExternalCardId = "card_2", LastFourDigits = 1881, LoginId = 5 }), "CreditCard");
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"CreditCard/addnickname/{card}", "Visa").StatusCode);
                // The whole card is posted with IsDefault true. finddefault for login 5 must then
                // return this card along with its nickname.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"CreditCard/update/{card}", new { ExternalCardId = "card_1", LastFourDigits = 4242, LoginId = 5, NickName = "Visa", IsDefault = true }).StatusCode);
                var found = Json(api.Send(HttpMethod.Get, "CreditCard/finddefault/5"));
                Assert.AreEqual(card, found["id"].Value<int>());
                Assert.AreEqual("Visa", found["nickName"].Value<string>());
                Assert.That(Ids(api.Send(HttpMethod.Get, "CreditCard/getuserCreditCards/5")).Count(), Is.EqualTo(2));

                int customer = Added(api.Post("stripecustomer/add", new { ExternalStripeCustomerId = "cus_1", LoginId = 5 }), "stripecustomer");
                // The stripe customer of a login is read by the login's id.
                Assert.AreEqual(customer, Json(api.Send(HttpMethod.Get, "stripecustomer/5"))["id"].Value<int>());
                // update also takes the login id in its route, not the customer row's id.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("stripecustomer/update/5", new { ExternalStripeCustomerId = "cus_2", LoginId = 5 }).StatusCode);
                Assert.AreEqual("cus_2", Json(api.Send(HttpMethod.Get, "stripecustomer/5"))["externalStripeCustomerId"].Value<string>());

                // The subscription is added with PaidStatus false, so the paid check answers false
                // until updateByExternalId posts PaidStatus true.
                int subscription = Added(api.Post("subscription/add", new { Status = "incomplete", ExternalSubscriptionId = "sub_1", Amount = 20.0, LoginId = 5, PaidStatus = false, CreditCardId = card }), "subscription");
                Assert.IsFalse(ApiHost.Read<bool>(api.Send(HttpMethod.Get, "subscription/hasUserPaidForSubscription/5")));
                // The row is addressed by its external id sub_1 in the route rather than by its
                // row id.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("subscription/updateByExternalId/sub_1", new { Status = "active", ExternalSubscriptionId = "sub_1", Amount = 20.0, LoginId = 5, PaidStatus = true, CreditCardId = card }).StatusCode);
                Assert.AreEqual("active", Json(api.Send(HttpMethod.Get, "subscription/getByExternalId/sub_1"))["status"].Value<string>());
                Assert.IsTrue(ApiHost.Read<bool>(api.Send(HttpMethod.Get, "subscription/hasUserPaidForSubscription/5")));
                Assert.That(Ids(api.Send(HttpMethod.Get, "subscription/getByLoginId/5")), Is.EqualTo(new[] { subscription }));

                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, $"subscription/delete/{subscription}").StatusCode);
                Assert.That(Ids(api.Send(HttpMethod.Get, "subscription")), Has.No.Member(subscription));
                // An unknown external subscription id and an unknown card id both answer NotFound.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "subscription/getByExternalId/sub_none").StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("CreditCard/addnickname/9999", "None").StatusCode);
            }
        }

        [Test]
        public void Transactions_AddFindApproveInvalidate()
        {
            using (var api = new ApiHost())
            {
                // Kept as an anonymous object so it can be copied into a JObject for the update
                // below. The second deposit leaves out AmountLeftToRefund.
                var deposit = new { RequestedBy = 5, PerformedBy = -1, FromAccount = 1, ToAccount = 1, Amount = 50.0, TransactionType = "Deposit", ExternalTransactionID = "ch_1", AmountLeftToRefund = 50.0 };
                int first = Added(api.Post("transaction/add", deposit), "transaction");
                int second = Added(api.Post("transaction/add", new { RequestedBy = 5, PerformedBy = -1, FromAccount = 1, ToAccount = 1, Amount = 5.0, TransactionType = "Deposit", ExternalTransactionID = "ch_2" }), "transaction");

                Assert.AreEqual(first, Json(api.Send(HttpMethod.Get, "transaction/getbyexternalid/ch_1"))["id"].Value<int>());
                // Equivalence ignores order; both transactions belong to login 5 through
                // RequestedBy.
                Assert.That(Ids(api.Send(HttpMethod.Get, "transaction/getallbyloginid/5")), Is.EquivalentTo(new[] { first, second }));

                // approve answers a JSON bool in its body instead of signalling through the status
                // code.
                Assert.IsTrue(ApiHost.Read<bool>(api.Post($"transaction/approve/{first}")));
                // invalidate takes a map of transactionId (as a string) and reason instead of a
                // route id. Afterwards the approved row has isFinal true and isInvalid false, and
                // the invalidated row keeps the reason.
                Assert.IsTrue(ApiHost.Read<bool>(api.Post("transaction/invalidate", new Dictionary<string, string> { ["transactionId"] = second.ToString(), ["reason"] = "card_declined" })));
                var approved = Json(api.Send(HttpMethod.Get, $"transaction/{first}"));
                var invalid = Json(api.Send(HttpMethod.Get, $"transaction/{second}"));
                Assert.IsTrue(approved["isFinal"].Value<bool>());
                Assert.IsFalse(approved["isInvalid"].Value<bool>());
                Assert.IsTrue(invalid["isInvalid"].Value<bool>());
                Assert.AreEqual("card_declined", invalid["invalidationReason"].Value<string>());

                // The full deposit is reposted with only AmountLeftToRefund changed from 50 to 20,
                // so every other field goes in unchanged.
                var refunded = JObject.FromObject(deposit);
                refunded["AmountLeftToRefund"] = 20.0;
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"transaction/update/{first}", refunded).StatusCode);
                Assert.AreEqual(20.0, Json(api.Send(HttpMethod.Get, $"transaction/{first}"))["amountLeftToRefund"].Value<double>());

                Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, $"transaction/delete/{second}").StatusCode);
                // After the second transaction is deleted, the list must be exactly the first one.
                Assert.That(Ids(api.Send(HttpMethod.Get, "transaction")), Is.EqualTo(new[] { first }));

                // An unknown transaction is neither approved nor found.
                Assert.IsFalse(ApiHost.Read<bool>(api.Post("transaction/approve/9999")));
                // Approving an unknown id answers false above, while reading it answers NotFound.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Send(HttpMethod.Get, "transaction/9999").StatusCode);
            }
        }
    }
}

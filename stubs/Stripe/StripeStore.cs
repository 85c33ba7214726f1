// Stand-in for the Stripe billing service behind the 2019 Stripe.net client (not served here).
// Customers, cards, bank accounts, charges, refunds, transfers, plans, subscriptions and invoices
// live in this in-process store. Nothing is paid by the stand-in itself: a charge stays "pending"
// and an invoice stays unpaid until a test calls MarkPaid. AddPlan and CreateCardToken stand for
// the Stripe dashboard and Stripe.js, which the program does not call either.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Stripe
{
    public static class StripeConfiguration
    {
        public static string ApiKey { get; private set; }

        public static void SetApiKey(string newApiKey) => ApiKey = newApiKey;
    }

    public class StripeException : Exception
    {
        public StripeException(string message) : base(message) { }
    }

    public static class StripeStore
    {
        internal static readonly object Sync = new object();
        internal static readonly Dictionary<string, Customer> Customers = new Dictionary<string, Customer>();
        internal static readonly Dictionary<string, object> Sources = new Dictionary<string, object>();
        internal static readonly Dictionary<string, string> CardTokens = new Dictionary<string, string>();
        internal static readonly HashSet<string> UsedTokens = new HashSet<string>();
        internal static readonly Dictionary<string, Charge> Charges = new Dictionary<string, Charge>();
        internal static readonly List<Refund> Refunds = new List<Refund>();
        internal static readonly List<Transfer> Transfers = new List<Transfer>();
        internal static readonly Dictionary<string, Plan> Plans = new Dictionary<string, Plan>();
        internal static readonly Dictionary<string, Subscription> Subscriptions = new Dictionary<string, Subscription>();
        internal static readonly Dictionary<string, Invoice> Invoices = new Dictionary<string, Invoice>();

        internal static bool LiveMode => StripeConfiguration.ApiKey?.StartsWith("sk_live_") == true;

        internal static string NewId(string prefix) => prefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 24);

        /// <summary>Every call needs the secret key, as the service answers 401 without one.</summary>
        internal static void RequireKey()
        {
            if (string.IsNullOrEmpty(StripeConfiguration.ApiKey))
                throw new StripeException("No API key provided. Set your API key using StripeConfiguration.SetApiKey.");
        }

        internal static Customer GetCustomer(string id)
        {
            RequireKey();
            if (id == null || !Customers.TryGetValue(id, out var customer))
                throw new StripeException("No such customer: " + id);
            return customer;
        }

        /// <summary>A token is spent by its first use.</summary>
        internal static void SpendToken(string token)
        {
            if (string.IsNullOrEmpty(token)) throw new StripeException("Missing required param: source.");
            if (!UsedTokens.Add(token)) throw new StripeException("You cannot use a Stripe token more than once: " + token);
        }

        internal static BankAccount AddBankAccount(Customer customer, string token)
        {
            if (CardTokens.ContainsKey(token ?? "")) throw new StripeException("Token " + token + " is not a bank account token.");
            SpendToken(token);
            var account = new BankAccount { Id = NewId("ba"), CustomerId = customer.Id };
            Sources[account.Id] = account;
            customer.DefaultSourceId ??= account.Id;
            return account;
        }

        internal static void DeleteSource<T>(string customerId, string id) where T : class
        {
            var customer = GetCustomer(customerId);
            if (id == null || !Sources.TryGetValue(id, out var source) || !(source is T) || OwnerOf(source) != customer.Id)
                throw new StripeException("No such source: " + id);
            Sources.Remove(id);
            if (customer.DefaultSourceId == id) customer.DefaultSourceId = null;
        }

        internal static string OwnerOf(object source) => (source as BankAccount)?.CustomerId ?? (source as Card)?.CustomerId;

        // ---- calls for tests only (the dashboard, Stripe.js and the payer) ----

        /// <summary>Creates a plan, as one would in the Stripe dashboard. Amount is in cents.</summary>
        public static void AddPlan(string planId, long amount)
        {
            lock (Sync) Plans[planId] = new Plan { Id = planId, Amount = amount };
        }

        /// <summary>Tokenizes a card number, as Stripe.js does in the browser; returns the token id.</summary>
        public static string CreateCardToken(string cardNumber)
        {
            if (cardNumber == null || cardNumber.Length < 12 || cardNumber.Length > 19 || !cardNumber.All(char.IsDigit))
                throw new StripeException("Your card number is incorrect.");
            lock (Sync)
            {
                var token = NewId("tok");
                CardTokens[token] = cardNumber;
                return token;
            }
        }

        /// <summary>
        /// Marks a charge, an invoice, a subscription's latest invoice or a customer's latest unpaid
        /// invoice paid, and returns the JSON of the event Stripe would post to the webhook
        /// (charge.succeeded or invoice.payment_succeeded); throws when there is nothing to pay.
        /// </summary>
        public static string MarkPaid(string id)
        {
            lock (Sync)
            {
                if (Charges.TryGetValue(id, out var charge))
                {
                    charge.Status = "succeeded";
                    return EventJson("charge.succeeded", ChargeJson(charge));
                }
                if (Subscriptions.TryGetValue(id, out var subscription)) id = subscription.LatestInvoiceId;
                if (Customers.ContainsKey(id)) id = Invoices.Values.LastOrDefault(i => i.CustomerId == id && !i.Paid)?.Id ?? id;
                if (!Invoices.TryGetValue(id, out var invoice)) throw new StripeException("No such charge, invoice or subscription: " + id);
                invoice.Paid = true;
                Subscriptions[invoice.SubscriptionId].Status = "active";
                return EventJson("invoice.payment_succeeded", new JObject
                {
                    ["id"] = invoice.Id, ["object"] = "invoice", ["customer"] = invoice.CustomerId,
                    ["subscription"] = invoice.SubscriptionId, ["amount_due"] = invoice.AmountDue,
                    ["amount_paid"] = invoice.AmountDue, ["paid"] = true
                });
            }
        }

        internal static JObject ChargeJson(Charge charge) => new JObject
        {
            ["id"] = charge.Id, ["object"] = "charge", ["amount"] = charge.Amount,
            ["amount_refunded"] = charge.AmountRefunded, ["currency"] = charge.Currency,
            ["customer"] = charge.CustomerId, ["source"] = charge.SourceId, ["status"] = charge.Status,
            ["paid"] = charge.Status == "succeeded", ["failure_message"] = null
        };

        internal static string EventJson(string type, JObject dataObject) => new JObject
        {
            ["id"] = NewId("evt"), ["object"] = "event", ["type"] = type, ["livemode"] = LiveMode,
            ["created"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["data"] = new JObject { ["object"] = dataObject }
        }.ToString();
    }
}

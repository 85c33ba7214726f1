// Stand-in for the Stripe.net (2019) service classes BeldeRex calls on the Stripe billing service.
// Each call works on the in-memory store (StripeStore.cs) and fails, as the service does, on an
// unknown id, a spent token or a source of another customer. Charges stay "pending" and invoices
// unpaid: only a test's StripeStore.MarkPaid settles them.
using System.Collections.Generic;
using System.Linq;

namespace Stripe
{
    public class CustomerService
    {
        public Customer Create(CustomerCreateOptions options)
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                var customer = new Customer { Id = StripeStore.NewId("cus") };
                // Any source token is taken as a bank account here, so a card token throws; Stripe
                // also accepts card tokens as a customer's source.
                if (options.SourceToken != null) StripeStore.AddBankAccount(customer, options.SourceToken);
                StripeStore.Customers[customer.Id] = customer;
                return customer;
            }
        }
    }

    public class BankAccountService
    {
        public BankAccount Create(string customerId, BankAccountCreateOptions options)
        {
            lock (StripeStore.Sync) return StripeStore.AddBankAccount(StripeStore.GetCustomer(customerId), options.SourceToken);
        }

        public void Delete(string customerId, string bankAccountId)
        {
            lock (StripeStore.Sync) StripeStore.DeleteSource<BankAccount>(customerId, bankAccountId);
        }
    }

    public class CardService
    {
        public Card Create(string customerId, CardCreateOptions options)
        {
            lock (StripeStore.Sync)
            {
                var customer = StripeStore.GetCustomer(customerId);
                var token = options.SourceToken;
                if (token == null || !StripeStore.CardTokens.TryGetValue(token, out var number))
                    throw new StripeException("No such token: " + token);
                StripeStore.SpendToken(token);
                var card = new Card { Id = StripeStore.NewId("card"), CustomerId = customer.Id, Last4 = number.Substring(number.Length - 4) };
                StripeStore.Sources[card.Id] = card;
                customer.DefaultSourceId ??= card.Id;
                return card;
            }
        }

        public void Delete(string customerId, string cardId)
        {
            lock (StripeStore.Sync) StripeStore.DeleteSource<Card>(customerId, cardId);
        }
    }

    public class ChargeService
    {
        public Charge Create(ChargeCreateOptions options)
        {
            lock (StripeStore.Sync)
            {
                var customer = StripeStore.GetCustomer(options.CustomerId);
                if (!(options.Amount > 0)) throw new StripeException("Invalid positive integer: amount");
                if (string.IsNullOrEmpty(options.Currency)) throw new StripeException("Missing required param: currency.");
                var sourceId = options.SourceId ?? customer.DefaultSourceId;
                if (sourceId == null || !StripeStore.Sources.TryGetValue(sourceId, out var source) || StripeStore.OwnerOf(source) != customer.Id)
                    throw new StripeException("Customer " + customer.Id + " does not have a linked source with ID " + sourceId + ".");
                var charge = new Charge
                {
                    Id = StripeStore.NewId("ch"), Amount = options.Amount.Value, Currency = options.Currency,
                    CustomerId = customer.Id, SourceId = sourceId, Status = "pending"
                };
                StripeStore.Charges[charge.Id] = charge;
                return charge;
            }
        }
    }

    public class RefundService
    {
        public Refund Create(RefundCreateOptions options)
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                if (options.ChargeId == null || !StripeStore.Charges.TryGetValue(options.ChargeId, out var charge))
                    throw new StripeException("No such charge: " + options.ChargeId);
                var amount = options.Amount ?? charge.Amount - charge.AmountRefunded;
                if (amount <= 0 || amount > charge.Amount - charge.AmountRefunded)
                    throw new StripeException("Refund amount (" + amount + ") is greater than unrefunded amount on charge (" + (charge.Amount - charge.AmountRefunded) + ")");
                charge.AmountRefunded += amount;
                var refund = new Refund { Id = StripeStore.NewId("re"), Amount = amount, ChargeId = charge.Id };
                StripeStore.Refunds.Add(refund);
                return refund;
            }
        }
    }

    public class TransferService
    {
        public Transfer Create(TransferCreateOptions options)
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                if (string.IsNullOrEmpty(options.Destination)) throw new StripeException("Missing required param: destination.");
                if (!(options.Amount > 0)) throw new StripeException("Invalid positive integer: amount");
                // Currency is never checked for presence, so a missing currency finds no balance
                // and fails as insufficient funds, whereas Stripe answers that the currency param
                // is required.
                var available = BalanceService.Available().FirstOrDefault(b => b.Currency == options.Currency)?.Amount ?? 0;
                if (options.Amount > available) throw new StripeException("Insufficient funds in Stripe account.");
                var transfer = new Transfer { Id = StripeStore.NewId("tr"), Amount = options.Amount.Value, Currency = options.Currency };
                StripeStore.Transfers.Add(transfer);
                return transfer;
            }
        }
    }

    public class BalanceService
    {
        public Balance Get()
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                return new Balance { Available = Available() };
            }
        }

        /// <summary>Per currency ("usd" always listed): paid charges less refunds and transfers, in cents.</summary>
        internal static List<BalanceAmount> Available()
        {
            var totals = new Dictionary<string, long> { ["usd"] = 0 };
            void Add(string currency, long amount) => totals[currency] = totals.GetValueOrDefault(currency) + amount;
            // A paid charge counts in full and at once here, whereas Stripe first holds funds as
            // pending and takes its fees before they become available.
            foreach (var c in StripeStore.Charges.Values.Where(c => c.Status == "succeeded")) Add(c.Currency, c.Amount);
            foreach (var r in StripeStore.Refunds) Add(StripeStore.Charges[r.ChargeId].Currency, -r.Amount);
            foreach (var t in StripeStore.Transfers) Add(t.Currency, -t.Amount);
            return totals.Select(t => new BalanceAmount { Currency = t.Key, Amount = t.Value }).ToList();
        }
    }

    public class PlanService
    {
        public Plan Get(string planId)
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                if (planId == null || !StripeStore.Plans.TryGetValue(planId, out var plan)) throw new StripeException("No such plan: " + planId);
                return plan;
            }
        }
    }

    public class SubscriptionService
    {
        public Subscription Create(SubscriptionCreateOptions options)
        {
            lock (StripeStore.Sync)
            {
                var customer = StripeStore.GetCustomer(options.CustomerId);
                if (options.Items == null || options.Items.Count == 0) throw new StripeException("Missing required param: items.");
                var plans = options.Items.Select(i => new PlanService().Get(i.PlanId)).ToList();
                var sourceId = options.DefaultSource ?? customer.DefaultSourceId;
                if (sourceId == null || !StripeStore.Sources.TryGetValue(sourceId, out var source) || StripeStore.OwnerOf(source) != customer.Id)
                    throw new StripeException("This customer has no attached payment source or default payment method.");
                // The subscription starts incomplete with an unpaid invoice, whereas Stripe
                // charges the default source on creation and returns the subscription active when
                // that payment succeeds.
                var subscription = new Subscription { Id = StripeStore.NewId("sub"), Status = "incomplete" };
                var invoice = new Invoice
                {
                    Id = StripeStore.NewId("in"), CustomerId = customer.Id, SubscriptionId = subscription.Id,
                    AmountDue = plans.Sum(p => p.Amount ?? 0), Paid = false
                };
                subscription.LatestInvoiceId = invoice.Id;
                StripeStore.Invoices[invoice.Id] = invoice;
                StripeStore.Subscriptions[subscription.Id] = subscription;
                return subscription;
            }
        }

        public Subscription Get(string subscriptionId)
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                if (subscriptionId == null || !StripeStore.Subscriptions.TryGetValue(subscriptionId, out var subscription))
                    throw new StripeException("No such subscription: " + subscriptionId);
                return subscription;
            }
        }

        public Subscription Cancel(string subscriptionId)
        {
            lock (StripeStore.Sync)
            {
                var subscription = Get(subscriptionId);
                subscription.Status = "canceled";
                return subscription;
            }
        }
    }

    public class InvoiceService
    {
        public Invoice Get(string invoiceId)
        {
            lock (StripeStore.Sync)
            {
                StripeStore.RequireKey();
                if (invoiceId == null || !StripeStore.Invoices.TryGetValue(invoiceId, out var invoice)) throw new StripeException("No such invoice: " + invoiceId);
                return invoice;
            }
        }
    }

    /// <summary>
    /// Checks the Stripe-Signature header of a webhook: "t=timestamp,v1=signature", where the
    /// signature is the hex HMAC-SHA256 of "timestamp.body" under the endpoint's secret.
    /// </summary>
    public static class EventUtility
    {
        public static void ValidateSignature(string json, string stripeSignatureHeader, string secret, long tolerance = 300)
        {
            var parts = (stripeSignatureHeader ?? "").Split(',').Select(p => p.Split('=', 2)).Where(p => p.Length == 2).ToList();
            var timestamp = parts.FirstOrDefault(p => p[0] == "t")?[1];
            if (timestamp == null || !long.TryParse(timestamp, out var seconds) || System.Math.Abs(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() - seconds) > tolerance)
                throw new StripeException("The signature's timestamp is missing or outside the tolerance zone");
            using (var hmac = new System.Security.Cryptography.HMACSHA256(System.Text.Encoding.UTF8.GetBytes(secret ?? "")))
            {
                var expected = System.Text.Encoding.ASCII.GetBytes(System.Convert.ToHexString(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(timestamp + "." + json))).ToLowerInvariant());
                if (!parts.Any(p => p[0] == "v1" && System.Security.Cryptography.CryptographicOperations.FixedTimeEquals(expected, System.Text.Encoding.ASCII.GetBytes(p[1]))))
                    throw new StripeException("No signatures found matching the expected signature for payload");
            }
        }
    }
}

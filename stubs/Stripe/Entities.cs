// Stand-in for the Stripe.net (2019) objects the Stripe billing service returns: public are only
// the members BeldeRex reads; the internal ones are what the in-memory store (StripeStore.cs) keeps.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Stripe
{
    public abstract class StripeEntity
    {
        public string Id { get; set; }

        /// <summary>
        /// The JSON here holds only public properties, because Newtonsoft skips the internal ones,
        /// so amounts and owner ids never show; a Stripe.net entity prints all its fields.
        /// </summary>
        public override string ToString() => GetType().Name + " " + JsonConvert.SerializeObject(this);
    }

    public class Customer : StripeEntity
    {
        public string DefaultSourceId { get; set; }
    }

    public class BankAccount : StripeEntity
    {
        internal string CustomerId { get; set; }
    }

    public class Card : StripeEntity
    {
        internal string CustomerId { get; set; }
        public string Last4 { get; set; }
    }

    public class Charge : StripeEntity
    {
        internal long Amount { get; set; }
        internal long AmountRefunded { get; set; }
        internal string Currency { get; set; }
        internal string CustomerId { get; set; }
        internal string SourceId { get; set; }
        public string Status { get; set; }
    }

    public class Refund : StripeEntity
    {
        internal long Amount { get; set; }
        internal string ChargeId { get; set; }
    }

    public class Transfer : StripeEntity
    {
        internal long Amount { get; set; }
        internal string Currency { get; set; }
    }

    public class Plan : StripeEntity
    {
        public long? Amount { get; set; }
    }

    public class Subscription : StripeEntity
    {
        public string Status { get; set; }
        public string LatestInvoiceId { get; set; }
    }

    public class Invoice : StripeEntity
    {
        internal string CustomerId { get; set; }
        internal string SubscriptionId { get; set; }
        internal long AmountDue { get; set; }
        public bool Paid { get; set; }
    }

    public class Balance
    {
        public List<BalanceAmount> Available { get; set; }
    }

    public class BalanceAmount
    {
        public long Amount { get; set; }
        internal string Currency { get; set; }
    }
}

// Stand-in for the Stripe.net (2019) request options BeldeRex fills in for the Stripe billing
// service; only the fields it sets.
using System.Collections.Generic;

namespace Stripe
{
    public class CustomerCreateOptions
    {
        /// <summary>
        /// This stub's CustomerService never stores Description or Metadata, unlike Stripe, which
        /// keeps both on the customer.
        /// </summary>
        public string Description { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
        public string SourceToken { get; set; }
    }

    public class BankAccountCreateOptions
    {
        public string SourceToken { get; set; }
    }

    public class CardCreateOptions
    {
        public string SourceToken { get; set; }
    }

    public class ChargeCreateOptions
    {
        public long? Amount { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
        public string SourceId { get; set; }
        public string CustomerId { get; set; }
    }

    public class RefundCreateOptions
    {
        public long? Amount { get; set; }
        public string ChargeId { get; set; }
    }

    public class TransferCreateOptions
    {
        public long? Amount { get; set; }
        public string Currency { get; set; }
        public string Destination { get; set; }
        public string SourceType { get; set; }
    }

    public class SubscriptionItemOption
    {
        public string PlanId { get; set; }
    }

    public class SubscriptionCreateOptions
    {
        public string CustomerId { get; set; }
        public List<SubscriptionItemOption> Items { get; set; }
        public string DefaultSource { get; set; }
    }
}

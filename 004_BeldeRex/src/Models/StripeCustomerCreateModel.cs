/*
 * Pairs a created Stripe customer's id with its bank account id.
 */
namespace BeldeRex.Models
{
    public class StripeCustomerCreateModel
    {
        public string CustomerId { get; set; }
        public string BankAccountId { get; set; }
    }
}

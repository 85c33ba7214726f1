/*
 * Returns a created Stripe subscription's id together with its status text.
 */
namespace BeldeRex.Models
{
    public class StripeSubscriptionCreateModel
    {
        public string SubscriptionId { get; set; }
        public string Status { get; set; }
    }
}

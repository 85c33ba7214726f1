/*
 * Holds the stripe_user_id, refresh_token and access_token of a connected Stripe account.
 */
namespace BeldeRex.Models
{
    public class StripeConnectAccount
    {
        public string stripe_user_id { get; set; }
        public string refresh_token { get; set; }
        public string access_token { get; set; }
    }
}

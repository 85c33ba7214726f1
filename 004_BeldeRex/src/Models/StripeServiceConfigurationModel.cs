/*
 * Carries Stripe keys, the client id, a production flag and subscription plan id and amount to a
 * view, along with the logged-in user fields.
 */
using BeldeRex.Models.Legacy;

namespace BeldeRex.Models
{
    public class StripeServiceConfigurationModel : BaseModel
    {
        public string StripeSecretKey { get; set; }
        public string StripePublishableKey { get; set; }
        public string StripeOAuthToken { get; set; }
        public bool ProductionMode { get; set; }
        public string StripeClientId { get; set; }
        public string StripeSubscriptionPlanId { get; set; }
        public decimal StripeSubscriptionPlanAmount { get; set; }
    }
}

/*
 * Contract for one stored record of runtime settings, which lives in the database like other
 * entities. It holds the Plaid and Stripe credentials and endpoints, a production-mode switch, and
 * the subscription plan id with its price.
 */
namespace Entities.Interfaces
{
    public interface IStartupSettings : IEntity
    {
        string PlaidEndpoint { get; set; }
        string PlaidClientId { get; set; }
        string PlaidPublicKey { get; set; }
        string PlaidSecret { get; set; }
        bool ProductionMode { get; set; }
        string StripeClientId { get; set; }
        string StripeOAuthToken { get; set; }
        string StripePublishableKey { get; set; }
        string StripeSecretKey { get; set; }
        string SubscriptionPlanId { get; set; }
        /// <summary>
        /// The price is a decimal, while ISubscription.Amount is a double.
        /// </summary>
        decimal SubscriptionAmount { get; set; }
    }
}

/*
 * Maps a settings row holding Plaid and Stripe configuration strings, a production mode flag, and
 * a subscription plan id with its amount.
 */
using Entities.Interfaces;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("StartupSettings", Schema = "BELDEREX")]
    public class StartupSettings : BaseEntity, IStartupSettings
    {
        /// <summary>
        /// Each string column here is capped at 300 characters.
        /// </summary>
        [Column(TypeName = "varchar(300)")]
        public string PlaidEndpoint { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string PlaidClientId { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string PlaidPublicKey { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string PlaidSecret { get; set; }
        /// <summary>
        /// No column type is given, so the mapping uses the provider's default for a bool.
        /// </summary>
        public bool ProductionMode { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string StripeClientId { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string StripeOAuthToken { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string StripePublishableKey { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string StripeSecretKey { get; set; }
        [Column(TypeName = "varchar(300)")]
        public string SubscriptionPlanId { get; set; }
        /// <summary>
        /// Holds two decimal places, so 9.99 fits exactly while a third digit is not kept.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal SubscriptionAmount { get; set; }
    }
}

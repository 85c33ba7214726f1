/*
 * Legacy row linking a Stripe customer id string to a user, with column mappings.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface IExternalStripeAccount
    {
        [Column("ExternalStripeAccountID")]
        int ExternalStripeAccountId { get; set; }
        [Column("ExternalStripeCustomerID")]
        string ExternalStripeCustomerId { get; set; }
        [Column("UserID")]
        int UserId { get; set; }
        [Column("CreatedAt")]
        DateTime CreatedAt { get; set; }
        [Column("UpdatedAt")]
        DateTime UpdatedAt { get; set; }
        /// <summary>
        /// DeletedAt is the only nullable timestamp, so UpdatedAt always holds a value.
        /// </summary>
        [Column("DeletedAt")]
        DateTime? DeletedAt { get; set; }
    }
}

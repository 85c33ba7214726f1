/*
 * Maps a user id to an external Stripe customer id, with created, updated and optional deleted
 * times.
 */
using System;

namespace Entities.Legacy
{
    public class ExternalStripeAccount : IExternalStripeAccount
    {
        public int ExternalStripeAccountId { get; set; }
        public string ExternalStripeCustomerId { get; set; }
        public int UserId { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        /// <summary>
        /// Only DeletedAt is nullable; null means no deletion time is recorded.
        /// </summary>
        public DateTime? DeletedAt { get; set; }
    }
}

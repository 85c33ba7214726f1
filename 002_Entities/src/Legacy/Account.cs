/*
 * Holds one account row as a flat record: its Type string, balance, owning user and timestamps,
 * plus the fields of an attached external account copied alongside, and exposes the three Type
 * values as static strings.
 */
using System;

namespace Entities.Legacy
{
    public class Account : IAccount
    {
        /// <summary>
        /// Type values to compare against Type; they are static fields rather than constants, so
        /// they are read at run time.
        /// </summary>
        public static string PRIMARY = "PRIMARY";

        public static string EXTERNAL = "EXTERNAL";

        public static string STRIPE_CONNECT = "STRIPE_CONNECT";
        public int AccountId { get; set; }
        public string Type { get; set; }
        public decimal Balance { get; set; }
        public int UserId { get; set; }
        public DateTime CreatedAt { get; set; }
        /// <summary>
        /// Nullable, unlike CreatedAt, so an account can exist with no update or deletion time.
        /// </summary>
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
        public int? ExternalBankAccountId { get; set; }
        public string ExternalAccountId { get; set; }
        public string ExternalAccountType { get; set; }
        public string ExternalAccountNickname { get; set; }
        public DateTime? ExternalAccountCreatedAt { get; set; }
        public DateTime? ExternalAccountUpdatedAt { get; set; }
        public DateTime? ExternalAccountDeletedAt { get; set; }
    }
}

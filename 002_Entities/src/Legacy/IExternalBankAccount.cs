/*
 * Legacy row for an external bank account attached to an account, with each property mapped to a
 * named column. ExternalAccountType and Nickname correspond to the flattened External* fields that
 * legacy IAccount carries.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface IExternalBankAccount
    {
        [Column("ExternalBankAccountID")]
        int ExternalBankAccountId { get; set; }
        [Column("ExternalAccountID")]
        int ExternalAccountId { get; set; }
        [Column("ExternalAccountType")]
        string ExternalAccountType { get; set; }
        [Column("Nickname")]
        string Nickname { get; set; }
        [Column("AccountID")]
        int AccountId { get; set; }
        [Column("CreatedAt")]
        DateTime CreatedAt { get; set; }
        /// <summary>
        /// Both UpdatedAt and DeletedAt are non-nullable here, unlike in legacy IAccount and
        /// IExternalStripeAccount.
        /// </summary>
        [Column("UpdatedAt")]
        DateTime UpdatedAt { get; set; }
        [Column("DeletedAt")]
        DateTime DeletedAt { get; set; }
    }
}

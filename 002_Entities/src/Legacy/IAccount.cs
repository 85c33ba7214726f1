/*
 * Legacy account shape, with each property mapped to a named database column. It holds both the
 * account's own data and flattened fields from its linked external account.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface IAccount
    {
        [Column("AccountID")]
        int AccountId { get; set; }
        [Column("Type")]
        String Type { get; set; }
        [Column("Balance")]
        Decimal Balance { get; set; }
        [Column("UserID")]
        int UserId { get; set; }
        [Column("CreatedAt")]
        DateTime CreatedAt { get; set; }
        [Column("UpdatedAt")]
        DateTime? UpdatedAt { get; set; }
        [Column("DeletedAt")]
        DateTime? DeletedAt { get; set; }


        /// <summary>
        /// Every external-account field here is nullable or a reference type, so an account with no
        /// linked external account can leave all of them empty. ExternalAccountId is a string here,
        /// while IExternalBankAccount stores it as an int.
        /// </summary>
        [Column("ExternalBankAccountID")]
        int? ExternalBankAccountId { get; set; }
        [Column("ExternalAccountID")]
        String ExternalAccountId { get; set; }
        [Column("ExternalAccountType")]
        String ExternalAccountType { get; set; }
        [Column("ExternalAccountNickname")]
        String ExternalAccountNickname { get; set; }
        [Column("ExternalAccountCreatedAt")]
        DateTime? ExternalAccountCreatedAt { get; set; }
        [Column("ExternalAccountUpdatedAt")]
        DateTime? ExternalAccountUpdatedAt { get; set; }
        [Column("ExternalAccountDeletedAt")]
        DateTime? ExternalAccountDeletedAt { get; set; }


    }
}

/*
 * Legacy transaction row with column mappings, covering who requested and performed it, the
 * amount, type, external id, and validity and finality flags.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface ITransaction
    {
        [Column("TransactionID")]
        int TransactionId { get; set; }
        /// <summary>
        /// The source and destination are typed as Account objects, though each maps to a single
        /// named column, whereas the newer ITransaction holds them as integer ids.
        /// </summary>
        [Column("FromAccount")]
        Account FromAccount { get; set; }
        [Column("ToAccount")]
        Account ToAccount { get; set; }
        /// <summary>
        /// Amount is a decimal here but a double in the newer ITransaction.
        /// </summary>
        [Column("Amount")]
        Decimal Amount { get; set; }
        [Column("RequestedBy")]
        int RequestedBy { get; set; }
        [Column("PerformedBy")]
        int PerformedBy { get; set; }
        [Column("TransactionType")]
        string TransactionType { get; set; }
        [Column("ExternalTransactionID")]
        string ExternalTransactionID { get; set; }
        [Column("IsInvalid")]
        bool IsInvalid { get; set; }
        [Column("IsFinal")]
        bool IsFinal { get; set; }
        [Column("InvalidationReason")]
        string InvalidationReason { get; set; }
        [Column("CreatedAt")]
        DateTime CreatedAt { get; set; }
        [Column("UpdatedAt")]
        DateTime UpdatedAt { get; set; }
        [Column("DeletedAt")]
        DateTime ? DeletedAt { get; set; }

        
    }
}

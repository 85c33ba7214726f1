/*
 * Records a money movement between accounts: who asked for it and who performed it, source and
 * destination account ids, amount and type, an external id, validity and final flags, and refund
 * tracking.
 */
using Entities.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("Transaction", Schema = "ACCOUNTING")]
    public class Transaction : BaseEntity, ITransaction
    {
        #region table attributes
        [ForeignKey("LoginId")]
        public int RequestedBy { get; set; }

        /// <summary>
        /// Required and stored as a plain int, while RequestedBy carries a ForeignKey attribute.
        /// </summary>
        [Required]
        [Column(TypeName = "int")]
        public int PerformedBy { get; set; }

        [ForeignKey("BankAccount")]
        public int FromAccount { get; set; }

        [ForeignKey("Account")]
        public int ToAccount { get; set; }

        [Required]
        [Column(TypeName = "decimal(18,2)")]
        public double Amount { get; set; }
        
        [Column(TypeName = "varchar(300)")]
        public string TransactionType { get; set; }

        [Column(TypeName = "varchar(300)")]
        public string ExternalTransactionID { get; set; }

        /// <summary>
        /// IsInvalid and IsFinal are independent flags; InvalidationReason holds the text that
        /// explains an invalid one.
        /// </summary>
        public bool IsInvalid { get; set; }
        public bool IsFinal { get; set; }

        [Column(TypeName = "varchar(300)")]
        public string InvalidationReason { get; set; }

        [Column(TypeName = "varchar(300)")]
        public string RefundFrom { get; set; }

        /// <summary>
        /// Amount still refundable, kept at two decimal places like Amount.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public double AmountLeftToRefund { get; set; }

        #endregion
    }
}

/*
 * Points at the source and target accounts as whole Account objects rather than ids, and keeps the
 * amount as decimal. IsInvalid, IsFinal and a free-text reason record the outcome. Unlike the
 * mapped entities it has no table attributes and implements ITransaction directly.
 */
using System;

namespace Entities.Legacy
{
    /// <summary>
    /// Legacy money movement record between two legacy accounts, as TransactionDB reads it.
    /// </summary>
    public class Transaction : ITransaction
    {
        public int TransactionId { get; set; }
        public Account FromAccount { get; set; }
        public Account ToAccount { get; set; }
        public decimal Amount { get; set; }
        public int RequestedBy { get; set; }
        public int PerformedBy { get; set; }
        public string TransactionType { get; set; }
        public string ExternalTransactionID { get; set; }
        public bool IsInvalid { get; set; }
        public bool IsFinal { get; set; }
        public string InvalidationReason { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}

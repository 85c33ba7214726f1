/*
 * Contract for a money movement between two accounts. Unlike the other interfaces here it does not
 * extend IEntity, and it refers to accounts and users by integer ids.
 */
namespace Entities.Interfaces
{
    public interface ITransaction
    {
        int RequestedBy { get; set; }
        int PerformedBy { get; set; }
        int FromAccount { get; set; }
        int ToAccount { get; set; }
        double Amount { get; set; }
        string TransactionType { get; set; }
        string ExternalTransactionID { get; set; }
        bool IsInvalid { get; set; }
        bool IsFinal { get; set; }
        string InvalidationReason { get; set; }
    }
}

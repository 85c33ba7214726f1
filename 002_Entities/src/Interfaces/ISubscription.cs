/*
 * Contract for a login's subscription, with its external id, amount, status and paid flag.
 */
namespace Entities.Interfaces
{
    public interface ISubscription : IEntity
    {
        string Status { get; set; }
        string ExternalSubscriptionId { get; set; }
        double Amount { get; set; }
        int LoginId { get; set; }
        bool PaidStatus { get; set; }
    }
}

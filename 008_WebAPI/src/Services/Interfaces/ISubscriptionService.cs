/*
 * Subscriptions keyed by int id or by an external subscription id string, with reads and updates
 * on both keys, listing per loginId, and HasUserPaidForSubscription giving a bool for a login.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface ISubscriptionService
    {
        bool Update(int id, Subscription subscription);
        Subscription GetSubscription(int id);
        IEnumerable<Subscription> GetAllSubscriptions();
        bool Add(Subscription subscription);
        bool DeleteSubscription(int id);
        Subscription GetSubscriptionByExternalId(string ExternalSubscriptionId);
        bool UpdateSubscriptionByExternalId(string ExternalSubscriptionId, Subscription subscription);
        bool HasUserPaidForSubscription(int loginId);
        IEnumerable<Subscription> GetByLoginId(int loginId);
    }
}

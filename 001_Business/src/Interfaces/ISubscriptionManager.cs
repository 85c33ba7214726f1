/*
 * Stores subscriptions under an internal id and also under an external subscription id string, so
 * a record can be read or updated by either key. It also lists one login's subscriptions and
 * answers whether that login has paid.
 */
using Entities;
using System;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface ISubscriptionManager
    {
        Boolean Update(int id, Subscription subscription);
        Subscription GetSubscription(int id);
        IEnumerable<Subscription> GetAllSubscriptions();
        int Add(Subscription subscription);
        Boolean DeleteSubscription(int id);
        Subscription GetSubscriptionByExternalId(String ExternalSubscriptionId);
        Boolean UpdateByExternalId(String ExternalSubscriptionId, Subscription subscription);
        Boolean HasUserPaidForSubscription(int loginId);
        IEnumerable<Subscription> GetByLoginId(int loginId);
    }
}

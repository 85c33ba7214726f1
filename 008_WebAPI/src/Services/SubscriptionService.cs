/*
 * Handles subscription records by internal id, by external subscription id and by login, and
 * decides whether a login has paid. Updates by external id first resolve to the stored record and
 * then reuse the id-based Update, so both routes share the same null and existence checks.
 * HasUserPaidForSubscription reads every subscription for the login and grants access only when
 * exactly one exists and it is marked paid.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using System.Linq;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class SubscriptionService : ISubscriptionService
    {
        private readonly ISubscriptionRepository _subscriptionRepository;

        public SubscriptionService(ISubscriptionRepository SubscriptionRepository)
        {
            _subscriptionRepository = SubscriptionRepository;
        }

        public bool Update(int id, Subscription subscription)
        {
            if (subscription == null)
                return false;

            var existingsubscription = _subscriptionRepository.Get(id);

            if (existingsubscription == null)
                return false;

            _subscriptionRepository.Update(existingsubscription, subscription);

            return true;
        }


        public Subscription GetSubscription(int id)
        {
            return _subscriptionRepository.Get(id);
        }

        public IEnumerable<Subscription> GetAllSubscriptions()
        {
            return _subscriptionRepository.GetAll();
        }

        public bool Add(Subscription subscription)
        {
            if (subscription == null)
                return false;

            _subscriptionRepository.Add(subscription);

            return true;
        }

        public bool DeleteSubscription(int id)
        {
            var existingsubscription = _subscriptionRepository.Get(id);

            if (existingsubscription == null)
                return false;

            _subscriptionRepository.Delete(existingsubscription);

            return true;
        }


        public Subscription GetSubscriptionByExternalId(string ExternalSubscriptionId)
        {
            return _subscriptionRepository.GetByExternalId(ExternalSubscriptionId);
        }


        /// <summary>
        /// Returns false when no subscription carries the external id; otherwise the found record's
        /// internal Id drives Update, which loads the record again and also returns false for a
        /// null subscription.
        /// </summary>
        public bool UpdateSubscriptionByExternalId(string ExternalSubscriptionId, Subscription subscription)
        {
            var existing = GetSubscriptionByExternalId(ExternalSubscriptionId);
            if (existing == null)
                return false;


            int subId = existing.Id;

            return Update(subId, subscription);
        }

        /// <summary>
        /// For example, no subscriptions gives false, two subscriptions give false even when both
        /// are paid, and a single subscription gives its own PaidStatus.
        /// </summary>
        public bool HasUserPaidForSubscription(int loginId)
        {
            var subs = _subscriptionRepository.GetByLoginId(loginId);

            if(subs.Count()==0) //if the user doesn't have a sub...don't allow premium view
            return false;

            if (subs.Count() > 1) //shouldn't have multiple subs
                return false;

            // The two checks leave exactly one item, so FirstOrDefault yields that subscription.
            var subscription= subs.FirstOrDefault();

            if (subscription.PaidStatus)
                return true;
            else
                return false;
        }

        public IEnumerable<Subscription> GetByLoginId(int loginId)
        {
            return _subscriptionRepository.GetByLoginId(loginId);
        }
    }
}

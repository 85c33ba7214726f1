/*
 * Extends base CRUD for subscriptions with a single lookup by string external id and a list lookup
 * by login id.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface ISubscriptionRepository : IBaseRepository<Subscription>
    {
        public Subscription GetByExternalId(string ExternalId);
        public IEnumerable<Subscription> GetByLoginId(int loginId);
    }
}

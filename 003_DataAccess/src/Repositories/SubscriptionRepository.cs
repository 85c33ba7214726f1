using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using Microsoft.EntityFrameworkCore;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database Subscription table
    /// </summary>
    public class SubscriptionRepository : BaseRepository<Subscription>, ISubscriptionRepository
    {
        private readonly BelderexContext _repoContext;
        /// <summary>
        /// The same Subscription set passed to the base class.
        /// </summary>
        private readonly DbSet<Subscription> _entity;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public SubscriptionRepository(BelderexContext repoContext) : base(repoContext, repoContext.Subscription)
        {
            _repoContext = repoContext;
            _entity = repoContext.Subscription;
        }

        /// <summary>
        /// Update Subscription record
        /// </summary>
        /// <param name="dbEntity">Subscription record to update</param>
        /// <param name="entity">New Subscription record properties to set</param>
        public override void Update(Subscription dbEntity, Subscription entity)
        {
            // All subscription fields are copied so the base Update saves them in one write.
            dbEntity.Status = entity.Status;
            dbEntity.ExternalSubscriptionId = entity.ExternalSubscriptionId;
            dbEntity.Amount = entity.Amount;
            dbEntity.LoginId = entity.LoginId;
            dbEntity.PaidStatus = entity.PaidStatus;
            dbEntity.CreditCardId = entity.CreditCardId;
            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// Get Subscription record by its External Id
        /// </summary>
        /// <param name="ExternalId">External Id</param>
        /// <returns>Subscription record, which has External Id attribute equal to provided <paramref name="ExternalId"/></returns>
        public Subscription GetByExternalId(string ExternalId)
        {
            // Deleted subscriptions are not excluded; null when no match.
            return _entity.Where(e => e.ExternalSubscriptionId == ExternalId).FirstOrDefault();
        }

        /// <summary>
        /// Get Subscription records by Login Id
        /// </summary>
        /// <param name="loginId">Login Id</param>
        /// <returns>Subscription records, which have LoginId attribute equal to provided <paramref name="loginId"/></returns>
        public IEnumerable<Subscription> GetByLoginId(int loginId)
        {
            // Materialized at once and includes deleted subscriptions.
            return _repoContext.Subscription.Where(e => e.LoginId == loginId).ToList();
        }
    }
}

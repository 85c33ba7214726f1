using System.Data.SqlClient;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using Microsoft.EntityFrameworkCore;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database StripeCustomer table
    /// </summary>
    public class StripeCustomerRepository : BaseRepository<StripeCustomer>, IStripeCustomerRepository
    {
        private readonly BelderexContext _repoContext;
        /// <summary>
        /// The same set passed to the base class, kept for the Get override.
        /// </summary>
        private readonly DbSet<StripeCustomer> _entities;

        /// <summary>
        /// Initializes a new instance of the <see cref="StripeCustomerRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public StripeCustomerRepository(BelderexContext repoContext) : base(repoContext, repoContext.StripeCustomer)
        {
            _repoContext = repoContext;
            _entities = repoContext.StripeCustomer;
        }

        /// <summary>
        /// Get <see cref="StripeCustomer"/> record by Login ID
        /// </summary>
        /// <param name="id">ID to use to get <see cref="StripeCustomer"/> record</param>
        /// <returns>StripeCustomer record, which LoginId is equal to provided id</returns>
        public override StripeCustomer Get(int id)
        {
            // Skips deleted customers; if several active rows share a login, the first is
            // returned, and null when none.
            return _entities.Where(e => e.LoginId == id && e.IsDeleted == false).FirstOrDefault();
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="StripeCustomer"/> record to update</param>
        /// <param name="entity">New <see cref="StripeCustomer"/> record properties to set</param>
        public override void Update(StripeCustomer dbEntity, StripeCustomer entity)
        {
            // The Stripe id and login link are copied before the base Update saves.
            dbEntity.ExternalStripeCustomerId = entity.ExternalStripeCustomerId;
            dbEntity.LoginId = entity.LoginId;
            base.Update(dbEntity, entity);
        }
    }
}

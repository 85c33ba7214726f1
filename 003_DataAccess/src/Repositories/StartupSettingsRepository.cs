using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using Microsoft.EntityFrameworkCore;
using System.Data.SqlClient;
using System.Linq;


namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database StartupSettings Table
    /// </summary>
    public class StartupSettingsRepository : BaseRepository<StartupSettings>, IStartupSettingsRepository
    {
        /// <summary>
        /// Held for Reset, which reads defaults through the context.
        /// </summary>
        private readonly BelderexContext _repoContext;
        private readonly DbSet<StartupSettings> _entities;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupSettingsRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public StartupSettingsRepository(BelderexContext repoContext) : base(repoContext, repoContext.StartupSettings)
        {
            _repoContext = repoContext;
            // The same set passed to the base class, kept here for the Get override.
            _entities = repoContext.StartupSettings;
        }

        /// <summary>
        /// Get <see cref="StartupSettings"/> record
        /// </summary>
        /// <param name="id">ID is not used for this method</param>
        /// <returns><see cref="StartupSettings"/> record</returns>
        public override StartupSettings Get(int id)
        {
            // Null if the row with Id 1 is missing.
            return _entities.Where(e => e.Id == 1).FirstOrDefault();
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="StartupSettings"/> record to update</param>
        /// <param name="entity">New <see cref="StartupSettings"/> record properties to set</param>
        public override void Update(StartupSettings dbEntity, StartupSettings entity)
        {
            // Copies every settings field, including the payment keys, before the base Update.
            dbEntity.PlaidEndpoint = entity.PlaidEndpoint;
            dbEntity.PlaidClientId = entity.PlaidClientId;
            dbEntity.PlaidPublicKey = entity.PlaidPublicKey;
            dbEntity.PlaidSecret = entity.PlaidSecret;
            dbEntity.ProductionMode = entity.ProductionMode;
            dbEntity.StripeClientId = entity.StripeClientId;
            dbEntity.StripeOAuthToken = entity.StripeOAuthToken;
            dbEntity.StripeSecretKey = entity.StripeSecretKey;
            dbEntity.StripePublishableKey = entity.StripePublishableKey;
            dbEntity.SubscriptionAmount = entity.SubscriptionAmount;
            dbEntity.SubscriptionPlanId = entity.SubscriptionPlanId;
            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// Reset <see cref="StartupSettings"/> record to the initial state
        /// </summary>
        public void Reset()
        {
            // Single throws when the row is absent, unlike Get, which returns null.
            var o = _repoContext.StartupSettings.Single(s => s.Id == 1);
            // Initial values come from the context, so Reset restores whatever it supplies.
            var n = _repoContext.GetStartupSettings();

            // The same field list as Update, so a new setting must be added to both.
            o.PlaidEndpoint = n.PlaidEndpoint;
            o.PlaidClientId = n.PlaidClientId;
            o.PlaidPublicKey = n.PlaidPublicKey;
            o.PlaidSecret = n.PlaidSecret;
            o.ProductionMode = n.ProductionMode;
            o.StripeClientId = n.StripeClientId;
            o.StripeOAuthToken = n.StripeOAuthToken;
            o.StripeSecretKey = n.StripeSecretKey;
            o.StripePublishableKey = n.StripePublishableKey;
            o.SubscriptionAmount = n.SubscriptionAmount;
            o.SubscriptionPlanId = n.SubscriptionPlanId;
            // Base Update writes the restored values for row 1.
            base.Update(o, n);
        }
    }
}

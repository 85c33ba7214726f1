using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database Signal table
    /// </summary>
    public class SignalRepository : BaseRepository<Signal>, ISignalRepository
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public SignalRepository(BelderexContext repoContext) : base(repoContext, repoContext.Signals)
        {

        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="Signal"/> record to update</param>
        /// <param name="entity">New <see cref="Signal"/> record properties to set</param>
        public override void Update(Signal dbEntity, Signal entity)
        {
            // Signal fields are copied before the base Update runs.
            dbEntity.SignalId = entity.SignalId;
            dbEntity.Widget = entity.Widget;
            dbEntity.Enabled = entity.Enabled;
            dbEntity.ShowOnHome = entity.ShowOnHome;

            // Base Update finishes the write.
            base.Update(dbEntity, entity);
        }
    }
}

using System.Data.SqlClient;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database TerminalError Table
    /// </summary>
    public class TerminalErrorRepository : BaseRepository<TerminalError>, ITerminalErrorRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalErrorRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public TerminalErrorRepository(BelderexContext repoContext) : base(repoContext, repoContext.TerminalErrors)
        {
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="TerminalError"/> record to update</param>
        /// <param name="entity">New <see cref="TerminalError"/> record properties to set</param>
        public override void Update(TerminalError dbEntity, TerminalError entity)
        {
            // The error can be moved to a different terminal as well as re-worded.
            dbEntity.TerminalId = entity.TerminalId;
            dbEntity.ErrorMessage = entity.ErrorMessage;
            // Base Update finishes and saves the record.
            base.Update(dbEntity, entity);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;


namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database MT4Terminals table
    /// </summary>
    public class MT4TerminalRepository : BaseRepository<MT4Terminal>, IMT4TerminalRepository
    {
        /// <summary>
        /// Kept alongside the base class so extra queries can reach the MT4Terminals set directly.
        /// </summary>
        private readonly BelderexContext _repoContext;
        /// <summary>
        /// Initializes a new instance of the <see cref="MT4TerminalRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public MT4TerminalRepository(BelderexContext repoContext) : base(repoContext, repoContext.MT4Terminals)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Get all <see cref="MT4Terminal"/> records by Server Id
        /// </summary>
        /// <param name="serverId">Server ID</param>
        /// <returns>Collection of <see cref="MT4Terminal"/> records where IsDeleted == false && ServerId = serverId</returns>
        public IEnumerable<MT4Terminal> GetAllByServerId(int serverId)
        {
            // Deferred query: it runs when enumerated, so the context must still be open then.
            return _repoContext.MT4Terminals.Where(t => t.IsDeleted == false && t.ServerId == serverId);
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="MT4Terminal"/> record to update</param>
        /// <param name="entity">New <see cref="MT4Terminal"/> record properties to set</param>
        public override void Update(MT4Terminal dbEntity, MT4Terminal entity)
        {
            // Copies terminal fields; UpdatedAt is set here as well, before the base Update runs.
            dbEntity.ServerId = entity.ServerId;
            dbEntity.ExpertAdvisorInstanceId = entity.ExpertAdvisorInstanceId;
            dbEntity.TerminalConnectionStatus = entity.TerminalConnectionStatus;
            dbEntity.IsEnabled = entity.IsEnabled;
            dbEntity.UpdatedAt = DateTime.UtcNow;
            dbEntity.TerminalInstance = entity.TerminalInstance;
            dbEntity.JunctionId = entity.JunctionId;
            dbEntity.UserId = entity.UserId;
            dbEntity.UserName = entity.UserName;
            dbEntity.ForexId = entity.ForexId;
            dbEntity.ForexAccount = entity.ForexAccount;
            dbEntity.ExpertAdvisorConnectionStatus = entity.ExpertAdvisorConnectionStatus;
            dbEntity.ExpertAdvisorId = entity.ExpertAdvisorId;
            dbEntity.ExpertAdvisorName = entity.ExpertAdvisorName;
            
            // Called after all fields are copied so the save carries them together.
            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// Get all <see cref="MT4Terminal"/> records by Server Id
        /// </summary>
        /// <param name="serverId">Server ID</param>
        /// <returns>Collection of <see cref="MT4Terminal"/> records where ServerId = serverId && IsDeleted == false</returns>
        public IEnumerable<MT4Terminal> GetInstalled(int serverId)
        {
            // Materialized with ToList, unlike GetAllByServerId, so the result stays usable after
            // the context goes away.
            return _repoContext.MT4Terminals.Where(t => t.ServerId == serverId && t.IsDeleted == false).ToList();
        }

        /// <summary>
        /// Get all <see cref="MT4Terminal"/> records by Server Id
        /// </summary>
        /// <param name="serverId">Server ID</param>
        /// <returns>Collection of <see cref="MT4Terminal"/> records where ServerId = serverId && IsDeleted == false && ExpertAdvisorConnectionStatus == 1</returns>
        public IEnumerable<MT4Terminal> GetRunning(int serverId)
        {
            // Materialized at once; a started or resumed terminal has expert advisor status 1.
            return _repoContext.MT4Terminals.Where(t => t.ServerId == serverId && t.IsDeleted == false && t.ExpertAdvisorConnectionStatus == 1).ToList();
        }
    }
}

using System.Data.SqlClient;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;


namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database MT4Servers Table
    /// </summary>
    public class MT4ServerRepository : BaseRepository<MT4Server>, IMT4ServerRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MT4ServerRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public MT4ServerRepository(BelderexContext repoContext) : base(repoContext, repoContext.MT4Servers)
        {
        }
        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="MT4Server"/> record to update</param>
        /// <param name="entity">New <see cref="MT4Server"/> record properties to set</param>
        public override void Update(MT4Server dbEntity, MT4Server entity)
        {
            // Server fields are copied before the base Update runs, so that step sees the new
            // values.
            dbEntity.ServerName = entity.ServerName;
            dbEntity.ServerAddress = entity.ServerAddress;
            dbEntity.ServerDataFolder = entity.ServerDataFolder;
            dbEntity.ServerConnectionStatus = entity.ServerConnectionStatus;
            dbEntity.DesktopSessionNumber = entity.DesktopSessionNumber;
            // Base Update does the rest of the write, including the save.
            base.Update(dbEntity, entity);
        }
    }
}

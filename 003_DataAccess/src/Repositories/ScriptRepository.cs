using System.Data.SqlClient;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database Script Table
    /// </summary>
    public class ScriptRepository : BaseRepository<Script>, IScriptRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public ScriptRepository(BelderexContext repoContext) : base(repoContext, repoContext.Scripts)
        {

        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="Script"/> record to update</param>
        /// <param name="entity">New <see cref="Script"/> record properties to set</param>
        public override void Update(Script dbEntity, Script entity)
        {
            // Script fields are copied so the base Update saves them together.
            dbEntity.Name = entity.Name;
            dbEntity.ScriptName = entity.ScriptName;
            dbEntity.Parameters = entity.Parameters;
            dbEntity.Enabled = entity.Enabled;
            // Base Update completes the write.
            base.Update(dbEntity, entity);
        }
    }
}

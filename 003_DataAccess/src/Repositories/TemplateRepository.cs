using System.Data.SqlClient;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database Template Table
    /// </summary>
    public class TemplateRepository : BaseRepository<Template>, ITemplateRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public TemplateRepository(BelderexContext repoContext) : base(repoContext, repoContext.Templates)
        {

        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="Template"/> record to update</param>
        /// <param name="entity">New <see cref="Template"/> record properties to set</param>
        public override void Update(Template dbEntity, Template entity)
        {
            // Template fields are copied before the base Update runs.
            dbEntity.Filename = entity.Filename;
            dbEntity.Enabled = entity.Enabled;
            // Base Update completes the write.
            base.Update(dbEntity, entity);
        }
    }
}

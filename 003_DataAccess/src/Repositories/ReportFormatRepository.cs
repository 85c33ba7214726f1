using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database ReportFormat Table
    /// </summary>
    public class ReportFormatRepository : BaseRepository<ReportFormat>, IReportFormatRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportFormatRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public ReportFormatRepository(BelderexContext repoContext) : base(repoContext, repoContext.ReportFormats)
        {

        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="ReportFormat"/> record to update</param>
        /// <param name="entity">New <see cref="ReportFormat"/> record properties to set</param>
        public override void Update(ReportFormat dbEntity, ReportFormat entity)
        {
            // Fields are copied first so the base Update saves the new values.
            dbEntity.FilenameFormat = entity.FilenameFormat;
            dbEntity.RegexRule = entity.RegexRule;
            dbEntity.Active = entity.Active;
            // Base Update finishes the write.
            base.Update(dbEntity, entity);
        }
    }
}

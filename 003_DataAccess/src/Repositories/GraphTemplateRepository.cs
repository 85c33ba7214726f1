using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;


namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database GraphTemplates table
    /// </summary>
    public class GraphTemplateRepository : BaseRepository<GraphTemplate>, IGraphTemplateRepository
    {
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphTemplateRepository"/> class.
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public GraphTemplateRepository(BelderexContext repoContext) : base(repoContext, repoContext.GraphTemplates)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Get all <see cref="GraphTemplate"/> records by Login Id
        /// </summary>
        /// <param name="loginId">Login ID</param>
        /// <returns>Collection of <see cref="GraphTemplate"/> records where IsDeleted == false && LoginId == loginId </returns>
        public IEnumerable<GraphTemplate> GetAllWithLoginId(int loginId)
        {
            // The query is returned unexecuted, so it runs on enumeration and must be enumerated
            // while the context is still alive.
            var r = _repoContext.GraphTemplates.Where(l => l.LoginId == loginId && l.IsDeleted == false);
            return r;
        }

        /// <summary>
        /// Update record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="GraphTemplate"/> record to update</param>
        /// <param name="entity">New <see cref="GraphTemplate"/> records properties</param>
        public override void Update(GraphTemplate dbEntity, GraphTemplate entity)
        {
            // Copies the template fields, then hands off to the base Update, which is expected to
            // handle timestamps and saving.
            dbEntity.TemplateName = entity.TemplateName;
            dbEntity.TimeIntTool = entity.TimeIntTool;
            dbEntity.MovingAverageTool = entity.MovingAverageTool;
            dbEntity.VolumeTool = entity.VolumeTool;
            dbEntity.CrosshairTool = entity.CrosshairTool;
            dbEntity.MovingAverageInd = entity.MovingAverageInd;
            dbEntity.MovingAverageColor = entity.MovingAverageColor;
            dbEntity.MovingAverageOption = entity.MovingAverageOption;
            dbEntity.VolumeInd = entity.VolumeInd;
            dbEntity.VolumeColor = entity.VolumeColor;
            dbEntity.CrosshairInd = entity.CrosshairInd;
            dbEntity.GraphStyleGS = entity.GraphStyleGS;
            dbEntity.TimeFrameGS = entity.TimeFrameGS;
            dbEntity.TitleColor = entity.TitleColor;
            dbEntity.LabelColor = entity.LabelColor;
            dbEntity.BullColor = entity.BullColor;
            dbEntity.BearColor = entity.BearColor;
            dbEntity.BarColor = entity.BarColor;
            dbEntity.LineColor = entity.LineColor;
            dbEntity.ForegroundColor = entity.ForegroundColor;
            dbEntity.BackgroundColor = entity.BackgroundColor;
            // Called last so every copied field is in place before the base step runs.
            base.Update(dbEntity, entity);
        }
    }
}

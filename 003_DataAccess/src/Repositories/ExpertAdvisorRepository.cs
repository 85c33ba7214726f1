/*
 * Builds on BaseRepository for expert advisors and inherits everything except Update.
 */
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    public class ExpertAdvisorRepository : BaseRepository<ExpertAdvisor>, IExpertAdvisorRepository
    {
        private readonly BelderexContext _repoContext;

        public ExpertAdvisorRepository(BelderexContext repoContext) : base(repoContext, repoContext.ExpertAdvisors)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Copies nine configuration fields onto the tracked row. base.Update then stamps UpdatedAt
        /// and saves. A field not listed here keeps its stored value.
        /// </summary>
        public override void Update(ExpertAdvisor dbEntity, ExpertAdvisor entity)
        {
            dbEntity.Name = entity.Name;
            dbEntity.ExpertName = entity.ExpertName;
            dbEntity.ExpertParameters = entity.ExpertParameters;
            dbEntity.Enabled = entity.Enabled;
            dbEntity.Description = entity.Description;
            dbEntity.ShowOnHome = entity.ShowOnHome;
            dbEntity.DefaultPeriod = entity.DefaultPeriod;
            dbEntity.DefaultSymbol = entity.DefaultSymbol;
            dbEntity.DefaultTemplate = entity.DefaultTemplate;

            base.Update(dbEntity, entity);
        }
    }
}

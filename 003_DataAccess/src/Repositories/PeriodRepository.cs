using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database Periods table
    /// </summary>
    public class PeriodRepository : BaseRepository<Period>, IPeriodRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodRepository"/> class.
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public PeriodRepository(BelderexContext repoContext) : base(repoContext, repoContext.Periods)
        {
        }
    }
}

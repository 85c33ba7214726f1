/*
 * Extends BaseRepository with one query that returns all answers given by a single login.
 */
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class UserAnswerRepository : BaseRepository<UserAnswer>, IUserAnswerRepository
    {
        private readonly BelderexContext _repoContext;

        public UserAnswerRepository(BelderexContext repoContext) : base(repoContext, repoContext.UserAnswers)
        {
            _repoContext = repoContext;
        }

        public IEnumerable<UserAnswer> GetUserAnswers(int loginId)
        {
            // This returns a query that has not run yet, so it hits the context each time it is
            // enumerated. An unknown login yields an empty sequence.
            return _repoContext.UserAnswers.Where(e => e.LoginId == loginId);
        }
    }
}

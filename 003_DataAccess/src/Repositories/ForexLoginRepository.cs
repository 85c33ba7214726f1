/*
 * Builds on BaseRepository for trading logins, adding lookups by login id and by trading account
 * id and server.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using Entities.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.Linq;

    public class ForexLoginRepository : BaseRepository<ForexLogin>, IForexLoginRepository {
        private readonly BelderexContext _repoContext;

        public ForexLoginRepository(BelderexContext repoContext) : base(repoContext, repoContext.ForexLogins) {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Returns the first live row for the login. When several exist, the order is not fixed.
        /// </summary>
        public ForexLogin GetByLoginId(int loginId) {
            return _repoContext.ForexLogins.FirstOrDefault(l => l.LoginId == loginId && l.IsDeleted == false);
        }

        /// <summary>
        /// The account id is matched together with the server name, so the same number on two
        /// servers gives two separate rows.
        /// </summary>
        public ForexLogin GetByForexId(int forexId, string serverName)
        {
            return _repoContext.ForexLogins.FirstOrDefault(l => l.ForexId == forexId && l.IsDeleted == false && l.Server == serverName);
        }

        /// <summary>
        /// Returns an unexecuted query. It runs, and hits the database, each time it is enumerated.
        /// </summary>
        public IEnumerable<ForexLogin> GetAllWithLoginId(int loginId) {
            var list = _repoContext.ForexLogins.Where(l => l.LoginId == loginId && l.IsDeleted == false);
            return list;
        }

        /// <summary>
        /// Saves directly instead of calling base.Update, so UpdatedAt is not stamped on this path.
        /// </summary>
        public override void Update(ForexLogin dbEntity, ForexLogin entity) {
            dbEntity.ForexId = entity.ForexId;
            dbEntity.LoginId = entity.LoginId;
            dbEntity.Password = entity.Password;
            dbEntity.Server = entity.Server;

            _repoContext.SaveChanges();
        }     
    }
}

/*
 * Builds on BaseRepository for accounts, hiding soft-deleted rows from Get and copying only three
 * fields in Update.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using Microsoft.EntityFrameworkCore;
    using System.Linq;

    public class AccountsRepository : BaseRepository<Account>, IAccountsRepository {

        private readonly BelderexContext _repoContext;
        private readonly DbSet<Account> _entities;        

        public AccountsRepository(BelderexContext repoContext) : base(repoContext, repoContext.Accounts) {
            _repoContext = repoContext;
            _entities = repoContext.Accounts;
        }    
        
        /// <summary>
        /// Returns null for an id that is missing or soft-deleted. The base Get would return
        /// deleted rows as well.
        /// </summary>
        public override Account Get(int id)
        {
            var entity = _entities.Where(e => e.Id == id && e.IsDeleted == false).FirstOrDefault();
            return entity;
        }

        /// <summary>
        /// Only Balance, LoginId and Description are copied. base.Update then stamps UpdatedAt and
        /// saves, so dbEntity must be tracked by this context.
        /// </summary>
        public override void Update(Account dbEntity, Account entity)
        {
            dbEntity.Balance = entity.Balance;
            dbEntity.LoginId = entity.LoginId;
            dbEntity.Description = entity.Description;

            base.Update(dbEntity, entity);
        }
    }
}

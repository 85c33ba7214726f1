/*
 * Builds on BaseRepository for bank accounts, adding a listing by login. Get and the listing both
 * skip soft-deleted rows.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.Linq;

    public class BankAccountRepository : BaseRepository<BankAccount>, IBankAccountRepository {

        private readonly BelderexContext _repoContext;
        private readonly DbSet<BankAccount> _entities;        

        public BankAccountRepository(BelderexContext repoContext) : base(repoContext, repoContext.BankAccount) {
            _repoContext = repoContext;
            _entities = repoContext.BankAccount;
        }

        /// <summary>
        /// Copies four fields, then base.Update stamps UpdatedAt and saves the tracked dbEntity.
        /// </summary>
        public override void Update(BankAccount dbEntity, BankAccount entity) {
            dbEntity.StripeBankAccountId = entity.StripeBankAccountId;
            dbEntity.Nickname = entity.Nickname;
            dbEntity.PrimaryAccountId = entity.PrimaryAccountId;
            dbEntity.LoginId = entity.LoginId;

            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// The id here is matched against LoginId, not the account's Id. ToList runs the query at
        /// once and gives an empty list when nothing matches.
        /// </summary>
        public IEnumerable<BankAccount> GetUserAccounts(int id) {
            var userAccounts = _entities.Where(e => e.LoginId == id && e.IsDeleted == false).ToList();
            return userAccounts;
        }

        /// <summary>
        /// Returns null for a missing or soft-deleted id, unlike the inherited Get.
        /// </summary>
        public override BankAccount Get(int id) {            
            var entity = _entities.Where(e => e.Id == id && e.IsDeleted == false).FirstOrDefault();
            return entity;
        }
    }
}

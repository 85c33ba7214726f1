/*
 * Builds on BaseRepository for credit cards, adding a listing by login and a lookup of the default
 * card.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using Microsoft.EntityFrameworkCore;
    using System.Collections.Generic;
    using System.Linq;

    public class CreditCardRepository : BaseRepository<CreditCard>, ICreditCardRepository {
        private readonly BelderexContext _repoContext;
        private readonly DbSet<CreditCard> _entities;
        public CreditCardRepository(BelderexContext repoContext) : base(repoContext, repoContext.CreditCard) {
            _repoContext = repoContext;
            _entities = repoContext.CreditCard;
        }

        /// <summary>
        /// Returns an unexecuted query that runs each time it is enumerated. It includes
        /// soft-deleted cards, unlike the bank account listing.
        /// </summary>
        public IEnumerable<CreditCard> GetUserAccounts(int id) {
            return _entities.Where(e => e.LoginId == id);
        }

        /// <summary>
        /// IsDefault is copied as given. Nothing here clears the flag on the login's other cards.
        /// </summary>
        public override void Update(CreditCard dbEntity, CreditCard entity) {
            dbEntity.ExternalCardId = entity.ExternalCardId;
            dbEntity.LastFourDigits = entity.LastFourDigits;
            dbEntity.LoginId = entity.LoginId;
            dbEntity.NickName = entity.NickName;
            dbEntity.IsDefault = entity.IsDefault;

            base.Update(dbEntity, entity);
        }

        /// <summary>
        /// Returns null when no live card is marked default. If several are, the order is not
        /// fixed, so which one comes back is not defined.
        /// </summary>
        public CreditCard FindDefault(int loginId) {
            var card = _entities.Where(e => e.LoginId == loginId && e.IsDefault == true && e.IsDeleted == false).FirstOrDefault();

            return card;
        }
    }
}

/*
 * Finds a user profile by login id. On update it copies the personal and address fields from an
 * incoming profile onto the tracked one and then hands both to BaseRepository's Update.
 */
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Linq;

namespace DataAccess.Repositories
{
    public class UserProfileRepository : BaseRepository<UserProfile>, IUserProfileRepository
    {
        /// <summary>
        /// This field has the same name as the constructor parameter, which is why the constructor
        /// assigns it through this.
        /// </summary>
        private readonly BelderexContext repoContext;
        public UserProfileRepository(BelderexContext repoContext) : base(repoContext, repoContext.UserProfiles)
        {
            this.repoContext = repoContext;
        }

        public UserProfile GetByLoginId(int loginId)
        {
            // Gives null when the login has no profile.
            return repoContext.UserProfiles
                .FirstOrDefault(e => e.LoginId == loginId);
        }

        public override void Update(UserProfile dbEntity, UserProfile entity)
        {
            dbEntity.TitleId = entity.TitleId;
            dbEntity.FirstName = entity.FirstName;
            dbEntity.LastName = entity.LastName;
            dbEntity.MiddleInitial = entity.MiddleInitial;
            dbEntity.DateOfBirth = entity.DateOfBirth;
            dbEntity.Phone = entity.Phone;
            dbEntity.AddressLine1 = entity.AddressLine1;
            dbEntity.AddressLine2 = entity.AddressLine2;
            dbEntity.City = entity.City;
            dbEntity.StateId = entity.StateId;
            dbEntity.CountryId = entity.CountryId;
            dbEntity.ZipCode = entity.ZipCode;

            // Only the fields listed above are copied. LoginId and every other field keep their
            // stored values.
            base.Update(dbEntity, entity);
        }
    }
}

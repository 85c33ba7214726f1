/*
 * Finds a user's contract by login id. On update it copies the contract fields onto the tracked
 * entity and then passes both objects to BaseRepository's Update.
 */
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Linq;

namespace DataAccess.Repositories
{
    public class UserContractRepository : BaseRepository<UserContract>, IContractRepository
    {
        private readonly BelderexContext _repoContext;
        public UserContractRepository(BelderexContext repoContext) : base(repoContext, repoContext.UserContracts)
        {
            _repoContext = repoContext;
        }

        public UserContract GetByLoginId(int loginId)
        {
            // Gives null when the login has no contract. If there are several, no ordering decides
            // which one comes back.
            return _repoContext.UserContracts.FirstOrDefault(e => e.LoginId == loginId);
        }

        public override void Update(UserContract dbEntity, UserContract entity)
        {
            dbEntity.LoginId = entity.LoginId;
            dbEntity.ReportUrl = entity.ReportUrl;
            dbEntity.DemoUrl = entity.DemoUrl;
            dbEntity.ContractType = entity.ContractType;
            dbEntity.LeaseFrequency = entity.LeaseFrequency;
            dbEntity.SellType = entity.SellType;

            // Fields not copied above, such as Id, keep the values the tracked entity already had.
            base.Update(dbEntity, entity);
        }
    }
}

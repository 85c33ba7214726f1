/*
 * Extends base CRUD for user profiles with a single-profile lookup by login id.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
     public interface IUserProfileRepository : IBaseRepository<UserProfile>
    {        
         UserProfile GetByLoginId(int loginId);
    }
}

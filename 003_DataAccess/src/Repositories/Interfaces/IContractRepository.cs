/*
 * Extends base CRUD for user contracts with a single-contract lookup by login id.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
     public interface IContractRepository : IBaseRepository<UserContract>
    {        
         UserContract GetByLoginId(int loginId);
    }
}

/*
 * SecurityQuestion storage through the inherited generic repository members only.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface ISecurityQuestionRepository : IBaseRepository<SecurityQuestion>
    {
    }
}

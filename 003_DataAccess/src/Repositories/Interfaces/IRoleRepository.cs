/*
 * Extends base CRUD for roles with an overload of Get that takes a description string.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IRoleRepository : IBaseRepository<Role>
    {
        Role Get(string description);
    }
}

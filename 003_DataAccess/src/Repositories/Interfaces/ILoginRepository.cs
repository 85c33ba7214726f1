/*
 * Login repository; its members all come from IBaseRepository<Login>.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface ILoginRepository : IBaseRepository<Login>
    {
    }
}

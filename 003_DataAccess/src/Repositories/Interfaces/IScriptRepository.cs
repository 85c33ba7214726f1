/*
 * Script repository, exposing only what IBaseRepository<Script> declares.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IScriptRepository : IBaseRepository<Script>
    {
    }
}

/*
 * TerminalError repository with only the generic IBaseRepository members.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface ITerminalErrorRepository : IBaseRepository<TerminalError>
    {
    }
}

/*
 * Signal repository; all members come from IBaseRepository<Signal>, none added.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface ISignalRepository : IBaseRepository<Signal>
    {
    }
}

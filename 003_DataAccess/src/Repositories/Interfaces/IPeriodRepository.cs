/*
 * Period storage with only the generic repository operations it inherits.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IPeriodRepository : IBaseRepository<Period>
    {
    }
}

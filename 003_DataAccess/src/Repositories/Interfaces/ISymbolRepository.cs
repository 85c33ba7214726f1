/*
 * Symbol storage, adding nothing to the inherited generic repository contract.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface ISymbolRepository : IBaseRepository<Symbol>
    {
    }
}

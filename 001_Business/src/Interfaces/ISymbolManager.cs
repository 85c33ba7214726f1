using Entities;

namespace Business.Interfaces
{
    /// <summary>
    /// Trading symbols, read from the lookup lists.
    /// </summary>
    public interface ISymbolManager : IBaseManager<Symbol>
    {
    }
}

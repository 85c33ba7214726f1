/*
 * Single lookup of a Symbol by its int id.
 */
using Entities;

namespace WebAPI.Services.Interfaces
{
    public interface ISymbolService
    {
        Symbol Get(int id);
    }
}

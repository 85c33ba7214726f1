/*
 * Reads a single symbol by id from the symbol repository and returns it unchanged.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class SymbolService : ISymbolService
    {
        private readonly ISymbolRepository symbolRepository;

        public SymbolService( ISymbolRepository symbolRepository)
        {
            this.symbolRepository = symbolRepository;
        }

        public Symbol Get(int id)
        {
            return symbolRepository.Get(id);
        }
    }
}

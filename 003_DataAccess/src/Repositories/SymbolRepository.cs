using System.Data.SqlClient;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database Symbol table
    /// </summary>
    public class SymbolRepository : BaseRepository<Symbol>, ISymbolRepository
    {


        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public SymbolRepository(BelderexContext repoContext) : base(repoContext, repoContext.Symbols)
        {
        }

    }
}

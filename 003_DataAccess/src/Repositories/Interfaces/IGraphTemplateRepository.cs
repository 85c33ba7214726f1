/*
 * Extends base CRUD for graph templates with a query that returns all templates for a login id.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IGraphTemplateRepository : IBaseRepository<GraphTemplate>
    { 
        public IEnumerable<GraphTemplate> GetAllWithLoginId(int loginId);
    }

}

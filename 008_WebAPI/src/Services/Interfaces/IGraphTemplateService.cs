/*
 * GraphTemplate CRUD keyed by int id, with GetAll overloaded to list every template or only those
 * for one loginId.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IGraphTemplateService
    {
        GraphTemplate Get(int id);
        IEnumerable<GraphTemplate> GetAll();
        IEnumerable<GraphTemplate> GetAll(int loginId);
        bool Add(GraphTemplate entity);
        bool Update(int id, GraphTemplate entity);
        bool Delete(int id);
    }
}

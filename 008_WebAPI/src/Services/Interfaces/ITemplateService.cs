/*
 * Template CRUD keyed by int id, plus Toggle by id; writes report success as bool.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface ITemplateService
    {
        Template Get(int id);
        IEnumerable<Template> GetAll();
        bool Add(Template t);
        bool Update(int id, Template t);
        bool Delete(int id);
        bool Toggle(int id);
    }
}

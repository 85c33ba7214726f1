/*
 * CRUD for templates by id, with Add returning an int, plus a toggle by template id.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface ITemplateManager
    {
        IEnumerable<Template> GetAll();
        Template Get(int templateId);
        int Add(Template t);
        Boolean Update(Template t);
        Boolean Delete(int templateId);
        Boolean Toggle(int templateId);
    }
}

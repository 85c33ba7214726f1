/*
 * Script CRUD keyed by int id, plus Toggle by id, with bool results for writes.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IScriptService
    {
        Script Get(int id);
        IEnumerable<Script> GetAll();
        bool Add(Script script);
        bool Update(int id, Script script);
        bool Delete(int id);
        bool Toggle(int id);
    }
}

/*
 * Sits between callers and the script repository and turns a null script or an unknown id into a
 * false result instead of a repository write. Update and Delete both resolve the id to a stored
 * script before acting. Toggle flips the stored script's Enabled flag and writes it back through
 * the same Update path.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class ScriptService : IScriptService
    {
        private readonly IScriptRepository scriptRepository;

        public ScriptService(IScriptRepository ScriptRepository)
        {
            scriptRepository = ScriptRepository;
        }

        public Script Get(int id)
        {
            return scriptRepository.Get(id);
        }

        public IEnumerable<Script> GetAll()
        {
            return scriptRepository.GetAll();
        }

        public bool Add(Script Script)
        {
            if (Script == null)
                return false;
            scriptRepository.Add(Script);

            return true;
        }

        public bool Update(int id, Script Script)
        {
            if (Script == null)
                return false;

            var existing = scriptRepository.Get(id);

            if (existing == null)
                return false;

            // The stored script found by id is the target, and the caller's object supplies the
            // new values.
            scriptRepository.Update(existing, Script);

            return true;
        }

        public bool Delete(int id)
        {
            var existing = scriptRepository.Get(id);

            if (existing == null)
                return false;

            scriptRepository.Delete(existing);

            return true;
        }
        //toggles the Enabled value
        public bool Toggle(int id)
        {
            var existing = scriptRepository.Get(id);

            if (existing == null)
                return false;
            //set Enabled to the opposite of what it is now
            existing.Enabled = !existing.Enabled;

            // Target and source are the same object, which carries the flipped Enabled value into
            // the save.
            scriptRepository.Update(existing, existing);

            return true;
        }
    }
}

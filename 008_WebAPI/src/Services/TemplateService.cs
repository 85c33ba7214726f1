/*
 * Guards the template repository with boolean results: Add rejects null, and Update, Delete and
 * Toggle look the template up by id first, returning false when none is stored. Toggle inverts the
 * stored template's Enabled flag and saves it through Update with that same object as both target
 * and source. Get and GetAll pass repository results straight through.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class TemplateService : ITemplateService
    {
        private readonly ITemplateRepository TemplateRepository;

        public TemplateService(ITemplateRepository templateRepository)
        {
            TemplateRepository = templateRepository;
        }

        public Template Get(int id)
        {
            return TemplateRepository.Get(id);
        }

        public IEnumerable<Template> GetAll()
        {
            return TemplateRepository.GetAll();
        }

        public bool Add(Template t)
        {
            if (t == null)
                return false;
            TemplateRepository.Add(t);

            return true;
        }

        /// <summary>
        /// A null t returns false before any lookup, and an unknown id returns false after it; only
        /// when both checks pass does the repository write.
        /// </summary>
        public bool Update(int id, Template t)
        {
            if (t == null)
                return false;

            var existing = TemplateRepository.Get(id);

            if (existing == null)
                return false;

            TemplateRepository.Update(existing, t);

            return true;
        }

        public bool Delete(int id)
        {
            var existing = TemplateRepository.Get(id);

            if (existing == null)
                return false;

            TemplateRepository.Delete(existing);

            return true;
        }
        //toggles the Enabled value
        public bool Toggle(int id)
        {
            var existing = TemplateRepository.Get(id);

            if (existing == null)
                return false;
            //set Enabled to the opposite of what it is now
            existing.Enabled = !existing.Enabled;

            TemplateRepository.Update(existing, existing);

            return true;
        }
    }
}

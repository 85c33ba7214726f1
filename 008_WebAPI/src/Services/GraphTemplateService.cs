/*
 * Passes graph template create, read, update and delete calls through to its repository, and adds
 * a per-login listing. A null entity or an unknown id yields false before the repository is asked
 * to change anything.
 */
using System.Collections.Generic;
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class GraphTemplateService : IGraphTemplateService
    {
        private readonly IGraphTemplateRepository TemplateRepository;
        public GraphTemplateService(IGraphTemplateRepository TemplateRepository)
        {
            this.TemplateRepository = TemplateRepository;
        }

        public bool Add(GraphTemplate entity)
        {
            if (entity == null)
            {
                return false;
            }
            TemplateRepository.Add(entity);
            return true;
        }

        public bool Delete(int id)
        {
            var foundtemplates = TemplateRepository.Get(id);
            if (foundtemplates == null)
            {
                return false;
            }
            TemplateRepository.Delete(foundtemplates);
            return true;
        }

        public GraphTemplate Get(int id)
        {
            return TemplateRepository.Get(id);
        }

        public IEnumerable<GraphTemplate> GetAll()
        {
            return TemplateRepository.GetAll();
        }

        /// <summary>
        /// Returns the repository's templates for one login id, while the parameterless GetAll
        /// returns all of them.
        /// </summary>
        public IEnumerable<GraphTemplate> GetAll(int loginId)
        {
            return TemplateRepository.GetAllWithLoginId(loginId);
        }

        /// <summary>
        /// The stored template found by id is passed first and the incoming values second, so the
        /// id argument rather than any id on entity selects the record.
        /// </summary>
        public bool Update(int id, GraphTemplate entity)
        {
            if (entity == null)
            {
                return false;
            }
            var foundtemplates = TemplateRepository.Get(id);
            if (foundtemplates == null)
            {
                return false;
            }

            TemplateRepository.Update(foundtemplates, entity);
            return true;
        }
    }
}

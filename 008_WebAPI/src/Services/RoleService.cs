/*
 * Exposes role records through the role repository and offers a lookup by description alongside
 * the id lookup. Add refuses null, while Update and Delete first fetch the record by id and return
 * false when nothing is found, so the repository never receives a null target.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class RoleService : IRoleService
    {
        private readonly IRoleRepository RoleRepository;

        public RoleService(IRoleRepository RoleRepository)
        {
            this.RoleRepository = RoleRepository;
        }

        public bool Add(Role entity)
        {
            if (entity == null)
                return false;

            RoleRepository.Add(entity);

            return true;
        }

        public bool Delete(int id)
        {
            var existing = RoleRepository.Get(id);

            if (existing == null)
                return false;

            RoleRepository.Delete(existing);

            return true;
        }

        public Role Get(int id)
        {
            return RoleRepository.Get(id);
        }

        /// <summary>
        /// The description is forwarded exactly as given, including null or empty text; how it is
        /// matched is left to the repository.
        /// </summary>
        public Role Get(string description)
        {
            return RoleRepository.Get(description);
        }

        public IEnumerable<Role> GetAll()
        {
            return RoleRepository.GetAll();
        }

        public bool Update(int id, Role entity)
        {
            if (entity == null)
                return false;

            var existing = RoleRepository.Get(id);

            if (existing == null)
                return false;

            RoleRepository.Update(existing, entity);

            return true;
        }
    }
}

using System.Data.SqlClient;
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Repository, which work with database Roles Table
    /// </summary>
    public class RoleRepository : BaseRepository<Role>, IRoleRepository
    {
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoleRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public RoleRepository(BelderexContext repoContext):base(repoContext, repoContext.Roles)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Get all <see cref="Role"/> records except the system one
        /// </summary>
        /// <returns>Collection of <see cref="Role"/> records where Id != -1</returns>
        public override IEnumerable<Role> GetAll()
        {
            // The whole table is loaded first, then the -1 row is excluded in memory.
            return _repoContext.Roles.ToList().Where(r => r.Id != -1);
        }

        /// <summary>
        /// Get <see cref="Role"/> record by description
        /// </summary>
        /// <param name="description">Description to find by</param>
        /// <returns><see cref="Role"/> record</returns>
        public Role Get(string description)
        {
            // Exact match on Description; null when none, and the first row when several share it.
            return _repoContext.Roles.FirstOrDefault(e => e.Description == description);
        }

        /// <summary>
        /// Update <see cref="Role"/> record in the database
        /// </summary>
        /// <param name="dbEntity"><see cref="Role"/> record to update</param>
        /// <param name="entity">New <see cref="Role"/> record properties to set</param>
        public override void Update(Role dbEntity, Role entity)
        {
            // Only Description is copied before the base Update saves.
            dbEntity.Description = entity.Description;
            base.Update(dbEntity, entity);
        }
    }
}

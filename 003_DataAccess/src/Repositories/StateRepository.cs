using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represents a repository, which works with database State table
    /// </summary>
    public class StateRepository : IBaseRepository<State>
    {
        /// <summary>
        /// Works on the context directly instead of the base repository class.
        /// </summary>
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="StateRepository"/> class.
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public StateRepository(BelderexContext repoContext)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Add <see cref="State"/> record to database
        /// </summary>
        /// <param name="entity"><see cref="State"/> record to add</param>
        public void Add(State entity)
        {
            // Saved at once; failures surface from this call.
            _repoContext.States.Add(entity);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Mark <see cref="State"/> as deleted
        /// </summary>
        /// <param name="dbEntity"><see cref="State"/> record to delete</param>
        public void Delete(State dbEntity)
        {
            // Soft delete: the state row remains and Get and GetAll still return it.
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get <see cref="State"/> record by Id
        /// </summary>
        /// <param name="id">State ID to get</param>
        /// <returns><see cref="State"/> record</returns>
        public State Get(int id)
        {
            // Null for an unknown id; deleted rows are included.
            return _repoContext.States.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Get all <see cref="State"/> records
        /// </summary>
        /// <returns>Collection of <see cref="State"/> records</returns>
        public IEnumerable<State> GetAll()
        {
            // Includes soft-deleted states.
            return _repoContext.States.ToList();
        }

        /// <summary>
        /// Not supported for this class
        /// </summary>
        /// <param name="dbEntity"></param>
        /// <param name="entity"></param>
        /// <exception cref="System.NotSupportedException"></exception>
        public void Update(State dbEntity, State entity)
        {
            // States cannot be edited here; every call throws.
            throw new System.NotSupportedException();
        }
    }
}

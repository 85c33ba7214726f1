/*
 * Generic contract that most repository interfaces here extend: list all, fetch by int id, add,
 * update and delete.
 */
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IBaseRepository<TEntity>
    {
        IEnumerable<TEntity> GetAll();
        TEntity Get(int id);

        void Add(TEntity entity);
        /// <summary>
        /// Update takes two instances of the entity rather than one.
        /// </summary>
        void Update(TEntity dbEntity, TEntity entity);
        void Delete(TEntity entity);
    }
}

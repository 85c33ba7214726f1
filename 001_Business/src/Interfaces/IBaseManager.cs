/*
 * Generic CRUD contract shared by several managers, where Get takes an id but Update and Delete
 * take the entity itself.
 */
using System;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IBaseManager<TEntity>
    {
        IEnumerable<TEntity> GetAll();
        TEntity Get(Int32 id);
        Int32 Add(TEntity entity);
        Boolean Update(TEntity entity);
        Boolean Delete(TEntity entity);
    }
}

/*
 * Gives each entity type add, get, list, update and soft delete over one DbSet and a shared
 * context. Every write method calls SaveChanges straight away, so each call saves on its own.
 * Subclasses override Get and Update to filter deleted rows or to copy their own fields.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.Generic;

    public class BaseRepository<T> : IBaseRepository<T> where T : class, IEntity {
        private readonly BelderexContext context;        
        private readonly DbSet<T> entities;      	

        public BaseRepository(BelderexContext context, DbSet<T> entities) {
            this.context = context;            
            this.entities = entities;
        }

        /// <summary>
        /// Stamps CreatedAt in UTC before the insert. UpdatedAt and DeletedAt are left as the
        /// caller set them.
        /// </summary>
        public virtual void Add(T entity) {
            entity.CreatedAt = DateTime.UtcNow;                        
            entities.Add(entity);
            context.SaveChanges();
        }

        /// <summary>
        /// Soft delete: the row stays in the table. The entity must be tracked by this context,
        /// because only SaveChanges carries the flag to the database.
        /// </summary>
        public virtual void Delete(T entity) {
            entity.IsDeleted = true;
            entity.DeletedAt = DateTime.UtcNow;
            entity.UpdatedAt = DateTime.UtcNow;
            context.SaveChanges();
        }

        /// <summary>
        /// Does not filter on IsDeleted, so soft-deleted rows are returned too.
        /// </summary>
        public virtual T Get(int id) {            
			var newEntity = entities.Where(e => e.Id == id).FirstOrDefault();
			return newEntity;
        }

        /// <summary>
        /// Excludes soft-deleted rows and loads the whole list at once.
        /// </summary>
        public virtual IEnumerable<T> GetAll() {
            var entityList = entities.Where(e => e.IsDeleted == false).ToList();
        		return entityList;
        }

        /// <summary>
        /// The second argument is not read here. Overrides copy their fields first, then call this
        /// to stamp UpdatedAt and save.
        /// </summary>
        public virtual void Update(T dbEntity, T entity) {
            dbEntity.UpdatedAt = DateTime.UtcNow;
            context.SaveChanges();
        }     
    }
}

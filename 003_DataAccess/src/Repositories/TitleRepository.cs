/*
 * Reads and writes Title rows through the context directly rather than through BaseRepository. Add
 * and Delete each save at once, and Delete keeps the row but sets IsDeleted and a UTC DeletedAt.
 * Update is not available.
 */
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class TitleRepository : IBaseRepository<Title>
    {
        private readonly BelderexContext _repoContext;
        public TitleRepository(BelderexContext repoContext)
        {
            _repoContext = repoContext;
        }
        public void Add(Title entity)
        {
            _repoContext.Titles.Add(entity);
            _repoContext.SaveChanges();
        }

        public void Delete(Title dbEntity)
        {
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            // The flag changes reach the database only if the title is tracked by this same
            // context.
            _repoContext.SaveChanges();
        }

        public Title Get(int id)
        {
            return _repoContext.Titles.FirstOrDefault(e => e.Id == id);
        }

        public IEnumerable<Title> GetAll()
        {
            return _repoContext.Titles.ToList();
        }

        public void Update(Title dbEntity, Title entity)
        {
            // Any call to Update through IBaseRepository<Title> gets a NotSupportedException.
            throw new NotSupportedException();
        }
    }
}

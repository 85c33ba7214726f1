/*
 * Implements the country repository directly over the context rather than through BaseRepository,
 * and refuses updates.
 */
namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CountryRepository : IBaseRepository<Country> {
        private readonly BelderexContext _repoContext;

        public CountryRepository(BelderexContext repoContext) {
            _repoContext = repoContext;
        }

        public void Add(Country entity) {
            _repoContext.Countries.Add(entity);
            _repoContext.SaveChanges();
        }        

        /// <summary>
        /// Soft delete that sets IsDeleted and DeletedAt but, unlike the base class, not UpdatedAt.
        /// </summary>
        public void Delete(Country dbEntity) {
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();                
        }

        /// <summary>
        /// Get and GetAll do not filter on IsDeleted.
        /// </summary>
        public Country Get(int id) {
            return _repoContext.Countries.FirstOrDefault(e => e.Id == id);
        }

        public IEnumerable<Country> GetAll() {
            return _repoContext.Countries.ToList();
        }

        /// <summary>
        /// Always throws, so callers must not route country edits through Update.
        /// </summary>
        public void Update(Country dbEntity, Country entity) {
            throw new NotSupportedException();
        }
    }
}

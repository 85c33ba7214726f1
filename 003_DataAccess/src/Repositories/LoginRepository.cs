using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DataAccess.Repositories
{
    /// <summary>
    /// Represent repository to work with database Login table
    /// </summary>
    public class LoginRepository : ILoginRepository
    {
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginRepository"/> class
        /// </summary>
        /// <param name="repoContext">Database context to use</param>
        public LoginRepository(BelderexContext repoContext)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Add <see cref="Login"/> record to database
        /// </summary>
        /// <param name="entity"><see cref="Login"/> record to add</param>
        public void Add(Login entity)
        {
            // Saved at once, so a duplicate or invalid login fails inside this call.
            _repoContext.Logins.Add(entity);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Mark <see cref="Login"/> as deleted
        /// </summary>
        /// <param name="dbEntity"><see cref="Login"/> record to delete</param>
        public void Delete(Login dbEntity)
        {
            // Soft delete: the login row remains and Get and GetAll still return it.
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get <see cref="Login"/> record by Id
        /// </summary>
        /// <param name="id">Login Id</param>
        /// <returns><see cref="Login"/> record</returns>
        public Login Get(int id)
        {
            // Null when no login has this id; deleted logins are included.
            return _repoContext.Logins.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Get all <see cref="Login"/> records
        /// </summary>
        /// <returns>Collection of <see cref="Login"/> records</returns>
        public IEnumerable<Login> GetAll()
        {
            // Includes soft-deleted logins.
            return _repoContext.Logins.ToList();
        }

        /// <summary>
        /// Update <see cref="Login"/> record
        /// </summary>
        /// <param name="dbEntity"><see cref="Login"/>record to update</param>
        /// <param name="entity">New <see cref="Login"/> record properties to set</param>
        public void Update(Login dbEntity, Login entity)
        {
            dbEntity.Username = entity.Username;
            // Whatever value entity holds is stored as is; no transformation happens here.
            dbEntity.Password = entity.Password;
            dbEntity.Email = entity.Email;
            dbEntity.RoleId = entity.RoleId;
            dbEntity.LoginEnabled = entity.LoginEnabled;
            // Timestamp is always taken in UTC at update time.
            dbEntity.UpdatedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }
    }
}

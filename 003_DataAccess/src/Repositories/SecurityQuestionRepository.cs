using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Represent repository to work with database SecurityQuestion table
    /// </summary>
    public class SecurityQuestionRepository : ISecurityQuestionRepository
    {
        /// <summary>
        /// Works on the context directly instead of the base repository class.
        /// </summary>
        private readonly BelderexContext _repoContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityQuestionRepository"/> class.
        /// </summary>
        /// <param name="repoContext">Database context information</param>
        public SecurityQuestionRepository(BelderexContext repoContext)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Add new <see cref="SecurityQuestion"/> record to the database
        /// </summary>
        /// <param name="entity"><see cref="SecurityQuestion"/> record to add</param>
        public void Add(SecurityQuestion entity)
        {
            // Saved at once; database errors surface here.
            _repoContext.SecurityQuestions.Add(entity);
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Mark <see cref="SecurityQuestion"/> as deleted
        /// </summary>
        /// <param name="dbEntity"><see cref="SecurityQuestion"/> record to delete</param>
        public void Delete(SecurityQuestion dbEntity)
        {
            // Soft delete: the question stays in the table and in Get and GetAll results.
            dbEntity.IsDeleted = true;
            dbEntity.DeletedAt = DateTime.UtcNow;
            _repoContext.SaveChanges();
        }

        /// <summary>
        /// Get <see cref="SecurityQuestion"/> record by Id
        /// </summary>
        /// <param name="id">Security Question Id to get</param>
        /// <returns><see cref="SecurityQuestion"/> record</returns>
        public SecurityQuestion Get(int id)
        {
            // Null for an unknown id; deleted questions are still returned.
            return _repoContext.SecurityQuestions.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Get all <see cref="SecurityQuestion"/> records
        /// </summary>
        /// <returns>Collection of <see cref="SecurityQuestion"/> records</returns>
        public IEnumerable<SecurityQuestion> GetAll()
        {
            // Loads every question, deleted ones included.
            return _repoContext.SecurityQuestions.ToList();
        }

        /// <summary>
        /// Not supported for this class
        /// </summary>
        /// <param name="dbEntity"></param>
        /// <param name="entity"></param>
        /// <exception cref="System.NotSupportedException"></exception>
        public void Update(SecurityQuestion dbEntity, SecurityQuestion entity)
        {
            // Questions cannot be edited through this repository; any call throws.
            throw new System.NotSupportedException();
        }
    }
}

/*
 * Extends base CRUD for user answers with a list lookup by an int id.
 */
using Entities;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IUserAnswerRepository : IBaseRepository<UserAnswer>
    {
        public IEnumerable<UserAnswer> GetUserAnswers(int id);
    }
}

/*
 * Base manager for user answers, with lookups by id, username and login id, and a check of three
 * question ids against three answers for one login.
 */
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IUserAnswerManager : IBaseManager<UserAnswer>
    {
        IEnumerable<UserAnswer> GetList(int id);
        List<UserAnswer> GetUserSecurityQuestions(string username);
        List<UserAnswer> GetUserAnswers(int loginId);
        bool ValidateSecurityAnswer(int loginId, int questionId1, int questionId2, int questionId3, string answer1, string answer2, string answer3);
    }
}

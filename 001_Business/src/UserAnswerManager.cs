/*
 * Checks a user's security answers against the values the remote service holds.
 * ValidateSecurityAnswer fetches the stored answers for a login through GetUserAnswers, then
 * checks each submitted answer against the stored one for its question with ValidatePassword.
 * HashPassword supplies the bcrypt hash that ValidatePassword falls back to when a stored value is
 * not a bcrypt hash.
 */
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System;
using BCrypt.Net;
using System.Linq;
using Business.Factories.Interfaces;

namespace Business
{
    public class UserAnswerManager : IUserAnswerManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;
        private const string Endpoint = "user";

        public UserAnswerManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            this.client = clientFactory.GetClient();
        }

        public int Add(UserAnswer entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(UserAnswer entity)
        {
            throw new NotImplementedException();
        }

        public UserAnswer Get(int id)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<UserAnswer> GetList(int id)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<UserAnswer> GetAll()
        {
            throw new NotImplementedException();
        }

        public bool Update(UserAnswer entity)
        {
            throw new NotImplementedException();
        }

        public List<UserAnswer> GetUserSecurityQuestions(string username)
        {

            // The username is appended to the path as given, and the request is sent as a POST
            // with no body.
            var request = requestFactory.GetRequest("user/GetUserSecurityQuestions/" + username, Method.POST);
            var response = client.Execute<List<UserAnswer>>(request);
            return response.Data;
        }

        public List<UserAnswer> GetUserAnswers(int loginId)
        {
            var request = requestFactory.GetRequest(string.Format("{0}/GetUserAnswers/{1}", Endpoint, loginId), Method.POST);
            var response = client.Execute<List<UserAnswer>>(request);
            return response.Data;
        }

        public bool ValidateSecurityAnswer(int loginId, int questionId1, int questionId2, int questionId3, string answer1, string answer2, string answer3)
        {
            bool ValidQ = false;
            // One fetch serves all three checks. First() throws when the user has no stored answer
            // for a given question id.
            var responses = GetUserAnswers(loginId);

            int QCounter = 0;
            if (ValidatePassword(answer1, responses.Where(s => s.SecurityQuestionId == questionId1).First().Answer))
            {
                QCounter++;
            }

            if (ValidatePassword(answer2, responses.Where(s => s.SecurityQuestionId == questionId2).First().Answer))
            {
                QCounter++;
            }

            if (ValidatePassword(answer3, responses.Where(s => s.SecurityQuestionId == questionId3).First().Answer))
            {
                QCounter++;
            }

            // All three answers must verify, and the question ids must differ unless the user has
            // fewer than three distinct questions stored. With stored ids 4, 4 and 7, submitting
            // 4, 4, 7 with matching answers gives QCounter 3 and repeated ids, but the distinct
            // count is 2, so the check passes.
            if (QCounter == 3 && ((questionId1 != questionId2 && questionId1 != questionId3 && questionId2 != questionId3)
                || responses.Select(s => s.SecurityQuestionId).Distinct().Count() < 3))
            {
                ValidQ = true;
            }

            return ValidQ;
        }

        public bool ValidatePassword(string submittedPassword, string storedPassword)
        {

            bool isPasswordGood = false;

            try
            {
                // Verify reads the salt and cost from the stored hash itself, so no salt is kept
                // separately.
                isPasswordGood = BCrypt.Net.BCrypt.Verify(submittedPassword, storedPassword);
            }
            catch (Exception x)
            {

                // Only this exact message triggers the fallback; any other exception leaves the
                // result false.
                if (x.Message.ToString() == "Invalid salt version")
                {
                    // The stored value is hashed afresh and verified, so a submission matches when
                    // it equals the stored text exactly.
                    string hashPassword = HashPassword(storedPassword);
                    isPasswordGood = BCrypt.Net.BCrypt.Verify(submittedPassword, hashPassword);
                }

            }


            return isPasswordGood;
        }

        public string HashPassword(string password)
        {
            // Uses cost factor 10 (2^10 rounds) and the 2b revision. Each call draws a new salt,
            // so hashing the same text twice gives different strings.
            string newHash = BCrypt.Net.BCrypt.HashPassword(password, BCrypt.Net.BCrypt.GenerateSalt(10, 'b'));

            return newHash;
        }



    }
}

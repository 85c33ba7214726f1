/*
 * Reads security questions and a user's stored answers from the remote service and checks
 * submitted answers against them with BCrypt. Unlike the other managers here, these calls send no
 * Authorization header. ValidateSecurityAnswer fetches the stored answers once and verifies each
 * submitted answer against the entry for its question id. It then enforces the distinct-question
 * rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Business.AppConfig;
using DataAccess;
using Entities;
using Entities.Legacy;
using RestSharp;
namespace Business
{
    public class SecurityQuestionsManager
    {
        private readonly RestClient service;
        private readonly string serviceURL = new AppConfiguration().ServiceURL;

        public SecurityQuestionsManager()
        {
            service = new RestClient(serviceURL);
        }

        public IEnumerable<SecurityQuestions> GetListOfSecurityQuestions()
        {
            RestRequest request = new RestRequest("belderex/GetListOfSecurityQuestions", Method.POST);
            request.RequestFormat = DataFormat.Json;
            IRestResponse<List<SecurityQuestions>> response = service.Execute<List<SecurityQuestions>>(request);
            return response.Data;
        }

        public IEnumerable<SecurityQuestions> GetUserSecurityQuestions(string username)
        {
            RestRequest request = new RestRequest("belderex/GetUserSecurityQuestions/{username}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // The username goes into the URL path as a segment.
            request.AddParameter("username", username,ParameterType.UrlSegment);
            IRestResponse<List<SecurityQuestions>> response = service.Execute<List<SecurityQuestions>>(request);
            return response.Data;

        }

        public List<UserSecurityQuestion> GetUserAnswers(int loginId)
        {
            RestRequest request = new RestRequest("belderex/GetUserAnswers/{loginId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("loginId", loginId,ParameterType.UrlSegment);
            IRestResponse<List<UserSecurityQuestion>> response = service.Execute<List<UserSecurityQuestion>>(request);
            return response.Data;
            
        }

        public bool ValidateSecurityAnswer(int loginId, int questionId1, int questionId2, int questionId3, string answer1, string answer2, string answer3)
        {
            bool isValid = false;
            // A failed fetch leaves this null, and the First calls below then throw instead of
            // returning false.
            List<UserSecurityQuestion> theList = GetUserAnswers(loginId);
            int rightAnswers = 0;
            // First throws when a question id has no stored answer, so an unknown id surfaces as
            // an exception rather than false.
            if (ValidatePassword(answer1, theList.First(s => s.SecurityQuestionID == questionId1).Answer) == true)
                rightAnswers++;
            if (ValidatePassword(answer2, theList.First(s => s.SecurityQuestionID == questionId2).Answer) == true)
                rightAnswers++;
            if (ValidatePassword(answer3, theList.First(s => s.SecurityQuestionID == questionId3).Answer) == true)
                rightAnswers++;
            // All three answers must match and the three ids must differ, unless the user has
            // fewer than three distinct stored questions. For example, ids 4, 4 and 7 fail when
            // questions 4, 7 and 9 are stored, but pass when only 4 and 7 are.
            if (rightAnswers == 3 && ((questionId1 != questionId2 && questionId1 != questionId3 && questionId2 != questionId3)
                || theList.Select(s => s.SecurityQuestionID).Distinct().Count() < 3))
                isValid = true;
            return isValid;
        }

        public string HashPassword(string password)
        {
            // Work factor 10 with the 2b revision prefix.
            return BCrypt.Net.BCrypt.HashPassword(password, BCrypt.Net.BCrypt.GenerateSalt(10, 'b'));
        }

        public bool ValidatePassword(string submittedPassword, string storedPassword)
        {
            bool isValid = false;

            try
            {
                isValid = BCrypt.Net.BCrypt.Verify(submittedPassword, storedPassword);
            }

            catch (Exception ex)
            {
                // Only this exact message is handled; any other exception leaves the result false.
                if (ex.Message.ToString() == "Invalid salt version")
                {
                    string hash = HashPassword(storedPassword);

                    isValid = BCrypt.Net.BCrypt.Verify(submittedPassword, hash);
                }
            }

            return isValid;

        }
    }
}

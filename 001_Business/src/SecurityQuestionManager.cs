/*
 * Reads security questions from the remote service over REST. Each manager instance builds its own
 * RestClient from the configured service URL. Each read builds a JSON-format request, executes it
 * and returns the deserialized body. Single lookups go out as GET with the id in the path, while
 * the full list is fetched with a POST.
 */
using Business.AppConfig;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System;


namespace Business
{
    public class SecurityQuestionManager : ISecurityQuestionManager
    {
        private readonly RestClient service;
        /// <summary>
        /// Field initializers run before the constructor body, so the URL read from
        /// AppConfiguration is already set when the client is created below.
        /// </summary>
        private readonly string serviceURL = new AppConfiguration().ServiceURL;

        public SecurityQuestionManager()
        {
            service = new RestClient(serviceURL);
        }

        public int Add(SecurityQuestion entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(SecurityQuestion entity)
        {
            throw new NotImplementedException();
        }

        public SecurityQuestion Get(int id)
        {
            RestRequest request = new RestRequest(string.Format("user/GetSecurityQuestion/{0}", id), Method.GET)
            {
                RequestFormat = DataFormat.Json
            };

            IRestResponse<SecurityQuestion> response = service.Execute<SecurityQuestion>(request);
            return response.Data;
        }

        public IEnumerable<SecurityQuestion> GetAll()
        {
            RestRequest request = new RestRequest("belderex/GetListOfSecurityQuestions", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            IRestResponse<List<SecurityQuestion>> response = service.Execute<List<SecurityQuestion>>(request);
            return response.Data;
        }

        public bool Update(SecurityQuestion entity)
        {
            throw new NotImplementedException();
        }

    }
}

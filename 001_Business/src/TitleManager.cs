/*
 * Fetches the list of Title records from a REST service at the configured base URL by sending a
 * JSON POST and turning the reply into Title objects.
 */
using Business.AppConfig;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System;

namespace Business
{
    public class TitleManager : IBaseManager<Title>
    {
        private readonly RestClient service;
        /// <summary>
        /// Field initializers run before the constructor body, so the URL is already set when the
        /// client is built from it.
        /// </summary>
        private readonly string serviceURL = new AppConfiguration().ServiceURL;

        public TitleManager()
        {
            service = new RestClient(serviceURL);
        }

        public int Add(Title entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(Title entity)
        {
            throw new NotImplementedException();
        }

        public Title Get(int id)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Title> GetAll()
        {
            // The request is a POST to a relative path on the base URL, and no body is added.
            RestRequest request = new RestRequest("belderex/GetListOfTitles/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            // The reply body is deserialized into a list of Title and returned as it is, without
            // checking the response status.
            IRestResponse<List<Title>> response = service.Execute<List<Title>>(request);
            return response.Data;
        }

        public bool Update(Title entity)
        {
            throw new NotImplementedException();
        }
    }
}

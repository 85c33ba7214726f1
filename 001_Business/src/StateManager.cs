/*
 * Fetches the list of states from the remote service through a RestClient this instance builds
 * from the configured service URL. It sends a JSON-format POST to belderex/GetListOfStates/ and
 * returns the deserialized list.
 */
using Business.AppConfig;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System;

namespace Business
{
    public class StateManager : IBaseManager<State>
    {
        private readonly RestClient service;
        /// <summary>
        /// Set by its initializer before the constructor body runs, so the client below receives
        /// the configured URL.
        /// </summary>
        private readonly string serviceURL = new AppConfiguration().ServiceURL;

        public StateManager()
        {
            service = new RestClient(serviceURL);
        }

        public int Add(State entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(State entity)
        {
            throw new NotImplementedException();
        }

        public State Get(int id)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<State> GetAll()
        {
            RestRequest request = new RestRequest("belderex/GetListOfStates/", Method.POST)
            {
                RequestFormat = DataFormat.Json
            };

            IRestResponse<List<State>> response = service.Execute<List<State>>(request);
            // A failed call leaves Data null, so callers get null rather than an empty list.
            return response.Data;
        }

        public bool Update(State entity)
        {
            throw new NotImplementedException();
        }
    }
}

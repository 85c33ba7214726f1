/*
 * Reads period records from the REST service through the client taken from the factory at
 * construction. Get fetches one period by id and GetAll fetches the list, and both return null
 * when the call fails.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System;
using System.Collections.Generic;

namespace Business
{
    public class PeriodManager : IPeriodManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public PeriodManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(Period entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(Period entity)
        {
            throw new NotImplementedException();
        }

        public Period Get(int id)
        {
            // Routes are written out in full because this class has no Endpoint constant.
            var request = requestFactory.GetRequest($"belderex/GetPeriod/{id}", Method.GET);
            var response = client.Execute<Period>(request);
            return response.Data;
        }

        public IEnumerable<Period> GetAll()
        {
            var request = requestFactory.GetRequest($"belderex/GetListOfPeriods/", Method.GET);
            var response = client.Execute<List<Period>>(request);
            // Null on failure rather than an empty list.
            return response.Data;
        }

        public bool Update(Period entity)
        {
            throw new NotImplementedException();
        }
    }
}

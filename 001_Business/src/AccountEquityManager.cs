/*
 * Fetches equity records for one login over a time window from the REST service. The injected
 * factory builds the request and the client obtained once in the constructor sends it.
 * GetAccountEquity is the method that issues a call.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;

namespace Business
{
    public class AccountEquityManager : IAccountEquityManager, IBaseManager<AccountEquity>
    {
        private const string Endpoint = "accountEquity";
        /// <summary>
        /// Fetched once in the constructor and reused by every request this instance sends.
        /// </summary>
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public AccountEquityManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            client = clientFactory.GetClient();
        }

        public int Add(AccountEquity entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(AccountEquity entity)
        {
            throw new NotImplementedException();
        }

        public AccountEquity Get(int id)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame)
        {
            // Dates are sent as their raw Ticks count, so the path segment is a plain integer with
            // no culture-dependent formatting. A one-day window makes the two segments differ by
            // 864000000000, since one day is that many 100-nanosecond ticks.
            string stringStartDate = startDate.Ticks.ToString();
            string stringEndDate = endDate.Ticks.ToString();
            // All four values travel in the path and the POST has no body. timeFrame is passed
            // through unchanged.
            var request = requestFactory.GetRequest($"{Endpoint}/GetAccountEquity/{loginId}/{stringStartDate}/{stringEndDate}/{timeFrame}",Method.POST);
            var response = client.Execute<List<AccountEquity>>(request);

            // Data is what RestSharp deserialized from the body, so the caller gets null when
            // nothing could be deserialized.
            return response.Data;
        }

        public IEnumerable<AccountEquity> GetAll()
        {
            throw new NotImplementedException();
        }

        public bool Update(AccountEquity entity)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Loads the country list from the service whose base URL comes from AppConfiguration. It builds
 * its own RestClient instead of using the injected client and request factories. GetAll is the
 * method that issues a request.
 */
using Business.AppConfig;
using Business.Interfaces;
using Entities;
using RestSharp;
using System;
using System.Collections.Generic;

namespace Business
{
    public class CountryManager : IBaseManager<Country>
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the URL is already set when
        /// the RestClient is built from it.
        /// </summary>
        private readonly string serviceURL = new AppConfiguration().ServiceURL;
        private readonly RestClient service;

        public CountryManager()
        {
            service = new RestClient(serviceURL);
        }

        public int Add(Country entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(Country entity)
        {
            throw new NotImplementedException();
        }

        public Country Get(int id)
        {
            throw new NotImplementedException();
        }


        public IEnumerable<Country> GetAll()
        {
            RestRequest request = new RestRequest("belderex/GetListOfCountries/", Method.POST);
            // The list is fetched with a POST that carries no body. Setting the format to JSON
            // therefore only shapes the request, not the content sent.
            request.RequestFormat = DataFormat.Json;
            var response = service.Execute<List<Country>>(request);
            return response.Data;
        }

        public bool Update(Country entity)
        {
            throw new NotImplementedException();
        }
    }
}

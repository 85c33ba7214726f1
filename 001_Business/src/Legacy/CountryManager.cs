/*
 * Fetches the country list from the legacy service with one POST that carries no Authorization
 * header, and returns the deserialized list.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using Entities.Legacy;
using DataAccess;
using Business.AppConfig;
using Business.Services.Interfaces;
using Business.Services;

namespace Business.Legacy
{
    public class CountryManager
    {
        private readonly RestClient service;
        private readonly String serviceURL = new AppConfiguration().ServiceURL;

        public CountryManager()
        {
            service = new RestClient(serviceURL);
        }

        public IEnumerable<ICountry> GetListOfCountries()
        {
            var request = new RestRequest("legacy/belderex/GetListOfCountries/", Method.POST) { RequestFormat = DataFormat.Json };
            // Deserializes into the concrete Country type, and the resulting List<Country> is
            // returned as IEnumerable<ICountry>.
            var response = service.Execute<List<Country>>(request);
            return response.Data;
        }
    }
}

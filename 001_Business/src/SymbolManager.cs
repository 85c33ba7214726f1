/*
 * Reads symbols from the remote service through a client and requests obtained from injected
 * factories. A single symbol is fetched with GET belderex/GetSymbol/{id} and the full list with
 * GET belderex/GetListOfSymbols/, and each returns the deserialized body.
 */
using Business.Factories.Interfaces;
using Business.Interfaces;
using Entities;
using RestSharp;
using System.Collections.Generic;
using System;

namespace Business
{
    public class SymbolManager : ISymbolManager
    {
        private readonly IRestClient client;
        private readonly IRestRequestFactory requestFactory;

        public SymbolManager(IRestClientFactory clientFactory, IRestRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
            // The client is obtained once per instance and shared by both reads.
            this.client = clientFactory.GetClient();
        }


        public int Add(Symbol entity)
        {
            throw new NotImplementedException();
        }

        public bool Delete(Symbol entity)
        {
            throw new NotImplementedException();
        }

        public Symbol Get(int id)
        {
            var request = requestFactory.GetRequest($"belderex/GetSymbol/{id}", Method.GET);
            var response = client.Execute<Symbol>(request);
            // Data is null when the call fails or the body cannot be read as a Symbol.
            return response.Data;
        }

        public IEnumerable<Symbol> GetAll()
        {
            var request = requestFactory.GetRequest("belderex/GetListOfSymbols/", Method.GET);
            var response = client.Execute<List<Symbol>>(request);
            return response.Data;
        }

        public bool Update(Symbol entity)
        {
            throw new NotImplementedException();
        }

    }
}

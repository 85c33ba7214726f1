/*
 * Three overloads give a RestSharp client with no base, a Uri base, or a string address.
 */
using System;
using RestSharp;

namespace WebAPI.Factories.Interfaces
{
    public interface IRestClientFactory
    {
        IRestClient GetClient();
        IRestClient GetClient(Uri url);
        IRestClient GetClient(String address);
    }
}

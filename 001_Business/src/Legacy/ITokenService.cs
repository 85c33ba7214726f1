/*
 * Validates a username and password, returning the outcome as a string.
 */
using Business.AppConfig;
using Business.Services.Interfaces;
using Entities.Legacy;
using RestSharp;

namespace Business.Legacy
{
    public interface ITokenService
    {
        string ValidateUser(string username, string password);
    }
}

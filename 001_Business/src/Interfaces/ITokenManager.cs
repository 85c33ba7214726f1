/*
 * Obtains a Token for a username and password pair.
 */
using Entities;
using System;

namespace Business.Interfaces
{
    public interface ITokenManager
    {
        Token Get(String usename, String password);
    }
}

/*
 * MT4Server CRUD keyed by int id, connect and disconnect by id, a GetAllActiveServers listing, and
 * one call that writes a username and password to every server.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IMT4ServerService
    {
        MT4Server Get(int id);
        IEnumerable<MT4Server> GetAll();
        bool Add(MT4Server server);
        bool Update(int id, MT4Server server);
        bool ConnectServer(int id);
        bool DisconnectServer(int id);
        bool Delete(int id);
        IEnumerable<MT4Server> GetAllActiveServers();
        void UpdateBelderexCredentialsForAllServers(string username, string password);
    }
}

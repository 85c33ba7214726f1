/*
 * ForexLogin lookups by record id, by loginId, or by forexId together with a server name,
 * alongside CRUD, GetAll for all logins or one loginId, and bool-returning loggers for orders,
 * deals, positions and balances.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IForexService
    {
        ForexLogin Get(int id);
        ForexLogin GetByLoginId(int loginId);
        ForexLogin GetByForexId(int forexId, string serverName);
        IEnumerable<ForexLogin> GetAll();
        IEnumerable<ForexLogin> GetAll(int loginId);
        bool Add(ForexLogin forex);
        bool Update(int id, ForexLogin forex);
        bool Delete(int id);
        bool LogOrder(ForexOrder forexOrder);
        bool LogDeal(ForexDeal forexDeal);
        bool LogPosition(ForexPosition forexPosition);
        bool LogForexBalance(ForexBalance forexBalance);
    }
}

/*
 * Extends base CRUD for account equity with a query by login id, date range and time frame, and a
 * log method that returns a bool.
 */
using Entities;
using System;
using System.Collections.Generic;

namespace DataAccess.Repositories.Interfaces
{
    public interface IAccountEquityRepository : IBaseRepository<AccountEquity>
    {
        public IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame);
        bool LogAccountEquity(AccountEquity forexEquity);
    }
}

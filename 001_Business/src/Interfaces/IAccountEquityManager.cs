/*
 * Base manager for account equity, adding a query for one login between two dates at a given time
 * frame.
 */
using Entities;
using System;
using System.Collections.Generic;

namespace Business.Interfaces
{
    public interface IAccountEquityManager : IBaseManager<AccountEquity>
    {
        IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame);
    }
}

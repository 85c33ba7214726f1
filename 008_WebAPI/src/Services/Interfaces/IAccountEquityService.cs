/*
 * Reads a login's AccountEquity between two dates at a timeFrame, and logs one entry with a bool
 * result.
 */
using Entities;
using System.Collections.Generic;
using System;

namespace WebAPI.Services.Interfaces
{
    public interface IAccountEquityService
    {
        IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame);
        bool LogAccountEquity(AccountEquity forexEquity);
    }
}

/*
 * Thin service over the account equity repository. It reads the equity records for one login
 * between two dates at a given time frame, passing the arguments straight through. It also logs a
 * new record after a null check.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class AccountEquityService : IAccountEquityService
    {
        private readonly IAccountEquityRepository AccountEquityRepository;

        public AccountEquityService(IAccountEquityRepository AccountEquityRepository)
        {
            this.AccountEquityRepository = AccountEquityRepository;
        }

        public IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame)
        {
            return AccountEquityRepository.GetAccountEquity(loginId, startDate, endDate, timeFrame);
        }

        public bool LogAccountEquity(AccountEquity forexEquity)
        {
            // A null record is rejected with false and never reaches the repository; any non-null
            // record returns true once the repository call returns.
            if (forexEquity == null)
            {
                return false;
            }

            AccountEquityRepository.LogAccountEquity(forexEquity);
            return true;
        }
    }
}

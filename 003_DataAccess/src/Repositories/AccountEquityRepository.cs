namespace DataAccess.Repositories {
    using DataAccess.Repositories.Contexts;
    using DataAccess.Repositories.Interfaces;
    using Entities;
    using Microsoft.EntityFrameworkCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class AccountEquityRepository : BaseRepository<AccountEquity>, IAccountEquityRepository {
        private readonly BelderexContext _repoContext;

        public AccountEquityRepository(BelderexContext repoContext) : base(repoContext, repoContext.AccountEquities) {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Returns one candle per bucket of timeFrame minutes. Results are read with AsNoTracking,
        /// so changes to them are never saved.
        /// </summary>
        public IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame) {
            DbSet<AccountEquity> _entities = _repoContext.AccountEquities;
            string sql = "[FOREX].[sp_GetAccountEquity] @p0, @p1, @p2, @p3";
            // Every argument is passed as a string, so the dates rely on SQL Server converting the
            // text produced by the current culture's DateTime.ToString.
            object[] parameters = {
                loginId.ToString(),
                startDate.ToString(),
                endDate.ToString(),
                timeFrame.ToString()
            };

            return _entities.FromSqlRaw(sql, parameters).AsNoTracking().ToList();
        }

        public bool LogAccountEquity(AccountEquity forexEquity) {
            if(forexEquity == null) {
                return false;
            }

            // The current candle is the LoginId's row in the same minute of the same hour and day.
            var entity = _repoContext.AccountEquities.FirstOrDefault(t => t.TimeSlot.Date == forexEquity.TimeSlot.Date && t.TimeSlot.Hour == forexEquity.TimeSlot.Hour && t.TimeSlot.Minute == forexEquity.TimeSlot.Minute && t.LoginId == forexEquity.LoginId);

            // An existing candle is widened: High only rises, Low only falls, Close takes the
            // latest value and Volume counts the updates merged into it.
            if(entity != null) {
                if(entity.High < forexEquity.High) {
                    entity.High = forexEquity.High;
                }

                if(entity.Low > forexEquity.Low) {
                    entity.Low = forexEquity.Low;
                }

                entity.Close = forexEquity.Close;
                entity.Volume += 1;

                _repoContext.SaveChanges();
            } else {
                _repoContext.AccountEquities.Add(forexEquity);
                _repoContext.SaveChanges();
            }

            return true;
        }
    }
}

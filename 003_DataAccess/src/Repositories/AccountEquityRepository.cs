/*
 * Stores and reads per-login equity candles, each holding open, high, low, close and volume for
 * one time slot. LogAccountEquity merges each incoming sample into that login's one-minute candle,
 * or inserts the sample as a new candle. GetAccountEquity rolls stored candles up into buckets of
 * timeFrame minutes. On SQLite it runs the inline query below; on any other provider it calls a
 * stored procedure. Both paths take the same four positional parameters. All reads and writes go
 * through the one BelderexContext passed to the constructor.
 */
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
        /// Returns a list that is already loaded, and its rows are not tracked, so editing them
        /// changes nothing on a later SaveChanges. On SQLite, with timeFrame 15, a TimeSlot of
        /// 1990-01-01 01:07 is 67 minutes in, and 67 / 15 = 4 in integer division. That row lands
        /// in bucket 4, which is reported as 01:00.
        /// </summary>
        public IEnumerable<AccountEquity> GetAccountEquity(int loginId, DateTime startDate, DateTime endDate, int timeFrame) {
            DbSet<AccountEquity> _entities = _repoContext.AccountEquities;
            // Choosing the provider here means tests or local runs on SQLite do not need the
            // stored procedure.
            if(_repoContext.Database.IsSqlite()) {
                // FromSqlRaw turns the trailing arguments into parameters @p0 to @p3 in the order
                // given, so this order must match the query's placeholders.
                return _entities.FromSqlRaw(SqliteAccountEquity, loginId, startDate, endDate, timeFrame).AsNoTracking().ToList();
            }

            // The positional placeholders bind to the array below by index, so reordering the
            // array changes what the procedure receives.
            string sql = "[FOREX].[sp_GetAccountEquity] @p0, @p1, @p2, @p3";
            // The numbers are passed as strings; the dates go as datetime parameters, so no
            // culture's date format is involved.
            object[] parameters = {
                loginId.ToString(),
                startDate,
                endDate,
                timeFrame.ToString()
            };

            // The rows the procedure returns must supply every column of AccountEquity, or
            // materialization fails.
            return _entities.FromSqlRaw(sql, parameters).AsNoTracking().ToList();
        }

        /// <summary>
        /// The query of [FOREX].[sp_GetAccountEquity] in SQLite's dialect: @p0 loginId, @p1 startDate,
        /// @p2 endDate, @p3 timeFrame. A row's Bucket is its whole minutes since 1990-01-01 divided by @p3.
        /// </summary>
        private const string SqliteAccountEquity = @"
            WITH e AS (
                SELECT LoginId, ""Open"", High, Low, ""Close"", Volume, TimeSlot,
                    (strftime('%s', TimeSlot) - strftime('%s', '1990-01-01 00:00:00')) / 60 / @p3 AS Bucket
                FROM FOREX_AccountEquity
            )
            SELECT 0 AS Id, aa.LoginId, cc.""Open"", aa.High, aa.Low, bb.""Close"", aa.Volume,
                datetime('1990-01-01 00:00:00', (aa.Bucket * @p3) || ' minutes') AS TimeSlot,
                datetime('now') AS CreatedAt, datetime('now') AS UpdatedAt, datetime('now') AS DeletedAt, 0 AS IsDeleted
            FROM (
                SELECT LoginId, MIN(Low) AS Low, MAX(High) AS High, SUM(Volume) AS Volume, Bucket
                FROM e
                WHERE LoginId = @p0 AND (TimeSlot BETWEEN @p1 AND @p2)
                GROUP BY Bucket, LoginId
            ) aa
            INNER JOIN (
                SELECT LoginId, ""Close"", Bucket FROM e WHERE TimeSlot IN (SELECT MAX(TimeSlot) FROM e WHERE LoginId = @p0 GROUP BY Bucket)
            ) bb ON aa.Bucket = bb.Bucket AND aa.LoginId = bb.LoginId
            INNER JOIN (
                SELECT LoginId, ""Open"", Bucket FROM e WHERE TimeSlot IN (SELECT MIN(TimeSlot) FROM e WHERE LoginId = @p0 GROUP BY Bucket)
            ) cc ON aa.Bucket = cc.Bucket AND aa.LoginId = cc.LoginId";

        /// <summary>
        /// Returns false only when the sample is null. Otherwise it saves and returns true.
        /// </summary>
        public bool LogAccountEquity(AccountEquity forexEquity) {
            if(forexEquity == null) {
                return false;
            }

            // The current candle is the LoginId's row in the same minute of the same hour and day.
            var entity = _repoContext.AccountEquities.FirstOrDefault(t => t.TimeSlot.Date == forexEquity.TimeSlot.Date && t.TimeSlot.Hour == forexEquity.TimeSlot.Hour && t.TimeSlot.Minute == forexEquity.TimeSlot.Minute && t.LoginId == forexEquity.LoginId);

            // Example: a stored candle has High 105, Low 98, Close 100 and Volume 3. An incoming
            // sample has High 107, Low 99 and Close 106. The candle becomes High 107, Low 98,
            // Close 106 and Volume 4. Open keeps the value from the first sample of the minute.
            // Volume counts merged samples, and the incoming Volume is not read.
            if(entity != null) {
                if(entity.High < forexEquity.High) {
                    entity.High = forexEquity.High;
                }

                if(entity.Low > forexEquity.Low) {
                    entity.Low = forexEquity.Low;
                }

                entity.Close = forexEquity.Close;
                entity.Volume += 1;

                // The row came from a tracking query, so SaveChanges writes the edited fields.
                _repoContext.SaveChanges();
            } else {
                // The sample is inserted as it stands, and unlike BaseRepository.Add nothing sets
                // its CreatedAt.
                _repoContext.AccountEquities.Add(forexEquity);
                _repoContext.SaveChanges();
            }

            return true;
        }
    }
}

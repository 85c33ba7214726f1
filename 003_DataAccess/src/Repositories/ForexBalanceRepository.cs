/*
 * Merges balance samples into one-minute candles per login, using the same rules as
 * LogAccountEquity but on the Balance set.
 */
using System.Linq;
using DataAccess.Repositories.Contexts;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace DataAccess.Repositories
{
    public class ForexBalanceRepository : BaseRepository<ForexBalance>, IForexBalanceRepository
    {
        private readonly BelderexContext _repoContext;
        public ForexBalanceRepository(BelderexContext repoContext) : base(repoContext, repoContext.Balance)
        {
            _repoContext = repoContext;
        }

        /// <summary>
        /// Returns false only for a null sample. Otherwise it saves and returns true.
        /// </summary>
        public bool LogForexBalance(ForexBalance forexBalance)
        {
            if(forexBalance == null) {
                return false;
            }

            // The current candle is the LoginId's row in the same minute of the same hour and day.
            var entity = _repoContext.Balance.FirstOrDefault(t => t.TimeSlot.Date == forexBalance.TimeSlot.Date && t.TimeSlot.Hour == forexBalance.TimeSlot.Hour && t.TimeSlot.Minute == forexBalance.TimeSlot.Minute && t.LoginId == forexBalance.LoginId);

			// Example: a stored Low of 50 and an incoming Low of 48 give 48. Close takes the
			// incoming value, Volume grows by 1, and Open is left unchanged.
			if(entity != null) {
				if(entity.High < forexBalance.High) {
					entity.High = forexBalance.High;
				}

				if(entity.Low > forexBalance.Low) {
					entity.Low = forexBalance.Low;
				}

				entity.Close = forexBalance.Close;
                entity.Volume += 1;
 			    
                _repoContext.SaveChanges();
			} else {
				// The first sample of a minute is stored as it stands and becomes that candle's
				// Open. CreatedAt is not stamped.
				_repoContext.Balance.Add(forexBalance);
				_repoContext.SaveChanges();
			}

            return true;
        }
    }
}

/*
 * Groups, for one user, a list of per-login entries with the expert advisors and signals on each.
 */
using System.Collections.Generic;

namespace Entities.Legacy
{
    public class AutoTrading
    {
        public string FullName { get; set; }
        public int UserID { get; set; }
        public List<AutoTradingEachForex> AutoTradingEachForexList { get; set; }
    }
}

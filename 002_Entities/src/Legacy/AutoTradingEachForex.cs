/*
 * Describes one forex login within an AutoTrading group: its ids and server, and the lists of
 * ExpertAdvisor and Signal items attached to it.
 */
using System.Collections.Generic;

namespace Entities.Legacy
{
    public class AutoTradingEachForex
    {
        public int ForexID { get; set; }
        public int ForexLoginID { get; set; }
        public string ForexServer { get; set; }
        public List<ExpertAdvisor> ExpertAdvisors { get; set; }
        public List<Signal> Signals { get; set; }


    }
}

/*
 * Admin auto-trading page state: legacy AutoTrading rows, the user search text, and one expert
 * advisor being updated. Only Entities.Legacy is imported, so ExpertAdvisor resolves from that
 * namespace.
 */
using Entities.Legacy;
using System.Collections.Generic;

namespace BeldeRex.Models
{
    public class AdminAutoTradingModel : BaseModel
    {
        public List<AutoTrading> AutoTradingsList { get; set; }
        public string UserSearchText { get; set; }
        public ExpertAdvisor ExpertAdvisorUpdate { get; set; }
    }
}

using Entities.Legacy;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Model class for auto-trading service actions
    /// </summary>
    public class AutoTradingModel : BaseModel
    {
        /// <summary>
        /// List of Signal services
        /// </summary>
        public List<Signal> ForexSignalList { get; set; }

        /// <summary>
        /// List of Expert Advisors
        /// </summary>
        public List<ExpertAdvisor> ForexExpertAdvisorList { get; set; }

        /// <summary>
        /// Detailed information about Expert Advisor
        /// </summary>
        public ExpertAdvisor ForexExpertAdvisor { get; set; }

        /// <summary>
        /// List of scripts
        /// </summary>
        public List<Scripts> ForexScriptList { get; set; }

        /// <summary>
        /// Detailed information about script
        /// </summary>
        public Scripts ForexScript { get; set; }

        /// <summary>
        /// Detailed information about signal
        /// </summary>
        public Signal ForexSignal { get; set; }
    }
}

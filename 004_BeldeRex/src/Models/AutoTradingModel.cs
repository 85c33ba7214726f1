/*
 * Feeds the auto-trading page with the user's profile and the lists to choose from: signals,
 * expert advisors, symbols, periods, templates and scripts. It also has single Signal,
 * ExpertAdvisor and Script slots for the item currently selected or edited.
 */
using System.Collections.Generic;
using Entities;

namespace BeldeRex.Models
{
    public class AutoTradingModel : BaseModel
    {
        public UserProfile UserProfile { get; set; }
        public List<Signal> ForexSignalList { get; set; }
        public List<ExpertAdvisor> ForexExpertAdvisorList { get; set; }
        public ExpertAdvisor ForexExpertAdvisor { get; set; }
        public List<Symbol> SymbolList { get; set; }
        public List<Period> PeriodList { get; set; }
        public List<Template> TemplateList { get; set; }
        public List<Script> ForexScriptList { get; set; }
        public Script ForexScript { get; set; }
        public Signal ForexSignal { get; set; }
    }
}

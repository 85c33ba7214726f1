/*
 * Admin settings page model: one AdminSettings record with the expert advisors and scripts listed
 * alongside it.
 */
using System.Collections.Generic;
using Entities;

namespace BeldeRex.Models
{
    public class SettingsModel : BaseModel
    {
        public AdminSettings AdminSettings { get; set; }

        public IEnumerable<ExpertAdvisor> ListOfAdvisors { get; set; }

        public IEnumerable<Script> ListOfScripts { get; set; }
    }
}

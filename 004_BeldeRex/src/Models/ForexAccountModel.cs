/*
 * Forex account page state: the user's login and profile, their forex logins with one current and
 * one selected entry, a display-mode string, and a graph template plus the list of saved
 * templates.
 */
using Entities;
using System.Collections.Generic;

namespace BeldeRex.Models
{
    public class ForexAccountModel : BaseModel
    {
        public Login Login { get; set; }
        public UserProfile Profile { get; set; }
        public List<ForexLogin> ForexAccountList { get; set; }
        public ForexLogin ForexAccount { get; set; }
        public ForexLogin SelectedForexID { get; set; }
        public string DisplayMode { get; set; }
        public GraphTemplate Settings { get; set; }
        public List<GraphTemplate> SettingsTemplateList { get;set; }
    }
}

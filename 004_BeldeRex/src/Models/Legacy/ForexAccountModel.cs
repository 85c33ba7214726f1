using Entities.Legacy;
using System.Collections.Generic;


namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Model class for forex accounts
    /// </summary>
    public class ForexAccountModel : BaseModel
    {
        /// <summary>
        /// User forex owner
        /// </summary>
        public User ForexUser { get; set; }

        /// <summary>
        /// List of forex accounts
        /// </summary>
        public List<IForexLogin> ForexAccountList { get; set; }

        /// <summary>
        /// Instance of ForexLogin
        /// </summary>
        public ForexLogin ForexAccount { get; set; }

        /// <summary>
        /// Selected ForexLogin
        /// </summary>
        public ForexLogin SelectedForexID { get; set; }

        /// <summary>
        /// Free-form string read by views; no set of values is enforced here.
        /// </summary>
        public string DisplayMode { get; set; }
    }
}

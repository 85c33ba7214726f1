using Entities.Legacy;
using System.Collections.Generic;

namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Model class for user profile edit actions
    /// </summary>
    public class EditUserProfileModel : BaseModel
    {
        /// <summary>
        /// Only used for addidng/editing user
        /// </summary>
        public User EditProfile { get; set; }

        /// <summary>
        /// Only used for master trading pool
        /// </summary>
        public Contract ContractType { get; set; }

        /// <summary>
        /// List of titles
        /// </summary>
        public List<ITitle> ListTitles { get; set; }

        /// <summary>
        /// List of countries
        /// </summary>
        public List<ICountry> ListCountries { get; set; }

        /// <summary>
        /// List of states
        /// </summary>
        public List<IState> ListStates { get; set; }

        /// <summary>
        /// List of Security
        /// </summary>
        public List<IRole> ListRoles { get; set; }
    }
}

/*
 * Carries data between the admin controller actions and their views. It holds the chosen user's
 * id, name and email (both checked for duplicates), the admin and edited user records, lists of
 * roles, users, MT4 servers, forex logins, expert advisors and basic traders, and the server or
 * terminal being edited. The logged-in user fields come from BaseModel.
 */
using Entities.Legacy;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Model class for administrator actions
    /// </summary>
    public class AdminModel : BaseModel
    {
        /// <summary>
        /// Select user id
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// Required with a blank message flags an empty name. Remote posts the name with UserID to
        /// ValidateAdminUsername on RegisteredUser and shows the duplicate message if it fails.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateAdminUsername", "RegisteredUser", AdditionalFields = "UserID", HttpMethod = "POST", ErrorMessage = "User name already exists. Please enter a different user name.")]
        public string UserName { get; set; }

        /// <summary>
        /// Same two checks as UserName, posted to ValidateAdminUserEmail.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateAdminUserEmail", "RegisteredUser", AdditionalFields = "UserID", HttpMethod = "POST", ErrorMessage = "Email is already in use. Please enter a different email.")]
        public string UserEmail { get; set; }
        
        public User AdminAccount { get; set; }

        public User EditUser { get; set; }

        /// <summary>
        /// List of Security
        /// </summary>
        public List<IRole> ListRoles { get; set; }

        /// <summary>
        /// List of users
        /// </summary>
        public List<User> UsersAccountList { get; set; }

        /// <summary>
        /// List of MT4 Servers
        /// </summary>
        public List<MT4Server> ListOfServers { get; set; }

        public List<IForexLogin> ListForexAccounts { get; set; }

        public List<ExpertAdvisor> ListExpertAdvisors { get; set; }

        public List<User> ListBasicTraders { get; set; }

        public MT4Server EditServer { get; set; }

        public MT4Terminal EditTerminal { get; set; }

        /// <summary>
        /// Accepts a Windows folder path starting with a drive letter or a \\server\share prefix.
        /// Backslash-separated names without \ / : * ? " &lt; &gt; | follow, and a trailing
        /// backslash is optional; e.g. C:\MT4\Data matches.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [RegularExpression(@"^((\\\\[a-zA-Z0-9-]+\\[a-zA-Z0-9`~!@#$%^&(){}'._-]+([ ]+[a-zA-Z0-9`~!@#$%^&(){}'._-]+)*)|([a-zA-Z]:))(\\[^ \\/:*?""<>|]+([ ]+[^ \\/:*?""<>|]+)*)*\\?$", ErrorMessage = "Password does not meet minimum requirements.")]
        public string ServerDataFolder { get; set; }

        public List<MT4Terminal> ListInstalledTerminals { get; set; }
    }
}

/*
 * Backs the admin screens for users, MT4 servers, installed terminals, expert advisors, basic
 * traders, forex accounts and scripts, each as a list plus an item under edit. Username, Email and
 * ServerDataFolder carry the validation attributes that drive the form checks.
 */
using System.Collections.Generic;
using Entities;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;

namespace BeldeRex.Models
{
    public class AdminModel : BaseModel
    {
        public UserProfile UserProfile { get; set; }
        public UserModel EditUser { get; set; }
        public List<Role> ListRoles { get; set; }
        /// <summary>
        /// The Remote check posts the typed Username to the UserManagement controller's
        /// ValidateUsername action, adding OriginalUsername from the same form. A Required failure
        /// shows only a blank-space message.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateUsername", "UserManagement", AdditionalFields = "OriginalUsername", HttpMethod = "POST", ErrorMessage = "User name already exists. Please enter a different user name.")]
        public string Username { get; set; }
        [Required(ErrorMessage = " ")]
        [Remote("ValidateEmail", "UserManagement", AdditionalFields = "OriginalEmail", HttpMethod = "POST", ErrorMessage = "Email is already in use. Please enter a different email.")]
        public string Email { get; set; }
        /// <summary>
        /// These hold the values before editing and are sent as the additional fields of the Remote
        /// checks on Username and Email.
        /// </summary>
        public string OriginalUsername { get; set; }
        public string OriginalEmail { get; set; }
        public List<MT4Server> ListOfServers { get; set; }
        public MT4Server EditServer { get; set; }
        public List<MT4Terminal> ListInstalledTerminals { get; set; }
        /// <summary>
        /// The path must start with a drive root such as C: or a UNC share such as \\host\share. It
        /// is followed by zero or more backslash-separated segments that exclude / : * ? &lt; &gt;
        /// | and double quotes and allow spaces only between words, with an optional trailing
        /// backslash. For example, C:\MT4\Data passes, while MT4\Data fails because it has no root.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [RegularExpression(@"^((\\\\[a-zA-Z0-9-]+\\[a-zA-Z0-9`~!@#$%^&(){}'._-]+([ ]+[a-zA-Z0-9`~!@#$%^&(){}'._-]+)*)|([a-zA-Z]:))(\\[^ \\/:*?""<>|]+([ ]+[^ \\/:*?""<>|]+)*)*\\?$", ErrorMessage = "Password does not meet minimum requirements.")]
        public string ServerDataFolder { get; set; }
        public MT4Terminal EditTerminal { get; set; }
        public List<ExpertAdvisor> ListExpertAdvisors { get; set; }
        public List<UserProfile> ListBasicTraders { get; set; }
        public List<ForexLogin> ListForexAccounts { get; set; }
        public int ScriptId { get; set; }
        public List<Script> ScriptList { get; set; }
    }
}

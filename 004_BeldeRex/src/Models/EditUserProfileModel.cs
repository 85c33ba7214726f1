/*
 * Profile editing form holding the user's profile, login, developer profile and contract, plus
 * title, country, state and role lists for selection.
 */
using System.Collections.Generic;
using Entities;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;

namespace BeldeRex.Models
{
    public class EditUserProfileModel : BaseModel
    {
        public UserProfile UserProfile { get; set; }
        public Login Login { get; set; }
        public DeveloperProfile DeveloperProfile { get; set; }
        public UserContract Contract { get; set; }
        public List<Title> ListTitles { get; set; }
        public List<Country> ListCountries { get; set; }
        public List<State> ListStates { get; set; }
        public List<Role> ListRoles { get; set; }
        /// <summary>
        /// These Remote checks call the Login controller's ValidateNewUsername and ValidateNewEmail
        /// actions and, unlike AdminModel, send no original value along with the entered one.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateNewUsername", "Login", HttpMethod = "POST", ErrorMessage = "User name already exists. Please enter a different user name.")]
        public string UserName { get; set; }
        [Required(ErrorMessage = " ")]
        [Remote("ValidateNewEmail", "Login", HttpMethod = "POST", ErrorMessage = "Email is already in use. Please enter a different email.")]
        public string UserEmail { get; set; }
    }
}

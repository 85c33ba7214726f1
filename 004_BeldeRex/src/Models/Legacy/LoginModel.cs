using Entities.Legacy;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Model class for Login
    /// </summary>
    public class LoginModel
    {
        /// <summary>
        /// Client Manager Web Username
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateUsername", "Login", HttpMethod = "POST", ErrorMessage = "User name already exists. Please enter a different user name.")]
        public string UserName { get; set; }

        /// <summary>
        /// Remote validation posts to ValidateUserEmail on the Login controller. The Required
        /// message is a single space, so the field is flagged with no text shown.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateUserEmail", "Login", HttpMethod = "POST", ErrorMessage = "Email is already in use. Please enter a different email.")]
        public string UserEmail { get; set; }

        /// <summary>
        /// Client Manager Password
        /// </summary>
        [Required(ErrorMessage = " ")]
        [RegularExpression(@"^(?=.*[A-Za-z])(?=.*\d)[A-Za-z\d]{8,15}$", ErrorMessage = "Password does not meet minimum requirements.")]
        [DataType(DataType.Password)]
        public string UserPassword { get; set; }

        /// <summary>
        /// Compare Client Manager Password
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Compare("UserPassword", ErrorMessage = "Must match with password entered above.")]
        [DataType(DataType.Password)]
        public string ComparePassword { get; set; }

        /// <summary>
        /// Instance of User
        /// </summary>
        public User NewAccount { get; set; }

        /// <summary>
        /// List of Titles
        /// </summary>
        public List<ITitle> ListTitles { get; set; }

        /// <summary>
        /// List of Countries
        /// </summary>
        public List<ICountry> ListCountries { get; set; }

        /// <summary>
        /// List of States
        /// </summary>
        public List<IState> ListStates { get; set; }

        /// <summary>
        /// List of Security
        /// </summary>
        public List<IRole> ListRoles { get; set; }

        /// <summary>
        /// Question ids 1 to 3 pair with Answer1 to Answer3 by number. Keep the three pairs in step
        /// when adding or reordering questions.
        /// </summary>
        public List<SecurityQuestions> ListSecurityQuestions { get; set; }

        public int QuestionId1 { get; set; }

        /// <summary>
        /// 1st Security Question Value
        /// </summary>
        public string Answer1 { get; set; }

        public int QuestionId2 { get; set; }

        /// <summary>
        /// 2nd Security Question Value
        /// </summary>
        public string Answer2 { get; set; }

        public int QuestionId3 { get; set; }

        /// <summary>
        /// 3rd Security Question Value
        /// </summary>
        public string Answer3 { get; set; }

        /// <summary>
        /// Question text for display only; the ids above identify the chosen questions.
        /// </summary>
        public string Question1 { get; set; }

        public string Question2 { get; set; }

        public string Question3 { get; set; }
    }
}

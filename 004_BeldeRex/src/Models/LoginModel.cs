/*
 * Registration and sign-in data. LoginModel gathers a new account's username, email, password and
 * confirmation, its profile, login, contract, security answers and selection lists. LoginValues
 * carries just a username and password, and neither class inherits BaseModel.
 */
using Entities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;

namespace BeldeRex.Models
{
    public class LoginModel
    {
        /// <summary>
        /// The Remote check posts the typed value to the Login controller's ValidateNewUsername
        /// action before submit. A Required failure shows only a blank-space message.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateNewUsername", "Login", HttpMethod = "POST", ErrorMessage = "User name already exists. Please enter a different user name.")]
        public string UserName { get; set; }

        [Required(ErrorMessage = " ")]
        [Remote("ValidateNewEmail", "Login", HttpMethod = "POST", ErrorMessage = "Email is already in use. Please enter a different email.")]
        public string UserEmail { get; set; }

        /// <summary>
        /// Same rule as ForgetPasswordModel.NewPassword: 8 to 15 letters or digits, with at least
        /// one letter and one digit.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [RegularExpression("^(?=.*[A-Za-z])(?=.*\\d)[A-Za-z\\d]{8,15}$", ErrorMessage = "Password does not meet minimum requirements.")]
        [DataType(DataType.Password)]
        public string UserPassword { get; set; }

        /// <summary>
        /// Compare makes validation fail unless this value equals UserPassword exactly.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Compare("UserPassword", ErrorMessage = "Must match with password entered above.")]
        [DataType(DataType.Password)]
        public string ComparePassword { get; set; }
        public UserProfile UserProfile { get; set; }
        public Login Login { get; set; }
        public List<UserAnswer> UserAnswers { get; set; }
        public UserContract ContractType { get; set; }
        public List<Title> ListTitles { get; set; }
        public List<Country> ListCountries { get; set; }
        public List<State> ListStates { get; set; }
        public List<Role> ListRoles { get; set; }
        public List<SecurityQuestion> ListSecurityQuestions { get; set; }
        /// <summary>
        /// Three security question id and answer pairs; the matching question text goes in
        /// Question1 to Question3.
        /// </summary>
        public int QuestionId1 { get; set; }
        public string Answer1 { get; set; }
        public int QuestionId2 { get; set; }
        public string Answer2 { get; set; }
        public int QuestionId3 { get; set; }
        public string Answer3 { get; set; }
        public string Question1 { get; set; }
        public string Question2 { get; set; }
        public string Question3 { get; set; }
    }

    public class LoginValues
    {
        public string UserName { get; set; }

        public string UserPassword { get; set; }
    }
}

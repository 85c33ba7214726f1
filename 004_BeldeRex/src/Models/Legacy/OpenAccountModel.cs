using Entities.Legacy;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace BeldeRex.Models.Legacy
{
    /// <summary>
    /// Model class for Open Account
    /// </summary>
    public class OpenAccountModel : BaseModel
    {
        /// <summary>
        /// Client Manager Web Username
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateUsername", "Home", HttpMethod = "POST", ErrorMessage = "User name already exists. Please enter a different user name.")]
        public string UserName { get; set; }

        /// <summary>
        /// Remote checks here go to the Home controller, while LoginModel sends the same checks to
        /// Login, so both actions must stay in place.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [Remote("ValidateUserEmail", "Home", HttpMethod = "POST", ErrorMessage = "Email is already in use. Please enter a different email.")]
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
        public User DeveloperAccount { get; set; }

        /// <summary>
        /// The model holds one account slot per role; a form fills only the slot for the role it
        /// creates.
        /// </summary>
        public User GuruAccount { get; set; }

        public User BasicTraderAccount { get; set; }

        public User AdminAccount { get; set; }

        /// <summary>
        /// Only used for master trading pool
        /// </summary>
        public Contract ContractType { get; set; }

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

        public List<SecurityQuestions> ListSecurityQuestions { get; set; }

        /// <summary>
        /// Each QuestionIdN is paired with AnswerN; the rule is the same as in LoginModel.
        /// </summary>
        public int QuestionId1 { get; set; }

        /// <summary>
        /// 1Security Question Value
        /// </summary>
        public string Answer1 { get; set; }

        public int QuestionId2 { get; set; }

        /// <summary>
        /// 2 Security Question Value
        /// </summary>
        public string Answer2 { get; set; }

        public int QuestionId3 { get; set; }

        /// <summary>
        /// 3Security Question Value
        /// </summary>
        public string Answer3 { get; set; }

        public string Question1 { get; set; }

        public string Question2 { get; set; }

        public string Question3 { get; set; }
    }
}

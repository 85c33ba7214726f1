/*
 * Password-recovery form. It identifies the login by name, email and date of birth, pairs three
 * security question ids with answers and question text, and takes a new password with its
 * confirmation.
 */
using System;
using System.Collections.Generic;
using Entities;
using System.ComponentModel.DataAnnotations;

namespace BeldeRex.Models
{
    public class ForgetPasswordModel
    {
        public int LoginId { get; set; }

        public string UserName { get; set; }

        public string UserEmail { get; set; }

        /// <summary>
        /// Set to the current UTC time at construction, so a post without a date binds this value
        /// rather than DateTime.MinValue.
        /// </summary>
        public DateTime UserDOB { get; set; } = DateTime.UtcNow;

        public List<SecurityQuestion> ListSecurityQuestion { get; set; }

        public int QuestionId1 { get; set; }

        public string Answer1 { get; set; }

        public int QuestionId2 { get; set; }

        public string Answer2 { get; set; }

        public int QuestionId3 { get; set; }

        public string Answer3 { get; set; }

        public string Question1 { get; set; }

        public string Question2 { get; set; }

        public string Question3 { get; set; }

        /// <summary>
        /// Requires 8 to 15 characters, letters and digits only, with at least one of each. For
        /// example, abc12345 passes, abcdefgh fails for lacking a digit, and abc_1234 fails on the
        /// underscore.
        /// </summary>
        [Required(ErrorMessage = " ")]
        [RegularExpression("^(?=.*[A-Za-z])(?=.*\\d)[A-Za-z\\d]{8,15}$", ErrorMessage = "Password does not meet minimum requirements.")]
        [DataType(DataType.Password)]
        public string NewPassword { get; set; }

        [Required(ErrorMessage = " ")]
        [Compare("NewPassword", ErrorMessage = "Must match with password entered above.")]
        [DataType(DataType.Password)]
        public string ConfirmNewPassword { get; set; }
    }
}

/*
 * Base for most view models here. It carries the signed-in user's name, role, id and impersonation
 * state alongside the fields of a send-email form.
 */
using System.ComponentModel.DataAnnotations;
using Entities;

namespace BeldeRex.Models
{
    public class BaseModel
    {
        public string LoggedUsername { get; set; }

        public string LoggedUserRole { get; set; }

        public string LoggedUserFullName { get; set; }

        public string LoggedUserId { get; set; }

        public bool IsImpersonated { get; set; }

        public string Impersonator { get; set; }

        /// <summary>
        /// FromName, FromEmail and ToEmail are Required, and both addresses must also pass the
        /// EmailAddress format check. A model bound from a form that omits them is therefore
        /// invalid.
        /// </summary>
        [Display(Name = "Your Name: ")]
        [Required]
        public string FromName { get; set; }

        [Display(Name = "From:")]
        [EmailAddress]
        [Required]
        public string FromEmail { get; set; }

        [Display(Name = "To:")]
        [EmailAddress]
        [Required]

        public string ToEmail { get; set; }

        [Display(Name = "Signature:")]
        public string Signature { get; set; }

        public EmailFormat EmailFormat { get; set; }

        public string Image { get; set; }
    }
}

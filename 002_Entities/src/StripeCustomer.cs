/*
 * Maps a Stripe customer id to a login in the accounting schema.
 */
using Entities.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("StripeCustomer", Schema = "ACCOUNTING")]
    public class StripeCustomer : BaseEntity,IStripeCustomer
    {
        #region table attributes
        /// <summary>
        /// Required and capped at 300 characters.
        /// </summary>
        [Required]
        [Column(TypeName = "varchar(300)")]
        public string ExternalStripeCustomerId { get; set; }

        [ForeignKey("Login")]
        public int LoginId { get; set; }

        #endregion
    }
}

/*
 * Records a login's subscription: its status, external subscription id, amount, paid flag and the
 * credit card it is charged to.
 */
using Entities.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("Subscription", Schema = "ACCOUNTING")]
    public class Subscription : BaseEntity, ISubscription
    {
        #region table attributes
        /// <summary>
        /// Status and the external id are both required and capped at 64 characters.
        /// </summary>
        [Required]
        [Column(TypeName = "varchar(64)")]
        public string Status { get; set; }

        [Required]
        [Column(TypeName = "varchar(64)")]
        public string ExternalSubscriptionId { get; set; }

        [Required]
        [Column(TypeName = "decimal(18, 0)")]
        public double Amount { get; set; }

        [ForeignKey("Login")]
        public int LoginId { get; set; }

        /// <summary>
        /// Stored in a tinyint column rather than bit.
        /// </summary>
        [Required]
        [Column(TypeName = "tinyint")]
        public bool PaidStatus { get; set; }

        /// <summary>
        /// Required, and marked as a foreign key to a credit card.
        /// </summary>
        [Required]
        [ForeignKey("CreditCard")]
        public int CreditCardId { get; set; }
        #endregion
    }
}

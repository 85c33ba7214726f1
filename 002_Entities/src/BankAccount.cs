using Entities.Interfaces;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A bank account linked through Stripe, tied to an Account by PrimaryAccountId.
    /// </summary>
    [Table("BankAccount", Schema = "ACCOUNTING")]
    public class BankAccount : BaseEntity, IBankAccount
    {
        public string StripeBankAccountId { get; set; }
        public string Nickname { get; set; }
        public int PrimaryAccountId { get; set; }
        public int LoginId { get; set; }
    }
}

using Entities.Interfaces;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A login's money account. External bank accounts are kept apart in BankAccount.
    /// </summary>
    [Table("Account", Schema = "ACCOUNTING")]
    public class Account : BaseEntity, IAccount
    {
        public double Balance { get; set; }
        public int LoginId { get; set; }
        public string Description { get; set; }
    }
}

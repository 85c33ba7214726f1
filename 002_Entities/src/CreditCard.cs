using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A card saved with Stripe. Only its last four digits are kept here.
    /// </summary>
    [Table("CreditCard", Schema = "ACCOUNTING")]
    public class CreditCard : BaseEntity
    {
        public string ExternalCardId { get; set; }
        public int LastFourDigits { get; set; }
        public int LoginId { get; set; }
        public string NickName { get; set; }
        public bool IsDefault { get; set; }
    }
}

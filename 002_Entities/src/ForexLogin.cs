using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A broker (MT4) account of a BeldeRex login. ForexId is the broker account number, unique
    /// only together with Server. The class name differs from its table, FOREX.Login.
    /// </summary>
    [Table("Login", Schema = "FOREX")]
    public class ForexLogin : BaseEntity
    {
        public int ForexId { get; set; }
        public int LoginId { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
    }
}

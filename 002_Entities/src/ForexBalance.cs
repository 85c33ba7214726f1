using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Balance samples kept as open, high, low and close values per time slot, as the legacy
    /// AccountBalance, keyed by LoginId. The class name differs from its table, Balance.
    /// </summary>
    [Table("Balance", Schema = "FOREX")]
    public class ForexBalance : BaseEntity
    {
        public int LoginId { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public int Volume { get; set; }
        public DateTime TimeSlot { get; set; }
    }
}

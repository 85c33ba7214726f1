using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Equity samples with the same shape as ForexBalance. [FOREX].[sp_GetAccountEquity] returns
    /// exactly these columns and the audit columns, so no other column may be mapped here.
    /// </summary>
    [Table("AccountEquity", Schema = "FOREX")]
    public class AccountEquity : BaseEntity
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

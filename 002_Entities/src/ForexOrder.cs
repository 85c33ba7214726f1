/*
 * Holds one row of the FOREX schema's Order table, mapped only at class level. It refers to a
 * login and a position by id, and stores type, state and reason as integer ids rather than enums.
 * No key is declared here, so any key comes from BaseEntity.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// An order as the terminal reports it. The class name differs from its table, Order.
    /// </summary>
    [Table("Order", Schema = "FOREX")]
    public class ForexOrder : BaseEntity
    {
        public int ForexLoginId { get; set; }
        public long Ticket { get; set; }
        public long OrderPositionId { get; set; }
        public int OrderTypeId { get; set; }
        public int OrderStateId { get; set; }
        public DateTime OrderExpiration { get; set; }
        public long OrderMagicNumber { get; set; }
        public double OrderVolumeInitial { get; set; }
        public double OpenPrice { get; set; }
        public double StopLoss { get; set; }
        public double TakeProfit { get; set; }
        public string Comment { get; set; }
        public string SymbolDescription { get; set; }
        public int OrderReasonId { get; set; }
    }
}

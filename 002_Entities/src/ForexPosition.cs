using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// An open position as the terminal reports it, keyed by the broker account number. The class
    /// name differs from its table, Position.
    /// </summary>
    [Table("Position", Schema = "FOREX")]
    public class ForexPosition : BaseEntity
    {
        public int ForexAccountNumber { get; set; }
        public long Ticket { get; set; }
        public string SymbolDescription { get; set; }
        public int PositionTypeId { get; set; }
        public double PositionVolume { get; set; }
        public double OpenPrice { get; set; }
        public double TakeProfit { get; set; }
        public double StopLoss { get; set; }
        public double CurrentPrice { get; set; }
        public long PositionMagicNumber { get; set; }
        public double PositionProfit { get; set; }
        public double Commission { get; set; }
        public string Comment { get; set; }
        public double PositionSwap { get; set; }
        public DateTime TimeOffset { get; set; }
    }
}

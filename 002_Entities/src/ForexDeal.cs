using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A deal as the terminal reports it. The class name differs from its table, Deal.
    /// </summary>
    [Table("Deal", Schema = "FOREX")]
    public class ForexDeal : BaseEntity
    {
        public int ForexLoginId { get; set; }
        public long Ticket { get; set; }
        public int DealTypeId { get; set; }
        public long OrderNumber { get; set; }
        public int DealEntryId { get; set; }
        public long DealMagicNumber { get; set; }
        public double DealVolume { get; set; }
        public double DealPrice { get; set; }
        public double Commission { get; set; }
        public double DealSwap { get; set; }
        public double DealProfit { get; set; }
        public string Comment { get; set; }
        public int DealReasonId { get; set; }
    }
}

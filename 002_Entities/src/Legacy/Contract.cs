/*
 * Flat record of a user's contract: report and demo URLs, and the contract type, lease frequency
 * and sell type as plain strings.
 */
namespace Entities.Legacy
{
    public class Contract
    {
        public int ContractId { get; set; }
        public int UserId { get; set; }
        public string ReportUrl { get; set; }
        public string DemoUrl { get; set; }
        public string ContractType { get; set; }
        public string LeaseFrequency { get; set; }
        public string SellType { get; set; }
        
    }
}

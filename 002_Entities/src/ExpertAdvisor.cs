using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// ExpertName starts the expert on the terminal, Name is for display. The Default* fields are
    /// ids of Symbol, Period and Template rows.
    /// </summary>
    [Table("ExpertAdvisor", Schema = "FOREX")]
    public class ExpertAdvisor : BaseEntity
    {
        public string Name { get; set; }
        public string ExpertName { get; set; }
        public string ExpertParameters { get; set; }
        public bool Enabled { get; set; }
        public string Description { get; set; }
        public bool ShowOnHome { get; set; }
        public int DefaultSymbol { get; set; }
        public int DefaultPeriod { get; set; }
        public int DefaultTemplate { get; set; }
    }
}

using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A chart period name such as M1 or H4, as the terminal expects it.
    /// </summary>
    [Table("Period", Schema = "FOREX")]
    public class Period : BaseEntity
    {
        public string PeriodValue { get; set; }
    }
}

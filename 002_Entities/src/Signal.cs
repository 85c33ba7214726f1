/*
 * Maps a signal row in the FOREX schema: an external signal id string, widget text, and enabled
 * and home-page flags.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("Signal", Schema = "FOREX")]
    public class Signal : BaseEntity
    {
        public string SignalId { get; set; }
        public string Widget { get; set; }
        public bool Enabled { get; set; }
        public bool ShowOnHome { get; set; }
    }
}

/*
 * Class mapped to the Signals table, holding a signal id and widget with enabled and show-on-home
 * flags.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
  [Table("Signals")]
  public class Signal
  {
      public int ID { get; set; }
      public string SignalID { get; set; }
      public string SignalWidget { get; set; }
      public bool Enabled { get; set; }
      public bool ShowOnHome { get; set; }
  }
}

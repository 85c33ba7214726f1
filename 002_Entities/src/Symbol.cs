/*
 * Maps a trading symbol, stored as a string of at most six characters, in the FOREX schema.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("Symbol", Schema = "FOREX")]
    public class Symbol : BaseEntity
    {
        [Column(TypeName = "varchar(6)")]
        public string SymbolValue { get; set; }
    }
}

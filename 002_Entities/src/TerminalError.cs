/*
 * Records an error message of unlimited length for one terminal on one server, stored in the VPS
 * schema's TerminalErrorReport table.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("TerminalErrorReport", Schema = "VPS")]
    public class TerminalError : BaseEntity
    {
        public int ServerId { get; set; }
        public int TerminalId { get; set; }

        [Column(TypeName = "varchar(max)")]
        public string ErrorMessage { get; set; }
    }
}

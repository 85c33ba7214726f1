/*
 * Maps a template by file name with an enabled flag, in the FOREX schema.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("Template", Schema = "FOREX")]
    public class Template : BaseEntity
    {
        public string Filename { get; set; }
        public bool Enabled { get; set; }
    }
}

using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Subject and message of an e-mail the site sends, such as a shared chart.
    /// </summary>
    [Table("EmailFormat", Schema = "BELDEREX")]
    public class EmailFormat : BaseEntity
    {
        public string Subject { get; set; }
        public string Message { get; set; }
    }
}

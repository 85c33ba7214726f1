using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// A kind of report file; RegexRule is the .NET pattern a file name must match.
    /// </summary>
    [Table("ReportFormat", Schema = "BELDEREX")]
    public class ReportFormat : BaseEntity
    {
        public string FilenameFormat { get; set; }
        public string RegexRule { get; set; }
        public bool Active { get; set; }
    }
}

using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Grants a role the report files of one ReportFormat.
    /// </summary>
    [Table("ReportFormatRole", Schema = "BELDEREX")]
    public class ReportFormatRole : BaseEntity
    {
        public int ReportFormatId { get; set; }
        public int RoleId { get; set; }
        public bool Active { get; set; }
    }
}

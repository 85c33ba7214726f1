using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Id and description pair for roles; Login.RoleId holds these ids.
    /// </summary>
    [Table("Role", Schema = "BELDEREX")]
    public class Role : BaseEntity
    {
        public string Description { get; set; }
    }
}

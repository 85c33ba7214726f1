using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Sign-in record of a BeldeRex user; the profile lives in UserProfile. Password holds a BCrypt
    /// hash.
    /// </summary>
    [Table("Login", Schema = "BELDEREX")]
    public class Login : BaseEntity
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }

        [ForeignKey("Role")]
        public int RoleId { get; set; }

        public Role Role { get; set; }

        /// <summary>
        /// Neither the seeds nor account opening set it, so a login is enabled until toggled off.
        /// </summary>
        public bool LoginEnabled { get; set; } = true;
    }
}

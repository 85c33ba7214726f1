/*
 * Stores one user's answer to a security question, linking a login and a question through foreign
 * keys with navigation properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("UserAnswer", Schema = "BELDEREX")]
    public class UserAnswer : BaseEntity
    {
        [ForeignKey("Login")]
        public int LoginId { get; set; }

        public Login Login { get; set; }

        [ForeignKey("SecurityQuestion")]
        public int SecurityQuestionId { get; set; }

        public SecurityQuestion SecurityQuestion { get; set; }

        /// <summary>
        /// Required and capped at 100 characters.
        /// </summary>
        [Required]
        [Column(TypeName = "varchar(100)")]
        public string Answer { get; set; }
    }
}

/*
 * Maps one security question to a table, with an identity key, a required description of up to 100
 * characters and audit columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Entities.Interfaces;

namespace Entities
{
    [Table("SecurityQuestion", Schema = "BELDEREX")]
    public class SecurityQuestion : IEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        [Column(TypeName = "varchar(100)")]
        public string Description { get; set; }

        /// <summary>
        /// Defaults to the UTC time when the object is built, not when it is saved.
        /// </summary>
        [Required]
        [Column(TypeName = "datetime")]
        public DateTime CreatedAt { get; set; } = DateTime.UtcNow;

        [Column(TypeName = "datetime")]
        public DateTime? UpdatedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Starts false; DeletedAt is not set alongside it here.
        /// </summary>
        [Required]
        public bool IsDeleted { get; set; } = false;
    }
}

/*
 * Maps a title lookup row with an identity key, a required description of up to 50 characters, and
 * audit columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Entities.Interfaces;

namespace Entities
{
    [Table("Title", Schema = "BELDEREX")]
    public class Title : IEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        [Column(TypeName = "varchar(50)")]
        public string Description { get; set; }

        /// <summary>
        /// Defaults to UTC now when the object is built, not when it is saved.
        /// </summary>
        [Required]
        [Column(TypeName = "datetime")]
        public DateTime CreatedAt { get; set; } = DateTime.UtcNow;

        [Column(TypeName = "datetime")]
        public DateTime? UpdatedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// Defaults to false for new objects.
        /// </summary>
        [Required]
        public bool IsDeleted { get; set; } = false;
    }
}

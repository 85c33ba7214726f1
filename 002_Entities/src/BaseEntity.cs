using Entities.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    /// <summary>
    /// Id and the audit columns of the newer entities. Unlike the legacy BaseAggregate, CreatedAt
    /// defaults to the current UTC time and IsDeleted to false, so seed rows that set neither still
    /// get valid values.
    /// </summary>
    public class BaseEntity : IEntity
    {
        #region Attributes

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        [Column(TypeName = "datetime")]
        public DateTime CreatedAt { get; set; } = DateTime.UtcNow;

        [Column(TypeName = "datetime")]
        public DateTime? UpdatedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? DeletedAt { get; set; }

        [Required]
        public bool IsDeleted { get; set; } = false;
        #endregion
    }
}

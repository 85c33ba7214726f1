/*
 * Supplies an identity key and audit columns, created, updated and deleted times plus a deletion
 * flag, to types that inherit it.
 */
using Entities.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public class BaseAggregate
    {

        #region Attributes

        /// <summary>
        /// Key plus Identity lets the database assign Id on insert; a new object keeps 0 until it
        /// is saved.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Required]
        [Column(TypeName = "datetime")]
        public DateTime CreatedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? UpdatedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? DeletedAt { get; set; }

        /// <summary>
        /// The flag and DeletedAt are separate, and nothing here keeps them in step.
        /// </summary>
        [Required]
        public bool IsDeleted { get; set; }
        #endregion
    }
}

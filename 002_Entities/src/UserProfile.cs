/*
 * Stores a login's personal profile: name, title, birth date, phone and address. Each lookup
 * (login, title, state, country) is held as a foreign key id plus a navigation property. Required
 * attributes mark the fields that must be present; the middle initial and second address line are
 * optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("UserProfile", Schema = "BELDEREX")]
    public class UserProfile : BaseEntity
    {
        
        [ForeignKey("Login")]
        public int LoginId { get; set; }
        public Login Login { get; set; }

        [ForeignKey("Title")]
        public int TitleId { get; set; }

        public Title Title { get; set; }

        [Required]
        [Column(TypeName = "varchar(50)")]
        public string FirstName { get; set; }

        [Required]
        [Column(TypeName = "varchar(50)")]
        public string LastName { get; set; }
        
        /// <summary>
        /// MaxLength(1) limits this to one character, and without Required it may be null.
        /// </summary>
        [MaxLength(1)]
        public string MiddleInitial { get; set; }

        /// <summary>
        /// Stored as datetime, so a time part is kept along with the date.
        /// </summary>
        [Required]
        [Column(TypeName = "datetime")]
        public DateTime DateOfBirth { get; set; }

        [Required]
        [Column(TypeName = "varchar(50)")]
        public string Phone { get; set; }

        [Required]
        [Column(TypeName = "varchar(100)")]
        public string AddressLine1 { get; set; }

        [Column(TypeName = "varchar(100)")]
        public string AddressLine2 { get; set; }

        [Required]
        [Column(TypeName = "varchar(50)")]
        public string City { get; set; }

        [ForeignKey("State")]
        public int StateId { get; set; }

        public State State { get; set; }

        [ForeignKey("Country")]
        public int CountryId { get; set; }

        public Country Country { get; set; }

        /// <summary>
        /// Ten characters, enough for a form such as 12345-6789.
        /// </summary>
        [Required]
        [Column(TypeName = "varchar(10)")]
        public string ZipCode { get; set; }
    }
}

/*
 * Stores a login's contract details: report and demo URLs, and the contract type, lease frequency
 * and sell type strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities
{
    [Table("UserContract", Schema = "BELDEREX")]
    public class UserContract : BaseEntity
    {
        
        /// <summary>
        /// Has no ForeignKey attribute or navigation property here, unlike LoginId in UserProfile.
        /// </summary>
        public int LoginId { get; set; }

        #region Attributes
        /// <summary>
        /// Each string below is capped at 50 characters, URLs included.
        /// </summary>
        [Column(TypeName = "varchar(50)")]
        public string ReportUrl { get; set; }

        [Column(TypeName = "varchar(50)")]
        public string DemoUrl { get; set; }

        [Column(TypeName = "varchar(50)")]
        public string ContractType { get; set; }

        [Column(TypeName = "varchar(50)")]
        public string LeaseFrequency { get; set; }

        [Column(TypeName = "varchar(50)")]
        public string SellType { get; set; }
        #endregion

    }
}

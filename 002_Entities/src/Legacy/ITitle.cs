/*
 * Legacy lookup row pairing a title id with its description column.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public  interface ITitle
    {
        [Column("TitleID")]
        int TitleID { get; set; }
        [Column("TitleDescription")]
        string TitleDescription { get; set; }
    }
}

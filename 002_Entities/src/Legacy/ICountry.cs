/*
 * Legacy lookup row pairing a country id with its description column.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public  interface ICountry
    {
        [Column("CountryID")]
        int CountryID { get; set; }
        [Column("CountryDescription")]
        string CountryDescription { get; set; }
    }
}

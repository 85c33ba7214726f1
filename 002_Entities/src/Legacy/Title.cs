/*
 * Class mapped to the Title table that implements the ITitle lookup contract.
 */
using Entities.Legacy;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    [Table("Title")]
    public class Title : ITitle
    {
        public int TitleID { get; set; }
        public string TitleDescription { get; set; }
    }
}

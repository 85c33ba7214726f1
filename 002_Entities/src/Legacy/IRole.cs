/*
 * Legacy lookup row pairing a role id with its description column.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public  interface IRole
    {
        [Column("RoleID")]
        int RoleID { get; set; }
        [Column("RoleDescription")]      
        string RoleDescription { get; set; }
    }
}

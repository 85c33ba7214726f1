/*
 * Legacy lookup row pairing a state id with its description column.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface IState
    {
        [Column("StateID")]
        int StateID { get; set; }
        [Column("StateDescription")]
        string StateDescription { get; set; }
    }
}

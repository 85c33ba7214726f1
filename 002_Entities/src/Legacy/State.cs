/*
 * Class mapped to the State table that implements the IState lookup contract.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    [Table("State")]
    public class State : IState
    {
        public int StateID { get; set; }
        public string StateDescription { get; set; }
    }
}

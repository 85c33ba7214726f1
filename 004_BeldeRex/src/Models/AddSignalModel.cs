/*
 * Wraps one signal entity for the add form, plus BaseModel's shared fields.
 */
using Entities;

namespace BeldeRex.Models
{
    public class AddSignalModel : BaseModel
    {
        public Signal ForexSignal { get; set; }
    }
}

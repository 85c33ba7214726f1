/*
 * Wraps the developer profile being opened, plus BaseModel's shared fields.
 */
using Entities;

namespace BeldeRex.Models
{
    public class OpenAccountModel : BaseModel
    {
        public DeveloperProfile DeveloperAccount { get; set; }
    }
}

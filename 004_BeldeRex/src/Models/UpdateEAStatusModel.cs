/*
 * Carries one expert advisor record plus the logged-in user fields.
 */
using Entities;
using BeldeRex.Models.Legacy;

namespace BeldeRex.Models
{
    public class UpdateEAStatusModel:BaseModel
    {
        public ExpertAdvisor ExpertAdvisor { get; set; }
    }
}

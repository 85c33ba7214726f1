/*
 * Wraps one expert advisor entity for the add form, plus BaseModel's shared fields.
 */
using Entities;

namespace BeldeRex.Models
{
    public class AddExpertAdvisorModel : BaseModel
    {
        public ExpertAdvisor ForexExpertAdvisor { get; set; }
    }
}

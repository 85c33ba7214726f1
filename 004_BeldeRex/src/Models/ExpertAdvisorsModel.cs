/*
 * Holds the list of expert advisors for the advisors page, plus BaseModel's shared fields.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Entities;

namespace BeldeRex.Models
{
    public class ExpertAdvisorsModel : BaseModel
    {
        public List<ExpertAdvisor> ExpertAdvisors { get; set; }
    }
}

/*
 * Legacy record for a named expert advisor with a parameter string and an enabled flag.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entities.Legacy
{
    public interface IExpertAdvisor
    {
        int ExpertId { get; set; }
        string Name { get; set; }
        string Parameters { get; set; }
        bool Enabled { get; set; }
    }
}

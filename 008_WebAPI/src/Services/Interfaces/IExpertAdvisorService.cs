/*
 * ExpertAdvisor CRUD keyed by int id, plus Toggle by id and GetAllEnabled, a filtered counterpart
 * to GetAll; writes return bool.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IExpertAdvisorService
    {
        bool Add(ExpertAdvisor advisor);
        IEnumerable<ExpertAdvisor> GetAll();
        ExpertAdvisor Get(int id);
        bool Update(int id, ExpertAdvisor advisor);
        bool Delete(int id);
        bool Toggle(int id);
        IEnumerable<ExpertAdvisor> GetAllEnabled();
    }
}

/*
 * Operations on expert advisors by id, with a boolean result for each write, a Toggle by id and a
 * listing limited to enabled ones.
 */
using System;
using System.Collections.Generic;
using Entities;

namespace Business.Interfaces
{
    public interface IExpertAdvisorManager
    {
        IEnumerable<ExpertAdvisor> GetAll();
        ExpertAdvisor Get(int id);
        Boolean Add(ExpertAdvisor ExpertAdvisor);
        Boolean Update(ExpertAdvisor ExpertAdvisor);
        Boolean Delete(int id);
        Boolean Toggle(int id);
        IEnumerable<ExpertAdvisor> GetAllEnabled();
    }
}

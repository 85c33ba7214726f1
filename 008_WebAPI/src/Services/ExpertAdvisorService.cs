/*
 * Passes expert advisor records through to their repository and adds enable/disable handling on
 * top. Delete, Toggle and Update return false for an unknown id rather than calling the
 * repository.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using System.Linq;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class ExpertAdvisorService : IExpertAdvisorService
    {
        private readonly IExpertAdvisorRepository expertAdvisorRepository;
        public ExpertAdvisorService(IExpertAdvisorRepository expertAdvisorRepository)
        {
            this.expertAdvisorRepository = expertAdvisorRepository;
        }

        public bool Add(ExpertAdvisor advisor)
        {
            if (advisor == null)
            {
                return false;
            }
            expertAdvisorRepository.Add(advisor);
            return true;
        }

        public bool Delete(int id)
        {
            var advisorToDelete = expertAdvisorRepository.Get(id);
            if (advisorToDelete == null)
            {
                return false;
            }
            expertAdvisorRepository.Delete(advisorToDelete);
            return true;
        }

        public ExpertAdvisor Get(int id)
        {
            return expertAdvisorRepository.Get(id);
        }

        public IEnumerable<ExpertAdvisor> GetAll()
        {
            return expertAdvisorRepository.GetAll();
        }

        /// <summary>
        /// Flips Enabled on the loaded record and passes that same object as both the stored and
        /// the incoming record, so only the flag changes. Calling it twice restores the original
        /// state.
        /// </summary>
        public bool Toggle(int id)
        {
            var advisorToEnable = expertAdvisorRepository.Get(id);
            if (advisorToEnable == null)
            {
                return false;
            }

            advisorToEnable.Enabled = !advisorToEnable.Enabled;
            expertAdvisorRepository.Update(advisorToEnable, advisorToEnable);

            return true;
        }

        public bool Update(int id, ExpertAdvisor advisor)
        {
            // The lookup runs before the null check on advisor. A missing record or a null input
            // both return false.
            var advisorToUpdate = expertAdvisorRepository.Get(id);
            if (advisorToUpdate == null || advisor == null)
            {
                return false;
            }
            expertAdvisorRepository.Update(advisorToUpdate, advisor);
            return true;
        }

        /// <summary>
        /// Filters the full list with a deferred Where, so the filter runs again each time the
        /// result is enumerated.
        /// </summary>
        public IEnumerable<ExpertAdvisor> GetAllEnabled()
        {
            var advisors = expertAdvisorRepository.GetAll();
            return advisors.Where(e => e.Enabled == true);
        }
    }
}

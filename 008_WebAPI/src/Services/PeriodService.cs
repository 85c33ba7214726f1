/*
 * Reads a single Period by id straight from the period repository. No checks are added, so a
 * missing id yields whatever the repository returns.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class PeriodService : IPeriodService
    {
        private readonly IPeriodRepository periodRepository;
        public PeriodService(IPeriodRepository periodRepository)
        {
            this.periodRepository = periodRepository;
        }
        public Period Get(int id)
        {
            return periodRepository.Get(id);
        }
    }
}

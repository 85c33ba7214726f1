using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    /// <summary>
    /// Validates a forex login by scheduling it on a free terminal with no expert advisor, which
    /// starts the validator script of the admin settings.
    /// </summary>
    public class ValidateForexService : IValidateForexService
    {
        private readonly IAutoScheduleService autoScheduleService;

        public ValidateForexService(IAutoScheduleService autoScheduleService)
        {
            this.autoScheduleService = autoScheduleService;
        }

        /// <summary>
        /// forexId is the ForexLogin key; the schedule sends the password stored with it.
        /// </summary>
        public bool ValidateForexAccount(int forexId, string forexPassword)
        {
            return autoScheduleService.AutoSchedule(0, 0, forexId, 0);
        }
    }
}

/*
 * Treats startup settings as a single stored record fixed at id 1, so Get and Update take no id.
 * Update returns false when the incoming settings are null or when record 1 is not found, and
 * Reset is left wholly to the repository.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class StartupSettingsService : IStartupSettingsService
    {
        private readonly IStartupSettingsRepository _adminSettingsRepository;
        public StartupSettingsService(IStartupSettingsRepository StartupSettingsRepository)
        {
            _adminSettingsRepository = StartupSettingsRepository;
        }
        public StartupSettings Get()
        {
            return _adminSettingsRepository.Get(1);
        }

        public bool Update(StartupSettings StartupSettings)
        {
            if (StartupSettings == null)
                return false;

            var existingSettings= _adminSettingsRepository.Get(1);

            if (existingSettings == null)
                return false;

            _adminSettingsRepository.Update(existingSettings, StartupSettings);
            return true;
        }

        public void Reset()
        {
             _adminSettingsRepository.Reset();
        }

    }
}

/*
 * Extends base CRUD for admin settings with a default-settings lookup and a reset that returns
 * settings.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IAdminSettingsRepository : IBaseRepository<AdminSettings>
    {
        public AdminSettings GetDefaultSettings();
        public AdminSettings ResetSettings();
    }
}

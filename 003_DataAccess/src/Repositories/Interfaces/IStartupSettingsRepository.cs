/*
 * Extends base CRUD for startup settings with a parameterless Reset method.
 */
using Entities;

namespace DataAccess.Repositories.Interfaces
{
    public interface IStartupSettingsRepository : IBaseRepository<StartupSettings>
    {
        void Reset();
    }
}

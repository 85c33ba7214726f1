/*
 * Reads, updates or resets the single StartupSettings record, which takes no id.
 */
using Entities;

namespace WebAPI.Services.Interfaces
{
    public interface IStartupSettingsService
    {
        StartupSettings Get();
        bool Update(StartupSettings entity);
        void Reset();
    }
}

/*
 * Hands out configuration sections by key; VpsConfiguration reads AppSettings through it.
 */
using Microsoft.Extensions.Configuration;

namespace WebAPI.Services.Interfaces
{
    public interface IAppSettingsService
    {
        IConfigurationSection GetSection(string key);
    }
}

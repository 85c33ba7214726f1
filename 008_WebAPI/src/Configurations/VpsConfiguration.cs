/*
 * Reads Secret once, in the constructor, from the AppSettings section that IAppSettingsService
 * supplies. Later configuration changes never reach an existing instance.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using WebAPI.Configurations.Interfaces;
using WebAPI.Services.Interfaces;

namespace WebAPI.Configurations
{
    public class VpsConfiguration: IVpsConfiguration
    {
        public string Secret { get; private set; }

        public VpsConfiguration(IAppSettingsService settingsService)
        {
            var service = settingsService.GetSection("AppSettings");
            // A missing Secret key leaves Secret null, since the section indexer returns null for
            // absent keys.
            Secret = service["Secret"];
        }
    }
}

/*
 * Wraps the injected IConfiguration so that callers read settings by key or by section through one
 * interface.
 */
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    using Microsoft.Extensions.Configuration;

    public class AppSettingsService : IAppSettingsService
    {
        private readonly IConfiguration configuration;

        /// <summary>
        /// Returns null for a missing key, as IConfiguration's indexer does; nested keys use colon
        /// paths such as "redis:connectionString".
        /// </summary>
        public string this[string key] => configuration[key];

        public AppSettingsService(IConfiguration configuration)
        {
            this.configuration = configuration;
        }


        public IConfigurationSection GetSection(string key)
        {
            return this.configuration.GetSection(key);
        }
    }
}

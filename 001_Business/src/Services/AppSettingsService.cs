/*
 * Reads the "ServiceURL" configuration key once, at construction, and exposes it as ApiUrl; a
 * missing key leaves it null.
 */
using Business.Services.Interfaces;
using Microsoft.Extensions.Configuration;

namespace Business.Services
{
    public class AppSettingsService : IAppSettingsService
    {
        public string ApiUrl { get; private set; }

        public AppSettingsService(IConfiguration configuration)
        {
            ApiUrl = configuration["ServiceURL"];
        }
    }
}

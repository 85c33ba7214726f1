/*
 * Reads the ServiceURL value from appsettings.json in the process's current working directory
 * once, at construction, and exposes it through ServiceURL.
 */
using Microsoft.Extensions.Configuration;
using System.IO;

namespace Business.AppConfig
{
    public class AppConfiguration
    {
        public readonly string _apiURL = string.Empty;

        public AppConfiguration()
        {
            IConfigurationBuilder builder = new ConfigurationBuilder();
            var path = Path.Combine(Directory.GetCurrentDirectory(), "appsettings.json");
            // Passing optional: false makes Build throw if the file is absent.
            builder.AddJsonFile(path, optional: false);
            IConfigurationRoot root = builder.Build();
            _apiURL = root.GetSection("ServiceURL").Value;
        }

        public string ServiceURL => _apiURL;
    }
}

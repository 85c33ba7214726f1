/*
 * Loads database connection settings once, at construction, from appsettings.json in the process's
 * current working directory, and exposes them as read-only values.
 */
using Microsoft.Extensions.Configuration;
using System.IO;

namespace DataAccess.AppConfig
{
    public class AppConfiguration
    {
        public readonly string _connectionString = string.Empty;
        public readonly string _providerName = string.Empty;

        public AppConfiguration()
        {
            var builder = new ConfigurationBuilder();
            string assemblyLocation = Directory.GetCurrentDirectory();
            var configFile = Path.Combine(assemblyLocation, "appsettings.json");
            // Passing false makes the file required, so Build throws if it is missing.
            builder.AddJsonFile(configFile, false);
            var root = builder.Build();

            // Value is null when any key along this section path is absent, so either field can
            // end up null.
            _connectionString = root.GetSection("ConnectionStrings").GetSection("DefaultConnection").GetSection("ConnectionString").Value;
            _providerName = root.GetSection("ConnectionStrings").GetSection("DefaultConnection").GetSection("ProviderName").Value;
        }

        public string ConnectionString { get => _connectionString; }
    }
}

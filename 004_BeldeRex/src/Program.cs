/*
 * Process entry point: builds the default web host, binds Kestrel to one fixed HTTPS localhost
 * address, and hands service and pipeline setup to Startup.
 */
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BeldeRex
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateWebHostBuilder(args).Build().Run();
        }

        /// <summary>
        /// UseUrls replaces the default listening addresses, so only localhost port 44376 over
        /// HTTPS is bound.
        /// </summary>
        public static IWebHostBuilder CreateWebHostBuilder(string[] args) =>
            WebHost.CreateDefaultBuilder(args)
                .UseUrls("https://localhost:44376")
                // ASP.NET Core 2.2 allowed synchronous reads of the request body (the Stripe webhooks).
                .ConfigureKestrel(options => options.AllowSynchronousIO = true)
                .UseStartup<Startup>();

    }
}

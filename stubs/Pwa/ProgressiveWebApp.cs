// Stand-in for WebEssentials.AspNetCore.PWA (not served here): AddProgressiveWebApp links the named
// web manifest (a file under the site's web root, served by the static files) into the <head> of
// every HTML page the site sends.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ProgressiveWebAppServiceCollectionExtensions
    {
        public static IServiceCollection AddProgressiveWebApp(this IServiceCollection services, string manifestFileName)
        {
            // Unlike WebEssentials.AspNetCore.PWA, which by default also registers a service
            // worker and serves its script, this stub adds nothing but the manifest link.
            return services.AddTransient<IStartupFilter>(_ => new ManifestLinkStartupFilter("/" + manifestFileName.TrimStart('/')));
        }

        private class ManifestLinkStartupFilter : IStartupFilter
        {
            private readonly string _href;

            public ManifestLinkStartupFilter(string href) => _href = href;

            public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
            {
                app.Use(AddManifestLink);
                next(app);
            };

            private async Task AddManifestLink(HttpContext context, Func<Task> next)
            {
                var body = context.Response.Body;
                using var buffer = new MemoryStream();
                context.Response.Body = buffer;
                try
                {
                    await next();
                }
                finally
                {
                    context.Response.Body = body;
                }
                var bytes = buffer.ToArray();
                if (context.Response.ContentType?.StartsWith("text/html") == true)
                {
                    var html = Encoding.UTF8.GetString(bytes);
                    var head = Regex.Match(html, @"<head(\s[^>]*)?>", RegexOptions.IgnoreCase);
                    if (head.Success)
                    {
                        html = html.Insert(head.Index + head.Length, "<link rel=\"manifest\" href=\"" + _href + "\" />");
                        bytes = Encoding.UTF8.GetBytes(html);
                        context.Response.ContentLength = bytes.Length;
                    }
                }
                if (bytes.Length > 0) await body.WriteAsync(bytes, 0, bytes.Length);
            }
        }
    }
}

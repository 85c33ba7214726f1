using System.Linq;
using Microsoft.AspNetCore.Mvc.Razor;

namespace BeldeRex.ViewModels
{
    /// <summary>
    /// Script and stylesheet tags of the Trader page. The page HTML-encodes whatever these return,
    /// so each tag is written to the page directly and the returned text is empty.
    /// </summary>
    public static class PageAssetExtensions
    {
        public static string ScriptFlavour(this RazorPage page, string path)
        {
            page.WriteLiteral("<script src=\"" + Resolve(page, path) + "\"></script>");
            return "";
        }

        public static string StyleFile(this RazorPage page, string path)
        {
            page.WriteLiteral("<link rel=\"stylesheet\" href=\"" + Resolve(page, path) + "\">");
            return "";
        }

        /// <summary>
        /// One stylesheet tag per file of the page's subcomponents, in ~/css/subcomponents/.
        /// </summary>
        public static string StyleSubcomponents(this RazorPage page, params string[] files)
        {
            return string.Concat(files.Select(file => StyleFile(page, "~/css/subcomponents/" + file)));
        }

        private static string Resolve(RazorPage page, string path)
        {
            return path.StartsWith("~/") ? page.Context.Request.PathBase + path.Substring(1) : path;
        }
    }
}

/*
 * Renders a fixed HTML fragment for a server list: a wrapper div holding a table whose only
 * content is an eight-column header row, written as one literal block. The page is typed to
 * AdminModel and gets its helper services through injected properties.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_MT4Server__ListOfServers), @"mvc.1.0.view", @"/Views/MT4Server/_ListOfServers.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
using BeldeRex;
using BeldeRex.Models;
    /// <summary>
    /// Each attribute records the SHA1 checksum of a source file this page depends on: the view
    /// itself and the shared imports file.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"4b86027afb4b11e45c9c3f55df6174b2000f3243", @"/Views/MT4Server/_ListOfServers.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_MT4Server__ListOfServers : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<AdminModel>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            // Marks the span of the literal about to be written: offset 32, length 893, with true
            // flagging it as literal text.
            BeginContext(32, 893, true);
            // Only a thead is written, so the table shows headers and no rows; the ids give
            // selectors a stable hook.
            WriteLiteral(@"
<div id=""servers-list-table"">
    <table id=""servers-list"" class=""table table-striped table-bordered user-table"">
        <thead>
            <tr>
                <th scope=""col"" style=""width:6%; min-width:27px;"" class=""text-center"">+</th>
                <th scope=""col"" style=""width:10%; min-width:120px;"">Server Name</th>
                <th scope=""col"" style=""width:19%; min-width:180px;"">Address</th>
                <th scope=""col"" style=""width:35%; min-width:260px;"">Data Folder Path</th>
                <th scope=""col"" style=""width:10%"" class=""text-center"">Active</th>
                <th scope=""col"" style=""width:10%"" class=""text-center"">Edit</th>
                <th scope=""col"" style=""width:10%"" class=""text-center"">Delete</th>
                <th scope=""col"" style=""width:10%"" class=""text-center"">Status</th>
            </tr>
        </thead>
    </table>
</div>");
            // Closes the span opened by BeginContext, so the two calls must stay paired around the
            // write.
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled by injection when the page is activated; private setters
        /// keep other code from reassigning them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<AdminModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_RegisteredUser__ListOfUsers), @"mvc.1.0.view", @"/Views/RegisteredUser/_ListOfUsers.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
#line 1 "C:\ExternalDev\TESTTO\TourismObjectService\BeldeRex.Views\Views\_ViewImports.cshtml"
using BeldeRex;

#line default
#line hidden
#line 2 "C:\ExternalDev\TESTTO\TourismObjectService\BeldeRex.Views\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 3 "C:\ExternalDev\TESTTO\TourismObjectService\BeldeRex.Views\Views\_ViewImports.cshtml"
using BeldeRex.Models;

#line default
#line hidden
#line 4 "C:\ExternalDev\TESTTO\TourismObjectService\BeldeRex.Views\Views\_ViewImports.cshtml"
using BeldeRex.Models.Legacy;

#line default
#line hidden
#line 5 "C:\ExternalDev\TESTTO\TourismObjectService\BeldeRex.Views\Views\_ViewImports.cshtml"
using System.Data.Common;

#line default
#line hidden
#line 6 "C:\ExternalDev\TESTTO\TourismObjectService\BeldeRex.Views\Views\_ViewImports.cshtml"

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"140362ac5464b9e232dbb3bebd7771bc17938c30", @"/Views/RegisteredUser/_ListOfUsers.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_RegisteredUser__ListOfUsers : Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.Legacy.AdminModel>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(39, 851, true);
            WriteLiteral(@"
<div id=""user-list-table"">
    <table id=""users-list"" class=""table table-striped table-bordered user-table"">
        <thead>
            <tr>
                <th scope=""col"" style=""width:6%"" class=""text-center"">+</th>
                <th scope=""col"" style=""width:25%; min-width:180px;"">Name</th>
                <th scope=""col"" style=""width:10%; min-width:100px;"">Role</th>
                <th scope=""col"" style=""width:30%; min-width:250px;"">Email</th>
                <th scope=""col"" style=""width:8%"" class=""text-center"">View</th>
                <th scope=""col"" style=""width:8%"" class=""text-center"">Enabled</th>
                <th scope=""col"" style=""width:8%"" class=""text-center"">Edit</th>
                <th scope=""col"" style=""width:10%"" class=""text-center"">Impersonate</th>
            </tr>
        </thead>
    </table>
</div>");
            EndContext();
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<BeldeRex.Models.Legacy.AdminModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

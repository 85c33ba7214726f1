#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Net.Http;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Routing;
    #nullable restore
    #line 1 "/Views/_ViewImports.cshtml"
using BeldeRex;

#line default
#line hidden
    #nullable disable
    public partial class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.ForexAccountModel>
    {
        #pragma warning disable 1998
        private async System.Threading.Tasks.Task __tagHelperAttribute_0() {
            BeginContext(41935, 4, true);
            WriteLiteral("Blue");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private async System.Threading.Tasks.Task __tagHelperAttribute_1() {
            BeginContext(42041, 6, true);
            WriteLiteral("Orange");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private async System.Threading.Tasks.Task __tagHelperAttribute_2() {
            BeginContext(42148, 5, true);
            WriteLiteral("Black");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private async System.Threading.Tasks.Task __tagHelperAttribute_3() {
            BeginContext(42254, 5, true);
            WriteLiteral("White");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private async System.Threading.Tasks.Task __tagHelperAttribute_4() {
            BeginContext(42361, 6, true);
            WriteLiteral("Yellow");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private async System.Threading.Tasks.Task __tagHelperAttribute_5() {
            BeginContext(42469, 6, true);
            WriteLiteral("Purple");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591

/*
 * Defines a view page typed to a forex account model, whose six private async methods each write
 * one fixed colour name to the page output: Blue, Orange, Black, White, Yellow or Purple. Each
 * method wraps its WriteLiteral call in a BeginContext and EndContext pair, so the write is
 * recorded against a source position and a length. The methods read no state set by one another,
 * so their order of calls does not change what each one writes.
 */
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "/Views/Home/Trader.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
    using Microsoft.AspNetCore.Mvc.ModelBinding;
#line 2 "/Views/Home/Trader.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 3 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 4 "/Views/Home/Trader.cshtml"
using BeldeRex.Models;

#line default
#line hidden
#line 5 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 6 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 7 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 8 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 9 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 10 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 11 "/Views/Home/Trader.cshtml"

#line default
#line hidden
#line 12 "/Views/Home/Trader.cshtml"

#line default
#line hidden
    using Microsoft.AspNetCore.Razor.Hosting;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.ForexAccountModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Declared async but contains no await, so it runs synchronously and returns an already
        /// completed task once the literal is written.
        /// </summary>
        private async System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__() {
            // Opens a literal span at position 43292 with length 4, the four characters of Blue;
            // the true flag marks the content as literal text.
            BeginContext(43292, 4, true);
            WriteLiteral("Blue");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        /// <summary>
        /// Same pattern as the Blue writer: length 6 at 43398 matches the six letters of Orange.
        /// </summary>
        private async System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__1() {
            BeginContext(43398, 6, true);
            WriteLiteral("Orange");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        /// <summary>
        /// Black has five characters, hence length 5 at position 43505.
        /// </summary>
        private async System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__2() {
            BeginContext(43505, 5, true);
            WriteLiteral("Black");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        /// <summary>
        /// White is also five characters, so the length is 5 again.
        /// </summary>
        private async System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__3() {
            BeginContext(43611, 5, true);
            WriteLiteral("White");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        /// <summary>
        /// Yellow has six characters, giving length 6 at 43718.
        /// </summary>
        private async System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__4() {
            BeginContext(43718, 6, true);
            WriteLiteral("Yellow");
            EndContext();
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        /// <summary>
        /// Purple has six characters, giving length 6 at 43826.
        /// </summary>
        private async System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__5() {
            BeginContext(43826, 6, true);
            WriteLiteral("Purple");
            // Closes the span opened by BeginContext, so each write is enclosed by exactly one
            // pair.
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591

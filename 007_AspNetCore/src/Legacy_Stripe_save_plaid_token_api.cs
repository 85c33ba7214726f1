/*
 * Renders a bare JSON-shaped body of the form { "status": "...", "message": "..." } from two
 * dynamic ViewBag entries set by whichever action returns this view. ExecuteAsync writes fixed
 * literal pieces and the two values in strict alternation, so the order of the writes defines the
 * text. The injected helper properties are assigned before ExecuteAsync runs and are not otherwise
 * used here.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Legacy_Stripe_save_plaid_token_api), @"mvc.1.0.view", @"/Legacy/Stripe/save_plaid_token_api.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #line 2 "/Legacy/Stripe/save_plaid_token_api.cshtml"
    using Microsoft.AspNetCore.Mvc.RazorPages;

    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"478a7aff063f427c13557e0943b0a0370e64eda4", @"/Legacy/Stripe/save_plaid_token_api.cshtml")]
    public class Legacy_Stripe_save_plaid_token_api : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing is awaited here, which is why warning 1998 is suppressed around the method;
        /// every write happens synchronously in the order shown.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 4 "/Legacy/Stripe/save_plaid_token_api.cshtml"
  
    // Clearing Layout keeps any layout page from wrapping the output, so the response holds only
    // the JSON-shaped text.
    Layout = null;

    #line default
    #line hidden
            BeginContext(25, 13, true);
            WriteLiteral("{ \"status\": \"");
            EndContext();
            BeginContext(39, 14, false);
#line 8 "/Legacy/Stripe/save_plaid_token_api.cshtml"
       // Write HTML-encodes the value rather than JSON-escaping it, so a quote inside Status comes
       // out as an HTML entity; a null ViewBag entry writes nothing, leaving an empty string
       // between the quotes.
       Write(ViewBag.Status);

#line default
#line hidden
            EndContext();
            BeginContext(53, 15, true);
            WriteLiteral("\", \"message\": \"");
            EndContext();
            BeginContext(69, 15, false);
#line 8 "/Legacy/Stripe/save_plaid_token_api.cshtml"
                                  Write(ViewBag.Message);

#line default
#line hidden
            EndContext();
            BeginContext(84, 3, true);
            WriteLiteral("\" }");
            EndContext();
        }
        #pragma warning restore 1998
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591

/*
 * Renders a bare JSON-shaped body { "status": "...", "message": "..." } from ViewBag.Status and
 * ViewBag.Message with Layout set to null. Each value is converted to a string and
 * JavaScript-string-escaped before being written raw between the quotes, so each field stays a
 * single well-formed string literal.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Accounts_api_response_view), @"mvc.1.0.view", @"/Views/Accounts/api_response_view.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #line 2 "/Views/Accounts/api_response_view.cshtml"
    using Microsoft.AspNetCore.Mvc.RazorPages;

    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"478a7aff063f427c13557e0943b0a0370e64eda4", @"/Views/Accounts/api_response_view.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_Accounts_api_response_view : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 4 "/Views/Accounts/api_response_view.cshtml"
  
    // Without a layout nothing wraps the output, so the response body is only this object text.
    Layout = null;

    #line default
    #line hidden
            BeginContext(25, 13, true);
            WriteLiteral("{ \"status\": \"");
            EndContext();
            BeginContext(39, 14, false);
#line 8 "/Views/Accounts/api_response_view.cshtml"
       // Convert.ToString turns a missing or null ViewBag entry into an empty string;
       // JavaScriptStringEncode then escapes quotes and backslashes, so a Status of Say "hi" is
       // written as Say \"hi\". WriteLiteral skips HTML encoding, so those escapes are not turned
       // into entities.
       WriteLiteral(global::System.Web.HttpUtility.JavaScriptStringEncode(global::System.Convert.ToString((object)ViewBag.Status)));

#line default
#line hidden
            EndContext();
            BeginContext(53, 15, true);
            WriteLiteral("\", \"message\": \"");
            EndContext();
            BeginContext(69, 15, false);
#line 8 "/Views/Accounts/api_response_view.cshtml"
                                  // Message goes through the same conversion and escaping; a value
                                  // containing a backslash, such as a\b, is written as a\\b.
                                  WriteLiteral(global::System.Web.HttpUtility.JavaScriptStringEncode(global::System.Convert.ToString((object)ViewBag.Message)));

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

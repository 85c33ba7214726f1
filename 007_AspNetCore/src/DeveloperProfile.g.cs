#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_RegisteredUser_DeveloperProfile), @"mvc.1.0.view", @"/Views/RegisteredUser/DeveloperProfile.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line 1 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #line 2 "/Views/_ViewImports.cshtml"
    using System.Linq.Expressions;

    #line default
    #line hidden
    #line 3 "/Views/_ViewImports.cshtml"
    using System.Text.Encodings.Web;
    
    #line default
    #line hidden
    #line 4 "/Views/_ViewImports.cshtml"
    using System.Threading.Tasks;
    
    #line default
    #line hidden
    #line 5 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc;
    
    #line default
    #line hidden
    #line 6 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line default
    #line hidden
    #line 7 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line default
    #line hidden
    #line 8 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http;
    
    #line default
    #line hidden
    #line 9 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http.Features;
    
    #line default
    #line hidden
    #line 10 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    
    #line default
    #line hidden
    #line 1 "/Views/_ViewImports.cshtml"
    using BeldeRex;

    #line default
    #line hidden
    #line 4 "/Views/_ViewImports.cshtml"
    using BeldeRex.Models.Legacy;

    #line default
    #line hidden
    
    #line 2 "/Views/_ViewImports.cshtml"
    using Entities.Legacy;

    #line default
    #line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"3fc4fe79a23c58cbfe8965e276117ff17095df8f", @"/Views/RegisteredUser/DeveloperProfile.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_RegisteredUser_DeveloperProfile : Microsoft.AspNetCore.Mvc.Razor.RazorPage<OpenAccountModel>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(0, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 1 "/Views/RegisteredUser/DeveloperProfile.cshtml"
  
    ViewData["Title"] = "My Profile";
    Layout = "~/Views/Shared/_DeveloperLayout.cshtml";

#line default
#line hidden
            BeginContext(104, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(151, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(154, 72, false);
#line 5 "/Views/RegisteredUser/DeveloperProfile.cshtml"
Write(Html.HiddenFor(m => m.DeveloperAccount.UserID, new { id = "hdnUserID" }));

#line default
#line hidden
            EndContext();
            BeginContext(226, 518, true);
            WriteLiteral(@"
<div>
    <div class=""app-content container center-layout py-3"">
        <div class=""content-header row"">
            <div class=""content-header-left col-12 mb-2"">
                <h1 class=""content-header-title mb-0"">Empowered Forex Trader | Developer</h1>
                <div class=""row breadcrumbs-top"">
                    <div class=""breadcrumb-wrapper col-12"">
                        <ol class=""breadcrumb"">
                            <li class=""breadcrumb-item"">
                                <a");
            EndContext();
            BeginWriteAttribute("href", " href=\"", 744, "\"", 797, 1);
#line 15 "/Views/RegisteredUser/DeveloperProfile.cshtml"
WriteAttributeValue("", 751, Url.Action("DeveloperHome", "RegisteredUser"), 751, 46, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(798, 1146, true);
            WriteLiteral(@">Home</a>
                            </li>
                            <li class=""breadcrumb-item active"">
                                My Profile
                            </li>
                        </ol>
                    </div>
                </div>
            </div>
        </div>
        <div class=""content-wrapper"">
            <div class=""content-body"">
                <div class=""row pb-2"">
                    <div class=""col-lg-4 col-md-12 col-sm-12 col-12 pb-md-2 pb-sm-2 pb-lg-0 pb-xl-0 pb-2"">
                        <div class=""card h-100"">
                            <div class=""card-header"">
                                <div class=""font-medium-2 bottom-border"">
                                    <p>Personal Information</p>
                                </div>
                            </div>
                            <div class=""card-body"">
                                <fieldset class=""form-group"">
                                    <label for=""Tit");
            WriteLiteral("leDescription\"><span class=\"cyan\">Title:</span></label>\r\n                                    <label id=\"TitleDescription\">");
            EndContext();
            BeginContext(1945, 39, false);
#line 29 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                              Write(Model.DeveloperAccount.TitleDescription);

#line default
#line hidden
            EndContext();
            BeginContext(1984, 290, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""UserFirstName""><span class=""cyan"">First Name:</span></label>
                                    <label id=""UserFirstName"">");
            EndContext();
            BeginContext(2275, 36, false);
#line 33 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                        Write(Model.DeveloperAccount.UserFirstName);

#line default
#line hidden
            EndContext();
            BeginContext(2311, 287, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""UserLastName""><span class=""cyan"">Last Name:</span></label>
                                    <label id=""UserLastName"">");
            EndContext();
            BeginContext(2599, 35, false);
#line 37 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                       Write(Model.DeveloperAccount.UserLastName);

#line default
#line hidden
            EndContext();
            BeginContext(2634, 281, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""UserDOB""><span class=""cyan"">Date of Birth:</span></label>
                                    <label id=""UserDOB"">");
            EndContext();
            BeginContext(2916, 30, false);
#line 41 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                Write(Model.DeveloperAccount.UserDOB);

#line default
#line hidden
            EndContext();
            BeginContext(2946, 286, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""UserPhone""><span class="" cyan"">Primary Phone:</span></label>
                                    <label id=""UserPhone"">");
            EndContext();
            BeginContext(3233, 32, false);
#line 45 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                 Write(Model.DeveloperAccount.UserPhone);

#line default
#line hidden
            EndContext();
            BeginContext(3265, 873, true);
            WriteLiteral(@"</label>
                                </fieldset>
                            </div>
                        </div>
                    </div>
                    <div class=""col-lg-4 col-md-12 col-sm-12 col-12 pb-md-2 pb-sm-2 pb-lg-0 pb-xl-0 pb-2"">
                        <div class=""card h-100"">
                            <div class=""card-header"">
                                <div class=""font-medium-2 bottom-border"">
                                    <p>Expert Advisor</p>
                                </div>
                            </div>
                            <div class=""card-body"">
                                <fieldset class=""form-group"">
                                    <label for=""ReportUrl""><span class=""cyan"">Link to Expert Advisor Report:</span></label>
                                    <label id=""ReportUrl"">");
            EndContext();
            BeginContext(4139, 45, false);
#line 57 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                              Write(Model.DeveloperAccount.UserContract.ReportUrl);

#line default
#line hidden
            EndContext();
            BeginContext(4184, 286, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""DemoUrl""><span class=""cyan"">Link to Demo Video:</span></label>
                                    <label id=""DemoUrl"">");
            EndContext();
            BeginContext(4471, 43, false);
#line 61 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                          Write(Model.DeveloperAccount.UserContract.DemoUrl);

#line default
#line hidden
            EndContext();
            BeginContext(4514, 296, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""ContractType""><span class=""cyan"">Sell/Buy Algorithm:</span></label>
                                    <label id=""ContractType"">");
            EndContext();
            BeginContext(4811, 48, false);
#line 65 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                            Write(Model.DeveloperAccount.UserContract.ContractType);

#line default
#line hidden
            EndContext();
            BeginContext(4859, 292, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""LeaseFrequency""><span class=""cyan"">Lease Time:</span></label>
                                    <label id=""LeaseFrequency"">");
            EndContext();
            BeginContext(5152, 50, false);
#line 69 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                           Write(Model.DeveloperAccount.UserContract.LeaseFrequency);

#line default
#line hidden
            EndContext();
            BeginContext(5202, 279, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""SellType""><span class=""cyan"">Sell Type:</span></label>
                                    <label id=""SellType"">");
            EndContext();
            BeginContext(5482, 44, false);
#line 73 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                    Write(Model.DeveloperAccount.UserContract.SellType);

#line default
#line hidden
            EndContext();
            BeginContext(5526, 845, true);
            WriteLiteral(@"</label>
                                </fieldset>
                            </div>
                        </div>
                    </div>
                    <div class=""col-lg-4 col-md-12 col-sm-12 col-12"">
                        <div class=""card h-100"">
                            <div class=""card-header"">
                                <div class=""font-medium-2 bottom-border"">
                                    <p>BeldeRex Account Information</p>
                                </div>
                            </div>
                            <div class=""card-body"">
                                <fieldset class=""form-group"">
                                    <label for=""UserEmailAddress""><span class=""cyan"">Email Address:</span></label>
                                    <label id=""UserEmailAddress"">");
            EndContext();
            BeginContext(6372, 39, false);
#line 85 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                                                 Write(Model.DeveloperAccount.UserEmailAddress);

#line default
#line hidden
            EndContext();
            BeginContext(6411, 278, true);
            WriteLiteral(@"</label>
                                </fieldset>
                                <fieldset class=""form-group"">
                                    <label for=""UserName""><span class=""cyan"">Username:</span></label>
                                    <label id=""UserName"">");
            EndContext();
            BeginContext(6690, 31, false);
#line 89 "/Views/RegisteredUser/DeveloperProfile.cshtml"
                                                       Write(Model.DeveloperAccount.UserName);

#line default
#line hidden
            EndContext();
            BeginContext(6721, 229, true);
            WriteLiteral(@"</label>
                                </fieldset>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
    </div>
</div>");
            EndContext();
        }
        #pragma warning restore 1998
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IHtmlHelper<OpenAccountModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

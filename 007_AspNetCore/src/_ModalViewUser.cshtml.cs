/*
 * Renders a read-only modal dialog that shows one user's details from an AdminModel: full name in
 * the header, then username, email, role, date of birth, phone and an enabled flag. ExecuteAsync
 * writes fixed HTML fragments with WriteLiteral and puts the user's values between them with
 * Write, which HTML-encodes them, so the markup appears in exactly the order of the calls. Each
 * write sits between BeginContext and EndContext, which tag it with a start offset, a length and
 * whether it is literal text in the view source. The role line depends on Model.ListRoles as well
 * as Model.EditUser, and every other value comes from EditUser alone.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_UserManagement__ModalViewUser), @"mvc.1.0.view", @"/Views/UserManagement/_ModalViewUser.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 2 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\_ViewImports.cshtml"
    using BeldeRex.Models;

#line default
#line hidden
#line 3 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\_ViewImports.cshtml"
    using BeldeRex;

#line default
#line hidden
#line 4 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\_ViewImports.cshtml"
    using Entities;

#line default
#line hidden
    /// <summary>
    /// These are SHA1 checksums of the view and of the shared imports file, keyed by their paths,
    /// which let the hosting layer compare this class against the current source files.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"dac7bbd05f4968a43443916e4f3a0a23d17b6344", @"/Views/UserManagement/_ModalViewUser.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_UserManagement__ModalViewUser : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.AdminModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs straight through with no awaits. Model and Model.EditUser must be non-null, because
        /// every field reads Model.EditUser without a check.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Offsets follow on in source order: this literal starts at 32 and spans 398
            // characters. The first name then starts at 431 and runs 24 characters to 455, where
            // the space literal begins.
            BeginContext(32, 398, true);
            WriteLiteral(@"

<div class=""modal fade text-left"" id=""viewUserModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""viewUserModalLabel"" aria-hidden=""true"">
    <div class=""modal-dialog"" role=""document"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h5 class=""modal-title"" id=""viewUserModalLabel"">View user details for: <span class=""text-secondary text-bold-700"">");
            EndContext();
            BeginContext(431, 24, false);
            // Write encodes the value, so a name containing markup characters shows as text and
            // does not change the header.
            Write(Model.EditUser.FirstName);

            EndContext();
            BeginContext(455, 1, true);
            // A single space separates the first and last name inside the same span.
            WriteLiteral(" ");
            EndContext();
            BeginContext(457, 23, false);
            Write(Model.EditUser.LastName);

            EndContext();
            BeginContext(480, 502, true);
            WriteLiteral(@"</span></h5>
                <button type=""button"" class=""close"" data-dismiss=""modal"" aria-label=""Close"">
                    <span aria-hidden=""true"">&times;</span>
                </button>
            </div>
            <div>
                <div class=""modal-body"">
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserName"">Username: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserName"">");
            EndContext();
            BeginContext(983, 23, false);
            Write(Model.EditUser.Username);

            EndContext();
            BeginContext(1006, 289, true);
            WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserEmailAddress"">Email Address: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserEmailAddress"">");
            EndContext();
            BeginContext(1296, 20, false);
            Write(Model.EditUser.Email);

            EndContext();
            BeginContext(1316, 189, true);
            WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""RoleDescription"">Role: </label>
");
            EndContext();
#line 28 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\UserManagement\_ModalViewUser.cshtml"
                         // Both checks guard the role label. A null list would throw on Count, and
                         // a null or empty list writes no role label at all, which leaves only the
                         // "Role:" caption in the fieldset.
                         if (Model.ListRoles != null)
                        {
                            if (Model.ListRoles.Count > 0)
                            {

#line default
#line hidden
                BeginContext(1678, 97, true);
                WriteLiteral("                                <label class=\"text-secondary text-bold-700\" id=\"RoleDescription\">");
                EndContext();
                BeginContext(1776, 79, false);
#line 31 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\UserManagement\_ModalViewUser.cshtml"
                                                                                              // Looks up the role whose Id equals EditUser.RoleId.
                                                                                              // With no match, SingleOrDefault returns null and ?.
                                                                                              // passes null on, so nothing is written. If two
                                                                                              // roles share that Id, SingleOrDefault throws
                                                                                              // InvalidOperationException.
                                                                                              Write(Model.ListRoles.SingleOrDefault(s => s.Id == Model.EditUser.RoleId)?.Description);

#line default
#line hidden
                EndContext();
                BeginContext(1855, 10, true);
                // Closes the label opened above and ends the line, so it is written only when the
                // opening tag was.
                WriteLiteral("</label>\r\n");
                EndContext();
#line 32 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\UserManagement\_ModalViewUser.cshtml"
                            }
                        }

#line default
#line hidden
                // This literal runs whatever the role checks decided, so the role fieldset is
                // always closed.
                BeginContext(1923, 261, true);
                WriteLiteral(@"                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserDOB"">Date of Birth: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserDOB"">");
                EndContext();
                BeginContext(2185, 26, false);
                // DateOfBirth is written through its string form, and no explicit format is
                // applied here.
                Write(Model.EditUser.DateOfBirth);

                EndContext();
                BeginContext(2211, 274, true);
                WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserPhone"">Phone Number: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserPhone"">");
                EndContext();
                BeginContext(2486, 20, false);
                Write(Model.EditUser.Phone);

                EndContext();
                BeginContext(2506, 194, true);
                WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserPhone"">Account Enabled? </label>
");
                EndContext();
#line 40 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\UserManagement\_ModalViewUser.cshtml"
                         // Enabled chooses between the two literals, so exactly one "Yes" or "No"
                         // label is written.
                         if (Model.EditUser.Enabled)
                        {

#line default
#line hidden
                BeginContext(2781, 100, true);
                WriteLiteral("                            <label class=\"text-secondary text-bold-700\" id=\"UserPhone\">Yes</label>\r\n");
                EndContext();
#line 42 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\UserManagement\_ModalViewUser.cshtml"
                        }
                        else
                        {

#line default
#line hidden
                BeginContext(2965, 99, true);
                WriteLiteral("                            <label class=\"text-secondary text-bold-700\" id=\"UserPhone\">No</label>\r\n");
                EndContext();
#line 45 "D:\Projects\SampleWork\CS\BeldeRex-PreProd\BeldeRex.Views\Views\UserManagement\_ModalViewUser.cshtml"
                        }

#line default
#line hidden
                BeginContext(3091, 299, true);
                // Closes the fieldset, body and dialog wrappers. The Close button is a reset input
                // whose data-dismiss attribute lets the page's modal script hide the dialog.
                WriteLiteral(@"                    </fieldset>
                </div>
                <div class=""modal-footer"">
                    <input id=""close-modal"" type=""reset"" class=""btn btn-secondary"" data-dismiss=""modal"" value=""Close"">
                </div>
            </div>
        </div>
    </div>
</div>");
                EndContext();
            }
            #pragma warning restore 1998
        /// <summary>
        /// The view activator fills in properties marked RazorInject before ExecuteAsync runs.
        /// Their setters are private, so only that activation sets them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to AdminModel, so its helpers match the page's Model type.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<BeldeRex.Models.AdminModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

/*
 * Renders a read-only Bootstrap modal dialog, with id viewUserModal, that shows the details of one
 * user from the page model's EditUser, using ListRoles to look up the role name. ExecuteAsync
 * writes fixed markup as literals and writes model values through Write, which HTML-encodes them.
 * Two branches change the output: the role value appears only when ListRoles has entries, and the
 * account-enabled field shows Yes or No from LoginEnabled. The page only reads the model and
 * changes no state.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_RegisteredUser__ModalViewUser), @"mvc.1.0.view", @"/Views/RegisteredUser/_ModalViewUser.cshtml")]
namespace AspNetCore
{
    #pragma warning disable 1591
    using System.Linq;

    /// <summary>
    /// Each attribute pairs a SHA1 checksum with one of the view paths it belongs to: the view
    /// itself and the shared imports.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"28ed9c36936180cbe813e10d2624bd2a552faaaf", @"/Views/RegisteredUser/_ModalViewUser.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_RegisteredUser__ModalViewUser : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.Legacy.AdminModel>
    {
        #line hidden
        /// <summary>
        /// Properties marked RazorInject are filled in by the framework from dependency injection
        /// after the page is created, which is why they have private setters and no constructor
        /// sets them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to AdminModel, so strongly typed helper calls bind to the same model type
        /// as the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<BeldeRex.Models.Legacy.AdminModel> Html { get; private set; }
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // BeginContext and EndContext bracket every write with an offset, a length and whether
            // the content is literal text. The offsets rise in step, so each block maps to its own
            // span, and every BeginContext needs its matching EndContext.
            BeginContext(39, 398, true);
            WriteLiteral(@"

<div class=""modal fade text-left"" id=""viewUserModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""viewUserModalLabel"" aria-hidden=""true"">
    <div class=""modal-dialog"" role=""document"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h5 class=""modal-title"" id=""viewUserModalLabel"">View user details for: <span class=""text-secondary text-bold-700"">");
            EndContext();
            BeginContext(438, 28, false);
            // This is the first read of Model.EditUser. If the model or EditUser is null,
            // rendering throws here, before any user field is written.
            Write(Model.EditUser.UserFirstName);
            EndContext();
            BeginContext(466, 1, true);
            // A single space separates the first and last name inside the title span, so an empty
            // first name leaves the title starting with that space.
            WriteLiteral(" ");
            EndContext();
            BeginContext(468, 27, false);
            Write(Model.EditUser.UserLastName);
            EndContext();
            BeginContext(495, 502, true);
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
            BeginContext(998, 23, false);
            Write(Model.EditUser.UserName);
            EndContext();
            BeginContext(1021, 289, true);
            WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserEmailAddress"">Email Address: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserEmailAddress"">");
            EndContext();
            BeginContext(1311, 31, false);
            Write(Model.EditUser.UserEmailAddress);
            EndContext();
            BeginContext(1342, 189, true);
            WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""RoleDescription"">Role: </label>
");
            EndContext();
                         // The "Role:" caption is always written. The value label is written only
                         // when ListRoles is non-null and has at least one entry; otherwise the
                         // fieldset closes with no value element.
                         if (Model.ListRoles != null)
                        {
                            if (Model.ListRoles.Count > 0)
                            {
            BeginContext(1704, 97, true);
            WriteLiteral("                                <label class=\"text-secondary text-bold-700\" id=\"RoleDescription\">");
            EndContext();
            BeginContext(1802, 87, false);
                                                                                                                                // Finds the role whose RoleID equals
                                                                                                                                // EditUser.RoleID. If nothing matches, the
                                                                                                                                // null-conditional yields null and the label stays
                                                                                                                                // empty. If two or more roles match, SingleOrDefault
                                                                                                                                // throws InvalidOperationException. For example,
                                                                                                                                // roles with IDs 1 and 2 and a RoleID of 2 write
                                                                                                                                // role 2's description.
                                                                                                                                Write(Model.ListRoles.SingleOrDefault(s => s.RoleID == Model.EditUser.RoleID)?.RoleDescription);
            EndContext();
            BeginContext(1889, 10, true);
            WriteLiteral("</label>\r\n");
            EndContext();
                            }

                        }
            BeginContext(1957, 261, true);
            WriteLiteral(@"                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserDOB"">Date of Birth: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserDOB"">");
            EndContext();
            BeginContext(2219, 22, false);
            // UserDOB is written in its string form, so how it is displayed depends on the
            // property's type and its ToString, since no format is applied here.
            Write(Model.EditUser.UserDOB);
            EndContext();
            BeginContext(2241, 274, true);
            WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserPhone"">Phone Number: </label>
                        <label class=""text-secondary text-bold-700"" id=""UserPhone"">");
            EndContext();
            BeginContext(2516, 24, false);
            Write(Model.EditUser.UserPhone);
            EndContext();
            BeginContext(2540, 194, true);
            WriteLiteral(@"</label>
                    </fieldset>
                    <fieldset class=""form-group floating-label-form-group"">
                        <label for=""UserPhone"">Account Enabled? </label>
");
            EndContext();
                         // LoginEnabled picks one of two fixed literals, so the field always shows
                         // exactly Yes or No rather than the raw value.
                         if (Model.EditUser.LoginEnabled)
                        {
            BeginContext(2820, 100, true);
            WriteLiteral("                            <label class=\"text-secondary text-bold-700\" id=\"UserPhone\">Yes</label>\r\n");
            EndContext();
                        }
                        else
                        {
            BeginContext(3004, 99, true);
            WriteLiteral("                            <label class=\"text-secondary text-bold-700\" id=\"UserPhone\">No</label>\r\n");
            EndContext();
                        }
            BeginContext(3130, 299, true);
            // The Close input is of type reset and has data-dismiss, so the Bootstrap modal script
            // closes the dialog. The markup has no form element, so nothing is submitted from this
            // view.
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
    }
}
#pragma warning restore 1591

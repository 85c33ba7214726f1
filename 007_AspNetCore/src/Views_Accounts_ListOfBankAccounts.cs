/*
 * Renders the bank-account table: a fixed header row, then one row for each account in
 * Model.BankAccounts whose IsDeleted is false, then the closing tags. Each row shows the nickname
 * and four icon buttons whose data-url attributes carry action URLs built by the injected Url
 * helper from the account's Id, tagged with js-* classes. The header and closing markup are
 * written on every call, so a null, empty or fully deleted account list still yields a table with
 * an empty body. Model must be non-null, since BankAccounts is read from it without a check.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Accounts_ListOfBankAccounts), @"mvc.1.0.view", @"/Views/Accounts/ListOfBankAccounts.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using BeldeRex.Models;
    #line 2 "/Views/Accounts/ListOfBankAccounts.cshtml"
    using Microsoft.AspNetCore.Mvc.RazorPages;

    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"e2750e475de1ac06cbaa875efd122c2501c77955", @"/Views/Accounts/ListOfBankAccounts.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_Accounts_ListOfBankAccounts : Microsoft.AspNetCore.Mvc.Razor.RazorPage<AccountsModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // BeginContext and EndContext bracket every write in balanced pairs; each pair's
            // arguments give a position, a length and whether the written text is literal markup.
            BeginContext(35, 669, true);
            WriteLiteral(@"
<div id=""bank-list-table"">
    <table id=""bank-list"" class=""table table-striped table-bordered user-table table-responsive-md"">
        <thead>
            <tr>
                <th scope=""col"" style=""width:40%"" class=""text-center"">Nickname</th>
                <th scope=""col"" style=""width:15%"" class=""text-center"">Edit Nickname</th>
                <th scope=""col"" style=""width:15%"" class=""text-center"">Transfer to BeldeRex</th>
                <th scope=""col"" style=""width:15%"" class=""text-center"">Transfer to Account</th>
                <th scope=""col"" style=""width:15%"" class=""text-center"">Delete</th>
            </tr>
        </thead>
        <tbody>
");
            EndContext();
#line 28 "/Views/Accounts/ListOfBankAccounts.cshtml"
             // The null check comes first so Count() is never called on a null sequence; only a
             // non-empty sequence reaches the tally below.
             if (Model.BankAccounts != null && Model.BankAccounts.Count() > 0)
            {
                // Tally of accounts not flagged deleted; for three accounts with one deleted it
                // ends at 2, and two rows are written below.
                var count = 0;
                foreach (var bankAccount in Model.BankAccounts)
                {
                    if (!bankAccount.IsDeleted)
                    {
                        count++;
                    }
                }
                // When every account is deleted the count stays 0 and no rows are written, leaving
                // only the header and the empty body.
                if (count > 0)
                {
                    foreach (var bankAccount in Model.BankAccounts)
                    {
                        // Same filter as the tally loop, so the number of rows written always
                        // equals count.
                        if (!bankAccount.IsDeleted)
                        {
                            BeginContext(1444, 93, true);
            WriteLiteral("                                <tr>\r\n                                    <td align=\"center\">");
            EndContext();
            BeginContext(1538, 13, false);
#line 62 "/Views/Accounts/ListOfBankAccounts.cshtml"
                                                  // Write HTML-encodes the nickname, so markup typed
                                                  // into a nickname shows as text inside the cell.
                                                  Write(bankAccount.Nickname);

#line default
#line hidden
            EndContext();
            BeginContext(1551, 151, true);
            WriteLiteral("</td>\r\n                                    <td align=\"center\"><button type=\"button\" class=\"btn btn-icon btn-pure secondary js-edit-nickname\" data-url=\"");
            EndContext();
            BeginContext(1703, 78, false);
#line 63 "/Views/Accounts/ListOfBankAccounts.cshtml"
                                                                                                                                                                            // Url.Action builds the EditBankAccountNickname
                                                                                                                                                                            // route on the Accounts controller with this row's
                                                                                                                                                                            // accountId; the result is HTML-encoded into the
                                                                                                                                                                            // attribute, and if no route matches it returns null
                                                                                                                                                                            // and the attribute is left empty.
                                                                                                                                                                            Write(Url.Action("EditBankAccountNickname", "Accounts", new { accountId = bankAccount.Id }));

#line default
#line hidden
            EndContext();
            BeginContext(1781, 188, true);
            WriteLiteral("\"><i class=\"fa fa-pencil\"></i></button></td>\r\n                                    <td align=\"center\"><button type=\"button\" class=\"btn btn-icon btn-pure secondary js-add-balance\" data-url=\"");
            EndContext();
            BeginContext(1970, 65, false);
#line 64 "/Views/Accounts/ListOfBankAccounts.cshtml"
                                                                                                                                          // Same pattern for AddBalance, sitting under the
                                                                                                                                          // first transfer column header.
                                                                                                                                          Write(Url.Action("AddBalance", "Accounts", new { accountId = bankAccount.Id }));

#line default
#line hidden
            EndContext();
            BeginContext(2035, 191, true);
            WriteLiteral("\"><i class=\"fa fa-plus\"></i></button></td>\r\n                                    <td align=\"center\"><button type=\"button\" class=\"btn btn-icon btn-pure secondary js-withdraw-balance\" data-url=\"");
            EndContext();
            BeginContext(2227, 70, false);
#line 65 "/Views/Accounts/ListOfBankAccounts.cshtml"
                                                                                                                                                             // WithdrawBalance backs the Transfer to Account
                                                                                                                                                             // column; the header columns and these cells must
                                                                                                                                                             // stay in the same order.
                                                                                                                                                             Write(Url.Action("WithdrawBalance", "Accounts", new { accountId = bankAccount.Id }));

#line default
#line hidden
            EndContext();
            BeginContext(2297, 190, true);
            WriteLiteral("\"><i class=\"fa fa-minus\"></i></button></td>\r\n                                    <td align=\"center\"><button type=\"button\" class=\"btn btn-icon btn-pure secondary js-delete-account\" data-url=\"");
            EndContext();
            BeginContext(2488, 72, false);
#line 66 "/Views/Accounts/ListOfBankAccounts.cshtml"
                                                                                                                                                                                // DeleteBankAccount URL for the trash button; the
                                                                                                                                                                                // row is closed only after this last cell.
                                                                                                                                                                                Write(Url.Action("DeleteBankAccount", "Accounts", new { accountId = bankAccount.Id }));

#line default
#line hidden
            EndContext();
            BeginContext(2560, 84, true);
            WriteLiteral("\"><i class=\"fa fa-trash\"></i></button></td>\r\n                                </tr>\r\n");
            EndContext();
#line 67 "/Views/Accounts/ListOfBankAccounts.cshtml"
                        }
                    }
                }
            }

#line default
#line hidden
            BeginContext(2761, 44, true);
            // Closing tags are written whether or not any rows were, keeping the markup well
            // formed.
            WriteLiteral("        </tbody>\r\n    </table>\r\n</div>\r\n\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Assigned through RazorInject before ExecuteAsync runs; the row buttons depend on it
        /// being set.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<AccountsModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Legacy_Stripe_index), @"mvc.1.0.view", @"/Legacy/Stripe/index.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line 2 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"

    #line default
    #line hidden
    /// <summary>
    /// The checksum ties this page class to the /Legacy/Stripe/index.cshtml source. The class uses
    /// RazorPage&lt;object&gt;, so there is no typed model and every value arrives through the
    /// dynamic ViewBag, which binds at run time. A missing entry or member is only detected when
    /// the page renders.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"8ba6f88a248ed41c8669247747ae75cef1979d3a", @"/Legacy/Stripe/index.cshtml")]
    public class Legacy_Stripe_index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Nothing in the body is awaited, which is why warning 1998 (async without await) is
        /// disabled around it. The method runs synchronously, writing each piece to the page output
        /// in source order, and returns a completed task.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#line 4 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
  
    // The Title entry goes into ViewData, which is shared with any layout rendering this page in
    // the same request.
    ViewData["Title"] = "index";

#line default
#line hidden
            // BeginContext takes a source position, a length and an isLiteral flag. Here 41 and
            // 132 mark where this 132-character literal sits in the source. Every Write and
            // WriteLiteral below is bracketed the same way by a BeginContext/EndContext pair.
            BeginContext(41, 132, true);
            WriteLiteral("\r\n<div class=\"app-content container center-layout mt-2\">\r\n    <div class=\"content-wrapper\">\r\n        <!-- Alert Section Starts -->\r\n");
            EndContext();
#line 12 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
            // The alert block is written only when the controller put a non-null flash_message
            // into ViewBag. Otherwise nothing is emitted between the two alert section markers.
            if (ViewBag.flash_message != null)
            {

#line default
#line hidden
                BeginContext(248, 84, true);
                WriteLiteral("                <div class=\"alert alert-primary\" role=\"alert\">\r\n                    ");
                EndContext();
                BeginContext(333, 21, false);
#line 14 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
               // Write HTML-encodes the message, so markup in flash_message shows as text rather
               // than being rendered. WriteLiteral, used for the fixed pieces, writes its text
               // unencoded.
               Write(ViewBag.flash_message);

#line default
#line hidden
                EndContext();
                BeginContext(354, 222, true);
                WriteLiteral("\r\n\r\n                    <button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-label=\"Close\">\r\n                        <span aria-hidden=\"true\">&times;</span>\r\n                    </button>\r\n                </div>\r\n");
                EndContext();
#line 20 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
            }

#line default
#line hidden
            BeginContext(602, 477, true);
            WriteLiteral(@"        <!-- Alert Section Ends -->
        <div class=""content-body"">
            <div class=""row"">
                <div class=""col-lg-12 col-md-12 col-12"">
                    <div class=""card"">
                        <div class=""card-header border-0-bottom"">
                            <h4 class=""card-title"">Your Accounts</h4>
                        </div>
                        <div class=""card-content"">
                            <div class=""card-body"">
");
            EndContext();
#line 36 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                 // ViewBag.Accounts must be set to something with Count and an
                                 // indexer. If it is null, the dynamic Count lookup throws at run
                                 // time before anything else in the card is rendered. With zero
                                 // accounts only the message is shown here, and the create button
                                 // further down appears instead of the list.
                                 if (ViewBag.Accounts.Count == 0)
                                {

#line default
#line hidden
                BeginContext(1224, 82, true);
                WriteLiteral("                                        <p>You have no accounts at this time</p>\r\n");
                EndContext();
#line 39 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                }
                                else
                                {

#line default
#line hidden
                BeginContext(1426, 46, true);
                WriteLiteral("                                        <ul>\r\n");
                EndContext();
#line 43 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                             // Accounts are walked by index rather than with
                                             // foreach, and each item is read through dynamic
                                             // binding. AccountId and Type are always read.
                                             // Balance is read only for a PRIMARY account, and
                                             // ExternalAccountType only for the others, so each
                                             // item needs just the members its branch touches.
                                             for (int i = 0; i < ViewBag.Accounts.Count; i++)
                                            {

#line default
#line hidden
                BeginContext(1669, 102, true);
                WriteLiteral("                                            <li>\r\n                                                ID: ");
                EndContext();
                BeginContext(1772, 29, false);
#line 45 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                               // The account id is HTML-encoded into the list item
                                               // text. The same id is also passed to Url.Action in
                                               // the branches below.
                                               Write(ViewBag.Accounts[i].AccountId);

#line default
#line hidden
                EndContext();
                BeginContext(1801, 2, true);
                WriteLiteral("\r\n");
                EndContext();
#line 46 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                 // Three display cases follow. Type "PRIMARY" shows
                                                 // the balance badge. ExternalAccountType
                                                 // "STRIPE_CONNECT" shows Withdraw and Delete.
                                                 // Anything else is labelled EXTERNAL and gets Add
                                                 // Balance and Delete. Both comparisons are exact,
                                                 // case-sensitive string matches.
                                                 if (ViewBag.Accounts[i].Type == "PRIMARY")
                                                {

#line default
#line hidden
                BeginContext(2006, 63, true);
                WriteLiteral("                                                        <span>(");
                EndContext();
                BeginContext(2070, 24, false);
#line 48 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                           // Since this branch runs only when Type equals
                                                           // "PRIMARY", the text written inside the parentheses
                                                           // is always PRIMARY.
                                                           Write(ViewBag.Accounts[i].Type);

#line default
#line hidden
                EndContext();
                BeginContext(2094, 129, true);
                WriteLiteral(")</span>\r\n                                                        <span> - Available Balance: <span class=\"badge badge-success\">$");
                EndContext();
                BeginContext(2224, 55, false);
#line 49 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                                                                                                 // The format "{0:0.00}" always prints two decimals:
                                                                                                                                 // a balance of 12.5 renders as 12.50 and 1234.567 as
                                                                                                                                 // 1234.57. String.Format is given no format
                                                                                                                                 // provider, so the decimal separator follows the
                                                                                                                                 // current culture, and 12.5 becomes 12,50 under a
                                                                                                                                 // culture that uses commas.
                                                                                                                                 Write(String.Format("{0:0.00}", ViewBag.Accounts[i].Balance));

#line default
#line hidden
                EndContext();
                BeginContext(2279, 16, true);
                WriteLiteral("</span></span>\r\n");
                EndContext();
#line 50 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                }
                                                else if(ViewBag.Accounts[i].ExternalAccountType == "STRIPE_CONNECT")
                                                {

#line default
#line hidden
                BeginContext(2528, 63, true);
                WriteLiteral("                                                        <span>(");
                EndContext();
                BeginContext(2592, 39, false);
#line 52 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                           // This branch is reached only when
                                                           // ExternalAccountType is "STRIPE_CONNECT", so that
                                                           // value is what appears in the label.
                                                           Write(ViewBag.Accounts[i].ExternalAccountType);

#line default
#line hidden
                EndContext();
                BeginContext(2631, 149, true);
                WriteLiteral(")</span>\r\n                                                        <button type=\"button\" class=\"btn btn-default btn-sm js-withdraw-balance\" data-url=\"");
                EndContext();
                BeginContext(2781, 94, false);
#line 53 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                                                                                      // Url.Action builds the WithdrawBalanceAPI URL on
                                                                                                                      // the Stripe controller, with accountId as a route
                                                                                                                      // or query value. The script's js-withdraw-balance
                                                                                                                      // handler copies this data-url into the withdraw
                                                                                                                      // modal's hidden input.
                                                                                                                      Write(Url.Action("WithdrawBalanceAPI", "Stripe", new { accountId = ViewBag.Accounts[i].AccountId }));

#line default
#line hidden
                EndContext();
                BeginContext(2875, 203, true);
                WriteLiteral("\"><span class=\"ficon ft-minus\"></span> Withdraw Balance</button>\r\n                                                        <button type=\"button\" class=\"btn btn-warning btn-sm js-delete-account\" data-url=\"");
                EndContext();
                BeginContext(3079, 100, false);
#line 54 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                                                                             // The Delete button's data-url is read directly by
                                                                                                             // the js-delete-account handler, which POSTs to it
                                                                                                             // with no body. Only the accountId carried in the
                                                                                                             // URL identifies the account to remove.
                                                                                                             Write(Url.Action("DeleteExternalAccountAPI", "Stripe", new { accountId = ViewBag.Accounts[i].AccountId }));

#line default
#line hidden
                EndContext();
                BeginContext(3179, 56, true);
                WriteLiteral("\"><span class=\"ficon ft-trash\"></span> Delete</button>\r\n");
                EndContext();
#line 55 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                }
                                                else
                                                {

#line default
#line hidden
                BeginContext(3403, 215, true);
                // Non-primary accounts whose ExternalAccountType is not STRIPE_CONNECT get this
                // fixed EXTERNAL label. The actual ExternalAccountType value is not written.
                WriteLiteral("                                                        <span>(EXTERNAL)</span>\r\n                                                        <button type=\"button\" class=\"btn btn-primary btn-sm js-add-balance\" data-url=\"");
                EndContext();
                BeginContext(3619, 89, false);
#line 57 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                                                                          // This AddBalanceAPI URL is stored in the
                                                                                                          // add-balance modal's hidden input when the button
                                                                                                          // is clicked. The modal's submit button later posts
                                                                                                          // the entered amount to it.
                                                                                                          Write(Url.Action("AddBalanceAPI", "Stripe", new { accountId = ViewBag.Accounts[i].AccountId }));

#line default
#line hidden
                EndContext();
                BeginContext(3708, 210, true);
                WriteLiteral("\"><span class=\"ficon ft-plus\"></span> Add Balance From Account</button>\r\n                                                        <button type=\"button\" class=\"btn btn-warning btn-sm js-delete-account\" data-url=\"");
                EndContext();
                BeginContext(3919, 100, false);
#line 58 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                                                                             // This is the same delete URL and js-delete-account
                                                                                                             // hook as the STRIPE_CONNECT branch, so both kinds
                                                                                                             // of non-primary account are removed the same way.
                                                                                                             Write(Url.Action("DeleteExternalAccountAPI", "Stripe", new { accountId = ViewBag.Accounts[i].AccountId }));

#line default
#line hidden
                EndContext();
                BeginContext(4019, 56, true);
                WriteLiteral("\"><span class=\"ficon ft-trash\"></span> Delete</button>\r\n");
                EndContext();
#line 59 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                                }

#line default
#line hidden
                BeginContext(4181, 51, true);
                WriteLiteral("                                            </li>\r\n");
                EndContext();
#line 61 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                            }

#line default
#line hidden
                BeginContext(4330, 44, true);
                WriteLiteral("                                            ");
                EndContext();
#line 62 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                        // The Stripe link is written inside the else branch, after
                                        // the list items but before the closing ul. It therefore
                                        // appears only when at least one account exists and
                                        // has_stripe compares equal to false.
                                        if (ViewBag.has_stripe == false)
                                        {

#line default
#line hidden
                BeginContext(4511, 84, true);
                WriteLiteral("                                                    <br><a class=\"btn btn-secondary\"");
                EndContext();
                // The six arguments declare six value parts, and their concatenation becomes the
                // href: a fixed authorize prefix, the client id, fixed scope and state text, then
                // three ViewBag values. Those three values together form the state parameter.
                BeginWriteAttribute("href", " href=\"", 4595, "\"", 4804, 6);
                WriteAttributeValue("", 4602, "https://connect.stripe.com/oauth/authorize?response_type=code&client_id=", 4602, 72, true);
#line 63 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
// Each dynamic part is HTML-encoded for the attribute but not URL-encoded. The controller
// therefore has to supply values that already fit in a query string.
WriteAttributeValue("", 4674, ViewBag.stripe_client_id, 4674, 25, false);

#line default
#line hidden
                WriteAttributeValue("", 4699, "&scope=read_write&state=", 4699, 24, true);
#line 63 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
WriteAttributeValue("", 4723, ViewBag.stripe_oauth_secret, 4723, 28, false);

#line default
#line hidden
                // The separator sits between the preceding value and user_id inside state. A
                // reader of state that splits on this same separator finds user_id as the part
                // after it.
                WriteAttributeValue("", 4751, ViewBag.stripe_oauth_token_separator, 4751, 37, false);

#line default
#line hidden
                WriteAttributeValue("", 4788, ViewBag.user_id, 4788, 16, false);
                EndWriteAttribute();
                BeginContext(4805, 43, true);
                WriteLiteral(">Add Stripe Account To Withdraw Funds</a>\r\n");
                EndContext();
#line 64 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                        }

#line default
#line hidden
                BeginContext(4946, 47, true);
                WriteLiteral("                                        </ul>\r\n");
                EndContext();
#line 66 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                                }

#line default
#line hidden
                BeginContext(5067, 142, true);
                WriteLiteral("                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n");
                EndContext();
#line 74 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
            // This button is written outside the card and only when there are no accounts. It is
            // the only way this page offers to create the internal account, and the
            // js-create-primary-account handler below binds to it.
            if (ViewBag.Accounts.Count == 0)
            {

#line default
#line hidden
                BeginContext(5294, 117, true);
                WriteLiteral("                    <button class=\"btn btn-primary js-create-primary-account\">Create Your Internal Account</button>\r\n");
                EndContext();
#line 77 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
            }

#line default
#line hidden
            BeginContext(5445, 408, true);
            // The Plaid Link script runs in the sandbox environment with selectAccount enabled and
            // the auth product. The linkButton element is written before this script, so the
            // onclick assignment further down can find it immediately.
            WriteLiteral(@"            <button id=""linkButton"" class=""btn btn-default"">Add A Bank Account</button>
            <script src=""https://cdn.plaid.com/link/v2/stable/link-initialize.js""></script>
            <script>
                var linkHandler = Plaid.create({
                    selectAccount: true,
                    env: 'sandbox',
                    clientName: 'BELDEREX Client',
                    key: '");
            EndContext();
            BeginContext(5854, 24, false);
#line 87 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                     // The public key is HTML-encoded into a single-quoted JavaScript string. It
                     // lands intact only if it contains no characters that HTML encoding rewrites.
                     Write(ViewBag.plaid_public_key);

#line default
#line hidden
            EndContext();
            BeginContext(5878, 357, true);
            WriteLiteral(@"',
                    product: ['auth'],
                    onLoad: function() {
                        // The Link module finished loading.
                    },
                    onSuccess: function (public_token, metadata)
                    {
                        $.ajax(
                        {
                            'url': """);
            EndContext();
            BeginContext(6236, 41, false);
#line 97 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                               // On a successful Link flow, public_token and metadata.account_id
                               // are POSTed to this SavePlaidTokenAPI URL. Only if the request
                               // itself fails does the user see the fixed 7V01 alert.
                               Write(Url.Action("SavePlaidTokenAPI", "Stripe"));

#line default
#line hidden
            EndContext();
            // Every response handler in the script calls JSON.parse on the reply, so each endpoint
            // has to return a JSON string with status and message. A status of OK shows the
            // message and reloads the page so the account list is re-rendered. Any other status
            // only shows the message.
            BeginContext(6277, 2066, true);
            WriteLiteral(@""",
                            'method': ""POST"",
                            'data': { public_token: public_token, plaid_account_id: metadata.account_id }
                        }).done(function (data)
                        {
                            data = JSON.parse(data);
                            if (typeof (data.status) !== 'undefined' && data.status == 'OK')
                            {
                                alert(data.message);
                                window.location.reload();
                            }
                            else
                            {
                                alert(data.message);
                            }
                        }).fail(function (data)
                        {
                                alert('There was an error processing this request. Please contact the system administrator. Error code: 7V01');
                            });
                        },
                    onExit: function(err, metadata) {
                        // The user exited the Link flo" +
                        "w.\r\n                        if (err != null) {\r\n                            // The user encountered a Plaid API error prior to exiting.\r\n                        }\r\n                        // metadata contains information about the institution\r\n                        // that the user selected and the most recent API request IDs.\r\n                        // Storing this information can be helpful for support.\r\n                    },\r\n                });\r\n\r\n                // Trigger the standard Institution Select view\r\n                document.getElementById(\'linkButton\').onclick = function() {\r\n                        linkHandler.open();\r\n                };\r\n\r\n                window.addEventListener(\'load\', function ()\r\n                {\r\n                    //Account management\r\n                    $(\'.js-create-primary-account\').on(\'click\', function () {\r\n                        $.ajax(\r\n                        {\r\n                            \"url\": \"");
            EndContext();
            BeginContext(8344, 47, false);
#line 130 "C:\Users\Brarotor\Documents\GitHub\BELDEREX\Web.Legacy\Views\Stripe\index.cshtml"
                               // The create-primary-account request sets no method, so jQuery
                               // sends it as a GET with no data. The success test is the same
                               // status OK check used elsewhere.
                               Write(Url.Action("CreatePrimaryAccountAPI", "Stripe"));

#line default
#line hidden
            EndContext();
            // The account handlers are bound in a window load listener, so the modal markup
            // written after the script already exists when the selectors run. Each modal keeps the
            // last clicked account's URL in its hidden input. Clicking submit therefore posts the
            // balance field's raw text to whichever account button was clicked most recently, or
            // to an empty URL if none was clicked.
            BeginContext(8391, 6063, true);
            WriteLiteral(@"""
                        }).done(function (data)
                        {
                            data = JSON.parse(data);
                            if (typeof (data.status) !== 'undefined' && data.status == 'OK') {
                                alert(data.message);
                                window.location.reload();
                            }
                            else {
                                alert(data.message);
                            }
                        });
                    });

                    $('.js-delete-account').on('click', function () {
                        $.ajax(
                        {
                            ""url"": $(this).data('url'),
                            ""method"": ""POST""
                        }).done(function (data)
                        {
                            data = JSON.parse(data);
                            if (typeof (data.status) !== 'undefined' && data.status == 'OK')
                            {
                                " +
                        "alert(data.message);\r\n                                window.location.reload();\r\n                            }\r\n                            else {\r\n                                alert(data.message);\r\n                            }\r\n                        });\r\n                    });\r\n\r\n                    //Add balance\r\n                    $(\'.js-add-balance\').on(\'click\', function ()\r\n                    {\r\n                        $(\'.js-add-balance-modal\').modal(\'toggle\');\r\n                        $(\'.js-add-balance-action-url\').val( $(this).data(\'url\') );\r\n                    });\r\n\r\n                    $(\'.js-add-balance-submit\').on(\'click\', function ()\r\n                    {\r\n                        $.ajax(\r\n                        {\r\n                            \"url\": $(\'.js-add-balance-action-url\').val(),\r\n                            \"method\": \"POST\",\r\n                            \"data\": { balance: $(\'.js-add-balance-input\').val() }\r\n                        }).done(function (data) {\r\n                " +
                        "            data = JSON.parse(data);\r\n                            if (typeof (data.status) !== \'undefined\' && data.status == \'OK\') {\r\n                                alert(data.message);\r\n                                window.location.reload();\r\n                            }\r\n                            else {\r\n                                alert(data.message);\r\n                            }\r\n                        });\r\n                    });\r\n\r\n                    //Withdraw balance\r\n                    $(\'.js-withdraw-balance\').on(\'click\', function () {\r\n                        $(\'.js-withdraw-balance-modal\').modal(\'toggle\');\r\n                        $(\'.js-withdraw-balance-action-url\').val($(this).data(\'url\'));\r\n                    });\r\n\r\n                    $(\'.js-withdraw-balance-submit\').on(\'click\', function () {\r\n                        $.ajax(\r\n                        {\r\n                            \"url\": $(\'.js-withdraw-balance-action-url\').val(),\r\n                            \"method\": \"POST\",\r\n   " +
                        "                         \"data\": { balance: $(\'.js-withdraw-balance-input\').val() }\r\n                        }).done(function (data) {\r\n                            data = JSON.parse(data);\r\n                            if (typeof (data.status) !== \'undefined\' && data.status == \'OK\') {\r\n                                alert(data.message);\r\n                                window.location.reload();\r\n                            }\r\n                            else {\r\n                                alert(data.message);\r\n                            }\r\n                        });\r\n                    });\r\n                });\r\n            </script>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<!-- Add Balance Modal Starts -->\r\n<div class=\"modal js-add-balance-modal\" tabindex=\"-1\" role=\"dialog\">\r\n    <div class=\"modal-dialog\" role=\"document\">\r\n        <div class=\"modal-content\">\r\n            <div class=\"modal-header\">\r\n                <h5 class=\"modal-title\">Add Balance</h5>\r\n                <button type=\"button\" class=\"clo" +
                        "se\" data-dismiss=\"modal\" aria-label=\"Close\">\r\n                    <span aria-hidden=\"true\">&times;</span>\r\n                </button>\r\n            </div>\r\n            <div class=\"modal-body\">\r\n                <p>How much balance do you want to add?</p>\r\n                <input type=\"text\" class=\"js-add-balance-input\" value=\"\" placeholder=\"0.00\">\r\n                <input type=\"hidden\" class=\"js-add-balance-action-url\" value=\"\">\r\n            </div>\r\n            <div class=\"modal-footer\">\r\n                <button type=\"button\" class=\"btn btn-secondary\" data-dismiss=\"modal\">Close</button>\r\n                <button type=\"button\" class=\"btn btn-primary js-add-balance-submit\">Add Balance</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<!-- Add Balance Modal Ends -->\r\n<!-- Withdraw Balance Modal Starts -->\r\n<div class=\"modal js-withdraw-balance-modal\" tabindex=\"-1\" role=\"dialog\">\r\n    <div class=\"modal-dialog\" role=\"document\">\r\n        <div class=\"modal-content\">\r\n            <div class=\"modal-header\">\r" +
                        "\n                <h5 class=\"modal-title\">Withdraw Balance</h5>\r\n                <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Close\">\r\n                    <span aria-hidden=\"true\">&times;</span>\r\n                </button>\r\n            </div>\r\n            <div class=\"modal-body\">\r\n                <p>How much balance do you want to withdraw to this account?</p>\r\n                <input type=\"text\" class=\"js-withdraw-balance-input\" value=\"\" placeholder=\"0.00\">\r\n                <input type=\"hidden\" class=\"js-withdraw-balance-action-url\" value=\"\">\r\n            </div>\r\n            <div class=\"modal-footer\">\r\n                <button type=\"button\" class=\"btn btn-secondary\" data-dismiss=\"modal\">Close</button>\r\n                <button type=\"button\" class=\"btn btn-primary js-withdraw-balance-submit\">Withdraw Balance</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<!-- Withdraw Balance Modal Ends -->\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view infrastructure sets these injected helpers before ExecuteAsync runs. Url is the
        /// one this page uses, for every Url.Action call that builds button and script URLs.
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
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591

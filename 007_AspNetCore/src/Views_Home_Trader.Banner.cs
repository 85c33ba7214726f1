/*
 * Renders an account banner as a named page section. ExecuteAsync registers one delegate under
 * "BannerContainer", and that delegate writes a run of h5 headings. They hold the model's Name and
 * the Balance, Available, Investment, AverageEntry, ProfitLoss, UnrealizedProfitLoss and
 * UsedMargins values. Fixed markup goes out through WriteLiteral unchanged, while each value goes
 * through Write, which HTML-encodes plain values. After each of the first six values the delegate
 * writes "<", awaits a local function that emits a colour word, then writes "></h5>". The #line
 * directives tie errors in these writes back to the matching Razor source lines.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 1 "D:\OAOOP\BeldeRex\Views\_ViewImports.cshtml"
    using BeldeRex;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 2 "D:\OAOOP\BeldeRex\Views\_ViewImports.cshtml"
    using Entities.Models;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 3 "D:\OAOOP\BeldeRex\Views\_ViewImports.cshtml"
    using Entities;

#line default
#line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.ForexAccountModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body awaits nothing itself and only registers the section, which is why warning 1998
        /// is suppressed around it. No banner markup is written while this method runs.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // DefineSection stores the delegate under this name, and the content is produced only
            // when the layout renders that section. So the values below are read at that time, not
            // while the page itself executes. Defining the same section name twice on one page
            // throws.
            DefineSection("BannerContainer", async() => {
                BeginContext(46121, 11, true);
                WriteLiteral("\r\n                    ");
                EndContext();
                // Each BeginContext and EndContext pair brackets exactly one write. The flag is
                // true around fixed markup and false around a written expression.
                BeginContext(46133, 7, false);
#line 124 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
               // ViewBag is written as an object ahead of the first heading, with no markup of its
               // own around it.
               Write(ViewBag);

#line default
#line hidden
                EndContext();
                BeginContext(46140, 40, true);
                WriteLiteral("\r\n                    <h5>Account #");
                EndContext();
                BeginContext(46181, 10, false);
#line 125 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                // Worked trace for this heading: with a Name of "A&B", the output
                                // is "<h5>Account #A&amp;B<Orange></h5>". Write encodes the name,
                                // while "<", the colour word and "></h5>" are written raw.
                                Write(Model.Name);

#line default
#line hidden
                EndContext();
                BeginContext(46191, 1, true);
                WriteLiteral("<");
                EndContext();
                BeginContext(46193, 6, false);
#line 125 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                            // Orange is declared further down inside this lambda,
                                            // and C# lets a local function be called before its
                                            // declaration. It has no await, so the returned task
                                            // is already complete and its text lands between the
                                            // "<" and the following literal.
                                            await Orange();

#line default
#line hidden
                EndContext();
                BeginContext(46199, 42, true);
                WriteLiteral("></h5>\r\n                    <h5>Balance: ");
                EndContext();
                BeginContext(46243, 7, false);
#line 126 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                            Write(Balance);

#line default
#line hidden
                EndContext();
                BeginContext(46250, 1, true);
                WriteLiteral("<");
                EndContext();
                BeginContext(46252, 5, false);
#line 126 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                        await Black();

#line default
#line hidden
                EndContext();
                BeginContext(46257, 46, true);
                WriteLiteral("></h5>\r\n                    <h5>Available: ");
                EndContext();
                BeginContext(46304, 11, false);
#line 127 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                               Write(Available);

#line default
#line hidden
                EndContext();
                BeginContext(46315, 1, true);
                WriteLiteral("<");
                EndContext();
                BeginContext(46317, 5, false);
#line 127 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                            await White();

#line default
#line hidden
                EndContext();
                BeginContext(46322, 46, true);
                WriteLiteral("></h5>\r\n                    <h5>Investment: ");
                EndContext();
                BeginContext(46369, 10, false);
#line 128 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                Write(Investment);

#line default
#line hidden
                EndContext();
                BeginContext(46379, 1, true);
                WriteLiteral("<");
                EndContext();
                BeginContext(46381, 6, false);
#line 128 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                            await Yellow();

#line default
#line hidden
                EndContext();
                BeginContext(46387, 49, true);
                WriteLiteral("></h5>\r\n                    <h5>Average Entry: ");
                EndContext();
                BeginContext(46437, 12, false);
#line 129 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                  Write(AverageEntry);

#line default
#line hidden
                EndContext();
                BeginContext(46449, 1, true);
                WriteLiteral("<");
                EndContext();
                BeginContext(46451, 6, false);
#line 129 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                                 // Yellow is called a second time here, so the
                                                 // Investment and Average Entry headings end with the
                                                 // same word.
                                                 await Yellow();

#line default
#line hidden
                EndContext();
                BeginContext(46457, 46, true);
                WriteLiteral("></h5>\r\n                    <h5>Profit/Loss: ");
                EndContext();
                BeginContext(46504, 10, false);
#line 130 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                Write(ProfitLoss);

#line default
#line hidden
                EndContext();
                BeginContext(46514, 1, true);
                WriteLiteral("<");
                EndContext();
                BeginContext(46516, 6, false);
#line 130 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                              await Purple();

#line default
#line hidden
                EndContext();
                BeginContext(46522, 109, true);
                // Besides closing the Profit/Loss heading, this literal writes the blank line that
                // separates the first six headings from the last two.
                WriteLiteral("></h5>\r\n\r\n                    <h5>Unrealized Profit/Loss: ");
                EndContext();
                BeginContext(46632, 19, false);
#line 132 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                           // The unrealized and margin headings get no colour
                                           // call. The next literal closes each one with "</h5>"
                                           // straight after the value.
                                           Write(UnrealizedProfitLoss);

#line default
#line hidden
                EndContext();
                BeginContext(46651, 46, true);
                WriteLiteral("</h5>\r\n                    <h5>Used Margins: ");
                EndContext();
                BeginContext(46698, 10, false);
#line 133 "D:\OAOOP\BeldeRex\Views\Home\Trader.cshtml"
                                 Write(UsedMargins);

#line default
#line hidden
                EndContext();
                BeginContext(46708, 55, true);
                // This literal is the last output of the section. The functions below write only
                // when they are called from the steps above.
                WriteLiteral("</h5>\r\n                    \r\n                ");
                EndContext();
                // Each colour function writes only its fixed word through WriteLiteral, so that
                // text is never encoded and never depends on the model.
                async Task Orange()
                {
                    BeginContext(46131, 6, true);
                    WriteLiteral("Orange");
                    EndContext();
                }
                async Task Black()
                {
                    BeginContext(46238, 5, true);
                    WriteLiteral("Black");
                    EndContext();
                }
                async Task White()
                {
                    BeginContext(46353, 5, true);
                    WriteLiteral("White");
                    EndContext();
                }
                async Task Yellow()
                {
                    BeginContext(46460, 6, true);
                    WriteLiteral("Yellow");
                    EndContext();
                }
                // Purple is called only once, after the ProfitLoss value.
                async Task Purple()
                {
                    BeginContext(46568, 6, true);
                    WriteLiteral("Purple");
                    EndContext();
                }
            }
            );
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591

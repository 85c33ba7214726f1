#pragma checksum "/Views/Home/Trader.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "b1f7df0b14ab341ea196e1678e1f7af6b48d8149"
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text.Encodings.Web;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "/Views/_ViewImports.cshtml"
using BeldeRex.Models;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.ForexAccountModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "/Views/Home/Trader.cshtml"
  
    ViewData["Title"] = "CITIZEN TRADER";
    Layout = "_LayoutHomeNoForm";

#line default
#line hidden
#nullable disable

#nullable restore
#line 5 "/Views/Home/Trader.cshtml"
Write(await Html.PartialAsync("TraderSideBar"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            WriteLiteral(@"    <div class=""w3-main"" style=""margin-left: 300px; margin-top: 43px;"">
        <header class=""w3-container"" style=""padding-top: 22px;"">
            <h5><b><i class=""fa fa-dashboard""></i> My Currency</b></h5>
        </header>

        <div class=""w3-content w3-responsive w3-xlarge w3-text-cyan styled-table w3-animate-opacity"" style=""max-width:1600px"">
            <table class=""w3-container w3-table w3-bordered w3-striped w3-white w3-centerd w3-hoverable"">
                <thead>
                    <tr>
                        <th>ID</th>
                        <th>UserName</th>
                        <th>Password</th>
                        <th>Account Email</th>
                        <th>USD</th>
                        <th>JPY</th>
                        <th>EUR</th>
                        <th>AUD</th>
                        <th>CAD</th>
                        <th>NZD</th>
                        <th>CHF</th>
                        <th>GBP</th>
                        <th>HKD</th>
                        <th>MXN</th>
                        <th>NOK</th>
                        <th>SEK</th>
                        <th>SGD</th>
                        <th>TRY</th>
                        <th>ZAR</th>
                        <th>CNY</th>
                        <th>BTC</th>
                        <th>ETH</th>
                        <th>ADA</th>
                        <th>XRP</th>
                        <th>LTC</th>
                        <th>BCH</th>
                        <th>EOS</th>
                        <th>BNB</th>
                        <th>BSV</th>
                        <th>XTZ</th>
                        <th>XMR</th>
                        <th>XLM</th>
                        <th>TRX</th>
                        <th>XIN</th>
                        <th>XTZ</th>
                        <th>XDC</th>
                        <th>LINK</th>
                        <th>BTG</th>
                        <th>DASH</th>
                        <th>MKR</th>
                        <th>ETC</th>
                        <th>ZEC</th>
                        <th>BEAM</th>
                        <th>PAXG</th>
                        <th>AR</th>
                        <th>RVN</th>
                    </tr>
                </thead>
                <tbody>
");
#nullable restore
#line 75 "/Views/Home/Trader.cshtml"
                     foreach (var item in new[] { Model })
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <tr>\r\n                            <td>");
#nullable restore
#line 78 "/Views/Home/Trader.cshtml"
                           Write(item.UserId);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 79 "/Views/Home/Trader.cshtml"
                           Write(item.UserName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                            <td>");
#nullable restore
#line 80 "/Views/Home/Trader.cshtml"
                           Write("********");

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                            <td>");
#nullable restore
#line 81 "/Views/Home/Trader.cshtml"
                           Write(item.Email);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 83 "/Views/Home/Trader.cshtml"
                           Write(item.USD);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 84 "/Views/Home/Trader.cshtml"
                           Write(item.JPY);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 85 "/Views/Home/Trader.cshtml"
                           Write(item.EUR);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 86 "/Views/Home/Trader.cshtml"
                           Write(item.AUD);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 87 "/Views/Home/Trader.cshtml"
                           Write(item.CAD);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 88 "/Views/Home/Trader.cshtml"
                           Write(item.NZD);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 89 "/Views/Home/Trader.cshtml"
                           Write(item.CHF);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 90 "/Views/Home/Trader.cshtml"
                           Write(item.GBP);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 91 "/Views/Home/Trader.cshtml"
                           Write(item.HKD);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 92 "/Views/Home/Trader.cshtml"
                           Write(item.MXN);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 93 "/Views/Home/Trader.cshtml"
                           Write(item.NOK);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 94 "/Views/Home/Trader.cshtml"
                           Write(item.SEK);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 95 "/Views/Home/Trader.cshtml"
                           Write(item.SGD);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 96 "/Views/Home/Trader.cshtml"
                           Write(item.TRY);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 97 "/Views/Home/Trader.cshtml"
                           Write(item.ZAR);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 98 "/Views/Home/Trader.cshtml"
                           Write(item.CNY);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 99 "/Views/Home/Trader.cshtml"
                           Write(item.BTC);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 100 "/Views/Home/Trader.cshtml"
                           Write(item.ETH);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 101 "/Views/Home/Trader.cshtml"
                           Write(item.ADA);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 102 "/Views/Home/Trader.cshtml"
                           Write(item.XRP);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 103 "/Views/Home/Trader.cshtml"
                           Write(item.LTC);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 104 "/Views/Home/Trader.cshtml"
                           Write(item.BCH);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 105 "/Views/Home/Trader.cshtml"
                           Write(item.EOS);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 106 "/Views/Home/Trader.cshtml"
                           Write(item.BNB);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 107 "/Views/Home/Trader.cshtml"
                           Write(item.BSV);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 108 "/Views/Home/Trader.cshtml"
                           Write(item.XTZ);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 109 "/Views/Home/Trader.cshtml"
                           Write(item.XMR);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 110 "/Views/Home/Trader.cshtml"
                           Write(item.XLM);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 111 "/Views/Home/Trader.cshtml"
                           Write(item.TRX);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 112 "/Views/Home/Trader.cshtml"
                           Write(item.XIN);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 113 "/Views/Home/Trader.cshtml"
                           Write(item.XTZ);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 114 "/Views/Home/Trader.cshtml"
                           Write(item.XDC);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 115 "/Views/Home/Trader.cshtml"
                           Write(item.LINK);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 116 "/Views/Home/Trader.cshtml"
                           Write(item.BTG);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 117 "/Views/Home/Trader.cshtml"
                           Write(item.DASH);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 118 "/Views/Home/Trader.cshtml"
                           Write(item.MKR);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 119 "/Views/Home/Trader.cshtml"
                           Write(item.ETC);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 120 "/Views/Home/Trader.cshtml"
                           Write(item.ZEC);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 121 "/Views/Home/Trader.cshtml"
                           Write(item.BEAM);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 122 "/Views/Home/Trader.cshtml"
                           Write(item.PAXG);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 123 "/Views/Home/Trader.cshtml"
                           Write(item.AR);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n");
            WriteLiteral("                            <td>");
#nullable restore
#line 124 "/Views/Home/Trader.cshtml"
                           Write(item.RVN);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                        </tr>\r\n");
#nullable restore
#line 126 "/Views/Home/Trader.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                </tbody>\r\n            </table>\r\n        </div>\r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591

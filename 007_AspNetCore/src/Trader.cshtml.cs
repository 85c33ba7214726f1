/*
 * Renders the trader page as a complete HTML document for a ForexAccountModel, writing everything
 * in document order from ExecuteAsync. The head gets an html tag whose attributes come from
 * ViewBag.htmlTag, then the charting libraries, then a fixed list of local scripts and styles.
 * Each local entry goes through the page's ScriptFlavour, StyleFile or StyleSubcomponents helper
 * and the same encode, unslash and raw-write chain. The body is mostly fixed markup: a navigation
 * bar with one entry per item in Model.SettingsTemplateList, a main area, three partial views and
 * the jQuery, Popper and Bootstrap scripts. Rendering needs a non-null Model whose
 * SettingsTemplateList is non-null.
 */
#pragma checksum "/Views/Home/Trader.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "b1f7df0b14ab341ea196e1678e1f7af6b48d8149"
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Home_Trader), @"mvc.1.0.view", @"/Views/Home/Trader.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
#nullable restore
    using BeldeRex;
#nullable disable
#nullable restore
    using BeldeRex.Models;
#nullable disable
#nullable restore
    using BeldeRex.ViewModels;
#nullable disable
#nullable restore
    using Microsoft.AspNetCore.Http;
#nullable disable

    using global::Microsoft.AspNetCore.Html;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.ForexAccountModel>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole response in one pass from top to bottom, so the order of the calls
        /// below is the order of the markup the browser receives. The method awaits nothing, which
        /// is why warning 1998 is switched off around it. It only reads Model, ViewBag and ViewData
        /// and only writes output. Every interpolated value goes through Write, which HTML-encodes
        /// it, and every fixed piece of markup goes through WriteLiteral, which writes it as-is.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            Layout = null; // a whole page of its own: the _ViewStart layout would wrap it in a second <html>
            // Each BeginContext and EndContext pair brackets one chunk of output. It gives the
            // chunk's position and length in Trader.cshtml and whether the chunk is fixed text
            // (true) or a C# expression (false). The pairs only label the output and do not change
            // what is written.
            BeginContext(56, 22, true);
            // The html start tag is deliberately left unclosed here. The value written next lands
            // inside it as attribute text, and the closing '>' is the first character of the
            // literal after it.
            WriteLiteral("\n<!doctype html>\n<html");
            EndContext();
            BeginContext(78, 15, false);
#nullable restore
#line 3 "/Views/Home/Trader.cshtml"
// Write HTML-encodes ViewBag.htmlTag before it lands inside the html tag, so characters such as
// quotes and angle brackets in it arrive as entities rather than as markup.
Write(ViewBag.htmlTag);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(93, 54, true);
            // Closes the html start tag, then opens the head with its charset declaration and the
            // page title.
            WriteLiteral(">\n<head>\n    <meta charset=\"utf-8\">\n    <title>EventFort</title>");
            EndContext();
            BeginContext(275, 223, true);
            // Both charting libraries come from public CDNs with Subresource Integrity hashes. The
            // browser refuses to run a file whose bytes no longer match its hash, so changing a
            // version or path also means replacing its integrity value.
            WriteLiteral(@"
    <!-- External JS -->
    <script src=""https://d3js.org/d3.v5.min.js"" integrity=""sha384-/Qm230YD4+LTsI2FOSUpjMc+1c8mYoACa2vyvwyT7QvpoBP8LRXzzjSk8ITuWtCd"" crossorigin=""anonymous""></script>

    <script src=""https://cdn.plot.ly/plotly-1.44.4.min.js"" integrity=""sha384-qv3Kd8J9/H1F/Kv4NU5ayPfItXkTsaVhxxhDVtDaqrKCPKFUBtDvM7f+hZddzbOu"" crossorigin=""anonymous""></script>

    <!-- Local JS -->
");
            EndContext();
            // The order of the ScriptFlavour calls fixes the order of their output in the head.
            // The shared helpers and the default settings come first, then the strategy, modal and
            // manager files.
            BeginContext(499, 124, false);
#nullable restore
#line 12 "/Views/Home/Trader.cshtml"
// Html.Encode HTML-encodes the value ScriptFlavour returns, Replace turns every "&#x2F;" back into
// a literal "/", and Html.Raw writes the result unchanged. The same pattern wraps every script and
// style tag below.
Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/core/helpers.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(623, 11, true);
            // Only indentation between the tags, so the page source stays readable; removing these
            // literals changes nothing the browser renders.
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(635, 128, false);
#nullable restore
#line 13 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/settings/default.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(763, 10, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(774, 92, false);
#nullable restore
#line 14 "/Views/Home/Trader.cshtml"
   // This call and the next four cover the strategy files: breakout, three-line break, turtle
   // trading, dual SMA and moving average. Each one has a matching StyleFile call further down, so
   // keep the script list and the style list in step when adding or removing a strategy.
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/breakoutstrategy/breakout.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(866, 10, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(877, 110, false);
#nullable restore
#line 15 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/threelinebreakout/threelinebreak.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(987, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(999, 112, false);
#nullable restore
#line 16 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/turtletradingstrategy/turtletrading.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1111, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1123, 86, false);
#nullable restore
#line 17 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/dualsma/dualsma.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1209, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1221, 96, false);
#nullable restore
#line 18 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/movingaverage/movingaverage.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1317, 12, true);
            WriteLiteral("\n    ");
            EndContext();
            BeginContext(1331, 113, false);
#nullable restore
#line 19 "/Views/Home/Trader.cshtml"
// The notable-events and data-streaming files sit between the strategy files and the modal files;
// only notable events also has a stylesheet below.
Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/notableevents/notableevents.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1444, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1456, 93, false);
#nullable restore
#line 20 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/datastreamingxml.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1549, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1561, 100, false);
#nullable restore
#line 21 "/Views/Home/Trader.cshtml"
   // These three calls load the trade log, settings and chart options modal scripts. Their
   // stylesheets appear in the same order in the StyleFile block below.
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/tradermodals/tradelog/tradelog.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1661, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1673, 101, false);
#nullable restore
#line 22 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/tradermodals/settings/settings.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1774, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1786, 112, false);
#nullable restore
#line 23 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/tradermodals/chartoptions/chartoptions.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1898, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(1910, 103, false);
#nullable restore
#line 24 "/Views/Home/Trader.cshtml"
   // The trader functions and log file manager scripts have no stylesheet of their own among the
   // calls below.
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/traderfunctions.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2014, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(2026, 99, false);
#nullable restore
#line 25 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/logfilemanager.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2126, 12, true);
            WriteLiteral("\n    ");
            EndContext();
            BeginContext(2140, 107, false);
#nullable restore
#line 26 "/Views/Home/Trader.cshtml"
// The chart manager and notification manager each have a matching StyleFile call below; the server
// manager script that follows has none.
Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/chartmanager.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2247, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(2259, 111, false);
#nullable restore
#line 27 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/notificationmanager.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2370, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(2382, 98, false);
#nullable restore
#line 28 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.ScriptFlavour("~/js/servermanager.global.js")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            // Closes the script section and writes the external stylesheets: three font families
            // and the Bootstrap 4.4.1 CSS, with integrity hashes on the Bootstrap links.
            BeginContext(2480, 992, true);
            // When the local style helpers below emit stylesheet links, those links come later in
            // the head than Bootstrap's. At equal specificity their rules then override
            // Bootstrap's.
            WriteLiteral(@"

    <!-- External CSS -->
    <link href=""https://fonts.googleapis.com/css?family=Muli|Montserrat:800&display=swap"" rel=""stylesheet"">
    <link href=""https://fonts.googleapis.com/css?family=Oswald&display=swap"" rel=""stylesheet"">
    <link href=""https://fonts.googleapis.com/css?family=IBM+Plex+Mono&display=swap"" rel=""stylesheet"">
    <link rel=""stylesheet"" href=""https://maxcdn.bootstrapcdn.com/bootstrap/4.4.1/css/bootstrap.min.css"" integrity=""sha384-Vkoo8x4CGsO3+Hhxv8T/Q5PaXtkKtu6ug5TOeNV6gBiFeWPGFN9MuhOf23Q9Ifjh"" crossorigin=""anonymous"">
    <link rel=""stylesheet"" href=""https://stackpath.bootstrapcdn.com/bootstrap/4.4.1/css/bootstrap.min.css"" integrity=""sha384-Vkoo8x4CGsO3+Hhxv8T/Q5PaXtkKtu6ug5TOeNV6gBiFeWPGFN9MuhOf23Q9Ifjh"" crossorigin=""anonymous"">

    <!-- Local CSS, maybe should  actually be our own cdn? -->
");
            EndContext();
            BeginContext(3475, 171, false);
#nullable restore
#line 36 "/Views/Home/Trader.cshtml"
// StyleSubcomponents takes three bare file names, whereas each StyleFile call takes a full
// app-relative path starting with "~/css/". How those bare names become URLs is decided inside
// that helper.
Write(Html.Raw(Html.Encode(this.StyleSubcomponents("footer.global.css", "navigation.global.css", "trader.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3648, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(3660, 102, false);
#nullable restore
#line 37 "/Views/Home/Trader.cshtml"
   // Same encode-unslash-raw chain as the scripts. The style paths mirror the folders of the
   // script paths above them.
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/settings/default.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3764, 10, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(3775, 112, false);
#nullable restore
#line 38 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/breakoutstrategy/breakout.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3889, 10, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(3900, 120, false);
#nullable restore
#line 39 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/threelinebreakout/threelinebreak.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4020, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4032, 122, false);
#nullable restore
#line 40 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/turtletradingstrategy/turtletrading.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4154, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4166, 94, false);
#nullable restore
#line 41 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/dualsma/dualsma.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4260, 10, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4271, 105, false);
#nullable restore
#line 42 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/Movingaverage/movingaverage.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4376, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4388, 120, false);
#nullable restore
#line 43 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/notableevents/notableevents.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4508, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4520, 107, false);
#nullable restore
#line 44 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/tradermodals/tradelog/tradelog.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4627, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4639, 108, false);
#nullable restore
#line 45 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/tradermodals/settings/settings.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4747, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4759, 119, false);
#nullable restore
#line 46 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/tradermodals/chartoptions/chartoptions.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4878, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(4890, 133, false);
#nullable restore
#line 47 "/Views/Home/Trader.cshtml"
   // This modal stylesheet has no script with the same name in the head; it sits alongside the
   // three per-modal stylesheets above it.
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/tradermodals/globaltradermodal.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(5023, 10, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(5034, 113, false);
#nullable restore
#line 48 "/Views/Home/Trader.cshtml"
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/notificationmanager.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(5147, 11, true);
            WriteLiteral("\n        ");
            EndContext();
            BeginContext(5159, 104, false);
#nullable restore
#line 49 "/Views/Home/Trader.cshtml"
   // Last local stylesheet; the head ends after the global variable written below.
   Write(Html.Raw(Html.Encode(this.StyleFile("~/css/chartmanager.global.css")).Replace("&#x2F;", "/")));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(5263, 2, true);
            WriteLiteral("\n\n");
            EndContext();
            BeginContext(5468, 52, true);
            // Declares a page-wide global in a classic script block, so it becomes a property of
            // window and starts as undefined. It runs after the head scripts above. Because a var
            // declaration without an initializer leaves an existing value in place, any value
            // those scripts already gave it survives.
            WriteLiteral("    <script>var globalDataLocal;</script>\n</head>\n\n\n");
            EndContext();
            // Starts the body. The navigation bar's toggler button and the collapsible list are
            // tied together only by the id navbarSupportedContent in data-target and
            // aria-controls. Each dropdown menu names its toggle through aria-labelledby, so these
            // ids must change together.
            BeginContext(5520, 8986, true);
            WriteLiteral(@"<body>
    <div id=""container"">
        <div id=""header"">

        </div>
        <div id=""navBar"">
            <!-- NavigationBar -->
            <nav class=""navbar sticky-top navbar-expand-lg navbar-dark"">
                <a class=""mainTitleFont navbarTitleBar"">EventFort</a>
                <button class=""navbar-toggler navbarTitleBar"" type=""button"" data-toggle=""collapse"" data-target=""#navbarSupportedContent"" aria-controls=""navbarSupportedContent"" aria-expanded=""false"" aria-label=""Toggle navigation"">
                    <span class=""navbar-toggler-icon""></span>
                </button>
                <!-- Dropdown options -->
                <div class=""collapse navbar-collapse"" id=""navbarSupportedContent"">
                    <ul class=""navbar-nav mr-auto"">
                        <li class=""nav-item active"">
                            <a id=""backBttn"" class=""nav-link navbarTitleBar"" href=""http://localhost:5000/"">Home</a>
                        </li>
                        <li class=""nav-item dropdown"">
                            <a class=""nav-link dropdown-toggle navbarTitleBar"" id=""navbarDropDown-Settings"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false"">
                                Settings
                            </a>
                            <div class=""dropdown-menu"" aria-labelledby=""navbarDropDown-Settings"">
                                <a id=""settingsModalBttn"" class=""dropdown-item navbarTitleBar"">Account Settings</a>
                            </div>
                        </li>
                        <li class=""nav-item dropdown"">
                            <a class=""nav-link dropdown-toggle navbarTitleBar"" id=""navbarDropDown-Chart"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expande");
            // The body literal is split across several WriteLiteral calls, and the splits fall in
            // the middle of tags, as here inside aria-expanded. The pieces are written back to
            // back, so treat them as one string when editing.
            WriteLiteral(@"d=""false"">
                                Chart
                            </a>
                            <div class=""dropdown-menu"" aria-labelledby=""navbarDropDown-Chart"">
                                <a id=""chartOptionsModal"" class=""dropdown-item navbarTitleBar"">Chart Parameters</a>
                                <a id=""loadGlobalChartBttn"" class=""dropdown-item navbarTitleBar"" href=""#"">Major Currencies</a>
                            </div>
                        </li>
");
            EndContext();
            // Indentation written once, before the first template item, so the first li lines up
            // with the fixed items above.
            BeginContext(14507, 28, true);
            WriteLiteral("                        ");
            EndContext();
#nullable restore
#line 84 "/Views/Home/Trader.cshtml"
                         // Adds one nav entry per settings template, in list order, using the
                         // index both for the markup and for the lookup. An empty list adds no
                         // entries. Count() and the indexer are both evaluated on every pass, so
                         // the list must not change while the page renders.
                         for (int i = 0; i < Model.SettingsTemplateList.Count(); i++)
                        {

#line default
#line hidden
#nullable disable
            BeginContext(14686, 161, true);
            // Opens the list item and the link. The attributes that carry the index are added to
            // the link next, before its start tag is closed.
            WriteLiteral("                            <li id=\"modalBttnBreakoutSettings\" class=\"nav-item active\">\n                                <a class=\"nav-link navbarTitleBar\"");
            EndContext();
            // Builds the data-whatever attribute from two parts: a literal "@" and the loop index.
            // For i = 2 the link gets data-whatever="@2". The last argument, 2, is the number of
            // parts.
            BeginWriteAttribute("data-whatever", " data-whatever=\"", 14847, "\"", 14867, 2);
            WriteAttributeValue("", 14863, "@", 14864, 1, true);
#nullable restore
#line 87 "/Views/Home/Trader.cshtml"
// The index is written as a non-literal attribute part, so it is encoded like any other value. For
// an int that changes nothing.
WriteAttributeValue("", 14865, i, 14865, 2, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(14868, 32, true);
            // The link's id is "loadSetting" followed by the index, so the third template gets
            // id="loadSetting2". That value and data-whatever both refer to the same position in
            // SettingsTemplateList.
            WriteLiteral(" role=\"button\" id=\"loadSetting");
            EndContext();
            BeginContext(14901, 1, false);
#nullable restore
#line 87 "/Views/Home/Trader.cshtml"
                                                                                                     Write(i);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(14902, 7, true);
            WriteLiteral("\">");
            EndContext();
            BeginContext(48555, 42, false);
#nullable restore
#line 87 "/Views/Home/Trader.cshtml"
                                                                                                                           // The template name is the visible link text. Write
                                                                                                                           // HTML-encodes it, so a name that contains markup
                                                                                                                           // shows up as text instead of being parsed as HTML.
                                                                                                                           Write(Model.SettingsTemplateList[i].TemplateName);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(14966, 80, true);
            // Closes the link and the list item for this template.
            WriteLiteral("</a>\n                            </li>\n                            ");
            EndContext();
            BeginContext(15047, 7, true);
            // Trailing whitespace after each template entry; it only affects the page source
            // layout.
            WriteLiteral("\r\n        ");
            EndContext();
#nullable restore
#line 90 "/Views/Home/Trader.cshtml"
                        }

#line default
#line hidden
#nullable disable
            BeginContext(15064, 4917, true);
            // The remaining nav items are fixed. The News entry opens its external feed in a new
            // tab through target="_blank". The Home and Run Simulations links use fixed absolute
            // origins, so they do not follow the host the page was served from.
            WriteLiteral(@"
                        <li class=""nav-item dropdown"">
                            <a class=""nav-link dropdown-toggle navbarTitleBar"" id=""navbarDropDown-News"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false"">
                                News
                            </a>
                            <div class=""dropdown-menu"" aria-labelledby=""navbarDropDown-News"">
                                <a id=""mostRecentGlobalNews"" class=""dropdown-item navbarTitleBar"" target=""_blank"" href=""https://news.google.com/news/rss/search/section/q/forex/forex"">Most recent global news</a>
                            </div>
                        </li>
                        <li class=""nav-item dropdown paddingVFix"">
                            <a class=""nav-link dropdown-toggle navbarTitleBar"" id=""navbarDropDown-Help"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false"">
                                Help
                            </a>
         ");
            // The Help and Advanced Tools menus each hold one item. The Help item has an id and no
            // href, so any effect it has when clicked must come from a script.
            WriteLiteral(@"                   <div class=""dropdown-menu"" aria-labelledby=""navbarDropDown-Help"">
                                <a id=""helpPopUpBttn"" class=""dropdown-item navbarTitleBar"">Getting Started</a>
                            </div>
                        </li>
                        <li class=""nav-item dropdown"">
                            <a class=""nav-link dropdown-toggle navbarTitleBar"" id=""navbarDropDown-AR"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false"">
                                Advanced Tools
                            </a>
                            <div class=""dropdown-menu"" aria-labelledby=""navbarDropDown-AR"">
                                <a id=""strategyReports"" class=""dropdown-item navbarTitleBar"" href=""http://localhost:5001/StrategyReports"">Run Simulations</a>
                            </div>
                        </li>
                        <li class=""nav-item dropdown"">
     ");
            // The last dropdown holds the layout manager entry. The main area then starts with the
            // Trade Log button, which Bootstrap's data-toggle="modal" ties to the element with id
            // globalTradeModal.
            WriteLiteral(@"                       <a class=""nav-link dropdown-toggle navbarTitleBar"" id=""navbarDropDown-Of"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false"">
                                Openfin Native Web Client
                            </a>
                            <div class=""dropdown-menu"" aria-labelledby=""navbarDropDown-Of"">
                                <a id=""layoutManager"" class=""dropdown-item navbarTitleBar"">OF Layout manager</a>
                            </div>
                        </li>
                    </ul>
                </div>
            </nav>
        </div>
        <div id=""mainContent"">
            <button id=""globalTradeLogBttn"" type=""button"" class=""btn btn-global-trade"" data-toggle=""modal"" data-target=""#globalTradeModal"" data-whatever=""Trade Log"">Trade Log</button>

            <div id=""trader-content-container"">
    ");
            // The div with class plot is empty when the page arrives, so anything shown in it is
            // drawn in the browser. The inline SVG that follows draws a play/pause control. Its
            // ids, such as Play-Pause_Button, are the hooks that scripts or styles can use.
            WriteLiteral("            <div class=\"plot\"></div>\n\r\n                <svg xmlns=\"http://www.w3.org/2000/svg\" width=\"85.573\" height=\"79\" viewBox=\"0 0 85.573 79\"><g id=\"Play-Pause_Button\" data-name=\"Play-Pause Button\" transform=\"translate(-769.734 -821)\"><g id=\"Ellipse_1\" data-name=\"Ellipse 1\" transform=\"translate(783.307 821)\" fill=\"none\" stroke=\"#42ffd8\" stroke-width=\"5\"><circle cx=\"28.5\" cy=\"28.5\" r=\"28.5\" stroke=\"none\"/><circle cx=\"28.5\" cy=\"28.5\" r=\"26\" fill=\"none\"/></g><g id=\"Group_1\" data-name=\"Group 1\" transform=\"translate(805.7 841)\"><g id=\"Rectangle_100\" data-name=\"Rectangle 100\" fill=\"none\" stroke=\"#42ffd8\" stroke-width=\"3\"><rect width=\"16\" height=\"40\" stroke=\"none\"/><rect x=\"1.5\" y=\"1.5\" width=\"13\" height=\"37\" fill=\"none\"/></g><g id=\"Rectangle_101\" data-name=\"Rectangle 101\" transform=\"translate(27.072)\" fill=\"none\" stroke=\"#42ffd8\" stroke-width=\"3\"><rect width=\"16\" height=\"40\" stroke=\"none\"/><rect x=\"1.5\" y=\"1.5\" width=\"13\" height=\"37\" fill=\"none\"/></g><path ");
            // Continuation of the same SVG; the split point falls inside a path's attributes, as
            // with the body literal above.
            WriteLiteral(@"id=""Polygon_1"" data-name=""Polygon 1"" d=""M17.177,17.578,30.09,12.174l-12.913-5.4Z"" transform=""translate(0 -6.774)"" fill=""#42ffd8""/></g><rect id=""box_1"" data-name=""56H * 16W"" width=""56"" height=""16"" transform=""translate(785.897 884)"" stroke-width=""2"" fill=""url(#linear-gradient)""/><g id=""NEXT"" transform=""translate(797)""><path id=""Polygon_2"" data-name=""Polygon 2"" d=""M8.31,3.073,10.376.232,12.444,3.144"" transform=""translate(-0.232 9.855)"" fill=""none"" stroke=""#42ffd8"" stroke-linejoin=""bevel"" stroke-width=""2""/><path id=""Path_3"" data-name=""Path 3"" d=""M0,0V7.5"" transform=""translate(10.376 1)"" fill=""none"" stroke=""#42ffd8"" stroke-linecap=""round"" stroke-width=""2""/></g><g id=""NEXT-2"" data-name=""NEXT"" transform=""translate(792.78 887.889)""><path id=""Polygon_2-2"" data-name=""Polygon 2"" d=""M8.31,3.073,10.376.232,12.444,3.144"" transform=""translate(-0.232 9.855)"" fill=""none"" stroke=""#42ffd8"" stroke-linejoin=""bevel"" stroke-width=""2""/><path id=""Path_3-2"" data-name=""Path 3"" d=""M0,0H8.711"" transform=""translate(0.915 7.5) rotate(-90)"" fill=""none"" stroke="""
            );
            // Finishes the SVG, then closes the main content, adds an empty footer and closes the
            // page container.
            WriteLiteral(@"#42ffd8"" stroke-linecap=""round"" stroke-width=""2""/></g><g id=""NEXT-3"" data-name=""NEXT"" transform=""translate(823.976 881.912)""><path id=""Polygon_2-3"" data-name=""Polygon 2"" d=""M8.31,3.073,10.376.232,12.444,3.144"" transform=""translate(-0.232 9.855)"" fill=""none"" stroke=""#42ffd8"" stroke-linejoin=""bevel"" stroke-width=""2""/><path id=""Path_3-3"" data-name=""Path 3"" d=""M0,0H8.711"" transform=""translate(0.867 7.5) rotate(-90)"" fill=""none"" stroke=""#42ffd8"" stroke-linecap=""round"" stroke-width=""2""/></g><line id=""Line_1"" data-name=""Line 1"" x2=""25"" transform=""translate(800.911 887.5)"" fill=""none"" stroke=""#42ffd8"" stroke-width=""2""/><line id=""Line_2"" data-name=""Line 2"" x2=""25"" transform=""translate(829.911 887.5)"" fill=""none"" stroke=""#42ffd8"" stroke-width=""2""/></g></svg>
            </div>
        </div>
        <div id=""footer"">
            <!-- Footer -->
        </div>
    </div>

    ");
            EndContext();
            // The partial views are rendered after the container, so their markup sits at the end
            // of the body, outside the page's own layout blocks.
            BeginContext(19982, 462, false);
#nullable restore
#line 129 "/Views/Home/Trader.cshtml"
// Passes the remote settings panel a copy of this page's view data with a different model. That
// model is an anonymous object whose only member, RemoteSettingsPanelModel, is configured as not
// editable, closable and without personal keys. The partial therefore sees these flags rather than
// the ForexAccountModel.
Write(Html.Partial("_PopUpWindowRemoteSettingPanel", new ViewDataDictionary<object>(this.ViewData, new
{
                                   RemoteSettingsPanelModel = new PopUpWindowRemoteSettingPanelViewModel { IsEditable = false, IsClosable = true, HasPersonalKeys = false }
                               })));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(20444, 10, true);
            WriteLiteral("\n\n\t    ");
            EndContext();
            BeginContext(20455, 269048, false);
#nullable restore
#line 133 "/Views/Home/Trader.cshtml"
// Called without a model argument, so this partial receives the current ViewData and the same
// ForexAccountModel as this page.
Write(Html.Partial("Modals/_SettingsModal"));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(289503, 9, true);
            WriteLiteral("\n\n\t\t");
            EndContext();
            BeginContext(289513, 269052, false);
#nullable restore
#line 135 "/Views/Home/Trader.cshtml"
// Also rendered with this page's ViewData and ForexAccountModel, like the settings modal above.
Write(Html.Partial("Modals/_ChartOptionsModal"));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(558565, 294, true);
            // jQuery, Popper and Bootstrap are loaded last, after every element above exists. The
            // data-toggle dropdowns, the collapse button and the Trade Log modal trigger only
            // respond once these scripts have run. The head scripts appear earlier in the document
            // than these tags.
            WriteLiteral(@"

    <!-- JS-->
    <script src=""https://code.jquery.com/jquery-3.4.1.slim.min.js"" integrity=""sha384-J6qa4849blE2+poT4WnyKhv5vZF5SrPo0iEjwBvKU7imGFAV0wwj1yYfoRSJoZ+n"" crossorigin=""anonymous""></script>
    <script src=""https://cdn.jsdelivr.net/npm/popper.js@1.16.0/dist/umd/popper.min.js"" integrity=""sha384-Q6E9RHvbIyZFJoft+2mJbHaEWldlvI9IOYy5n3zV9zzTtmI3UksdQRVvoxMfooAo"" crossorigin=""anonymous""></script>
    <script src=""https://stackpath.bootstrapcdn.com/bootstrap/4.4.1/js/bootstrap.min.js"" integrity=""sha384-wfSDF2E50Y2D1uUdj0O3uMBJnjuUD4Ih7YwaYd1iqfktj0Uod8GCExl3Og8ifwB6"" crossorigin=""anonymous""></script>
</body>
</html>
");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The typed HTML helper is injected into the page before rendering and is used by every
        /// Raw, Encode and Partial call above. Its model type matches the page model,
        /// ForexAccountModel.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<BeldeRex.Models.ForexAccountModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

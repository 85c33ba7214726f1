/*
 * Renders the form-assembly page for a TemplateModel: an HTML table with one row per file unit
 * showing its display name, whether its amount is positive, and, for units with template
 * components, a post form filled with markup taken from ViewData["TemplateStr"]. Below the table
 * it writes the current time, the model's text and several views of the first file unit's template
 * components, then client scripts that show or hide elements by class name. All output comes from
 * ExecuteAsync, which writes literal markup and model values in document order, using the Json and
 * Html helpers set on the page before it runs.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 3 "\mathmo\Views\_ViewImports.cshtml"
using BeldeRex;

#line default
#line hidden
#line 1 "\mathmo\Views\_ViewImports.cshtml"
using BeldeRex.Models;

#line default
#line hidden
#line 4 "\mathmo\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
    /// <summary>
    /// Each attribute pairs a Razor source path with a SHA1 checksum of that file's contents.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"8ed64696d33634c1d92874efed596a1279cc423d", @"/Views/Template/ViewTemplates.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public class Views_Template_ViewTemplates : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<BeldeRex.Models.TemplateModel>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "checkbox", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("class", new global::Microsoft.AspNetCore.Html.HtmlString("checkbox_scripts"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper;
        /// <summary>
        /// Created on first access and then reused, bound to this page's StartTagHelperWritingScope
        /// and EndTagHelperWritingScope so that tag-helper content can be buffered instead of going
        /// straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the response strictly top to bottom and awaits nothing, which is why the
        /// async-without-await warning is switched off around it. Each BeginContext/EndContext pair
        /// brackets one write, passing a source position, a length and whether the content is
        /// literal text.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            MvcForm __mvcForm = null;
            #line 6 "\mathmo\Views\Template\ViewTemplates.cshtml"
  
    string title = "Form filling";

#line default
#line hidden
            BeginContext(69, 424, true);
            // changeFormVisible takes its class name from the value of the first child of the
            // clicked element's form, then sets display to block on every element of that class
            // when the box is checked and to none when it is not.
            WriteLiteral(@"<html>
    <head>
        <meta charset=""utf-8"" />
        <title></title>
        <script type=""text/javascript"">
            function changeFormVisible(ele)
            {
                var x = document.getElementsByClassName(ele.form.children[0].value);
                if (ele.checked) {
                    for (var i = 0; i < x.length; ++i)
                    {
                        x[i].style.display = 'block';
                    }
                } else {
                    for (var i = 0; i < x.length; ++i) {
                        x[i].style.display = 'none';
                    }
                }
            }
        </script>
        <style type=""text/css"">
            table
            {
                margin:5px;
                padding:5px;
            }
        </style>
    </head>
    <body");
            EndContext();
            BeginContext(493, 571, true);
            WriteLiteral(@">
        <h1>Assemble the form</h1>
        <br />
        <table>
            <thead title=""Choose file unit you require"">
                <tr>
                    <td>File unit</td>
                    <td>Exist</td>
                    <td>Forms</td>
                </tr>
            </thead>
            <tbody>
");
            EndContext();
#line 42 "\mathmo\Views\Template\ViewTemplates.cshtml"
                 // One table row per file unit; an empty FileUnits array leaves the table body
                 // without rows.
                 for (int i = 0; i < Model.FileUnits.Length; ++i)
                {

#line default
#line hidden
            BeginContext(1159, 66, true);
            WriteLiteral("                    <tr>\r\n                        <td>");
            EndContext();
            BeginContext(1226, 59, false);
#line 45 "\mathmo\Views\Template\ViewTemplates.cshtml"
                       // A null display name becomes an empty cell rather than being passed to
                       // Write.
                       Write(Model.FileUnits[i].FUnitDisplay == null ? "" : Model.FileUnits[i].FUnitDisplay);

#line default
#line hidden
            EndContext();
            BeginContext(1285, 32, true);
            WriteLiteral("</td>\r\n                        <td>");
            EndContext();
            BeginContext(1318, 49, false);
#line 46 "\mathmo\Views\Template\ViewTemplates.cshtml"
                       // Any amount of zero or less reads "No": an amount of 0 gives "No", an
                       // amount of 3 gives "Yes".
                       Write(Model.FileUnits[i].Amount <= 0 ? "No" : "Yes");

#line default
#line hidden
            EndContext();
            BeginContext(1367, 64, true);
            WriteLiteral("</td>\r\n                        <td style=\"border-left:1px dotted #000000;\">\r\n");
            EndContext();
#line 48 "\mathmo\Views\Template\ViewTemplates.cshtml"
                         // The form is emitted only for units whose template is non-null and has
                         // at least one component; other units get an empty Forms cell.
                         if (Model.FileUnits[i].Template != null && Model.FileUnits[i].Template.Count() > 0)
                        {
                            string templateStr = "";
                            // The same ViewData entry is read for every unit, so each form shows
                            // identical markup. A missing entry or a null value leaves templateStr
                            // empty, and a non-null value must be a string or the cast throws.
                            ViewContext.ViewData.TryGetValue("TemplateStr", out object tempStr);
                            if (tempStr != null)
                            {
                                templateStr = (string)tempStr;
                            }

#line default
#line hidden
            BeginContext(2130, 87, true);
            WriteLiteral("                            <form method=\"post\">\r\n                                ");
            EndContext();
            BeginContext(3131, 6, false);
#line 59 "\mathmo\Views\Template\ViewTemplates.cshtml"
                           // Html.Raw writes templateStr into the form exactly as stored, without
                           // HTML encoding, so the entry is expected to hold ready-made markup.
                           Write(Html.Raw(templateStr));

#line default
#line hidden
            EndContext();
            BeginContext(3149, 9951, true);
            WriteLiteral(@"<br />
                                <input type=""button"" value=""Add file copy"" onclick=""return AddFileCopy();"" />
                            </form>
");
            EndContext();
                        }
                }
            BeginContext(18175, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
            BeginContext(18181, 13, false);
#line 143 "\mathmo\Views\Template\ViewTemplates.cshtml"
       // The server's local time at the moment of rendering, formatted by the current culture.
       Write(DateTime.Now);

#line default
#line hidden
            EndContext();
            BeginContext(18196, 13, true);
            WriteLiteral("\r\n        <br/>");
            EndContext();
            BeginContext(18210, 14, false);
#line 144 "\mathmo\Views\Template\ViewTemplates.cshtml"
        // Write HTML-encodes the model's ToString result before output.
        Write(Model.ToString());

#line default
#line hidden
            EndContext();
            BeginContext(18225, 21, true);
            WriteLiteral("\r\n        <table>\r\n");
            EndContext();
            BeginContext(18275, 23, true);
            WriteLiteral("            <tr>\r\n                ");
            EndContext();
            BeginContext(18299, 87, false);
#line 148 "\mathmo\Views\Template\ViewTemplates.cshtml"
           // This is written only when FileUnits has at least one element and that element's
           // Template holds at least five components. Otherwise the cell is left empty.
           bool hasFifthComponent = Model.FileUnits.Length > 0 && Model.FileUnits[0].Template != null && Model.FileUnits[0].Template.Count() > 4;
           if (hasFifthComponent)
           Write(Json.Serialize(Model.FileUnits[0].Template[4]));

#line default
#line hidden
            EndContext();
            BeginContext(18386, 20, true);
            WriteLiteral("\r\n            </tr>\r\n");
            EndContext();
            BeginContext(18434, 31, true);
            WriteLiteral("                <tr>\r\n                    ");
            EndContext();
            BeginContext(18497, 51, false);
#line 153 "\mathmo\Views\Template\ViewTemplates.cshtml"
               // Reuses the flag computed for the cell above, so the editor cell is empty under
               // the same condition. Html.Editor treats DisplayID as an expression name and builds
               // an editor for the matching value in view data or the model.
               if (hasFifthComponent)
               Write(Html.Editor(Model.FileUnits[0].Template[4].DisplayID));

#line default
#line hidden
            EndContext();
            BeginContext(18572, 144, true);
            WriteLiteral("\r\n                    <!--" + @": -->
                </tr>
                /*");
            EndContext();
            BeginContext(18764, 99, true);
            WriteLiteral("                /*}*/\r\n            </tr>\r\n            <tr>\r\n                ");
            EndContext();
            BeginContext(18865, 43, false);
#line 159 "\mathmo\Views\Template\ViewTemplates.cshtml"
           // Serializes the whole template list of the first file unit as JSON into the row; index
           // 0 is read with no length check here.
           Write(Json.Serialize(Model.FileUnits[0].Template));

#line default
#line hidden
            EndContext();
            BeginContext(18909, 20, true);
            WriteLiteral("\r\n            </tr>\r\n");
            EndContext();
#line 161 "\mathmo\Views\Template\ViewTemplates.cshtml"
                // One row per component of the first unit's template, each showing that
                // component's Results value.
                foreach (FormComponent component in Model.FileUnits[0].Template)
                {

#line default
#line hidden
            BeginContext(18968, 31, true);
            WriteLiteral("                <tr>\r\n                    ");
            EndContext();
            BeginContext(19004, 18, false);
#line 163 "\mathmo\Views\Template\ViewTemplates.cshtml"
               Write(component.Results);

#line default
#line hidden
            EndContext();
            BeginContext(19024, 26, true);
            WriteLiteral("\r\n                </tr>\r\n");
            EndContext();
#line 165 "\mathmo\Views\Template\ViewTemplates.cshtml"
                }

#line default
#line hidden
            BeginContext(19064, 71, true);
            WriteLiteral("        </table>\r\n        <script type=\"text/javascript\">\r\n            var i = ");
            EndContext();
            BeginContext(19137, 13, false);
#line 167 "\mathmo\Views\Template\ViewTemplates.cshtml"
               // The encoded model text becomes the initial value of the script variable i.
               Write(Model.ToString());

#line default
#line hidden
            EndContext();
            BeginContext(19150, 712, true);
            // changeSelect first hides every element whose class is the value of the first child
            // of the select's parent, then shows every element whose class equals the chosen
            // option's value. The hiding must come first: when the chosen class is also the group
            // class, the elements end up shown.
            WriteLiteral(@";
            function changeSelect(ele)
            {
                var x = document.getElementsByClassName(ele.parentNode.children[0].value);
               
                for (var i = 0; i < x.length; ++i)
                {
                    x[i].style.display = 'none';
                }

                var selectedClass = ele.options[ele.selectedIndex].value;
                var z = document.getElementsByClassName(selectedClass);
    
                for (var i = 0; i < z.length; ++i)
                {
                    z[i].style.display = 'block';
                }
            }
        </script>
    </body>
</html>
");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the framework when the page is activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Used to turn template components into JSON for the table rows.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to TemplateModel; used for Raw output of the form markup and for the Editor cell.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<BeldeRex.Models.TemplateModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

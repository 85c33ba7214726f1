/*
 * Renders the trader asset page for a ForexAccountModel by writing its HTML, in document order,
 * straight into the page output. ExecuteAsync writes a header with four empty account summary
 * spans, then an asset drop-down whose options each run through the MVC OptionTagHelper, then two
 * identical eight-colour legends labelled Account 1 and Account 2. Model data is read only inside
 * the "Test" section, which builds a label and a list box and runs only when a layout renders that
 * section. The tag helper context, scope manager, runner and helper instance are shared fields
 * reused for every option, so each scope must be begun and ended in turn. Warning 1591, for public
 * members without XML comments, is off for the whole file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line 1 "/Views/Home/Trader.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Threading.Tasks;
    #line 2 "/Views/Home/Trader.cshtml"
    using BeldeRex.Models;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Mvc.Razor;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Home_Trader : Microsoft.AspNetCore.Mvc.Razor.RazorPage<ForexAccountModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Razor calls this once per request, after the injected properties below are set. All
        /// output goes through Write and WriteLiteral. The method is async so it can await the tag
        /// helper runner, and warning 1998 is switched off around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Writes an empty head element ahead of the page body.
            WriteLiteral("<head>\r\n\r\n</head>\r\n\r\n");
            // Writes the four summary spans (name, branch, equity, balance) with their ids but no
            // content; this page puts no values in them. The select element is left open, without
            // its closing angle bracket, so that the onblur attribute written next lands inside
            // the same tag. Clicking it calls the page script function assetListSelected.
            WriteLiteral(@"<div class=""asset_box"">

    <header>
        <div class=""asset_header_left"">
            <div class=""asset_header_left_byname"">
                <span class=""asset_header_left_byname_text"">By Name</span><br />
                <span id=""TotalForexAccountNameValue""></span>
            </div>
            <div class=""asset_header_left_branch"">
                <span class=""asset_header_left_branch_text"">Branch</span><br />
                <span id=""TotalForexAccountBranchValue""></span>
            </div>
            <div class=""asset_header_left_equity"">
                <span class=""asset_header_left_equity_text"">Equity</span><br />
                <span id=""TotalForexAccountEquityValue""></span>
            </div>
            <div class=""asset_header_left_balance"">
                <span class=""asset_header_left_balance_text"">Balance</span><br />
                <span id=""TotalForexAccountBalanceValue""></span>
            </div>
        </div>
        <div class=""asset_header_right"">
            <select style=""outline: inherit"" id=""assetList"" class=""asset_header_slot"" onclick=""assetListSelected()""");
            // With an attribute value count of zero, the prefix ` onblur="` and the closing quote
            // are written with nothing between them, so the select gets an empty onblur attribute.
            // The two numbers are the template offsets of the prefix and the suffix.
            BeginWriteAttribute("onblur", " onblur=\"", 1610, "\"", 1620, 0);
            EndWriteAttribute();
            // Closes the select start tag that the literal above and the attribute writes left
            // open.
            WriteLiteral(">\r\n");
            WriteLiteral("                                    ");
            // Registers the "Test" section but does not run its body here. The delegate runs only
            // when a layout calls RenderSection or RenderSectionAsync for "Test", so its label and
            // list box appear wherever the layout places them, not inside this select. Defining
            // the same section name twice on one page throws.
            DefineSection("Test", async(__razor_section_writer) => {
                // BeginContext and EndContext mark which span of the template (start offset,
                // length) the writes between them came from, for page instrumentation. The final
                // flag tells whether that span is literal text (true) or the result of a C#
                // expression (false).
                BeginContext(123, 36, true);
                WriteLiteral("\r\n                                    ");
                EndContext();
                BeginContext(160, 48, false);
#line 32 "/Views/Home/Trader.cshtml"
                // Writes a label element for the AssetList property. Its text comes from the
                // property's display metadata, or from the property name if there is none. The
                // anonymous object adds an empty class attribute.
                Write(Html.LabelFor(m => m.AssetList, new { @class = "" }));

#line default
#line hidden
                EndContext();
                BeginContext(208, 103, true);
                WriteLiteral("\r\n");
                EndContext();
                BeginContext(313, 9, true);
                WriteLiteral("                    ");
                EndContext();
#line 34 "/Views/Home/Trader.cshtml"
               // Writes a select element with the multiple attribute, named and bound to AssetId,
               // with one option for each item in Model.AssetList. Items whose values match the
               // current AssetId value are marked selected. This reads Model, so it needs a
               // non-null model whenever the section is rendered.
               Write(Html.ListBoxFor(m => m.AssetId, Model.AssetList, new { @class = "asset_header_slot" }));

#line default
#line hidden
                BeginContext(324, 70, true);
                WriteLiteral("\r\n                                ");
                EndContext();
            }
            );
            WriteLiteral("\r\n\r\n");
            // A literal empty option marked selected comes first, ahead of the helper-built
            // options.
            WriteLiteral("                                <option selected=\"selected\"></option>\r\n");
            EndContext();
            BeginContext(24185, 78, true);
            WriteLiteral("\r\n                                                                            ");
            EndContext();
            BeginContext(24263, 68, false);
            // Opens a tag helper scope for an option element with both start and end tags. The
            // string is a unique id for this element, and the delegate holds the option's text.
            // The delegate does not run now; it runs only if the content is requested in the steps
            // below.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d814988775", async() => {
                BeginContext(24317, 12, true);
                WriteLiteral("Americans");
                EndContext();
            }
            );
            // A new OptionTagHelper instance is created for each option and registered in the
            // current scope. The shared field is then overwritten by the next option, so it only
            // ever refers to the option being built.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // The option's value comes from the preset attribute field for this element. It is set
            // on the helper and also added as an attribute so the rendered tag keeps it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_19.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_19);
            // Starts and at once ends an attribute buffer with nothing written in between. The
            // buffered result is used below as the value of selected.
            BeginWriteTagHelperAttribute();
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            // The Minimized style writes only the attribute name, so this option renders as a bare
            // selected attribute. The OptionTagHelper does not change an option that already
            // carries selected.
            __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            // Runs every helper registered in the scope against the option's output. If no helper
            // set its own content, the body delegate is run to fill it, here with the text
            // Americans.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the finished option tag, attributes and content, to the page output.
            Write(__tagHelperExecutionContext.Output);
            // Closes the scope and goes back to the enclosing one. The Begin and End calls must
            // stay paired in this order, or later options would be built in the wrong context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(24331, 78, true);
            WriteLiteral("\r\n                                                                            ");
            EndContext();
            BeginContext(24409, 36, false);
            // Second option, text High. It repeats the same create, run and write steps as the
            // first, but without an added selected attribute, and takes its value from attribute
            // field 20.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d814990667", async() => {
                BeginContext(24441, 4, true);
                WriteLiteral("High");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_20.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_20);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(24445, 78, true);
            WriteLiteral("\r\n                                                                            ");
            EndContext();
            BeginContext(24523, 34, false);
            // Third option, text EU, with its value from attribute field 21.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d814992213", async() => {
                BeginContext(24555, 2, true);
                WriteLiteral("EU");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_21.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_21);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(24557, 78, true);
            WriteLiteral("\r\n                                                                            ");
            EndContext();
            BeginContext(24635, 34, false);
            // Fourth option, whose text is also High. Its value comes from its own attribute
            // field, 22, so it can differ from the earlier High option.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d814993758", async() => {
                BeginContext(24656, 4, true);
                WriteLiteral("High");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_22.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_22);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(24669, 78, true);
            WriteLiteral("\r\n                                                                            ");
            EndContext();
            BeginContext(24747, 32, false);
            // Fifth and last helper option, text Low, with its value from attribute field 23.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d814995303", async() => {
                BeginContext(24767, 3, true);
                WriteLiteral("Low");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_23.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_23);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(24779, 74, true);
            WriteLiteral("\r\n                                                                        ");
            EndContext();
            // Closes the select and its container, then opens the Account 1 legend: a list of
            // colour items, each a square image followed by its name.
            WriteLiteral(@"



                            </select>
                        </div>
                        <div class=""asset_header_right_lists"">
                            <label class=""asset_header_right_lists_header"">Account 1 - Branch</label>

                            <div class=""asset_header_right_leverage_size"">
                                <ul class=""asset_header_right_leverage_search_list"">
                                    <li class=""asset_search_item"">
                                        <img src=""img/Blue_Square.png"" /><span>");
            // Each colour name is written as its own span of literal text. Its image file name
            // repeats the same colour, so the order and names must stay in step between the two.
            BeginContext(25930, 4, true);
            WriteLiteral("Blue");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/Green_Square.png\" /><span>");
            BeginContext(26043, 5, true);
            WriteLiteral("Green");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/Red_Square.png\" /><span>");
            BeginContext(26155, 3, true);
            WriteLiteral("Red");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/Orange_Square.png\" /><span>");
            BeginContext(26268, 6, true);
            WriteLiteral("Orange");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/Black_Square.png\" /><span>");
            BeginContext(26383, 5, true);
            WriteLiteral("Black");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/White_Square.png\" /><span>");
            BeginContext(26497, 5, true);
            WriteLiteral("White");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/Yellow_Square.png\" /><span>");
            BeginContext(26612, 6, true);
            WriteLiteral("Yellow");
            EndContext();
            WriteLiteral("</span>\r\n                                    </li>\r\n");
            WriteLiteral("                                    <li class=\"asset_search_item\">\r\n                                        <img src=\"img/Purple_Square.png\" /><span>");
            BeginContext(26728, 6, true);
            WriteLiteral("Purple");
            EndContext();
            // Ends the Account 1 list after the eighth colour, Purple.
            WriteLiteral("</span>\r\n                                    </li>\r\n                                </ul>\r\n        ");
            // A one-pixel-wide, 65-pixel-high canvas acts as the separator between the two account
            // legends. Account 2 then opens with the same eight colours in the same order as
            // Account 1.
            WriteLiteral(@"
                            </div>
                        </div>
                    </div>
                    <div class=""separator_wrapper"">
                        <canvas width=""1"" height=""65"">
                        </canvas>
                    </div>
                    <div class=""asset_header_right_lists"">
                        <label class=""asset_header_right_lists_header"">Account 2 - Branch</label>

                        <div class=""asset_header_right_leverage_size"">
                            <ul class=""asset_header_right_leverage_search_list"">
                                <li class=""asset_search_item"">
                                    <img src=""img/Blue_Square.png"" /><span>");
            // The Account 2 items match Account 1 except for their indentation and template
            // offsets, so a change to one legend should be made to both.
            BeginContext(27367, 4, true);
            WriteLiteral("Blue");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/Green_Square.png\" /><span>");
            BeginContext(27474, 5, true);
            WriteLiteral("Green");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/Red_Square.png\" /><span>");
            BeginContext(27581, 3, true);
            WriteLiteral("Red");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/Orange_Square.png\" /><span>");
            BeginContext(27689, 6, true);
            WriteLiteral("Orange");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/Black_Square.png\" /><span>");
            BeginContext(27800, 5, true);
            WriteLiteral("Black");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/White_Square.png\" /><span>");
            BeginContext(27910, 5, true);
            WriteLiteral("White");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/Yellow_Square.png\" /><span>");
            BeginContext(28021, 6, true);
            WriteLiteral("Yellow");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n");
            WriteLiteral("                                <li class=\"asset_search_item\">\r\n                                    <img src=\"img/Purple_Square.png\" /><span>");
            BeginContext(28133, 6, true);
            WriteLiteral("Purple");
            EndContext();
            WriteLiteral("</span>\r\n                                </li>\r\n                            </ul>\r\n    ");
            // Closes every element left open above, back to the header and the outer asset_box
            // div.
            WriteLiteral(@"
                        </div>
                    </div>
                </div>
            </div>
        </div>

    </header>
</div>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with RazorInject are filled from dependency injection by the view
        /// activator before ExecuteAsync runs. The private setter keeps page code from replacing
        /// them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// URL helper made available to the page; nothing here calls it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// View component helper made available to the page; nothing here calls it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// JSON helper made available to the page; nothing here calls it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed HTML helper that is bound to this page's context before rendering. It backs the
        /// LabelFor and ListBoxFor calls in the Test section and the Html.Raw wrapper used for the
        /// selected attribute value.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<ForexAccountModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

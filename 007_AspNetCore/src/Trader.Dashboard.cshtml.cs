/*
 * Renders the trader dashboard for a ForexAccountModel by writing HTML, CSS and browser script
 * text in strict document order. The server-side code reads the model in several places. People
 * drives the left list. The first person can add a broker partial and a fixed option list.
 * Accounts feeds three pies with its values and a fourth with equal slices. NoOfLots with
 * Lots_20_Green and Lots_20_Red builds the first bar-chart array. AccountChart with AccountCol2
 * builds the second, and AccountDependentDaily and accountDocs fill the remaining pies. The
 * tag-helper fields are shared by every option element and must be used in Begin, run, write, End
 * order. The emitted scripts share one global scope in the browser, so the order of the script
 * blocks decides which chart and which variable value is current.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    #line 2 "/Views/Home/Trader.cshtml"
    using Microsoft.Extensions.Options;

    #line default
    #line hidden
    #line 1 "/Views/_ViewImports.cshtml"
    using BeldeRex;

    #line default
    #line hidden
    #line 3 "/Views/Home/Trader.cshtml"
    using BeldeRex.Models;

    #line default
    #line hidden
    #line 4 "/Views/Home/Trader.cshtml"
    using BeldeRex.Views;

    #line default
    #line hidden
    #line 5 "/Views/Home/Trader.cshtml"
    using Models;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<ForexAccountModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Renders the trader dashboard for a ForexAccountModel in one pass, top to bottom. Text is
        /// written in the same order it appears in the HTML, so moving a block moves it on the
        /// page. Preconditions for a full render: People non-empty, Lots_20_Green and Lots_20_Red
        /// with at least eleven entries when NoOfLots has a Green or Red entry, and AccountCol2
        /// long enough for the highest account id present.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 7 "/Views/Home/Trader.cshtml"
  
    // The page is wrapped in the _LayoutTrader layout, and the title "Trade" is placed in ViewData
    // where the layout can read it.
    Layout = "_LayoutTrader";
    // The layout is rendered after this method has written the body, so a ViewData value set
    // anywhere in the method is already in place when the layout runs.
    ViewData["Title"] = "Trade";


#line default
#line hidden


            // BeginContext takes an offset and a length in Trader.cshtml, plus whether the chunk
            // is literal text. Together with EndContext it only marks where the written text comes
            // from and does not change the output.
            BeginContext(149, 991, true);
            // WriteLiteral writes its text unchanged, with no encoding. This header holds the
            // pairs search box and the four tab buttons, and the Mobile button starts active. The
            // literal is split across several calls, sometimes in the middle of a word or
            // attribute. The pieces are written back to back, so the split points have no effect
            // on the markup.
            WriteLiteral(@"
<div class=""appHome"">
    <!-- START APP HEADER -->
    <div class=""header transparent border-0 main-header"">
        <!-- START INNER HEADER --->
        <div class=""container pl-0 pr-0"">
            <div class=""row"">
                <div class=""col-3 pr-0 pl-0"">
                    <div class=""input-group border bg-gray rounded-50 p-0 ml-3 mt-2"">
                        <span class=""input-group-text bg-transparent border-0"" id=""basic-addon1""> <i class=""fa fa-search""></i> </span>
                        <input type=""text"" class=""form-control bg-transparent border-0 p-1 pl-0"" placeholder=""Pairs"" aria-label=""Username"" aria-describedby=""basic-addon1"">
                    </div>
                </div>
                <div class=""col-9 pr-0 pl-0"">
                    <div class=""item-list-container mr-3 pr-0 pl-0  ml-1 mt-3"">
                        <div class=""item active mobile"">
               ");
            // The two Desktop buttons swap by breakpoint. The first shows only at xl and up, the
            // second only below xl, so a label change has to be made in both.
            WriteLiteral(@"             <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom active"">Mobile <span class=""d-none d-xl-inline"">Strategies</span></button>
                        </div>
                        <div class=""item desktop"">
                            <button type=""button"" class=""btn btn-default btn d-none d-xl-inline item-list-link menu-link radius-0 light-border-bottom"">Desktop <span>Strategies</span></button>
                            <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom mobile d-inline d-xl-none active"">Desktop</button>
                        </div>
                        <div class=""item expert-advisors"">
                            <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Expert advisors</button>
                        </div>
                        <div class=""item console"">
                            <button type=""button"" class=""btn btn-default item-list-link menu-link ra");
            // Closes the header and opens the page content. The col-3 column opens the ul
            // items-container that the People loop below fills with li elements. The ul stays open
            // until the text written after the loop closes it.
            WriteLiteral("dius-0 light-border-bottom\">Console</button>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <!-- END INNER HEADER -->\r\n    </div>\r\n    <!-- Page Content-->\r\n    <div class=\"page-content header-clear-small mt-4\">\r\n        <div class=\"container pl-0 pr-0\">\r\n            <div class=\"row\">\r\n                <div class=\"col-3 pr-0 pl-0\">\r\n                    <ul class=\"list-group list-group mt-4 pr-3 align-items-center items-container\">\r\n");
            EndContext();
#line 41 "/Views/Home/Trader.cshtml"
                          
                              // itemIndex picks the styling within the last seven people, while i
                              // counts every person and decides who belongs to those seven. The
                              // two must stay separate for the split to work.
                              int itemIndex = 0;
                              // Both counters start at zero once per render and are never reset
                              // inside the loop.
                              int i = 0;
                              // People must be non-null for the foreach. An empty list writes no
                              // items and leaves the ul empty. The loop variable is never read in
                              // the body, so each item's markup depends only on its position in
                              // the list. With 3 people the bound is 3 - 7 = -4, so all three take
                              // the active branch with itemIndex 1, 2 and 3. Only the first gets
                              // the SELL/BUY row, and number 4 is never reached.
                              foreach (var chart in Model.People)
                              {
                                  // People.Count - 7 marks the start of the last seven people.
                                  // Those get the active list item with an icon row above the
                                  // content. Earlier people get a single plain item. When Count is
                                  // seven or less the bound is zero or negative, so every person
                                  // takes this branch. Example: with 10 people, i = 0 to 2 are
                                  // plain and i = 3 to 9 are active.
                                  if (i >= Model.People.Count - 7)
                                  {


#line default
#line hidden
            // Opens the header row of the pair written for each of the last seven people. This li
            // holds only the icon chosen next.
            BeginContext(2029, 132, true);
            WriteLiteral("                                      <li class=\"list-group-item w-100 active d-flex justify-content-between align-items-center\">\r\n");
            EndContext();
#line 50 "/Views/Home/Trader.cshtml"
                                          // itemIndex advances only in this branch, so it numbers
                                          // the last seven people from 1 to 7. Numbers 1 and 4 get
                                          // the dot icon and the SELL/BUY row; the rest get the
                                          // chart icon and the DAX block. With 10 people that is i
                                          // = 3 and i = 6.
                                          if (++itemIndex == 1 || itemIndex == 4)
                                          {

#line default
#line hidden
            BeginContext(2255, 169, true);
            // The .fa-circle rule in the page's style block colors this dot lime green.
            WriteLiteral("                                              <span class=\"dot-symbol\">\r\n                                                  <i class=\"fa fa-circle\" aria-hidden=\"true\"></i>\r\n                                              </span>\r\n");
            EndContext();
#line 54 "/Views/Home/Trader.cshtml"
                                          }
                                          else
                                          {

#line default
#line hidden
            BeginContext(2467, 186, true);
            // The line-chart icon goes to positions 2, 3, 5, 6 and 7. With 10 people these are i =
            // 4, 5, 7, 8 and 9.
            WriteLiteral("                                              <span>\r\n                                                  <i class=\"fa fa-line-chart mr-2\" aria-hidden=\"true\"></i>\r\n                                              </span>\r\n");
            EndContext();
#line 58 "/Views/Home/Trader.cshtml"
                                          }

#line default
#line hidden
            BeginContext(2720, 148, true);
            // Closes the icon row and opens the content item. The content li carries li-link but
            // not list-group-item, so it is styled differently from the row above it.
            WriteLiteral("                                      </li>\r\n                                      <li class=\"li-link d-flex justify-content-between align-items-center\">\r\n");
            EndContext();
#line 62 "/Views/Home/Trader.cshtml"
                                          // This test matches the icon test above but does not
                                          // increment, because itemIndex was already advanced once
                                          // for this person. The icon and the content of one
                                          // person therefore always follow the same choice.
                                          if (itemIndex == 1 || itemIndex == 4)
                                          {

#line default
#line hidden
            BeginContext(3014, 427, true);
            // The SELL and BUY anchors use href="#" with role="button". Their btn-val spans are
            // written empty, and nothing in this method fills them.
            WriteLiteral(@"                                              <!--SOLD-->
                                              <div class=""row w-100 p-0 m-0 pt-1 pr-0"">
                                                  <div class=""col-6 pr-0"">
                                                      <a rel=""nofollow"" href=""#"" role=""button"" class=""btn-sell"">
                                                          <span class=""btn-caption"">SELL</span>
                                                          <span class=""btn-val"">

                                                          </span>
                                                      </a>
                                                  </div>
                                                  <div class=""col-6 pl-0"">
                                                      <a rel=""nofollow"" href=""#"" role=""button"" class=""btn-buy"">
                                                          <span class=""btn-caption"">BUY</span>
                                                          <span class=""btn-val"">
          ");
            // Finishes the SELL/BUY markup: closes the value spans, both anchors, both columns and
            // the row.
            WriteLiteral("                                                    \r\n                                                          </span>\r\n                                                      </a>\r\n                                                  </div>\r\n                                              </div>\r\n");
            EndContext();
#line 101 "/Views/Home/Trader.cshtml"
                                          }
                                          else
                                          {

#line default
#line hidden
            BeginContext(3689, 563, true);
            // The DAX block is fixed text. The name, the 50.5% figure and the 200 do not come from
            // the model, so every person who gets this block shows the same values. The
            // chart-fi-down span is written empty.
            WriteLiteral(@"                                              <div class=""row w-100 p-0 pb-1 m-0 pt-1 pr-0"">
                                                  <div class=""col-12 pr-0 pl-0"">
                                                      <span class=""chart-name""> DAX </span> <span class=""chart-probability""> 50.5% </span>
                                                  </div>
                                              </div>
                                              <div class=""row w-100 p-0 m-0 pt-1 pr-0 pb-2"">
                                                  <div class=""col-4 pr-0 pl-0"">
                                                      <span class=""chart-fi-down""></span>
                                                  </div>
                                                  <div class=""col-8 pl-0 pr-0"">
                                                      <span class=""chart-probability""> 200 </span>
                                                  </div>
                                              </div>
");
            EndContext();
#line 120 "/Views/Home/Trader.cshtml"
                                          }

#line default
#line hidden
            BeginContext(4266, 85, true);
            // Closes the content li. The trailing indentation is the whitespace that comes before
            // the else branch in the markup.
            WriteLiteral("                                      </li>\r\n                                  ");
            EndContext();
#line 122 "/Views/Home/Trader.cshtml"
                                  }
                                  else
                                  {

#line default
#line hidden
            BeginContext(4365, 150, true);
            // People before the last seven get a single li-link item with no icon row and no
            // list-group-item class.
            WriteLiteral("                                      <li class=\"li-link d-flex justify-content-between align-items-center\">\r\n");
            EndContext();
#line 126 "/Views/Home/Trader.cshtml"
                                          if (itemIndex == 1 || itemIndex == 4)
                                          {

#line default
#line hidden
            BeginContext(4613, 433, true);
            WriteLiteral(@"                                              <div class=""row w-100 p-0 m-0 pt-1 pr-0"">
                                                  <div class=""col-6 pr-0"">
                                                      <a rel=""nofollow"" href=""#"" role=""button"" class=""btn-sell"">
                                                          <span class=""btn-caption"">SELL</span>
                                                          <span class=""btn-val"">

                                                          </span>
                                                      </a>
                                                  </div>
                                                  <div class=""col-6 pl-0"">
                                                      <a rel=""nofollow"" href=""#"" role=""button"" class=""btn-buy"">
                                                          <span class=""btn-caption"">BUY</span>
                                                          <span class=""btn-val"">
               ");
            WriteLiteral("                                           \r\n                                                          </span>\r\n                                                      </a>\r\n                                                  </div>\r\n                                              </div>\r\n");
            EndContext();
#line 165 "/Views/Home/Trader.cshtml"
                                          }
                                          else
                                          {

#line default
#line hidden
            BeginContext(5098, 557, true);
            WriteLiteral(@"                                              <div class=""row w-100 p-0 pb-1 m-0 pt-1 pr-0"">
                                                  <div class=""col-12 pr-0 pl-0"">
                                                      <span class=""chart-name""> DAX </span> <span class=""chart-probability""> 50.5% </span>
                                                  </div>
                                              </div>
                                              <div class=""row w-100 p-0 m-0 pt-1 pr-0 pb-2"">
                                                  <div class=""col-4 pr-0 pl-0"">
                                                      <span class=""chart-fi-down""></span>
                                                  </div>
                                                  <div class=""col-8 pl-0 pr-0"">
                                                      <span class=""chart-probability""> 200 </span>
                                                  </div>
                                              </div>
");
            EndContext();
#line 184 "/Views/Home/Trader.cshtml"
                                          }

#line default
#line hidden
            BeginContext(5651, 48, true);
            // Closes the single item written for a person outside the last seven.
            WriteLiteral("                                      </li>\r\n");
            EndContext();
#line 186 "/Views/Home/Trader.cshtml"
                                  }
                                  // i advances for every person in both branches, so the Count - 7
                                  // comparison always uses the person's position in People.
                                  i++;
                              }

#line default
#line hidden
            BeginContext(5756, 396, true);
            // Written once, after the loop, whatever People held. The text inside <!-- --> reaches
            // the browser but is not displayed. After the ul closes, the col-9 column opens
            // #myPlot, a 700px container that both bar-chart scripts near the end of the page draw
            // into.
            WriteLiteral(@"
                        <!--<li class=""list-group-item d-flex justify-content-between align-items-center"">
                            USDJPY
                            <span class=""badge badge-light""><i class=""fa fa-line-chart mr-2"" aria-hidden=""true""></i></span>
                        </li>
                        <li class=""list-group-item d-flex justify-content-between align-items-center"">
                            Cras justo odio
                            <span class=""badge badge-primary badge-pill""><i class=""fa fa-circle"" aria-hidden=""true""></i></span>
                        </li>-->
                    </ul>
                </div>
                <div class=""col-9 pr-0 pl-0"">
                    <div class=""graph-container mr-3 mt-4"" id=""myPlot"" style=""width: 100%; height:700px; background-color:lightyellow; margin: 0; padding: 0; border-radius: 7px""></div>

                    <div class=""mr-3"">
                        <div class=""bottom-bloc-container"">
         ");
            // The Accounts block holds one fixed license row with an ON/OFF switch whose checkbox
            // starts checked. The row text is literal, not taken from the model.
            WriteLiteral(@"                   <div class=""bloc bloc-height"">
                                <div class=""row h-100"">
                                    <div class=""header-container col-12 h-15 pt-2"">
                                        <span class=""accounts-title"">Accounts</span>
                                    </div>
                                    <div class=""col-12 pl-3 no-padding-mobile pt-2 bottom-data-bloc pr-4"" style=""max-height: 100%; overflow-y: auto; overflow-x: hidden;"">
                                        <div class=""col-12 mobile-collapse"">
                                            <div class=""row bottom-data-bloc-elem border bg-gray bg-gray-secondary rounded-20 mb-2 px-3 height-65"">
                                                <div class=""col-12 accounts-item h-100 content-middle"">
                                                    <span class=""w-100"">
                                                        Live: License 0005522701 - #052/412/981 (11)
                                         ");
            // The bars icon appears only below the lg breakpoint. Its data-target and
            // aria-controls must match the multiCollapse id on the div that follows, or the toggle
            // opens nothing.
            WriteLiteral(@"               <label class=""custom-switch float-right"">
                                                            <span class=""min"">OFF</span>
                                                            <input checked type=""checkbox"" class=""largerswitch"" name=""exists"">
                                                            <span class=""slider round""></span>
                                                            <span class=""max"">ON</span>
                                                        </label>
                                                    </span>
                                                </div>
                                            </div>
                                        </div>
                                        <i style=""position: absolute; right: 15px; top: 57%; font-size: 35px; z-index: 1000;"" class=""fa fa-bars d-flex d-lg-none"" data-toggle=""collapse"" data-target=""#multiCollapse"" aria-expanded=""false"" aria-controls=""multiCollapse""></i>
                                        <div class=""");
            // Bootstrap's collapse class keeps this group hidden until the bars toggle opens it.
            // The Optimized Execution switch inside it starts unchecked.
            WriteLiteral(@"collapse multi-collapse content-right"" id=""multiCollapse"">
                                            <div class=""row bottom-data-bloc-elem border bg-gray bg-gray-secondary rounded-20 mb-2 px-3 height-65"">
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle"">
                                                    <span class=""align-text-bottom"">
                                                        Optimized Execution
                                                    </span>
                                                </div>
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle justify-content-end"">
                                                    <span class=""w-100"">
                                                        <label class=""custom-switch float-right"">
                                                            <span class=""min"">OFF</span>
                                                     ");
            // The Optimized Execution, Visual Mode and Sounds checkboxes all use the name "exist",
            // so they cannot be told apart by name.
            WriteLiteral(@"       <input type=""checkbox"" class=""largerswitch"" name=""exist"">
                                                            <span class=""slider round""></span>
                                                            <span class=""max"">ON</span>
                                                        </label>
                                                    </span>
                                                </div>
                                            </div>
                                            <div class=""row bottom-data-bloc-elem border bg-gray bg-gray-secondary rounded-20 mb-2 px-3 height-65"">
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle"">
                                                    <span>
                                                        Lightning execution
                                                    </span>
                                      ");
            // Lightning execution is a 100px plain text input named number with the placeholder
            // microseconds. No validation or range is attached to it in this markup.
            WriteLiteral(@"          </div>
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle justify-content-end"">
                                                    <input class=""form-control content-middle border-0 bg-transparent flex-row-reverse"" style=""width: 100px;"" type=""text"" name=""number"" placeholder=""microseconds"">
                                                </div>
                                            </div>
                                            <div class=""row bottom-data-bloc-elem border bg-gray bg-gray-secondary rounded-20 mb-2 px-3 height-65"">
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle"">
                                                    <span>
                                                        Visual Mode
                                                    </span>
                                                </div>
                                                <div cl");
            // The Visual Mode switch starts checked. Its label carries d-block, while the license
            // switch above does not.
            WriteLiteral(@"ass=""col-lg-6 col-md-12 col-sm-12 content-middle justify-content-end"">
                                                    <span>
                                                        <label class=""custom-switch float-right d-block"">
                                                            <span class=""min"">OFF</span>
                                                            <input checked type=""checkbox"" class=""largerswitch"" name=""exist"">
                                                            <span class=""slider round""></span>
                                                            <span class=""max"">ON</span>
                                                        </label>
                                                    </span>
                                                </div>
           ");
            // The Sounds switch also starts checked and repeats the markup of the Visual Mode
            // switch.
            WriteLiteral(@"                                 </div>
                                            <div class=""row bottom-data-bloc-elem border bg-gray bg-gray-secondary rounded-20 mb-2 px-3 height-65"">
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle"">
                                                    <span>
                                                        Sounds
                                                    </span>
                                                </div>
                                                <div class=""col-lg-6 col-md-12 col-sm-12 content-middle justify-content-end"">
                                                    <span>
                                                        <label class=""custom-switch float-right d-block"">
                                                            <span class=""min"">OFF</span>
                                                            <input checked type=""checkbox"" class=""largerswitch"" name=""exist"">
                                            ");
            // Closes the collapse group and the Accounts block. Then it opens the next bloc, whose
            // two col-6 columns hold the documents list and the mapping panel.
            WriteLiteral(@"                <span class=""slider round""></span>
                                                            <span class=""max"">ON</span>
                                                        </label>
                                                    </span>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <div class=""bloc bloc-height"">
                                <div class=""row h-100"">
                                    <div class=""col-6 bloc-padding pr-1"">
                                        <div class=""document-container"">
                                            <div class=""document-header py-3 sssds pb-5"">
                                                <span class=""float");
            // #chartdiv is the container for the documents pie drawn from accountDocs at the end
            // of the page. Its 100px height is set inline here.
            WriteLiteral(@"-left pl-4 document-header-text"">My Documents</span>
                                                <div id=""chartdiv"" style=""width: 100%; height: 100px""></div>
                                            </div>
                                            <div class=""row pl-3 pr-4 pt-3"">
                                                <div class=""col-12 bloc-padding"">
                                                    <span class=""btn document-bloc active"">
                                                        <span class=""text-white background-green rounded-30 px-1 text-center mr-2"">tMB</span>
                                                        Trader World
                                                    </span>
                                                    <span class=""btn document-bloc"">
                                                        <span class=""text-white background-green rounded-30 px-1 text-center mr-2"">mMB</span>
                                    ");
            // Each document entry is a span styled as a button, with a colored two-letter badge
            // ahead of the name. Only the first entry carries active, and all entries are fixed
            // text.
            WriteLiteral(@"                                    mbHorizon - 10.09.2018
                                                    </span>
                                                    <span class=""btn document-bloc"">
                                                        <span class=""text-white background-yellow rounded-30 px-1 text-center mr-2"">sMB</span>
                                                        dinnsiggt_v4 - 20.08.2018
                                                    </span>
                                                    <span class=""btn document-bloc"">
                                                        <span class=""text-white background-orange rounded-30 px-1 text-center mr-2"">Mo</span>
                                                        Moving-Averaga - 20.08.2018
                                                    </span>
                                                    <span class=""btn document-bloc"">
                                     ");
            // Finishes the documents list and starts the Mapping column beside it.
            WriteLiteral(@"                   <span class=""text-white background-red rounded-30 px-1 text-center mr-2"">Bo</span>
                                                        bollienGer_typist_v7 - 18.08.201
                                                    </span>
                                                    <span class=""btn document-bloc"">
                                                        <span class=""text-white background-black rounded-30 px-1 text-center mr-2"">En</span>
                                                        Envelope - 07.08.2018
                                                    </span>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
                                    <div class=""col-6 bloc-padding pl-0"">
                                        <div class=""document-container"">
  ");
            // The ids Long and Limit are looked up by bindEvents, so renaming them means changing
            // the click handlers too.
            WriteLiteral(@"                                          <div class=""document-header py-3 pb-5"">
                                                <span class=""float-left pl-4 document-header-text"">Mapping</span>
                                            </div>
                                            <div class=""row pl-3 pr-4 pt-3"">
                                                <div class=""col-12 bloc-padding"">
                                                    <span id=""Long"" class=""btn map-bloc active"">
                                                        <i class=""fa fa-plane fa-rotate-45""></i>
                                                        <span class=""mapping-bloc-text"">10</span>
                                                    </span>
                                                    <span id=""Limit"" class=""btn map-bloc mt-1"">
                                                        <i class=""fa fa-dollar text-white""></i>
  ");
            // Finishes the Limit span and starts the profile row. Its image path is fixed, and the
            // alt text is empty.
            WriteLiteral(@"                                                      <span class=""mapping-bloc-text"">Limit</span>
                                                    </span>
                                                </div>
                                            </div>
                                            <div class=""row p-1 w-100 content-middle bloc-padding"">
                                                <div class=""col-6 content-middle"" style=""border-right: 1px solid #e0e0e0;"">
                                                    <div class=""col-3 mt-2"">
                                                        <span>
                                                            <img class=""w-100"" src=""/img/fbf9fd31004f22c2f5355a95e3fc1286.jpg""
                                                                 alt="""" />
                                                        </span>
                                                    </div>
       ");
            // This select carries the select2 class but is converted by the page-wide
            // $("select").select2 call, which matches every select element.
            WriteLiteral(@"                                             <div class=""col-9 mt-2 bloc-text"">
                                                        <span>Sam Taylor</span>
                                                        <span>
                                                            <select class=""select2 w-75 p-1"">
");
            EndContext();
#line 366 "/Views/Home/Trader.cshtml"
                                                                  // Reads People[0], so People must hold at least one
                                                                  // entry here, and its username must be non-null
                                                                  // because Equals is called on it. Only an exact,
                                                                  // case-sensitive match writes the broker partial and
                                                                  // the option list. Otherwise the select below is
                                                                  // written with no options.
                                                                  if (Model.People[0].username.Equals("brokerplaceholder2"))
                                                                  {

#line default
#line hidden
            BeginContext(27962, 70, true);
            WriteLiteral("                                                                    ");
            EndContext();
            // PartialAsync looks up the partial by name through the normal view search. It runs to
            // completion before the first option below is written, so its output comes ahead of
            // the fixed options inside the same select.
            BeginContext(28032, 93, false);
#line 368 "/Views/Home/Trader.cshtml"
                                                               // The partial gets a one-element list holding the
                                                               // first person's user_id as its model. Its result is
                                                               // HTML content, so it is written into the select
                                                               // without further encoding.
                                                               Write(await Html.PartialAsync("_BrokerSelect02", new List<int>() { Model.People[0].user_id }));

#line default
#line hidden
            EndContext();
            BeginContext(42984, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43054, 45, false);
            // First option in the list. Its body is empty and it carries a minimized selected
            // attribute, so a blank entry shows as the chosen one until the user picks another.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149215731", async() => {
            }
            );
            // Each option gets a new OptionTagHelper instance. The shared field is overwritten for
            // every option and only refers to the one being processed.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            // Registering the helper with the current context is what makes RunAsync below process
            // it. A helper created but not added would never run.
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // The stored attribute's value is cast to string. A value of another type would throw
            // InvalidCastException here, and a null value passes through as null. OptionTagHelper
            // uses Value when it compares the option with the values registered by an enclosing
            // select tag helper.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_10.Value;
            // Adding the same attribute to the context puts value="..." on the rendered option,
            // separately from the Value property set above.
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_10);
            // Nothing is written between Begin and End, so the buffer captured for the selected
            // attribute is empty. The minimized style described below then writes it with no
            // value.
            BeginWriteTagHelperAttribute();
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            // Minimized style writes the attribute as bare "selected" with no value.
            __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            // RunAsync processes every helper added to this context, here only the
            // OptionTagHelper, before any of the option is written.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Child content is rendered only when no tag helper has already set the content. Here
            // that writes the option's label text, or nothing for an empty body.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                // SetOutputContentAsync runs the delegate passed to Begin and places what it
                // writes between the option tags.
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Output is written as HTML content, so its start tag, attributes and body go out
            // without being encoded a second time.
            Write(__tagHelperExecutionContext.Output);
            // Each Begin must be paired with this End before the next option starts. Without it,
            // later options would run inside this option's context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43099, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43169, 32, false);
            // The string after "option" is this element's unique id for the scope manager. Every
            // option here passes a different one.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149217593", async() => {
                // The delegate body runs only when SetOutputContentAsync asks for child content,
                // not when the delegate is created. So "2k" is written inside the option's own
                // buffer rather than straight to the page.
                BeginContext(43190, 2, true);
                WriteLiteral("2k");
                EndContext();
            }
            );
            // From the second option on, no selected attribute is added. Only the first, empty
            // option is written as selected.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_11.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_11);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43201, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43271, 34, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149219130", async() => {
                BeginContext(28519, 13, true);
                // The quotes are written as raw text inside the option element, where they need no
                // escaping.
                WriteLiteral("200 \"should\"");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_12.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_12);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43305, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43375, 38, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149220668", async() => {
                BeginContext(28651, 7, true);
                // In a C# string \' is only an apostrophe, so the option text reads 2000 followed
                // by x in single quotes.
                WriteLiteral("2000 \'x\'");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_13.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_13);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43413, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43483, 36, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149222208", async() => {
                BeginContext(28786, 10, true);
                // Same pattern as the option above, with its own value attribute from
                // __tagHelperAttribute_14.
                WriteLiteral("2000 \'sss\'");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_14.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_14);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43519, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43589, 36, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149223747", async() => {
                BeginContext(28923, 12, true);
                // Same as the previous option, with the text in quotes four letters long and the
                // value from __tagHelperAttribute_15.
                WriteLiteral("2000 \'ssss\'");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_15.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_15);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43625, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43695, 38, false);
            // This delegate writes nothing, so the option renders with an empty body and carries
            // only the value from __tagHelperAttribute_16. Unlike the first option, it is not
            // marked selected.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149225286", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_16.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_16);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43733, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(43803, 38, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "b1f7df0b14ab341ea196e1678e1f7af6b48d8149226826", async() => {
                // The body text fasd is written into the last option of the list.
                BeginContext(29053, 4, true);
                WriteLiteral("fasd");
                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // The attribute fields are not used in option order. The last option takes
            // __tagHelperAttribute_9, after 10 to 16 were used by the options above it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_9.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_9);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(43841, 66, true);
            // Closing indentation of the option list, written just before the condition ends.
            WriteLiteral("\r\n                                                                ");
            EndContext();
#line 378 "/Views/Home/Trader.cshtml"
                                                                  }

#line default
#line hidden
            // Runs whether or not the broker test matched, so the select element is always closed
            // here.
            BeginContext(29151, 3227, true);
            // #chartSQR gets its 200px height from the page's style block and is otherwise left
            // empty.
            WriteLiteral(@"                                                            </select>
                                                        </span>
                                                    </div>
                                                </div>
                                                <div class=""col-6 content-middle"">
                                                    <div class=""col-12 pr-0"">
                                                        <div id=""chartSQR""></div>
                                                    </div>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <div class=""bloc bloc-height"">
                                <div class=""row h-100"">
                                    <div class=""col-12 bloc-padding"">
                                        <div class=""row h-100"">
                                            <div");
            // A top-level var in a browser script is global. Each later "var chart = ..." on this
            // page reuses the same name, so only the most recent chart object stays reachable
            // through it. This script sits inside #chartdiv2, so that element already exists when
            // it runs. AmCharts has to be defined earlier in document order.
            WriteLiteral(@" class=""col-6 pr-1"">
                                                <div id=""chartdiv2"" class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                                    <script type=""text/javascript"">
                                                        var chart = AmCharts.makeChart(""chartdiv2"",
                                                            {
                                                                ""type"": ""pie"",
                                                                ""theme"": ""light"",
                                                                ""fontFamily"": ""'Poppins', sans-serif'"",
                                                                ""fontSize"": 12,
                                                                ""color"": ""#000000"",
                                                                ""titles"" : [{""text"": """"}],
                                                                ""allLabels"": [],
                                                           ");
            // valueField "column-1" and titleField "title" name the keys that each dataProvider
            // entry below must use. Renaming one side without the other leaves the pie with no
            // values or no labels.
            WriteLiteral(@"     ""balloon"": {},
                                                                ""legend"": {
                                                                    ""enabled"": true,
                                                                    ""align"": ""center"",
                                                                    ""markerType"": ""circle"",
                                                                    ""width"": 300,
                                                                    ""position"": ""left""
                                                                },
                                                                ""titleField"": ""title"",
                                                                ""valueField"": ""column-1"",
                                                                ""legendPosition"": ""right"",
                                                                ""dataProvider"": [
");
            EndContext();
#line 434 "/Views/Home/Trader.cshtml"
                                                                     // One pie slice per account, with productCode as the
                                                                     // title and noOfLotsNum as the value. An empty
                                                                     // Accounts list writes an empty dataProvider.
                                                                     // chartdiv3 and chartdiv4 below are built from the
                                                                     // same fields, so the three pies show the same
                                                                     // split.
                                                                     foreach (var chart in Model.Accounts)
                                                                     {

#line default
#line hidden
            BeginContext(32540, 166, true);
            // Each entry opens an object and a double-quoted JavaScript string for its title. The
            // value written next sits inside those quotes.
            WriteLiteral("                                                                        {\r\n                                                                            \"title\": \"");
            EndContext();
            BeginContext(32707, 19, false);
#line 436 "/Views/Home/Trader.cshtml"
                                                                                  // Write HTML-encodes productCode; it is not
                                                                                  // JavaScript-encoded. A code containing & or a quote
                                                                                  // therefore reaches the legend as entity text such
                                                                                  // as &amp;.
                                                                                  Write(chart.productCode);

#line default
#line hidden
            EndContext();
            BeginContext(32726, 103, true);
            // Closes the title string and starts the "column-1" property, the key that valueField
            // above points to.
            WriteLiteral("\",\r\n                                                                            \"column-1\": ");
            EndContext();
            BeginContext(32830, 18, false);
#line 437 "/Views/Home/Trader.cshtml"
                                                                                    // This value sits where JavaScript expects a number.
                                                                                    // Its text form must be a plain numeric literal, and
                                                                                    // a null writes nothing, leaving the property
                                                                                    // without a value. Every entry ends with "},", which
                                                                                    // an array literal accepts after its last element.
                                                                                    Write(chart.noOfLotsNum);

#line default
#line hidden
            EndContext();
            BeginContext(32848, 128, true);
            // Closes the entry with "}," followed by the indentation for the next entry, or for
            // the closing bracket after the last one.
            WriteLiteral("\r\n                                                                        },\r\n                                                                        ");
            EndContext();
#line 439 "/Views/Home/Trader.cshtml"
                                                                     }

#line default
#line hidden
            BeginContext(33044, 2768, true);
            // Closes the dataProvider array, the options object and the makeChart call for
            // chartdiv2. The footer under it holds Lots, Trades and Revenue buttons, with Trades
            // marked active.
            WriteLiteral(@"                                                                ]
                                                            });
                                                    </script>

                                                    <span id=""chartdiv2-footer"" class=""trades-footer w-100 d-block"">
                                                        <div class=""item-list-container mt-2 margin-center"">
                                                            <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Lots</button>
                                                            </div>
                                                            <div class=""item bg-gray rounded-50"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-50 active"">Trades</button>
                                                            </div>
                                                            <div class=""item"">
                                                  ");
            // chartdiv3 sits inside the col-6 element with id Pie2, and its script repeats the
            // chartdiv2 settings.
            WriteLiteral(@"              <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Revenue</button>
                                                            </div>
                                                        </div>
                                                    </span>
                                                </div>
                                            </div>
                                            <div class=""col-6 pl-0"" id=""Pie2"">
                                                <div id=""chartdiv3"" class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                                    <script type=""text/javascript"">
                                                        var chart = AmCharts.makeChart(""chartdiv3"",
                                                            {
                                                                ""type"": ""pie"",
                                                                ""theme"": ""light"",
                                                                ""fontFamily"": ""'Poppins'");
            // The options from fontSize through legendPosition match those of chartdiv2, so both
            // pies look alike and differ only in their container.
            WriteLiteral(@", sans-serif'"",
                                                                ""fontSize"": 12,
                                                                ""color"": ""#000000"",
                                                                ""titles"": [{ ""text"": """" }],
                                                                ""allLabels"": [],
                                                                ""balloon"": {},
                                                                ""legend"": {
                                                                    ""enabled"": true,
                                                                    ""align"": ""center"",
                                                                    ""markerType"": ""circle"",
                                                                    ""width"": 300,
                                                                    ""position"": ""left""
                                                        ");
            WriteLiteral(@"        },
                                                                ""titleField"": ""title"",
                                                                ""valueField"": ""column-1"",
                                                                ""legendPosition"": ""right"",
                                                                ""dataProvider"": [
");
            EndContext();
#line 500 "/Views/Home/Trader.cshtml"
                                                                     // Each loop starts again from the first account, so
                                                                     // the three pies list accounts in the same order and
                                                                     // with the same slice titles.
                                                                     foreach (var chart in Model.Accounts)
                                                                     {

#line default
#line hidden
            BeginContext(36280, 166, true);
            // Same entry layout as in chartdiv2: an object opened and the title string started.
            WriteLiteral("                                                                        {\r\n                                                                            \"title\": \"");
            EndContext();
            BeginContext(36447, 19, false);
#line 502 "/Views/Home/Trader.cshtml"
                                                                                  // The same productCode text as in the chartdiv2 pie,
                                                                                  // so each legend entry appears again under the same
                                                                                  // name.
                                                                                  Write(chart.productCode);

#line default
#line hidden
            EndContext();
            BeginContext(36466, 103, true);
            WriteLiteral("\",\r\n                                                                            \"column-1\": ");
            EndContext();
            BeginContext(36570, 18, false);
#line 503 "/Views/Home/Trader.cshtml"
                                                                                    // The same noOfLotsNum value as in chartdiv2, so a
                                                                                    // given account has the same share in both pies.
                                                                                    Write(chart.noOfLotsNum);

#line default
#line hidden
            EndContext();
            BeginContext(36588, 128, true);
            WriteLiteral("\r\n                                                                        },\r\n                                                                        ");
            EndContext();
#line 505 "/Views/Home/Trader.cshtml"
                                                                     }

#line default
#line hidden
            BeginContext(36764, 2621, true);
            // The chartdiv3 footer labels its buttons Dependent, Trades and Revenue, with Trades
            // marked active.
            WriteLiteral(@"                                                                ]
                                                            });
                                                    </script>

                                                    <span id=""chartdiv3-footer"" class=""trades-footer w-100 d-block"">
                                                        <div class=""item-list-container mt-2 margin-center"">
                                                            <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Dependent</button>
                                                            </div>
                                                            <div class=""item bg-gray rounded-50"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-50 active"">Trades</button>
                                                            </div>
                                                      ");
            // Closes the two-pie row and opens the next bloc, which holds the chartdiv4 and
            // chartdiv5 pies.
            WriteLiteral(@"      <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Revenue</button>
                                                            </div>
                                                        </div>
                                                    </span>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <div class=""bloc bloc-height"">
                                <div class=""row h-100"">
                                    <div class=""col-12 bloc-padding"">
                                        <div class=""row h-100"">
                                            <div class=""col-6 pr-1"">
                               ");
            // The chartdiv4 script again assigns the global chart variable and repeats the
            // chartdiv2 options.
            WriteLiteral(@"                 <div id=""chartdiv4"" class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                                    <script type=""text/javascript"">
                                                        var chart = AmCharts.makeChart(""chartdiv4"",
                                                            {
                                                                ""type"": ""pie"",
                                                                ""theme"": ""light"",
                                                                ""fontFamily"": ""'Poppins', sans-serif'"",
                                                                ""fontSize"": 12,
                                                                ""color"": ""#000000"",
                                                                ""titles"": [{ ""text"": """" }],
                                                                ""allLabels"": [],
                                                                ""balloon"": {},
                                  ");
            // The legend settings are shared by every pie on the page: enabled, centered, circle
            // markers and 300 wide.
            WriteLiteral(@"                                              ""legend"": {
                                                                    ""enabled"": true,
                                                                    ""align"": ""center"",
                                                                    ""markerType"": ""circle"",
                                                                    ""width"": 300,
                                                                    ""position"": ""left""
                                                                },
                                                                ""titleField"": ""title"",
                                                                ""valueField"": ""column-1"",
                                                                ""legendPosition"": ""right"",
                                                                ""dataProvider"": [
");
            EndContext();
#line 568 "/Views/Home/Trader.cshtml"
                                                                     // Third pass over Accounts, now for chartdiv4, with
                                                                     // the same title and value fields as the two before.
                                                                     foreach (var chart in Model.Accounts)
                                                                     {

#line default
#line hidden
            BeginContext(40357, 166, true);
            WriteLiteral("                                                                        {\r\n                                                                            \"title\": \"");
            EndContext();
            BeginContext(40524, 19, false);
#line 570 "/Views/Home/Trader.cshtml"
                                                                                  Write(chart.productCode);

#line default
#line hidden
            EndContext();
            BeginContext(40543, 103, true);
            WriteLiteral("\",\r\n                                                                            \"column-1\": ");
            EndContext();
            BeginContext(40647, 18, false);
#line 571 "/Views/Home/Trader.cshtml"
                                                                                    Write(chart.noOfLotsNum);

#line default
#line hidden
            EndContext();
            BeginContext(40665, 128, true);
            WriteLiteral("\r\n                                                                        },\r\n                                                                        ");
            EndContext();
#line 573 "/Views/Home/Trader.cshtml"
                                                                     }

#line default
#line hidden
            BeginContext(40841, 2830, true);
            // The button label is split across two literals, "Distance 20" and "0", so the page
            // shows Distance 200.
            WriteLiteral(@"                                                                ]
                                                            });
                                                    </script>

                                                    <span id=""chartdiv4-footer"" class=""trades-footer w-100 d-block"">
                                                        <div class=""item-list-container mt-2 margin-center"">
                                                            <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Lots</button>
                                                            </div>
                                                            <div class=""item bg-gray rounded-50"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-50 active"">Distance 20");
            // Closes chartdiv4 and opens the chartdiv5 container. Its script type attribute is
            // split across the next literal as well.
            WriteLiteral(@"0</button>
                                                            </div>
                                                            <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Revenue</button>
                                                            </div>
                                                        </div>
                                                    </span>
                                                </div>
                                            </div>
                                            <div class=""col-6 pl-0"">
                                                <div id=""chartdiv5"" class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                                    <script type=""t");
            // "t" from the call above and "ext/javascript" here join into text/javascript in the
            // output.
            WriteLiteral("ext/javascript\">\r\n                                                        var chart = AmCharts.makeChart(\"chartdiv5\",\r\n                                                            {\r\n                                                                \"type\": \"pie\",\r\n                                                                \"theme\": \"light\",\r\n                                                                \"fontFamily\": \"\'Poppins\', sans-serif\'\",\r\n                                                                \"fontSize\": 12,\r\n                                                                \"color\": \"#000000\",\r\n                                  ");
            // The legend and field settings match the other pies, so "column-1" is the key each
            // entry below must carry.
            WriteLiteral(@"              ""titles"": [{ ""text"": """" }],
                                                                ""allLabels"": [],
                                                                ""balloon"": {},
                                                                ""legend"": {
                                                                    ""enabled"": true,
                                                                    ""align"": ""center"",
                                                                    ""markerType"": ""circle"",
                                                                    ""width"": 300,
                                                                    ""position"": ""left""
                                                                },
                                                                ""titleField"": ""title"",
                                                                ""valueField"": ""column-1"",
                                                                ""legendPosition"": ""right"",
                                                                ""dataProv");
            // Completes the word dataProvider, which was split across this call and the one
            // before.
            WriteLiteral("ider\": [\r\n");
            EndContext();
#line 634 "/Views/Home/Trader.cshtml"
                                                                     // Fourth pass over Accounts. It takes the titles
                                                                     // from productCode but no numeric field.
                                                                     foreach (var chart in Model.Accounts)
                                                                     {

#line default
#line hidden
            BeginContext(44030, 176, true);
            // The entry layout matches the other pies up to the title. From there the value is
            // fixed instead of read from the account.
            WriteLiteral("                                                                        {\r\n                                                                            \"title\": \"");
            EndContext();
            BeginContext(44208, 19, false);
#line 636 "/Views/Home/Trader.cshtml"
                                                                                  Write(chart.productCode);

#line default
#line hidden
            EndContext();
            BeginContext(44229, 114, true);
            // chartdiv5 gives every account the constant 20, so the slices are equal. With 4
            // accounts each shows 25 percent whatever the account data says.
            WriteLiteral("\",\r\n                                                                            \"column-1\": 20,\r\n                                                                        ");
            EndContext();
#line 637 "/Views/Home/Trader.cshtml"
                                                                     }

#line default
#line hidden
            BeginContext(44430, 2621, true);
            // The chartdiv5 footer shows Lots 20%, Distance 260 (from "Distance 26" and "0") and
            // Revenue 20%. Then come blocks marked d-none, which stay in the page but are not
            // displayed.
            WriteLiteral(@"                                                                ]
                                                            });
                                                    </script>

                                                    <span id=""chartdiv5-footer"" class=""trades-footer w-100 d-block"">
                                                        <div class=""item-list-container mt-2 margin-center"">
                                                            <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Lots 20%</button>
                                                            </div>
                                                            <div class=""item bg-gray rounded-50"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-50 active"">Distance 26");
            WriteLiteral(@"0</button>
                                                            </div>
                                                            <div class=""item"">
                                                                <button type=""button"" class=""btn btn-default item-list-link menu-link radius-0 light-border-bottom"">Revenue 20%</button>
                                                            </div>
                                                        </div>
                                                    </span>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <!--Pune mapping orders-->
                            <div class=""bloc bloc-height d-none"">
                                <div class=""row h-100"">
                           ");
            // The hidden TAKE PROFITS block starts here. Its text is fixed and is not shown while
            // d-none applies.
            WriteLiteral(@"         <div class=""col-12 bloc-padding"">
                                        <div class=""row h-100"">
                                            <div class=""col-6 pr-1"">
                                                <div class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                                    <span>
                                                        TAKE PROFITS
                                                    </span>
                                                </div>
                                            </div>
                                            <div class=""col-6 pl-0"">
                                                <div class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                                    <span>
                                                        <div class=""row pt-2"">
                                                            <div class=""col-sm-12 col-lg-6"">
                                                                <diiv class=""pie-chart-d");
            // The 200px box around the SavengerHunt canvas has its size set inline.
            WriteLiteral(@"iv"" style=""width: 200px; height: 200px;"">
                                                                    <canvas id=""SavengerHunt""></canvas>
                                                                </diiv>
                                                            </div>
                                                            <div class=""col-sm-12 col-lg-6 content-middle"">
                                                                <div class=""ml-3 p-0 w-75 cool-color-div content-middle flex-column"">
                                                                    <div class=""w-100""><span class=""cool-color"">Blue </span></div>
                                                                    <div class=""w-100""><span class=""cool-color"">Purple </span></div>
                                                                <div class=""w-100""><span class=""cool-color"">Green </span></div>
                                                                </div>
                               ");
            // The Blue, Purple and Green labels are fixed text and do not come from NoOfLots.
            WriteLiteral(@"                             </div>
                                                        </div>
                                                    </span>
                                                </div>
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <!--Pune pie with trading-->
                            <div class=""bloc bloc-height d-none"">
                                <div class=""row h-100"">
                                    <div class=""col-6 bloc-padding pr-1"">
                                        <div class=""z-depth-1 bg-white rounded-20 px-4 w-100 h-100 chart-container"">
                                            Multiple orders
                                        </div>
                                    </div>
                                    <div class=""col-6 bloc-padding pl-0"">
                                        <div class=""z-depth-1 bg-white roun");
            // Order matters here. The Select2 script must load before the $("select").select2 call
            // further down, and the two chart generator scripts must load before the blocks that
            // construct ForexBarGenerator and ForexRoundChartsGenerator. Scripts run in document
            // order. Blocks marked d-none stay hidden, but their elements, including the
            // SavengerHunt canvas, remain in the DOM for the round-chart generator.
            WriteLiteral(@"ded-20 px-4 w-100 h-100 chart-container"">
                                            <span>
                                                <div id=""chartdiv1"" style=""width: 100%; height:100%; background-color:lightyellow; margin: 0; padding: 0px;""></div>
                                            </span>
                                        </div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
    </div>

</div>

<link rel=""stylesheet"" href=""https://cdnjs.cloudflare.com/ajax/libs/select2/4.0.6-rc.0/css/select2.min.css"" />
<link rel=""stylesheet"" href=""https://cdnjs.cloudflare.com/ajax/libs/select2-bootstrap-theme/0.1.0-beta.10/select2-bootstrap.min.css"" />
<script src=""https://cdnjs.cloudflare.com/ajax/libs/select2/4.0.6-rc.0/js/select2.min.js""></script>

<script src=""/js/chartPrototypes/Tallanix/forexBarGenerator.js""></script>
<script src=""/js/chartPrototypes/Tallanix/forexRoundChartsGenerator.js""></script>

<script>
    var planesData = [");
            EndContext();
#line 754 "/Views/Home/Trader.cshtml"
                 // NoOfLots controls both the array contents and the end of the statement. Each
                 // entry writes its values, then the closing "];", the element-3 override, a new
                 // bar generator and a div. The script parses only when NoOfLots holds exactly one
                 // entry. With none, the "var planesData = [" opened above is never closed. With
                 // two, the second entry's numbers follow an already finished statement.
                 foreach (var chart in Model.NoOfLots)
                {
                    // Matches only the exact, case-sensitive text "Green". noOfLots must be
                    // non-null because Equals is called on it. An entry that is neither Green nor
                    // Red writes no values, so planesData becomes an empty array before element 3
                    // is assigned.
                    if (chart.noOfLots.Equals("Green"))
                    {

#line default
#line hidden
            BeginContext(51195, 21, true);
            // Indentation written ahead of the first Green value.
            WriteLiteral("                        ");
            EndContext();
            BeginContext(51217, 23, false);
#line 757 "/Views/Home/Trader.cshtml"
                   // Ten values, indexes 0 to 9, each followed by a comma. With values 5 to 14 the
                   // array starts [5, 6, ..., 14, and the label object written next becomes
                   // element 10.
                   Write(Model.Lots_20_Green[0]);

#line default
#line hidden
            EndContext();
            BeginContext(51240, 24, true);
            // A comma and newline follow every value, including the tenth. The descriptor object
            // written after it therefore becomes a separate array element rather than joining the
            // number.
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51265, 22, false);
#line 758 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[1]);

#line default
#line hidden
            EndContext();
            BeginContext(51287, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51312, 22, false);
#line 759 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[2]);

#line default
#line hidden
            EndContext();
            BeginContext(51334, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51359, 22, false);
#line 760 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[3]);

#line default
#line hidden
            EndContext();
            BeginContext(51381, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51406, 22, false);
#line 761 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[4]);

#line default
#line hidden
            EndContext();
            BeginContext(51428, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51453, 22, false);
#line 762 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[5]);

#line default
#line hidden
            EndContext();
            BeginContext(51475, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51500, 22, false);
#line 763 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[6]);

#line default
#line hidden
            EndContext();
            BeginContext(51522, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51547, 22, false);
#line 764 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[7]);

#line default
#line hidden
            EndContext();
            BeginContext(51569, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51594, 22, false);
#line 765 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[8]);

#line default
#line hidden
            EndContext();
            BeginContext(51616, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(51641, 23, false);
#line 766 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Green[9]);

#line default
#line hidden
            EndContext();
            // The descriptor object follows the ten numbers, so one Green or Red entry yields
            // eleven elements: values at 0 to 9 and this label and color at 10. The comma after it
            // is legal in a JavaScript array literal and adds no element.
            BeginContext(51671, 369, true);
            // Green's descriptor carries the label and the color #7FC6A4. It sits at index 10
            // whenever a Green entry is written.
            WriteLiteral(@",
                        {
                            ""label"": ""Green"",
                            ""color"": ""#7FC6A4""
                        }
                        ,
");
            EndContext();
#line 772 "/Views/Home/Trader.cshtml"
                    }

#line default
#line hidden
            BeginContext(52074, 20, true);
            // This indentation is written for every NoOfLots entry, even one that matches neither
            // color.
            WriteLiteral("                    ");
            EndContext();
#line 773 "/Views/Home/Trader.cshtml"
                     // The Red check is a separate if, not an else. An entry can only equal one of
                     // the two strings, so at most one branch writes values for it.
                     if (chart.noOfLots.Equals("Red"))
                    {

#line default
#line hidden
            BeginContext(52143, 21, true);
            WriteLiteral("                        ");
            EndContext();
            BeginContext(52165, 21, false);
#line 774 "/Views/Home/Trader.cshtml"
                   // Same layout as the Green list: ten values at indexes 0 to 9, so Lots_20_Red
                   // needs at least ten entries here and eleven once the override below is
                   // reached.
                   Write(Model.Lots_20_Red[0]);

#line default
#line hidden
            EndContext();
            BeginContext(52186, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52211, 21, false);
#line 775 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[1]);

#line default
#line hidden
            EndContext();
            BeginContext(52232, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52257, 21, false);
#line 776 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[2]);

#line default
#line hidden
            EndContext();
            BeginContext(52278, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52303, 21, false);
#line 777 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[3]);

#line default
#line hidden
            EndContext();
            BeginContext(52324, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52349, 21, false);
#line 778 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[4]);

#line default
#line hidden
            EndContext();
            BeginContext(52370, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52395, 21, false);
#line 779 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[5]);

#line default
#line hidden
            EndContext();
            BeginContext(52416, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52441, 21, false);
#line 780 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[6]);

#line default
#line hidden
            EndContext();
            BeginContext(52462, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52487, 21, false);
#line 781 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[7]);

#line default
#line hidden
            EndContext();
            BeginContext(52508, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52533, 21, false);
#line 782 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[8]);

#line default
#line hidden
            EndContext();
            BeginContext(52554, 24, true);
            WriteLiteral(",\r\n                        ");
            EndContext();
            BeginContext(52579, 22, false);
#line 783 "/Views/Home/Trader.cshtml"
                   Write(Model.Lots_20_Red[9]);
            EndContext();
            BeginContext(52609, 367, true);
            // Red's descriptor mirrors Green's, with the color #EA222A at index 10.
            WriteLiteral(@",
                        {
                            ""label"": ""Red"",
                            ""color"": ""#EA222A""
                        }
                        ,
");
            EndContext();
#line 789 "/Views/Home/Trader.cshtml"
                    }

#line default
#line hidden
            // The ternary runs on the server and writes the literal word true or false into the
            // script. For a Green entry the browser takes the first branch, and for a Red entry or
            // any other text it takes the else.
            BeginContext(52996, 166, true);
            // The if/else around these two writes is browser script text, but both Write calls run
            // on the server. So Lots_20_Green[10] and Lots_20_Red[10] are read on every render
            // that reaches this point, and both lists need at least eleven entries whatever
            // noOfLots holds.
            WriteLiteral("                    ];\r\n                    if (" + (chart.noOfLots.Equals("Green") ? "true" : "false") + ")\r\n                    {\r\n                        planesData[3] = ");
            EndContext();
            BeginContext(53163, 23, false);
#line 793 "/Views/Home/Trader.cshtml"
                                    // The Green list's eleventh value becomes the replacement for
                                    // the fourth number, if the browser takes the first branch.
                                    Write(Model.Lots_20_Green[10]);

#line default
#line hidden
            EndContext();
            BeginContext(53186, 146, true);
            // Whichever branch the browser takes replaces planesData[3], the fourth number, with
            // element 10 of its list. With Lots_20_Green holding 0 to 10, the Green branch turns
            // [0, 1, 2, 3, 4, ...] into [0, 1, 2, 10, 4, ...].
            WriteLiteral(";\r\n                    }\r\n                    else\r\n                    {\r\n                        planesData[3] = ");
            EndContext();
            BeginContext(53334, 21, false);
#line 797 "/Views/Home/Trader.cshtml"
                                    // The Red list's eleventh value becomes the replacement, if
                                    // the browser takes the else branch.
                                    Write(Model.Lots_20_Red[10]);

#line default
#line hidden
            EndContext();
            BeginContext(53355, 189, true);
            // The generator receives the target id myPlot, TallanixPalette.default and planesData,
            // including the descriptor at index 10. Its script was loaded earlier on the page, so
            // the constructor is defined when this runs.
            WriteLiteral(";\r\n                    }\r\n                    var chartBarTallanix = new ForexBarGenerator(\r\n                        \"myPlot\",\r\n                        TallanixPalette.default,\r\n                        planesData\r\n                        );\r\n\r\n                    ");
            EndContext();
#line 805 "/Views/Home/Trader.cshtml"
                     // Runs after the chart statement, so the Green div is written after the
                     // generator call inside the same script element.
                     if (chart.noOfLots.Equals("Green"))
                    {

#line default
#line hidden
            BeginContext(53604, 30, true);
            WriteLiteral("                            ");
            EndContext();
            BeginContext(53635, 20, false);
#line 806 "/Views/Home/Trader.cshtml"
                       // The div is written in pieces. HtmlString parts go out exactly as given,
                       // while the plain string passed to Write(">") is HTML-encoded and written
                       // as &gt;. All of this text ends up inside the surrounding script element.
                       Write(new HtmlString("<div"));

#line default
#line hidden
            EndContext();
            BeginContext(53655, 15, false);
#line 806 "/Views/Home/Trader.cshtml"
                                                    // BeginWriteAttribute writes the style prefix,
                                                    // WriteAttributeValue the value and
                                                    // EndWriteAttribute the closing quote. The attribute
                                                    // is written because its only value is non-empty.
                                                    BeginWriteAttribute("style", " style=\"", 53655, "\"", 53670, 1);
#line default
#line hidden
            // The style attribute has a single value, width:100%, with an empty prefix.
            WriteAttributeValue("", 53663, "width:100%", 53663, 7, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(53670, 20, false);
#line 806 "/Views/Home/Trader.cshtml"
                                                                                             // HtmlString text is written as given, so the spaces
                                                                                             // around = and the single quotes reach the markup
                                                                                             // unchanged.
                                                                                             Write(new HtmlString("id = 'SavengerHunt'"));

#line default
#line hidden
            EndContext();
            BeginContext(53690, 1, false);
#line 806 "/Views/Home/Trader.cshtml"
                                                                                                                 Write(">");

#line default
#line hidden
            EndContext();
            BeginContext(53693, 9, true);
            // The text Green and the start of the closing tag are literal. The rest of the closing
            // tag comes from the next HtmlString.
            WriteLiteral("Green</");
            EndContext();
            BeginContext(53703, 7, false);
#line 806 "/Views/Home/Trader.cshtml"
                                                                                                                          Write(new HtmlString("div >"));

#line default
#line hidden
            EndContext();
            BeginContext(53712, 32, true);
            WriteLiteral("\r\n                        ");
            EndContext();
#line 807 "/Views/Home/Trader.cshtml"
                    }

#line default
#line hidden
            BeginContext(53751, 20, true);
            WriteLiteral("                    ");
            EndContext();
#line 808 "/Views/Home/Trader.cshtml"
                     // The Red div repeats the Green one except for its text, and it is written
                     // only for an entry whose noOfLots is exactly Red.
                     if (chart.noOfLots.Equals("Red"))
                    {

#line default
#line hidden
            BeginContext(53820, 30, true);
            WriteLiteral("                            ");
            EndContext();
            BeginContext(53851, 20, false);
#line 809 "/Views/Home/Trader.cshtml"
                       Write(new HtmlString("<div"));

#line default
#line hidden
            EndContext();
            BeginContext(53871, 15, false);
#line 809 "/Views/Home/Trader.cshtml"
                                                    BeginWriteAttribute("style", " style=\"", 53871, "\"", 53886, 1);
#line default
#line hidden
            WriteAttributeValue("", 53879, "width:100%", 53879, 7, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(53886, 20, false);
#line 809 "/Views/Home/Trader.cshtml"
                                                                                             Write(new HtmlString("id = 'SavengerHunt'"));

#line default
#line hidden
            EndContext();
            BeginContext(53906, 1, false);
#line 809 "/Views/Home/Trader.cshtml"
                                                                                                                 Write(">");

#line default
#line hidden
            EndContext();
            BeginContext(53909, 7, true);
            // The text Red and the start of the closing tag, completed by the HtmlString that
            // follows.
            WriteLiteral("Red</");
            EndContext();
            BeginContext(53919, 7, false);
#line 809 "/Views/Home/Trader.cshtml"
                                                                                                                        Write(new HtmlString("div >"));

#line default
#line hidden
            EndContext();
            BeginContext(53928, 32, true);
            WriteLiteral("\r\n                        ");
            EndContext();
#line 810 "/Views/Home/Trader.cshtml"
                    }
                }

#line default
#line hidden
            BeginContext(53967, 1565, true);
            // Top-level vars in separate script elements share one global scope. This planesData
            // and chartBarTallanix replace those from the previous block. The bar chart already
            // built there keeps the array it was given. The round-chart generator targets the same
            // four pie containers that the inline scripts above have already drawn into, plus the
            // SavengerHunt element. bindEvents is called before its declaration, which works
            // because function declarations are hoisted. Its handlers keep #Long and #Limit
            // mutually exclusive, and the plane icon stays rotated only while #Long is active.
            WriteLiteral(@"
</script>

<script>
    var planesData = [[25, 12, 31, 7], [125, 32, 221, 70],
    [225, 52, 321, 156],
    [425, 72, 421, 221],
    [225, 92, 521, 3],
    [25, 112, 621, 56]];
    var chartBarTallanix = new ForexRoundChartsGenerator(
        ""chartdiv2"",
        ""chartdiv3"",
        ""chartdiv4"",
        ""chartdiv5"",
        ""SavengerHunt"",
        planesData
    );

    bindEvents();

    function bindEvents() {
        $(""#Long"").on('click',
            function() {
                $(""#Long"").addClass(""active"");
                $(""#Limit"").removeClass(""active"");

                $(""#Long i"").addClass(""fa-rotate-45"");
            });
        $(""#Limit"").on('click',
            function() {
                $(""#Long"").removeClass(""active"");
                $(""#Limit"").addClass(""active"");

                $(""#Long i"").removeClass(""fa-rotate-45"");
            });
    }
    $('.selectpicker').selectpicker();</script>

<style>
    section {
        background-color: #f2f2f2;
    }

    .margin-center {
        margin-left: -46% !impor");
            // The two .margin-center rules combine. One sets the negative left margin with
            // !important, the other the 81 percent width.
            WriteLiteral(@"tant;
    }

    .fa-circle {
        color: limegreen;
    }

    .pages, .card, .pdcard, .bg-secondary {
        border-radius: 20px !important;
    }

    .document-header {
        height: 20px;
    }

    #chartSQR {
        height: 200px;
        margin: 10px 0px;
    }

    .margin-center {
        width: 81%;
    }

    #chartdiv2-footer, #chartdiv3-footer, #chartdiv4-footer, #chartdiv5-footer {
        height: 33px;
        position: absolute;
        bottom: 0;
        height: 30%ent
    }

    .pie-pie-container > div {
        width: 24.5% !important;
    }

    g[font-family*="""",amcharts""""] {
        display: none;
    }
</style>

<script>
    var data = [
");
            EndContext();
#line 998 "/Views/Home/Trader.cshtml"
         // Builds the data array for the second bar chart from AccountChart. Entries are written
         // in AccountChart order, not in id order.
         foreach (var chart in Model.AccountChart)
        {
            // Each accountId from "1" to "10" selects AccountCol2 at that id minus one. Ids "2"
            // then "5" give [AccountCol2[1], AccountCol2[4]]. Any other text adds nothing, and a
            // repeated id adds its value again. AccountCol2 must be at least as long as the
            // highest id present. accountId must be non-null because Equals is called on it.
            if (chart.accountId.Equals("1"))
            {

#line default
#line hidden
            BeginContext(55642, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(55670, 22, false);
#line 1001 "/Views/Home/Trader.cshtml"
           // The value is written where JavaScript expects a number, so its text form must be a
           // plain numeric literal.
           Write(Model.AccountCol2[0]);

#line default
#line hidden
            EndContext();
            BeginContext(55693, 30, true);
            // Every value written is followed by a comma on its own line. With ids "1" and "3" the
            // array reads AccountCol2[0], then AccountCol2[2], each followed by a comma.
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1002 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(55726, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1003 "/Views/Home/Trader.cshtml"
             // All ten tests run for every entry, because they are separate ifs rather than an
             // else chain. An entry with id "01" or " 1" matches none of them.
             if (chart.accountId.Equals("2"))
            {

#line default
#line hidden
            BeginContext(55779, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(55807, 22, false);
#line 1005 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[1]);

#line default
#line hidden
            EndContext();
            BeginContext(55830, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1006 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(55863, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1007 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("3"))
            {

#line default
#line hidden
            BeginContext(55916, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(55944, 22, false);
#line 1008 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[2]);

#line default
#line hidden
            EndContext();
            BeginContext(55967, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1009 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56000, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1010 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("4"))
            {

#line default
#line hidden
            BeginContext(56053, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56081, 22, false);
#line 1011 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[3]);

#line default
#line hidden
            EndContext();
            BeginContext(56104, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1012 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56137, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1013 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("5"))
            {

#line default
#line hidden
            BeginContext(56190, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56218, 22, false);
#line 1014 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[4]);

#line default
#line hidden
            EndContext();
            BeginContext(56241, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1015 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56274, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1016 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("6"))
            {

#line default
#line hidden
            BeginContext(56327, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56355, 22, false);
#line 1017 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[5]);

#line default
#line hidden
            EndContext();
            BeginContext(56378, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1018 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56411, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1019 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("7"))
            {

#line default
#line hidden
            BeginContext(56464, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56492, 22, false);
#line 1020 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[6]);

#line default
#line hidden
            EndContext();
            BeginContext(56515, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1021 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56548, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1022 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("8"))
            {

#line default
#line hidden
            BeginContext(56601, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56629, 22, false);
#line 1023 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[7]);

#line default
#line hidden
            EndContext();
            BeginContext(56652, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1024 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56685, 23, true);
            WriteLiteral("            ");
            EndContext();
#line 1025 "/Views/Home/Trader.cshtml"
             if (chart.accountId.Equals("9"))
            {

#line default
#line hidden
            BeginContext(56737, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56765, 22, false);
#line 1026 "/Views/Home/Trader.cshtml"
           Write(Model.AccountCol2[8]);

#line default
#line hidden
            EndContext();
            BeginContext(56788, 30, true);
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1027 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56821, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1028 "/Views/Home/Trader.cshtml"
             // Whole-text comparison: "10" matches only here and never the "1" check, and it maps
             // to index 9, so a "10" entry needs AccountCol2 to hold ten values.
             if (chart.accountId.Equals("10"))
            {

#line default
#line hidden
            BeginContext(56875, 27, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(56903, 23, false);
#line 1029 "/Views/Home/Trader.cshtml"
            // Only the entry whose id is exactly "10" reaches the tenth element of AccountCol2.
            Write(Model.AccountCol2[9]);

#line default
#line hidden
            EndContext();
            BeginContext(56927, 30, true);
            // Same trailing comma as the other ids, so the order of the values in data follows the
            // order of the entries.
            WriteLiteral("                ,\r\n");
            EndContext();
#line 1030 "/Views/Home/Trader.cshtml"
            }

#line default
#line hidden
            BeginContext(56960, 24, true);
            WriteLiteral("            ");
            EndContext();
#line 1031 "/Views/Home/Trader.cshtml"
        }

#line default
#line hidden
            BeginContext(57003, 369, true);
            // This second generator also targets myPlot and runs after the one built from
            // planesData, because scripts run in document order. The swipe handler sets the
            // element's text, which replaces everything inside myPlot, including any chart drawn
            // there. $("select") applies Select2 to every select already on the page, including
            // the one the broker partial writes into. width "50%" sizes the Select2 container
            // independently of the w-75 class on the select.
            WriteLiteral(@"    ];
    var chartBar = new ForexBarGenerator(
        ""myPlot"",
        TallanixPalette.default,
        data
    );

    $(function () {
        $('#myPlot').swipe({
            //Generic swipe handler for all directions
            swipe: function (event, direction, distance, duration, fingerCount, fingerData) {
                $(this).text(""You swiped "" + direction);
            }
        });
    });

    $(document).ready(function () {
        $("".trade-margin"").hover(function () {
            var name = $(this).find("".trade-margin-icon"").data(""iconimprover"");
            $(this).find("".trade-margin-icon"").addClass(name + ""-hover"");
        }, function () {
            var name = $(this).find("".trade-margin-icon"").data(""iconimprover"");
            $(this).find("".trade-margin-icon"").removeClass(name + ""-hover"");
        });
    });
    $(""select"").select2({
        theme: ""bootstrap"",
        width: ""50%""
    });
    console.log('picked');
    function content");
            // contentPicker handles only "day" and "month". Any other value leaves the check
            // states and charts as they are. The day case redraws all four pies with fixed values
            // under the key ".6". amCharts shows each slice as a share of the sum: for chartdiv2,
            // 72 + 18.5 + 7.4 = 97.9, so EURUSD shows about 73.5 percent. For chartdiv5, 72 + 78 +
            // 20 = 170, so EURUSD shows about 42.4 percent.
            WriteLiteral(@"Picker(time) {
        switch (time) {
            case ""day"":
                monthOrDayOption.prop(""checked"", false);
                dayOption.prop(""checked"", true);
                monthOrDayOption.parent().removeClass(""active"");
                dayOption.parent().addClass(""active"");

                AmCharts.makeChart(""chartdiv2"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": "".6"",
                        ""legendPosition"": ");
            // These are the fixed day values for chartdiv2, which the existing note above sums to
            // 97.9.
            WriteLiteral(@"""right"",
                        ""dataProvider"": [
                            {
                                ""title"": ""EURUSD"",
                                "".6"": 72
                            },
                            {
                                ""title"": ""USDCNY"",
                                "".6"": 18.5
                            },
                            {
                                ""title"": ""USDJPY"",
                                "".6"": 7.4
                            }
                        ]
                    });

                AmCharts.makeChart(""chartdiv3"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                      ");
            // chartdiv3 repeats chartdiv2's day values, so EURUSD again shows about 73.5 percent,
            // USDCNY about 18.9 and USDJPY about 7.6.
            WriteLiteral(@"      ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": "".6"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
                            {
                                ""title"": ""EURUSD"",
                                "".6"": 72
                            },
                            {
                                ""title"": ""USDCNY"",
                                "".6"": 18.5
                            },
                            {
                                ""title"": ""USDJPY"",
                                "".6"": 7.4
                            }
                        ]
                    });

                AmCharts.makeChart(""chartdiv4"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": "".6"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
               ");
            // chartdiv4's day values match the two pies before it.
            WriteLiteral(@"             {
                                ""title"": ""EURUSD"",
                                "".6"": 72
                            },
                            {
                                ""title"": ""USDCNY"",
                                "".6"": 18.5
                            },
                            {
                                ""title"": ""USDJPY"",
                                "".6"": 7.4
                            }
                        ]
                    });

                AmCharts.makeChart(""chartdiv5"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": "".6"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
                            {
                                ""title"": ""EURUSD"",
                                "".6"": 72
                            },
    ");
            // chartdiv5's day values differ, giving USDCNY about 45.9 percent (78 of 170) and
            // USDJPY about 11.8. The month case then sets the two options the opposite way round
            // from the day case: monthOrDayOption checked, dayOption unchecked, with the active
            // class swapped to match.
            WriteLiteral(@"                        {
                                ""title"": ""USDCNY"",
                                "".6"": 78
                            },
                            {
                                ""title"": ""USDJPY"",
                                "".6"": 20
                            }
                        ]
                    });
                break;
            case ""month"":
                monthOrDayOption.prop(""checked"", true);
                dayOption.prop(""checked"", false);
                monthOrDayOption.parent().addClass(""active"");
                dayOption.parent().removeClass(""active"");

                AmCharts.makeChart(""chartdiv2"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""cent");
            // The month pies go back to valueField "column-1", so the entries written below must
            // use that key rather than ".6".
            WriteLiteral(@"er"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": ""column-1"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
");
            EndContext();
#line 1386 "/Views/Home/Trader.cshtml"
                             // The month case makes one slice per AccountDependentDaily entry,
                             // valued by tradeCount. Every slice has the same title, so the legend
                             // repeats one label and only slice sizes tell entries apart.
                             // tradeCount lands in a number slot and must render as a plain
                             // numeric literal. An empty list draws no slices.
                             foreach (var chart in Model.AccountDependentDaily)
                             {

#line default
#line hidden
            BeginContext(60459, 212, true);
            // Each month entry carries the same fixed title and then opens "column-1" for
            // tradeCount.
            WriteLiteral("                                {\r\n                                    \"title\": \"trades of 1 MB\",\r\n                                    \"column-1\": ");
            EndContext();
            BeginContext(60672, 16, false);
#line 1389 "/Views/Home/Trader.cshtml"
                                            Write(chart.tradeCount);

#line default
#line hidden
            EndContext();
            BeginContext(60688, 44, true);
            WriteLiteral("\r\n                                },\r\n                                ");
            EndContext();
#line 1391 "/Views/Home/Trader.cshtml"
                             }

#line default
#line hidden
            BeginContext(60771, 1469, true);
            // Closes chartdiv2's month pie and starts chartdiv3 with the same settings.
            WriteLiteral(@"
                        ]
                    });

                AmCharts.makeChart(""chartdiv3"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": ""column-1"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
");
            EndContext();
#line 1432 "/Views/Home/Trader.cshtml"
                             // Same source and title as the chartdiv2 month pie, so all four month
                             // pies show the same split.
                             foreach (var chart in Model.AccountDependentDaily)
                             {

#line default
#line hidden
            BeginContext(62306, 212, true);
            // Same fixed title and key as the chartdiv2 month entries.
            WriteLiteral("                                {\r\n                                    \"title\": \"trades of 1 MB\",\r\n                                    \"column-1\": ");
            EndContext();
            BeginContext(62519, 16, false);
#line 1435 "/Views/Home/Trader.cshtml"
                                            Write(chart.tradeCount);

#line default
#line hidden
            EndContext();
            BeginContext(62535, 44, true);
            WriteLiteral("\r\n                                },\r\n                                ");
            EndContext();
#line 1437 "/Views/Home/Trader.cshtml"
                             }

#line default
#line hidden
            BeginContext(62618, 1469, true);
            // Closes chartdiv3's month pie and starts chartdiv4.
            WriteLiteral(@"
                        ]
                    });

                AmCharts.makeChart(""chartdiv4"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": ""column-1"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
");
            EndContext();
#line 1478 "/Views/Home/Trader.cshtml"
                             // Another pass over AccountDependentDaily, so chartdiv4 gets one
                             // slice per entry, valued by tradeCount.
                             foreach (var chart in Model.AccountDependentDaily)
                             {

#line default
#line hidden
            BeginContext(64153, 212, true);
            WriteLiteral("                                {\r\n                                    \"title\": \"trades of 1 MB\",\r\n                                    \"column-1\": ");
            EndContext();
            BeginContext(64366, 16, false);
#line 1481 "/Views/Home/Trader.cshtml"
                                            Write(chart.tradeCount);

#line default
#line hidden
            EndContext();
            BeginContext(64382, 44, true);
            WriteLiteral("\r\n                                },\r\n                                ");
            EndContext();
#line 1483 "/Views/Home/Trader.cshtml"
                             }

#line default
#line hidden
            BeginContext(64465, 1468, true);
            // Closes chartdiv4's month pie and starts chartdiv5.
            WriteLiteral(@"
                        ]
                    });

                AmCharts.makeChart(""chartdiv5"",
                    {
                        ""type"": ""pie"",
                        ""theme"": ""light"",
                        ""fontFamily"": ""'Poppins', sans-serif'"",
                        ""fontSize"": 12,
                        ""color"": ""#000000"",
                        ""titles"": [{ ""text"": """" }],
                        ""allLabels"": [],
                        ""balloon"": {},
                        ""legend"": {
                            ""enabled"": true,
                            ""align"": ""center"",
                            ""markerType"": ""circle"",
                            ""width"": 300,
                            ""position"": ""left""
                        },
                        ""titleField"": ""title"",
                        ""valueField"": ""column-1"",
                        ""legendPosition"": ""right"",
                        ""dataProvider"": [
");
            EndContext();
#line 1524 "/Views/Home/Trader.cshtml"
                             // The last of the four month loops, filling chartdiv5 from the same
                             // list.
                             foreach (var chart in Model.AccountDependentDaily)
                             {

#line default
#line hidden
            BeginContext(65999, 212, true);
            WriteLiteral("                                {\r\n                                    \"title\": \"trades of 1 MB\",\r\n                                    \"column-1\": ");
            EndContext();
            BeginContext(66212, 16, false);
#line 1527 "/Views/Home/Trader.cshtml"
                                            Write(chart.tradeCount);

#line default
#line hidden
            EndContext();
            BeginContext(66228, 44, true);
            WriteLiteral("\r\n                                },\r\n                                ");
            EndContext();
#line 1529 "/Views/Home/Trader.cshtml"
                             }

#line default
#line hidden
            BeginContext(66311, 168, true);
            // Closes the month case, the switch and contentPicker. Then it opens the script for
            // the documents pie in #chartdiv, which once more assigns the global chart variable.
            WriteLiteral("\r\n                        ]\r\n                    });\r\n                break;\r\n        }\r\n    }\r\n</script>\r\n\r\n<script>\r\n    var chart = AmCharts.makeChart(\"chartdiv\",\r\n        {\r\n            \"type\": \"pie\",\r\n            \"theme\": \"light\",\r\n            \"fontFamily\": \"\'Poppins\', sans-serif\'\",\r\n            \"fontSize\": 12,\r\n            \"color\": \"#000000\",\r\n            \"titles\": [{ \"text\": \"\" }],\r\n            \"allLabels\": [],\r\n            \"balloon\": {},\r\n            \"legend\": {\r\n                \"enabled\": true,\r\n                \"align\": \"center\",\r\n                \"markerType\": \"circle\",\r\n                \"width\": 150,\r\n                \"position\": \"left\"\r\n            },\r\n            \"titleField\": \"title\",\r\n            \"valueField\": \"column-1\",\r\n            \"legendPosition\": \"right\",\r\n            \"dataProvider\": [\r\n");
            EndContext();
#line 1584 "/Views/Home/Trader.cshtml"
                 // One "grid" slice of 1.2 per accountDocs entry, so the slices are always equal.
                 // With 4 documents each shows 25 percent. An empty accountDocs gives no slices.
                 // The target is the 100px #chartdiv in the documents header, which is why this
                 // legend is 150 wide instead of 300.
                 foreach (var chart in Model.accountDocs)
                {

#line default
#line hidden
            BeginContext(67557, 156, true);
            // Every entry writes the same fixed title and value, and nothing from the document
            // itself.
            WriteLiteral("                    {\r\n                        \"title\": \"grid\",\r\n                        \"column-1\": 1.2\r\n                    },\r\n                    ");
            EndContext();
#line 1588 "/Views/Home/Trader.cshtml"
                }

#line default
#line hidden
            BeginContext(67740, 480, true);
            // Redeclaring data replaces the global name only. chartBar keeps the array object it
            // was constructed with. In each entry days and revenue are parallel lists of equal
            // length: fourteen and fourteen, then six and six.
            WriteLiteral(@"
            ]
        });
</script>

<script>
    var data = [
        {
            ""name"": ""Alex"",
            ""days"": [0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0, 1, 2, 3],
            ""revenue"": [-120, -100, -80, -10, 10, 20, 50, 40, 30, 20, 20, 12, 10, 90]
        },
        {
            ""name"": ""Chris"",
            ""days"": [2, 3, 5, 7, 9, 12],
            ""revenue"": [50, 30, 80, 90, 120, 90]
        }
    ];
</script>
");
            // The last context closes here, and nothing more is written after the closing script
            // tag.
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591

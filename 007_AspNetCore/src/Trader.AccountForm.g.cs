#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
#line 2 "E:\Код\BeldeRex\Views\Home\Trader.cshtml"
using BeldeRex.Controllers;

#line default
#line hidden
#line 2 "E:\Код\BeldeRex\Views\Home\Trader.cshtml"
using BeldeRex.Models;

#line default
#line hidden
#line 3 "E:\Код\BeldeRex\Views\Home\Trader.cshtml"
using static Common.Enums.Common;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b1f7df0b14ab341ea196e1678e1f7af6b48d8149", @"/Views/Home/Trader.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"fca9980629e825f31e2a0aaaafb3afe48d482268", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Home_Trader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<ForexAccountModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            BeginContext(56, 159, true);
            WriteLiteral("<div class=\"col-md-6 mb-3\">\r\n    <div class=\"widget widget-card\">\r\n        <div class=\"widget-heading\">\r\n            <h3 class=\"widget-title\">Торговый счет</h3>\r\n        </div>\r\n        <div class=\"widget-body\">\r\n");
            EndContext();
            BeginContext(238, 9080, true);
            WriteLiteral(@"            <div class=""col-md-12 form-group"">
                <label>Трейдер</label>

                <select class=""selectpicker"" data-size=""4"" data-width=""100%"">
                                                                    <option value=""1"" class=""bg-white"" selected>Админ</option>
                                                                    <option value=""2"" class=""bg-red"">Олег</option>
                                                                    <option value=""3"" class=""bg-green"">Петя</option>
                                                                    <option value=""4"" class=""bg-warning"">Федя</option>
                                                                    <option value=""5"" class=""bg-primary"">Гена</option>
                                                                    <option value=""9"" class=""bg-primary"">Вася</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                     ");
            WriteLiteral(@"                               <option value=""10"" class=""bg-primary"">Петя</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                                                    <option value=""10"" class=""bg-primary"">Петя</option>
                                   ");
            WriteLiteral(@"                                 <option value=""6"" class=""bg-purple"">Женя</option>
                                                                    <option value=""7"" class=""bg-teal"">Рома</option>
                                                                    <option value=""8"" class=""bg-orange"">Тима</option>
                                                                </select>
            </div>
            <div class=""col-md-12 form-group"">
                <label>Номер счета</label>
                <input type=""text"" name=""account-number"" class=""form-control"" value=""");
            EndContext();
            BeginContext(9320, 18, false);
            Write(Model.AccountNumber);

            EndContext();
            BeginContext(9338, 160, true);
            WriteLiteral(@"""/>
            </div>
            <div class=""col-md-12 form-group"">
                <label>Логин</label>
                <input type=""text"" name=""login"" class=""form-control"" placeholder=""Login"" required autocomplete=""off"">
            </div>
            <div class=""col-md-12 form-group"">
                <label>Пароль</label>
                <input type=""password"" name=""pass"" class=""form-control"" placeholder=""Пароль"" required autocomplete=""off"">
            </div>
");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task WriteSelectOptionsAsync()
        {
            BeginContext(41627, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(41697, 45, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149200813", WriteOption1ContentAsync, __tagHelperAttribute_10, true);
            EndContext();
            BeginContext(41742, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(41812, 32, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149202675", WriteOption2ContentAsync, __tagHelperAttribute_11, false);
            EndContext();
            BeginContext(41844, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(41914, 34, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149204212", WriteOption3ContentAsync, __tagHelperAttribute_12, false);
            EndContext();
            BeginContext(41948, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(42018, 38, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149205750", WriteOption4ContentAsync, __tagHelperAttribute_13, false);
            EndContext();
            BeginContext(42056, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(42126, 36, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149207290", WriteOption5ContentAsync, __tagHelperAttribute_14, false);
            EndContext();
            BeginContext(42162, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(42232, 36, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149208829", WriteOption6ContentAsync, __tagHelperAttribute_15, false);
            EndContext();
            BeginContext(42268, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(42338, 38, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149210368", WriteOption7ContentAsync, __tagHelperAttribute_16, false);
            EndContext();
            BeginContext(42376, 70, true);
            WriteLiteral("\r\n                                                                    ");
            EndContext();
            BeginContext(42446, 38, false);
            await WriteOptionTagHelperAsync("b1f7df0b14ab341ea196e1678e1f7af6b48d8149211908", WriteOption8ContentAsync, __tagHelperAttribute_9, false);
            EndContext();
            BeginContext(42484, 66, true);
            WriteLiteral("\r\n                                                                ");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task WriteOptionTagHelperAsync(string uniqueId, global::System.Func<global::System.Threading.Tasks.Task> childContent, global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute valueAttribute, bool selected)
        {
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, uniqueId, childContent);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)valueAttribute.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(valueAttribute);
            if (selected)
            {
                BeginWriteTagHelperAttribute();
                __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            }
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }

        private async global::System.Threading.Tasks.Task WriteGreenOptionContentAsync()
        {
            BeginContext(43085, 5, true);
            WriteLiteral("Green");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task WriteRedOptionContentAsync()
        {
            BeginContext(43189, 3, true);
            WriteLiteral("Red");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591

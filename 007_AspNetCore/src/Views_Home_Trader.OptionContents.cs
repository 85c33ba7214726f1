/*
 * Writes five fixed colour names (Orange, Black, White, Yellow, Purple) as literal text into the
 * page output, one private method per name, each on the same RazorPage<ForexAccountModel> partial
 * class and each wrapping its write in a BeginContext and EndContext pair.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Razor;
using BeldeRex.Models;

namespace AspNetCore
{
    public partial class Views_Home_Trader : RazorPage<ForexAccountModel>
    {
        private async Task OrangeOptionContent()
        {
            // The length argument equals the literal's character count (6 for "Orange", 5 for
            // "Black"), and true flags the span as literal text; EndContext must follow each write
            // to close that span.
            BeginContext(33196, 6, true);
            WriteLiteral("Orange");
            EndContext();
        }

        private async Task BlackOptionContent()
        {
            BeginContext(33311, 5, true);
            WriteLiteral("Black");
            EndContext();
        }

        private async Task WhiteOptionContent()
        {
            BeginContext(33425, 5, true);
            WriteLiteral("White");
            EndContext();
        }

        private async Task YellowOptionContent()
        {
            BeginContext(33540, 6, true);
            WriteLiteral("Yellow");
            EndContext();
        }

        private async Task PurpleOptionContent()
        {
            BeginContext(33656, 6, true);
            WriteLiteral("Purple");
            EndContext();
        }
    }
}

using System;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    [TestFixture]
    public class CatalogProbeTmp
    {
        static void Show(string what, HttpResponseMessage r) =>
            TestContext.Progress.WriteLine($"{what} -> {(int)r.StatusCode} {r.Headers.Location} {r.Content.ReadAsStringAsync().Result}");

        [Test]
        public void Probe()
        {
            using (var api = new ApiHost())
            {
                string token;
                using (var scope = api.Services.CreateScope())
                {
                    token = scope.ServiceProvider.GetRequiredService<WebAPI.Services.Interfaces.ITokenService>().Create("administrator", "<DEFAULT_PASSWORD>").AccessToken;
                }
                TestContext.Progress.WriteLine("token " + token);
                Show("script/add", api.Post("script/add", new { Name = "s1", ScriptName = "s1.mq4", Parameters = "", Enabled = true }, token));
                Show("signal/add", api.Post("signal/add", new { SignalId = "abc", Widget = "<w>", Enabled = true }, token));
                Show("Template/add", api.Post("Template/add", new { Filename = "t.tpl", Enabled = true }, token));
                Show("expertadvisor/add", api.Post("expertadvisor/add", new { Name = "ea", ExpertName = "ea.ex4", Enabled = true }, token));
                Show("EmailFormat/Add", api.Post("EmailFormat/Add", new { Subject = "s", Message = "m" }));
                Show("role/Add", api.Post("role/Add", new { Description = "TESTER" }));
                Show("accounts/add", api.Post("accounts/add", new { Balance = 10.0, LoginId = 5, Description = "primary" }));
                Show("bankaccount/add", api.Post("bankaccount/add", new { StripeBankAccountId = "ba_1", LoginId = 5, PrimaryAccountId = 1 }));
                Show("CreditCard/add", api.Post("CreditCard/add", new { ExternalCardId = "card_1", LastFourDigits = 4242, LoginId = 5 }));
                Show("stripecustomer/add", api.Post("stripecustomer/add", new { ExternalStripeCustomerId = "cus_1", LoginId = 5 }));
                Show("subscription/add", api.Post("subscription/add", new { Status = "active", ExternalSubscriptionId = "sub_1", Amount = 5.0, LoginId = 5, CreditCardId = 1 }));
                Show("transaction/add", api.Post("transaction/add", new { RequestedBy = 5, PerformedBy = 5, FromAccount = 1, ToAccount = 1, Amount = 3.5, TransactionType = "Deposit", ExternalTransactionID = "ch_1" }));
                Show("graphtemplate/add", api.Post("graphtemplate/add", new { LoginId = 5, TemplateName = "g" }));
                Show("reportFormat/Add", api.Post("reportFormat/Add", new { FilenameFormat = "f", RegexRule = ".*", Active = true }));
                Show("reportFormatRole/add", api.Post("reportFormatRole/add", new { ReportFormatId = 1, RoleId = 1, Active = true }));
            }
        }
    }
}

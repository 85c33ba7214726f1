/*
 * Checks that the admin settings and startup settings routes each read the seeded row, store an
 * edit and restore the seed on reset, in that order within one ApiHost. It also checks that a body
 * of JSON null is refused. The admin password is sent already encrypted with the Business
 * EncryptionService, and read-back values are decrypted with that same instance.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Entities;
using Entities.Request;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    [TestFixture]
    public class SettingsTests
    {
        [Test]
        public void AdminSettings_EditTakesThePasswordTheSiteEncrypts_AndResetRestoresTheSeed()
        {
            // The site (004 AdminSettingsController) encrypts the VPS password with 001's service.
            var siteEncryption = new Business.Services.EncryptionService();
            using (var api = new ApiHost())
            {
                // The seeded VPS user name is checked first, so the reset at the end has a known
                // value to return to.
                var seeded = ApiHost.Read<AdminSettings>(api.Post("AdminSettings/GetSettings/"));
                Assert.AreEqual("belderex-ftp", seeded.VPSUsername);

                // Every field of the request is set, and the password is encrypted before it is
                // sent.
                var edit = new UpdateAdminSettingsRequestData
                {
                    ExpertAdvisorId = 1, PublisherId = 2, SubscriberId = 3, ValidatorScriptId = 1, StarterScriptId = 2,
                    RefreshRate = 30, ThumbnailFile = "thumb.png", ReportFile = "report.pdf",
                    SharedBaseUrl = "http://127.0.0.1/shared/", SharedFolderDirectory = "/srv/shared/",
                    VPSUsername = "vps-test", VPSPassword = siteEncryption.Encrypt("vps-secret"), DefaultDesktopSessionNumber = 2,
                };
                Assert.AreEqual(HttpStatusCode.OK, api.Post("AdminSettings/EditSettings/", edit).StatusCode);

                var edited = ApiHost.Read<AdminSettings>(api.Post("AdminSettings/GetSettings/"));
                Assert.AreEqual(30, edited.RefreshRate);
                Assert.AreEqual("vps-test", edited.VPSUsername);
                // Decrypting the stored password with the same service must yield the text that
                // was encrypted.
                Assert.AreEqual("vps-secret", siteEncryption.Decrypt(edited.VPSPassword));
                // The edit must leave a non-zero LoginId on the settings row.
                Assert.AreNotEqual(0, edited.LoginId, "the VPS login is made");

                Assert.AreEqual(HttpStatusCode.OK, api.Post("AdminSettings/ResetSettings/").StatusCode);
                var reset = ApiHost.Read<AdminSettings>(api.Post("AdminSettings/GetSettings/"));
                // Reset brings back the seeded refresh rate of 10 and the seeded user name. The
                // seeded password must still decrypt with the site's service.
                Assert.AreEqual(10, reset.RefreshRate);
                Assert.AreEqual("belderex-ftp", reset.VPSUsername);
                Assert.AreEqual("<VPS_PASSWORD>", siteEncryption.Decrypt(reset.VPSPassword));

                // A harmless mistake: an edit without settings.
                Assert.AreEqual(HttpStatusCode.BadRequest, PostNull(api, "AdminSettings/EditSettings/").StatusCode);
            }
        }

        [Test]
        public void StartupSettings_UpdateAndReset()
        {
            using (var api = new ApiHost())
            {
                var settings = ApiHost.Read<StartupSettings>(api.Send(HttpMethod.Get, "StartupSettings/get"));
                Assert.AreEqual("https://sandbox.plaid.com", settings.PlaidEndpoint);

                settings.PlaidEndpoint = ApiHost.StandIn;
                settings.StripeSecretKey = "sk_test_local";
                settings.SubscriptionAmount = 25M;
                // The object read from get is posted back whole with three fields changed, so the
                // other fields go in as they were.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("StartupSettings/update", settings).StatusCode);

                var updated = ApiHost.Read<StartupSettings>(api.Send(HttpMethod.Get, "StartupSettings/get"));
                Assert.AreEqual(ApiHost.StandIn, updated.PlaidEndpoint);
                Assert.AreEqual("sk_test_local", updated.StripeSecretKey);
                Assert.AreEqual(25M, updated.SubscriptionAmount);

                // Reset restores the seeded Plaid endpoint and Stripe secret key field,
                // overwriting the update above.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("StartupSettings/reset").StatusCode);
                var reset = ApiHost.Read<StartupSettings>(api.Send(HttpMethod.Get, "StartupSettings/get"));
                Assert.AreEqual("https://sandbox.plaid.com", reset.PlaidEndpoint);
                Assert.AreEqual("<STRIPE_SECRET_KEY>", reset.StripeSecretKey);

                // A harmless mistake: an update without settings.
                Assert.AreEqual(HttpStatusCode.BadRequest, PostNull(api, "StartupSettings/update").StatusCode);
            }
        }

        /// <summary>
        /// Sends the literal JSON text null through a client from CreateClient, so the route gets a
        /// body that binds to no settings object. The test waits for the answer synchronously.
        /// </summary>
        private static HttpResponseMessage PostNull(ApiHost api, string route) =>
            api.CreateClient().PostAsync(route, new StringContent("null", Encoding.UTF8, "application/json")).GetAwaiter().GetResult();
    }
}

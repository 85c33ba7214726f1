/*
 * Runs the site's catalogue and lookup routes end to end through ApiHost and reads the answers as
 * JSON with camel-case field names. One table-driven test runs the same add, update, toggle, read,
 * list and delete sequence for four catalogues. The others cover graph templates, report formats
 * with their role links, e-mail formats and roles, each in its own host. Catalogue calls carry the
 * administrator token, while the remaining groups are called without one.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static BeldeRex.UnitTests.Jobs.ApiHost;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// A17–A21 on the routes and bodies the site's managers (001_Business) send.
    /// </summary>
    [TestFixture]
    public class CatalogTests
    {
        [Test]
        public void Catalogues_AddGetListUpdateToggleDelete()
        {
            using (var api = new ApiHost())
            {
                var token = api.AdminToken();
                // Each entry gives the route prefix, the body to add, the JSON field to change and
                // its new value. Items start disabled so that the toggle can be checked as
                // switching them on.
                var catalogues = new[]
                {
                    ("expertadvisor", (object)new { Name = "Trend", ExpertName = "Trend.ex4", Enabled = false }, "name", "Trend 2"),
                    ("script", new { Name = "Close all", ScriptName = "CloseAll.ex4", Enabled = false }, "name", "Close all 2"),
                    ("signal", new { SignalId = "sig-1", Widget = "<div>1</div>", Enabled = false }, "widget", "<div>2</div>"),
                    ("Template", new { Filename = "trend.tpl", Enabled = false }, "filename", "trend2.tpl"),
                };

                foreach (var (endpoint, item, field, newValue) in catalogues)
                {
                    // Add must answer Created with a Location header ending in the item's own
                    // route, compared ignoring case.
                    var added = api.Post($"{endpoint}/add", item, token);
                    Assert.AreEqual(HttpStatusCode.Created, added.StatusCode, endpoint);
                    int id = Json(added)["id"].Value<int>();
                    Assert.That(added.Headers.Location.ToString(), Does.EndWith($"/{endpoint}/{id}").IgnoreCase, endpoint);

                    // The update body is the added item with one property replaced. The JSON field
                    // name is capitalised to the C# property name, so widget becomes Widget.
                    var update = JObject.FromObject(item);
                    update[char.ToUpper(field[0]) + field.Substring(1)] = newValue;
                    Assert.AreEqual(HttpStatusCode.OK, api.Post($"{endpoint}/update/{id}", update, token).StatusCode, endpoint);
                    // The toggle turns Enabled from false to true, which the read below asserts
                    // along with the changed field.
                    Assert.AreEqual(HttpStatusCode.OK, api.Post($"{endpoint}/{id}/toggle", null, token).StatusCode, endpoint);

                    var stored = Json(api.Send(HttpMethod.Get, $"{endpoint}/{id}", null, token));
                    Assert.AreEqual(newValue, stored[field].Value<string>(), endpoint);
                    Assert.IsTrue(stored["enabled"].Value<bool>(), endpoint);
                    // Only expert advisors have a get-enabled list, so only they check that the
                    // item appears in it.
                    if (endpoint == "expertadvisor")
                    {
                        Assert.That(Json(api.Send(HttpMethod.Get, "expertadvisor/get-enabled", null, token)).Select(e => e["id"].Value<int>()), Has.Member(id));
                    }

                    Assert.That(Json(api.Send(HttpMethod.Get, endpoint, null, token)).Select(e => e["id"].Value<int>()), Has.Member(id), endpoint);
                    // Delete uses HTTP DELETE here and answers OK, after which the id drops out of
                    // the list.
                    Assert.AreEqual(HttpStatusCode.OK, api.Send(HttpMethod.Delete, $"{endpoint}/delete/{id}", null, token).StatusCode, endpoint);
                    Assert.That(Json(api.Send(HttpMethod.Get, endpoint, null, token)).Select(e => e["id"].Value<int>()), Has.No.Member(id), endpoint);

                    // An unknown id is refused.
                    Assert.AreEqual(HttpStatusCode.NotFound, api.Post($"{endpoint}/9999/toggle", null, token).StatusCode, endpoint);
                }

                // A signal body carrying only SignalId is refused with BadRequest.
                Assert.AreEqual(HttpStatusCode.BadRequest, api.Post("signal/add", new { SignalId = "sig-2" }, token).StatusCode);
            }
        }

        [Test]
        public void GraphTemplates_PerUser()
        {
            using (var api = new ApiHost())
            {
                // Graph templates are called without a token. Add answers OK with the new id as
                // the body, not Created with a Location header.
                var added = api.Post("graphtemplate/add", new { LoginId = 5, TemplateName = "Mine", TimeFrameGS = "h4s" });
                Assert.AreEqual(HttpStatusCode.OK, added.StatusCode);
                int id = ApiHost.Read<int>(added);
                Assert.That(id, Is.GreaterThan(0));

                // Update takes the id in the body rather than in the route.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("graphtemplate/update", new { Id = id, LoginId = 5, TemplateName = "Mine 2" }).StatusCode);
                Assert.AreEqual("Mine 2", Json(api.Post($"graphtemplate/Get/{id}"))["templateName"].Value<string>());
                // GetAll is keyed by login id: the template is listed for login 5 and not for
                // login 4.
                Assert.That(Json(api.Send(HttpMethod.Get, "graphtemplate/GetAll/5")).Select(t => t["id"].Value<int>()), Has.Member(id));
                Assert.That(Json(api.Send(HttpMethod.Get, "graphtemplate/GetAll/4")).Select(t => t["id"].Value<int>()), Has.No.Member(id));

                // After delete, the template is gone from its login's list, and Get on an unknown
                // id gives NotFound.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"graphtemplate/delete/{id}").StatusCode);
                Assert.That(Json(api.Send(HttpMethod.Get, "graphtemplate/GetAll/5")).Select(t => t["id"].Value<int>()), Has.No.Member(id));
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("graphtemplate/Get/9999").StatusCode);
            }
        }

        [Test]
        public void ReportFormats_AndTheirRoles()
        {
            using (var api = new ApiHost())
            {
                // Add returns the new id as the body. Active starts true so that the toggle below
                // can be seen switching it off.
                int format = ApiHost.Read<int>(api.Post("reportFormat/Add", new { FilenameFormat = "Statement_{0}.pdf", RegexRule = "^Statement_", Active = true }));
                Assert.AreEqual(HttpStatusCode.OK, api.Post("reportFormat/Update", new { Id = format, FilenameFormat = "Report_{0}.pdf", RegexRule = "^Report_", Active = true }).StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"reportFormat/{format}/toggle").StatusCode);
                var stored = Json(api.Post($"reportFormat/Get/{format}"));
                Assert.AreEqual("^Report_", stored["regexRule"].Value<string>());
                Assert.IsFalse(stored["active"].Value<bool>());
                Assert.That(Json(api.Post("reportFormat/GetAll/")).Select(f => f["id"].Value<int>()), Has.Member(format));

                // GetAllEnabled lists only active links, so after the toggle it is empty while
                // GetAll still includes the link.
                int role = ApiHost.Read<int>(api.Post("reportFormatRole/add", new { ReportFormatId = format, RoleId = 5, Active = true }));
                Assert.That(Json(api.Send(HttpMethod.Get, $"reportFormatRole/GetAllEnabled/{format}")).Select(r => r["id"].Value<int>()), Has.Member(role));
                Assert.That(Json(api.Send(HttpMethod.Get, "reportFormatRole/GetAllByRole/5")).Select(r => r["id"].Value<int>()), Has.Member(role));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"reportFormatRole/{role}/toggle").StatusCode);
                Assert.That(Json(api.Send(HttpMethod.Get, $"reportFormatRole/GetAllEnabled/{format}")), Is.Empty);
                Assert.That(Json(api.Send(HttpMethod.Get, $"reportFormatRole/GetAll/{format}")).Select(r => r["id"].Value<int>()), Has.Member(role));
                // Update with Active true turns the link back on, which Get confirms.
                Assert.AreEqual(HttpStatusCode.OK, api.Post("reportFormatRole/update", new { Id = role, Active = true }).StatusCode);
                Assert.IsTrue(Json(api.Post($"reportFormatRole/Get/{role}"))["active"].Value<bool>());

                // Deleting the link makes Get answer NotFound. Deleting an unknown format id also
                // answers NotFound.
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"reportFormatRole/delete/{role}").StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post($"reportFormatRole/Get/{role}").StatusCode);
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"reportFormat/Delete/{format}").StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("reportFormat/Delete/9999").StatusCode);
            }
        }

        [Test]
        public void EmailFormats_AddGetUpdateDelete()
        {
            using (var api = new ApiHost())
            {
                // E-mail format add answers Created with a Location pointing at Get, unlike graph
                // templates, which return only the id.
                var added = api.Post("EmailFormat/Add", new { Subject = "Shared chart", Message = "See {0}" });
                Assert.AreEqual(HttpStatusCode.Created, added.StatusCode);
                int id = Json(added)["id"].Value<int>();
                Assert.That(added.Headers.Location.ToString(), Does.EndWith($"/EmailFormat/Get/{id}").IgnoreCase);

                Assert.AreEqual(HttpStatusCode.OK, api.Post("EmailFormat/Update/", new { Id = id, Subject = "Shared chart", Message = "Look at {0}" }).StatusCode);
                Assert.AreEqual("Look at {0}", Json(api.Post($"EmailFormat/Get/{id}"))["message"].Value<string>());
                Assert.That(Json(api.Post("EmailFormat/GetAll/")).Select(f => f["id"].Value<int>()), Has.Member(id));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"EmailFormat/Delete/{id}").StatusCode);
                Assert.That(Json(api.Post("EmailFormat/GetAll/")).Select(f => f["id"].Value<int>()), Has.No.Member(id));
                // Updating an id that does not exist answers NotFound.
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("EmailFormat/Update/", new { Id = 9999, Subject = "x" }).StatusCode);
            }
        }

        [Test]
        public void Roles_AddFindByDescriptionUpdateDelete()
        {
            using (var api = new ApiHost())
            {
                // Role add answers Created with a Location pointing at the Get route.
                var added = api.Post("role/Add", new { Description = "AUDITOR" });
                Assert.AreEqual(HttpStatusCode.Created, added.StatusCode);
                int id = Json(added)["id"].Value<int>();
                Assert.That(added.Headers.Location.ToString(), Does.EndWith($"/role/Get/{id}").IgnoreCase);

                // GetDescription finds a role by the description posted in the body, and answers
                // NotFound when none matches.
                Assert.AreEqual(id, Json(api.Post("role/GetDescription", new { description = "AUDITOR" }))["id"].Value<int>());
                Assert.AreEqual(HttpStatusCode.OK, api.Post("role/Update", new { Id = id, Description = "AUDITORS" }).StatusCode);
                Assert.AreEqual("AUDITORS", Json(api.Post($"role/Get/{id}"))["description"].Value<string>());
                // The role list must contain the new id and must not contain -1.
                Assert.That(Json(api.Post("role/GetAll/")).Select(r => r["id"].Value<int>()), Has.Member(id).And.No.Member(-1));
                Assert.AreEqual(HttpStatusCode.OK, api.Post($"role/Delete/{id}").StatusCode);
                Assert.AreEqual(HttpStatusCode.NotFound, api.Post("role/GetDescription", new { description = "NO SUCH ROLE" }).StatusCode);
            }
        }
    }
}

/*
 * Checks that the API lists the seeded lookup rows without a token, some over POST and some over
 * GET. It also checks that reading a single role is refused without a token and allowed with the
 * admin token.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Entities;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    [TestFixture]
    public class LookupTests
    {
        [Test]
        public void Lookups_ListTheSeededRows_AndGetRoleWantsAToken()
        {
            using (var api = new ApiHost())
            {
                Assert.That(ApiHost.Read<List<Country>>(api.Post("Belderex/GetListOfCountries")), Has.Some.Matches<Country>(c => c.Description == "United States"));
                Assert.That(ApiHost.Read<List<Title>>(api.Post("Belderex/GetListOfTitles")), Has.Some.Matches<Title>(t => t.Description == "Dr."));
                Assert.That(ApiHost.Read<List<State>>(api.Post("Belderex/GetListOfStates")), Is.Not.Empty);
                // Exactly seven security questions must be seeded.
                Assert.That(ApiHost.Read<List<SecurityQuestion>>(api.Post("Belderex/GetListOfSecurityQuestions")), Has.Count.EqualTo(7));
                var roles = ApiHost.Read<List<Role>>(api.Send(HttpMethod.Get, "Belderex/GetListOfRoles"));
                Assert.That(roles, Has.Some.Matches<Role>(r => r.Description == "Guru"));
                // The role list must leave out any role with Id -1, and Role/GetAll must return as
                // many rows as this list does.
                Assert.That(roles, Has.None.Matches<Role>(r => r.Id == -1));
                Assert.That(ApiHost.Read<List<Role>>(api.Post("Role/GetAll/")), Has.Count.EqualTo(roles.Count));
                Assert.That(ApiHost.Read<List<Symbol>>(api.Send(HttpMethod.Get, "Belderex/GetListOfSymbols")), Has.Some.Matches<Symbol>(s => s.SymbolValue == "EURUSD"));
                Assert.That(ApiHost.Read<List<Period>>(api.Send(HttpMethod.Get, "Belderex/GetListOfPeriods")), Has.Some.Matches<Period>(p => p.PeriodValue == "H1"));

                // The same route is tried first without a token, expecting Unauthorized, then with
                // the admin token, which must return role 5 described as Guru.
                Assert.AreEqual(HttpStatusCode.Unauthorized, api.Send(HttpMethod.Get, "Belderex/GetRole/5").StatusCode);
                var role = ApiHost.Read<Role>(api.Send(HttpMethod.Get, "Belderex/GetRole/5", token: api.AdminToken()));
                Assert.AreEqual("Guru", role.Description);
            }
        }
    }
}

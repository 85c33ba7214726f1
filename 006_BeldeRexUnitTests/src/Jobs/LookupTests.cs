using System.Collections.Generic;
using System.Net;
using Entities;
using NUnit.Framework;

namespace BeldeRex.UnitTests.Jobs
{
    [TestFixture]
    public class LookupTests
    {
        [Test]
        public void Countries_AreTheSeededRows()
        {
            using (var api = new ApiHost())
            {
                var response = api.Post("Belderex/GetListOfCountries");

                Assert.AreEqual(HttpStatusCode.OK, response.StatusCode);
                Assert.That(ApiHost.Read<List<Country>>(response), Has.Some.Matches<Country>(c => c.Description == "United States"));
            }
        }
    }
}

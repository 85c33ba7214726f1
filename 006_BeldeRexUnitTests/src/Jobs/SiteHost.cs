using System;
using Microsoft.AspNetCore.Mvc.Testing;

namespace BeldeRex.UnitTests.Jobs
{
    /// <summary>
    /// The web site as its Program builds it (Startup, managers, views), in process; its managers
    /// call the running API at the appsettings' ServiceURL (https://localhost:44308/, started by
    /// scripts/test.sh).
    /// </summary>
    public class SiteHost : WebApplicationFactory<BeldeRex.Startup>
    {
        public SiteHost()
        {
            this.ClientOptions.BaseAddress = new Uri("https://localhost");
            this.ClientOptions.AllowAutoRedirect = false;
        }
    }
}

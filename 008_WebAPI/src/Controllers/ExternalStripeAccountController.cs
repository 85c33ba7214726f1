/*
 * Returns the external Stripe account stored for a login id, handing the route value to a new
 * ExternalStripeAccountDB and sending back its result, null included, unchanged.
 */
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class ExternalStripeAccountController : ControllerBase
    {
        [HttpPost("GetAccount/{loginId}")]
        public ActionResult<ExternalStripeAccount> GetAccount(int loginId)
        {
            DataAccess.ExternalStripeAccountDB objData = new DataAccess.ExternalStripeAccountDB();
            ExternalStripeAccount externalStripeAccount = objData.GetAccount(loginId);
            return externalStripeAccount;
        }
    }
}

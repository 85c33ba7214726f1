/*
 * Returns the external Stripe account record linked to a login, but only to the caller whose token
 * resolves, through the login service, to that same login id; any other or unresolved caller gets
 * Forbid.
 */
using System.Security.Claims;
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
        private readonly WebAPI.Services.Interfaces.ILoginService _loginService;

        public ExternalStripeAccountController(WebAPI.Services.Interfaces.ILoginService loginService)
        {
            _loginService = loginService;
        }

        [HttpPost("GetAccount/{loginId}")]
        public ActionResult<ExternalStripeAccount> GetAccount(int loginId)
        {
            // A missing NameIdentifier claim or an unknown user yields null, which never equals
            // the int loginId.
            if (loginId != _loginService.GetLoggedUser(User.FindFirst(ClaimTypes.NameIdentifier)?.Value)?.Id)
            {
                return Forbid();
            }
            DataAccess.ExternalStripeAccountDB objData = new DataAccess.ExternalStripeAccountDB();
            ExternalStripeAccount externalStripeAccount = objData.GetAccount(loginId);
            return externalStripeAccount;
        }
    }
}

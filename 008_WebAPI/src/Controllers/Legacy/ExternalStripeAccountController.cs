/*
 * Returns the external Stripe account record for a login on an authenticated POST, but only when
 * the requested login id equals the caller's own login, found through the name-identifier claim.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Entities.Legacy;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Data.SqlClient;
using Microsoft.AspNetCore.Authorization;


namespace WebAPI.Controllers.Legacy
{
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class ExternalStripeAccountController : ControllerBase
    {
        private readonly WebAPI.Services.Interfaces.ILoginService _loginService;

        public ExternalStripeAccountController(WebAPI.Services.Interfaces.ILoginService loginService)
        {
            _loginService = loginService;
        }

        #region BeldeRex.Api.Y3.ExternalStripeAccount

        [HttpPost("GetAccount/{loginId}")]
        public ActionResult<ExternalStripeAccount> GetAccount(int loginId)
        {
            // A missing claim or a null user makes the right side null, which never equals an int,
            // so those callers are forbidden too.
            if (loginId != _loginService.GetLoggedUser(User.FindFirst(ClaimTypes.NameIdentifier)?.Value)?.Id)
            {
                return Forbid();
            }
            // The data-access object is created per request rather than injected.
            DataAccess.ExternalStripeAccountDB station = new DataAccess.ExternalStripeAccountDB();

            ExternalStripeAccount _station = station.GetAccount(loginId);

            return _station;
        }

        #endregion
    }
}

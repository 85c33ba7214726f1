/*
 * Issues and revokes tokens under legacy/Token. GetToken is open to anonymous callers and hands
 * credentials to ITokenService; the cancel actions need an authenticated caller and delegate to
 * ICheckToken. All three services come through the constructor, so the container must register
 * each of them.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using Entities;
using Entities.Legacy;
using Business.Legacy;
using System.Runtime.InteropServices.ComTypes;
using System.Net.Mime;
using Microsoft.AspNetCore.Authorization;

namespace WebAPI.Controllers.Legacy
{
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class TokenController : ControllerBase
    {
        public TokenController(ITokenService tokenService, Business.Legacy.ICheckToken checkToken, WebAPI.Services.Interfaces.ILoginService loginService)
        {
            _tokenService = tokenService;
            _checkToken = checkToken;
            _loginService = loginService;
        }

        private ITokenService _tokenService;
        private readonly Business.Legacy.ICheckToken _checkToken;
        private readonly WebAPI.Services.Interfaces.ILoginService _loginService;

        /// <summary>
        /// [AllowAnonymous] overrides the class-level [Authorize] so a caller without a token can
        /// reach this action.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        [Route("GetToken/")]
        public ActionResult<User> GetToken([FromBody] Dictionary<string, string> validate)
        {
            Entities.Legacy.User u = new User();
            // A body lacking the username or password key makes the indexer throw
            // KeyNotFoundException. The ValidateUser result travels back in UserPassword, the only
            // field set on the new User.
            u.UserPassword = _tokenService.ValidateUser(validate["username"], validate["password"]);
            return u;
        }

        [HttpPost]
        [Route("CancelToken/")]
        public async Task<ActionResult<Boolean>> CancelAccessToken()
        {
            // An exception from DeactivateCurrentAsync propagates; otherwise the action answers
            // true whatever the call did.
            await _checkToken.DeactivateCurrentAsync();

            return true;
        }

        [HttpPost]
        [Route("CancelAllToken/")]
        public async Task<ActionResult<Boolean>> CancelAllToken()
        {
            // Unlike CancelAllTokenAdmin, no username is passed to AddDateUserChangedPW here.
            await _checkToken.AddDateUserChangedPW();

            return true;
        }

        [HttpPost]
        [Route("CancelAllTokenAdmin/{username}")]
        public async Task<ActionResult<Boolean>> CancelAllTokenAdmin(string username)
        {
            // The token names the caller only, so the role comes from the caller's login.
            if (_loginService.GetLoggedUser(User.FindFirst(ClaimTypes.NameIdentifier)?.Value)?.Role?.Description != "Administrator")
            {
                // Also reached when the claim is missing, no login matches or it has no role,
                // because the null-conditional chain then compares null; the match is ordinal and
                // case-sensitive.
                return Forbid();
            }

            await _checkToken.AddDateUserChangedPW(username);

            return true;
        }
    }
}

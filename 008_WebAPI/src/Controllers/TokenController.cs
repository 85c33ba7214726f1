/*
 * Issues access tokens and revokes them through injected services. GetToken is the only anonymous
 * action and answers on both Token/GetToken and Token/create. The cancel actions need a valid
 * token and either deactivate the caller's current token or record a password-change date, for the
 * caller or, after an administrator check, for a named user.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Business;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Entities;
using DataAccess;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class TokenController : ControllerBase
    {
        private ITokenService _tokenService;
        private readonly ICheckToken _checkToken;
        private readonly ILoginService _loginService;
       
        public TokenController(ITokenService tokenService, ICheckToken checkToken, ILoginService loginService)
        {
            _tokenService = tokenService;
            _checkToken = checkToken;
            _loginService = loginService;
        }

        [AllowAnonymous]
        [HttpPost("GetToken/")]
        [HttpPost("create")]
        public ActionResult<Token> GetToken([FromBody] Dictionary<string, string> validate)
        {
            // A missing "username" or "password" key throws KeyNotFoundException, and whatever
            // Create returns is sent back as the token.
            return _tokenService.Create(validate["username"], validate["password"]);
        }

        [HttpPost("CancelToken/")]
        public async Task<ActionResult<bool>> CancelAccessToken()
        {
            await _checkToken.DeactivateCurrentAsync();
            return true;
        }

        [HttpPost("CancelAllToken/")]
        public async Task<ActionResult<bool>> CancelAllToken()
        {
            // Called without a username, unlike the admin action below.
            await _checkToken.AddDateUserChangedPW();
            return true;
        }

        [HttpPost("CancelAllTokenAdmin/{username}")]
        public async Task<ActionResult<bool>> CancelAllTokenAdmin(string username)
        {
            // The token names the caller only, so the role comes from the caller's login.
            if (_loginService.GetLoggedUser(User.FindFirst(ClaimTypes.NameIdentifier)?.Value)?.Role?.Description != "Administrator")
            {
                // Any null along the chain, such as a missing NameIdentifier claim or an unknown
                // login, leaves the description unequal to "Administrator" and leads here. The
                // match is case-sensitive, so "administrator" is refused too.
                return Forbid();
            }
            await _checkToken.AddDateUserChangedPW(username);
            return true;
        }

    }
}

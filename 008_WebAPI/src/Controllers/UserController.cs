/*
 * Serves user profiles, contracts and security questions through the injected IUserService. The
 * class requires authentication, but the account-opening and security-question routes carry
 * AllowAnonymous. Profile and contract updates turn a false service result into 404. The
 * account-opening routes always answer with a fixed success message once the service call returns.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using WebAPI.Services.Interfaces;
using Entities;
using Entities.Requests;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class UserController : ControllerBase
    {
        private readonly IUserService userService;

        public UserController(IUserService userService)
        {
            this.userService = userService;
        }

        [HttpGet("")]
        public IActionResult GetAll()
        {
            var pos = userService.GetAll();
            return Ok(pos);
        }

        /// <summary>
        /// The path value is a login id, not a profile id, and the profile is looked up by it.
        /// </summary>
        [HttpGet("{loginId}")]
        public IActionResult Get(int loginId)
        {
            var pos = userService.GetUserProfileByLoginId(loginId);
            if (pos == null)
            {
                return NotFound("The user profile couldn't be found.");
            }
            return Ok(pos);
        }

        /// <summary>
        /// Also keyed by login id; a null developer profile gives 404.
        /// </summary>
        [HttpGet("developer/{loginId}")]
        public IActionResult GetDeveloperProfile(int loginId)
        {
            var pos = userService.GetDeveloperProfile(loginId);
            if (pos == null)
            {
                return NotFound("The developer profile couldn't be found.");
            }

            return Ok(pos);
        }

        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBody] UserProfile profile)
        {
            if (profile == null)
            {
                return BadRequest("Profile is null.");
            }

            // False from the service means no profile matched this id, so it maps to 404.
            var response = userService.Update(id, profile);
            if (!response)
            {
                return NotFound("The user profile couldn't be found.");
            }
            return Ok();
        }

        [HttpPost("updatecontract/{id}")]
        public IActionResult UpdateContract(int id, [FromBody] UserContract contract)
        {
            if (contract == null)
            {
                return BadRequest("Contract is null.");
            }

            // Contracts follow the same rule: false from the service gives 404.
            var response = userService.UpdateContract(id, contract);
            if (!response)
            {
                return NotFound("The user contract couldn't be found.");
            }

            return Ok();
        }

        [AllowAnonymous]
        [HttpPost("openaccount")]
        public IActionResult OpenAccount([FromBody] OpenTraderAccountRequest request)
        {
            // The request is split into its Profile and Answers parts, and the reply is the same
            // text whatever the service does without throwing.
            userService.OpenAccount(request.Profile, request.Answers);

            return Ok("Created Account");
        }

        [AllowAnonymous]
        [HttpPost("opendeveloperaccount")]
        public IActionResult OpenDeveloperAccount([FromBody] OpenDeveloperAccountRequest item)
        {
            // The whole developer request goes to the service in one piece, unlike OpenAccount,
            // which splits it.
            userService.OpenDeveloperAccount(
                item
            );

            return Ok("Created Account");
        }

        [AllowAnonymous]
        [HttpPost("GetUserSecurityQuestions/{username}")]
        public IEnumerable<UserAnswer> GetUserSecurityQuestions(string username)
        {
            // Returning the sequence directly makes the framework send it as 200, so an unknown
            // username gets whatever sequence the service returns.
            var response = userService.GetUserSecurityQuestions(username);
            return response;
        }

        [AllowAnonymous]
        [HttpPost("GetUserAnswers/{loginId}")]
        public ActionResult<IEnumerable<UserAnswer>> GetUserAnswers(int loginId)
        {
            // Answers are looked up by login id and wrapped in 200 without a not-found check.
            var response = userService.GetUserAnswers(loginId);
            return Ok(response);
        }

        [AllowAnonymous]
        [HttpGet("GetSecurityQuestion/{id}")]
        public SecurityQuestion GetSecurityQuestion(int id)
        {
            // The question comes back as the body as it is, so a null result is not turned into a
            // 404.
            var response = userService.GetSecurityQuestion(id);
            return response;
        }

        [HttpGet("basictraders")]
        public IActionResult GetListBasicTraders()
        {
            // The service result is wrapped in 200 without any filtering here.
            var response = userService.GetListBasicTraders();
            return Ok(response);
        }
    }
}

/*
 * Serves HTTP endpoints under the Login route for user records: lookup, create, update, delete,
 * toggle, credential checks that return a token, and password-recovery steps, each passed to the
 * injected login service. The class requires authentication. The username and email availability
 * checks, the forget-password check and the password reset carry AllowAnonymous, so they can be
 * called without it. A null, empty or false service result becomes a 404, except in the actions
 * that return the boolean itself.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Entities;
using WebAPI.Models.Requests;
using WebAPI.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class LoginController : ControllerBase
    {
        private readonly ILoginService loginService;
        public LoginController(ILoginService loginService)
        {
            this.loginService = loginService;
        }

        [HttpGet("{id}")]
        public IActionResult Get(int id)
        {
            Login login = loginService.Get(id);

            if (login == null)
            {
                return NotFound("The login record couldn't be found.");
            }

            return Ok(login);
        }


        /// <summary>
        /// Looks the user up by the username in the route, not by numeric id.
        /// </summary>
        [HttpGet("GetLoggedUser/{username}")]
        public IActionResult GetLoggedUser(string username)
        {
            Login login = loginService.GetLoggedUser(username);

            if (login == null)
            {
                return NotFound("The login record couldn't be found.");
            }

            return Ok(login);
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            IEnumerable<Login> logins = loginService.GetAll();

            return Ok(logins);
        }

        [HttpPost("Add")]
        public IActionResult Add([FromBody] Login login)
        {
            if (login == null)
                return BadRequest("Login is null.");

            loginService.Add(login);

            // Reads the record back by the Id left on the object after Add. A miss there yields
            // 404 even though Add has run.
            return Get(login.Id);
        }

        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBody] Login login)
        {
            if (login == null)
                return BadRequest("Login is null.");

            bool isFound = loginService.Update(id, login);

            if (!isFound)
            {
                return NotFound("The login record couldn't be found.");
            }

            return Ok();
        }

        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            bool isFound = loginService.Delete(id);

            if (!isFound)
            {
                return NotFound("The login record couldn't be found.");
            }

            // Success returns 204 with no body, whereas the other actions here return 200.
            return NoContent();
        }

        [HttpPost("{id}/toggle")]
        public IActionResult Toggle(int id)
        {
            bool isFound = loginService.Toggle(id);

            if (!isFound)
            {
                return NotFound("The login record couldn't be found.");
            }

            return Ok();
        }

        [HttpPost("ValidateLogin")]
        public ActionResult<IEnumerable<string>> ValidateLogin([FromBody] ValidateLoginRequest requestData)
        {
            string token = loginService.ValidateLogin(requestData.Username, requestData.Password);

            // A null or empty token means the credentials failed and becomes a 404. Otherwise the
            // token is wrapped in a one-element string array, so the body is a JSON array. The
            // cast is needed because the two branches of the conditional have no common type.
            return string.IsNullOrEmpty(token) ? (ActionResult<IEnumerable<string>>)NotFound("The entered credentials are invalid.") : new string[] { token };
        }

        [HttpPost("ForgotPassword")]
        public IActionResult ForgotPassword([FromBody] ForgotPasswordRequest requestData)
        {
            bool isFound = loginService.ForgotPassword(requestData.Username, requestData.Email);

            if (!isFound)
            {
                return NotFound("The entered credentials are invalid.");
            }

            return Ok(isFound);
        }

        [AllowAnonymous]
        [HttpPost("ValidateNewUsername/{username}")]
        public IActionResult ValidateNewUsername(string username)
        {
            // Returns the service's boolean with 200 in both cases, so the caller must read the
            // body to learn the result.
            bool isFound = loginService.ValidateNewUsername(username);
            return Ok(isFound);
        }

        [AllowAnonymous]
        [HttpPost("ValidateNewEmail/{email}")]
        public IActionResult ValidateNewEmail(string email)
        {
            bool isFound = loginService.ValidateNewEmail(email);
            return Ok(isFound);
        }

        [AllowAnonymous]
        [HttpPost("UserForgetPassword/")]
        public ActionResult<bool> UserForgetPassword([FromBody] UserForgetPassword validate) 
        {
            // The boolean converts to an ActionResult, giving a 200 response for both true and
            // false.
            bool userVerified = loginService.UserForgetPassword(validate.DateOfBirth, validate.Username, validate.Email);
            return userVerified;
        }

        [AllowAnonymous]
        [HttpPost("ResetPassword")]
        public ActionResult<bool> ResetPassword([FromBody] Dictionary<string, string> validate) 
        {
            // Reads the loginId and newPassword keys from a free-form dictionary. A missing key
            // throws KeyNotFoundException, and a non-numeric loginId makes int.Parse throw
            // FormatException; this action turns neither into a 400.
            bool passwordReset = loginService.ResetPassword(int.Parse(validate["loginId"]), validate["newPassword"]);
            return passwordReset;
        }
    }
}

/*
 * Serves create, read, update and delete operations and credential checks for Login records under
 * legacy/Login. Every decision is delegated to the injected ILoginService, and its answers are
 * turned into HTTP status codes. A null, empty or false answer becomes 404, and success becomes
 * 200, 201 or 204. The class requires authentication, but the username and email checks,
 * UserForgetPassword and ResetPassword are open to anonymous callers. Add depends on the route
 * name of Get to build its Location header.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Entities;
using WebAPI.Services.Interfaces;
using System.Collections.Generic;
using WebAPI.Models.Requests;
using Newtonsoft.Json; 

namespace WebAPI.Controllers.Legacy
{
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class LoginController : ControllerBase
    {
        /// <summary>
        /// Supplied by dependency injection; the controller holds no other state, so each action's
        /// outcome depends only on this service.
        /// </summary>
        private readonly ILoginService loginService;

        public LoginController(ILoginService loginService)
        {
            this.loginService = loginService;
        }

        /// <summary>
        /// The route name Get is what CreatedAtRoute in Add refers to, so renaming it breaks Add's
        /// 201 response.
        /// </summary>
        [HttpGet("{id}", Name = "Get")]
        public IActionResult Get(int id)
        {
            Login login = loginService.Get(id);

            if (login == null) {
                return NotFound("The login record couldn't be found.");
            }

            return Ok(login);
        }

         [HttpGet("GetLoggedUser/{username}")]
        public IActionResult GetLoggedUser(string username)
        {
            Login login = loginService.GetLoggedUser(username);

            if (login == null) {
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
            if (login == null) {
                return BadRequest("Login is null.");
            }

            loginService.Add(login);

            // login.Id is read after loginService.Add has run, so the Location link and the 201
            // body both carry the Id found on the object at that point.
            return CreatedAtRoute("Get", new { id = login.Id }, login);
        }

        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBody] Login login)
        {

          
            if (login == null) {
                return BadRequest("Login is null.");
            }

            // A false from Update is reported as 404, so any failure the service signals with
            // false looks to the client like a missing record.
            bool successful = loginService.Update(id, login);

            if (!successful) {
                return NotFound("The login record couldn't be found.");
            }

            return Ok();
        }

        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            bool successful = loginService.Delete(id);

            if (!successful) {
                return NotFound("The login record couldn't be found.");
            }

            // Success answers 204 with no body, while Update and Toggle answer 200.
            return NoContent();
        }

        /// <summary>
        /// The id is the route segment before toggle, as in legacy/Login/7/toggle.
        /// </summary>
        [HttpPost("{id}/toggle")]
        public IActionResult Toggle(int id)
        {
            bool successful = loginService.Toggle(id);

            if (!successful) {
                return NotFound("The login record couldn't be found.");
            }

            return Ok();
        }


        [HttpPost("ValidateLogin")]
        public ActionResult<IEnumerable<string>> ValidateLogin([FromBody] ValidateLoginRequest requestData)
        {
            // The service answers with a string: null or empty means the credentials are rejected,
            // and anything else is wrapped in a one-element array, so a response r is sent as [r].
            var response = loginService.ValidateLogin(requestData.Username, requestData.Password);

            if (string.IsNullOrEmpty(response)) {
                return NotFound("The entered credentials are invalid.");
            }


            return new string[] { response };
        }

        [HttpPost("ForgotPassword")]
        public IActionResult ForgotPassword([FromBody] ForgotPasswordRequest requestData)
        {
            // The bool itself is the 200 body, so a successful call always returns true.
            var response = loginService.ForgotPassword(requestData.Username, requestData.Email);

            if (!response) {
                return NotFound("The entered credentials are invalid.");
            }

            return Ok(response);
        }
        
        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so these checks work before a user
        /// has signed in.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("ValidateNewUsername/{username}")]
        public IActionResult ValidateNewUsername(string username)
        {
            var response = loginService.ValidateNewUsername(username);

            return Ok(response);
        }

        [AllowAnonymous]
        [HttpPost("ValidateNewEmail/{email}")]
        public IActionResult ValidateNewEmail(string email)
        {
            var response = loginService.ValidateNewEmail(email);

            return Ok(response);
        }

        [AllowAnonymous]
        [HttpPost("UserForgetPassword/")]
        public ActionResult<bool> UserForgetPassword([FromBody] UserForgetPassword validate)
        { 
           
          var result= loginService.UserForgetPassword( validate.DateOfBirth, validate.Username, validate.Email); 
           return result;
        }


        [AllowAnonymous]
        [HttpPost("ResetPassword")]
        public ActionResult<bool> ResetPassword([FromBody] Dictionary<string,string> validate)
        { 

          // The body must hold the keys loginId and newPassword. A missing key throws
          // KeyNotFoundException, and a non-numeric loginId throws FormatException from int.Parse.
          var result= loginService.ResetPassword(int.Parse(validate["loginId"]), validate["newPassword"]); 
           return result;
        }

    }
}

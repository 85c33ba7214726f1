/*
 * Exposes authenticated HTTP endpoints for forex accounts: reading, creating, updating, deleting
 * and validating account records, and logging balances, orders, deals and positions against them.
 * Every action hands its work to the injected forex service. The only exception is validation,
 * which first loads the account and then passes it to the validation service. Write endpoints
 * guard their key id before calling the service and turn a false result into 400 or 404. The login
 * service is used only to work out which accounts the current caller may list.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using Entities;
using WebAPI.Models.Requests;
using WebAPI.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
namespace WebAPI.Controllers
{
    /// <summary>
    /// Authorize covers every action, so unauthenticated requests never reach these methods; the
    /// [controller] token makes routes start with "Forex".
    /// </summary>
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class ForexController : ControllerBase
    {
        private readonly IForexService forexService;
        private readonly IValidateForexService validateForexService;
        private readonly ILoginService loginService;
        public ForexController(IForexService forexService, IValidateForexService validateForexService, ILoginService loginService)
        {
            this.forexService = forexService;
            this.validateForexService = validateForexService;
            this.loginService = loginService;
        }

        [HttpGet("{id}")]
        public IActionResult Get(int id)
        {
            ForexLogin forex = forexService.Get(id);

            if (forex == null)
            {
                return NotFound("The forex account couldn't be found.");
            }

            return Ok(forex);
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            // The caller is resolved from the NameIdentifier claim; a missing claim or unknown
            // user leaves caller null.
            Login caller = loginService.GetLoggedUser(User.FindFirst(ClaimTypes.NameIdentifier)?.Value);
            // Administrators get every account, anyone else only their own; a null caller falls
            // back to login id 0. The role match is exact and case-sensitive.
            IEnumerable<ForexLogin>  forex = caller?.Role?.Description == "Administrator" ? forexService.GetAll() : forexService.GetAll(caller?.Id ?? 0);
            return Ok(forex);
        }

        /// <summary>
        /// Unlike the parameterless GetAll, this overload filters by the route's login id without
        /// looking at the caller's role.
        /// </summary>
        [HttpGet("login/{loginId}")]
        public IActionResult GetAll(int loginId)
        {
            IEnumerable<ForexLogin> forex = forexService.GetAll(loginId);
            return Ok(forex);
        }

        [HttpPost("GetForexLoginId")]
        public IActionResult GetLogin([FromBody] GetLoginIdByForexRequest request)
        {
            // Zero or negative ids are rejected before the lookup; ServerName is passed through
            // unchecked, so the account is found by id together with server.
            if(request.ForexId <= 0)
            {
                return BadRequest("Forex account is not found.");
            }
            ForexLogin forex = new ForexLogin();
            forex = forexService.GetByForexId(request.ForexId, request.ServerName);
            return Ok(forex);
        }


        [HttpPost("LogForexBalance")]
        public IActionResult LogForexBalance([FromBody] LogForexRequest request)
        {
            if (request.LoginId <= 0 )
            {
                return BadRequest("Forex account is not found.");
            }
            //yyyy.MM.dd HH:mm:ss
            string time = request.TimeSlot;

            // ParseExact with the invariant culture accepts only this exact pattern (four-digit
            // year, dot separators, 24-hour clock). Any other string throws a FormatException here
            // rather than producing a BadRequest.
            DateTime date_ = DateTime.ParseExact(time, "yyyy.MM.dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            // A single reading becomes a one-sample candle: for Value 1050.25, Open, High, Low and
            // Close are all 1050.25 and Volume is 1.
            ForexBalance balance = new ForexBalance()
            {
                LoginId = request.LoginId,
                Open = request.Value,
                High=request.Value,
                Low = request.Value,
                Close = request.Value,
                Volume=1,
                TimeSlot = date_
            };
            
            bool log = forexService.LogForexBalance(balance);
            if (!log)
            {
                return BadRequest("Balance was unsuccesful");
            }
            return Ok("Balance was succesfully logged.");
        }
         
        [HttpPost("LogForexOrder")]
        public IActionResult LogForexOrder([FromBody] ForexOrder request)
        {
            // Orders are tied to an account by ForexLoginId, which must be positive.
            if (request.ForexLoginId <= 0)
            {
                return BadRequest("Forex account is not found.");
            }

            bool log = forexService.LogOrder(request);
            if (!log)
            {
                return BadRequest();
            }
            return Ok("Order was succesfully logged.");
        }

        [HttpPost("LogForexDeal")]
        public IActionResult LogForexDeal([FromBody] ForexDeal request)
        {
            // Deals use the same positive ForexLoginId guard as orders.
            if (request.ForexLoginId <= 0)
            {
                return BadRequest("Forex account is not found.");
            }

            bool log = forexService.LogDeal(request);
            if (!log)
            {
                return BadRequest();
            }
            return Ok("Deal was succesfully logged.");
        }

        [HttpPost("LogForexPosition")]
        public IActionResult LogForexPosition([FromBody] ForexPosition request)
        {
            // Positions are checked on ForexAccountNumber rather than ForexLoginId.
            if (request.ForexAccountNumber <= 0)
            {
                return BadRequest("Forex account is not found.");
            }

            bool log = forexService.LogPosition(request);
            if (!log)
            {
                return BadRequest();
            }
            return Ok("Position was succesfully logged.");
        }

        [HttpPost]
        public IActionResult Add([FromBody] ForexLogin forex)
        {
            if (forex == null)
                return BadRequest("Forex account is null.");

            forexService.Add(forex);

            // The response goes through Get using forex.Id after Add, so it carries the record as
            // the service returns it. If that id finds nothing, the result is NotFound.
            return Get(forex.Id);
        }

        [HttpPost("{id}/update")]
        public IActionResult Update(int id, [FromBody] ForexLogin forex)
        {
            if (forex == null)
                return BadRequest("Forex account is null.");

            // The service returns false when no record has this id, which becomes a 404.
            bool isFound = forexService.Update(id, forex);

            if (!isFound)
                return NotFound("The forex account couldn't be found.");

            return Ok();
        }

        [HttpDelete("{id}/delete")]
        public IActionResult Delete(int id)
        {
            // The service returns false when nothing was removed for this id, which becomes a 404.
            bool isFound = forexService.Delete(id);

            if (!isFound)
            {
                return NotFound("The forex account couldn't be found.");

            }
            return Ok();
        }

        [HttpPost("{id}/validate")]
        public IActionResult ValidateForexAccount(int id)
        {
            ForexLogin forex = forexService.Get(id);

            if (forex == null)
            {
                return NotFound("The forex account couldn't be found.");

            }

            // Validation uses the stored id and password, since this action takes no request body.
            bool isValid = validateForexService.ValidateForexAccount(forex.Id, forex.Password);
            if (!isValid)
            {
                // ValidationProblem with no arguments returns a 400 problem-details response built
                // from the current ModelState.
                return ValidationProblem();
            }

            return Ok();
        }
    }
}

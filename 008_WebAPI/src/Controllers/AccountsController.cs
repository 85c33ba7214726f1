/*
 * Handles account records over HTTP by handing each route id and body to the accounts service and
 * turning its result into a status code. Lookups that return null and changes that return false
 * both become 404, and a null body becomes 400. Creation answers 201 with a link built from the
 * named "GetAccount" route.
 */
using Entities;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class AccountsController : ControllerBase
    {
        private readonly IAccountsService _accountsService;

        public AccountsController(IAccountsService accountsService)
        {
            _accountsService = accountsService;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var accounts = _accountsService.GetAll();
            return Ok(accounts);
        }

        /// <summary>
        /// Add builds its Location header from this route name, so renaming it here without
        /// changing the CreatedAtRoute call breaks creation responses.
        /// </summary>
        [HttpGet("{id}", Name = "GetAccount")]
        public IActionResult Get(int id)
        {
            var acc = _accountsService.Get(id);
            if (acc == null)
            {
                return NotFound("The account record couldn't be found.");
            }
            return Ok(acc);
        }

        [HttpPost("add")]
        public IActionResult Add([FromBody] Account Account)
        {
            if (Account == null)
            {
                return BadRequest("Account is null.");
            }
            _accountsService.Add(Account);
            // The id in the link is read from the entity after Add returns, so it reflects
            // whatever Id the object holds at that point.
            return CreatedAtRoute("GetAccount", new { id = Account.Id }, Account);
        }


        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBodyAttribute] Account Account)
        {
            if (Account == null)
            {
                return BadRequest("Account is null.");
            }
            var update = _accountsService.Update(id, Account);
            if (!update)
            {
                return NotFound("The account record couldn't be found.");
            }
            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public IActionResult Delete(int id)
        {
            var delete = _accountsService.Delete(id);
            if (!delete)
            {
                return NotFound("The account record couldn't be found.");
            }
            return Ok();
        }

        /// <summary>
        /// The balance change is the whole request body as a bare JSON number, such as -25.5, not
        /// an object wrapping it.
        /// </summary>
        [HttpPost("changebalance/{id}")]
        public IActionResult ChangeBalance(int id, [FromBodyAttribute] double change)
        {
            var update = _accountsService.ChangeBalance(id, change);
            if (!update)
            {
                return NotFound("The account record couldn't be found.");
            }
            return Ok();
        }

        /// <summary>
        /// The description is sent as a quoted JSON string literal, and any false result from the
        /// service, such as an unknown id, is reported as 404.
        /// </summary>
        [HttpPost("adddescription/{id}")]
        public IActionResult AddDescription(int id, [FromBodyAttribute] string description)
        {
            var delete = _accountsService.AddDescription(id, description);
            if (!delete)
            {
                return NotFound("The account record couldn't be found.");
            }
            return Ok();
        }
    }
}

/*
 * Handles bank-account records over HTTP in the same way as the accounts controller: the
 * bank-account service does the work, and its null or false results become 404. A null body
 * becomes 400. Creation answers 201 through the "GetBankAccount" route, whose name must stay
 * distinct from "GetAccount" because route names are global across controllers.
 */
using Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class BankAccountController : ControllerBase
    {
        private readonly IBankAccountService _bankAccountService;

        public BankAccountController(IBankAccountService accountsService)
        {
            _bankAccountService = accountsService;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var accounts = _bankAccountService.GetAll();
            return Ok(accounts);
        }

        [HttpGet("{id}", Name = "GetBankAccount")]
        public IActionResult Get(int id)
        {
            var acc = _bankAccountService.Get(id);
            if (acc == null)
            {
                return NotFound("The bank account record couldn't be found.");
            }
            return Ok(acc);
        }

        [HttpPost("add")]
        public IActionResult Add([FromBody] BankAccount Account)
        {
            if (Account == null)
            {
                return BadRequest("Bank account is null.");
            }

            _bankAccountService.Add(Account);
            // The Location link uses the Id the entity holds after the service's Add returns.
            return CreatedAtRoute("GetBankAccount", new { id = Account.Id }, Account);
        }


        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBodyAttribute] BankAccount Account)
        {
            if (Account == null)
            {
                return BadRequest("Bank account is null.");
            }
            var update = _bankAccountService.Update(id, Account);
            if (!update)
            {
                return NotFound("The bank account record couldn't be found.");
            }
            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public IActionResult Delete(int id)
        {
            var delete = _bankAccountService.Delete(id);
            if (!delete)
            {
                return NotFound("The bank account record couldn't be found.");
            }
            return Ok();
        }

        /// <summary>
        /// The nickname is the whole body as a JSON string literal, and a false result for any
        /// reason is reported as not found.
        /// </summary>
        [HttpPost("addnickname/{id}")]
        public IActionResult AddNickname(int id, [FromBodyAttribute] string nickname)
        {
            var nickadd = _bankAccountService.AddNickname(id, nickname);
            if (!nickadd)
            {
                return NotFound("The bank account record couldn't be found.");
            }
            return Ok();
        }

        /// <summary>
        /// The route id is passed as the owner id, and no NotFound check is made here, so the
        /// service's result, empty or not, is returned with 200.
        /// </summary>
        [HttpGet("getuserbankaccounts/{id}")]
        public IActionResult GetUserAccounts(int id)
        {
            var result = _bankAccountService.GetUserBankAccounts(id);
            return Ok(result);
        }
    }
}

/*
 * Serves Transaction records by id, by external id and by login id, and supports add, update and
 * delete, all through the injected ITransactionService. Missing lookups and false results become
 * 404, and Add answers 201 pointing at the named Get route. Invalidate and Approve carry
 * AllowAnonymous and return the service's bool as the response body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using WebAPI.Services.Interfaces;
using Entities;
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class TransactionController : ControllerBase
    {
        private readonly ITransactionService _transactionService;

        public TransactionController(ITransactionService transactionService)
        {
            _transactionService = transactionService;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var transactions = _transactionService.GetAll();
            return Ok(transactions);
        }

        /// <summary>
        /// Add uses the route name GetTransaction for its Location, so both must stay the same.
        /// </summary>
        [HttpGet("{id}", Name = "GetTransaction")]
        public IActionResult Get(int id)
        {
            var transaction = _transactionService.Get(id);
            if (transaction == null)
            {
                return NotFound("The transaction record couldn't be found.");
            }
            return Ok(transaction);
        }

        /// <summary>
        /// The path string is passed unchanged, and a null result gives 404.
        /// </summary>
        [HttpGet("getbyexternalid/{externalId}")]
        public IActionResult GetByExternalId(string externalId)
        {
            var transaction = _transactionService.GetByExternalId(externalId);
            if (transaction == null)
            {
                return NotFound("The transaction record couldn't be found.");
            }
            return Ok(transaction);
        }

        /// <summary>
        /// The list is returned as 200 even when it is empty.
        /// </summary>
        [HttpGet("getallbyloginid/{loginId}")]
        public IActionResult GetAllByLoginId(int loginId)
        {
            var transactions = _transactionService.GetAllByLoginId(loginId);
            return Ok(transactions);
        }

        [HttpPost("add")]
        public IActionResult Add([FromBody] Transaction Transaction)
        {
            if (Transaction == null)
            {
                return BadRequest("This transaction is null.");
            }

            _transactionService.Add(Transaction);
            // Transaction.Id is read after the service call, so the Location uses the Id that Add
            // set on the object.
            return CreatedAtRoute("GetTransaction", new { id = Transaction.Id }, Transaction);
        }

        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBody] Transaction Transaction)
        {
            if (Transaction == null)
            {
                return BadRequest("Account is null.");
            }

            // False from the service is taken to mean no transaction has this id, so it returns
            // 404.
            var response = _transactionService.Update(id, Transaction);
            if (!response)
            {
                return NotFound("The account record couldn't be found.");
            }

            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public IActionResult Delete(int id)
        {
            var response = _transactionService.Delete(id);
            if (!response)
            {
                return NotFound("The transaction record couldn't be found.");
            }

            return Ok();
        }

        [AllowAnonymous]
        [HttpPost("invalidate/")]
        public ActionResult<bool> Invalidate([FromBody] Dictionary<string, string> data)
        {
            // The body must hold transactionId as an integer string and reason as text; a missing
            // key throws KeyNotFoundException and a non-numeric id throws FormatException.
            return _transactionService.Invalidate(Convert.ToInt32(data["transactionId"]), data["reason"]);
        }

        [AllowAnonymous]
        [HttpPost("approve/{transactionId}")]
        public ActionResult<bool> Approve(int transactionId)
        {
            // The service's bool is sent back as the body, with 200 for both true and false.
            return _transactionService.Approve(transactionId);
        }
    }
}

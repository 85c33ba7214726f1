/*
 * Reads, creates and updates user contracts through the contract service, and every action
 * requires authorization at class level. A contract can be looked up by its own id or by login id.
 * Null lookups and false updates become 404.
 */
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class ContractController : ControllerBase
    {
        private readonly IContractService contractService;

        public ContractController(IContractService contractService)
        {
            this.contractService = contractService;
        }

        [HttpGet("{id}")]
        public IActionResult Get(int id)
        {
            var contract = contractService.Get(id);
            if(contract == null)
            {
                return NotFound("The contract record couldn't be found.");
            }
            return Ok(contract);
        }

        /// <summary>
        /// The parameter name must match the route token "loginid" for the value to bind; the
        /// binding ignores case.
        /// </summary>
        [HttpGet("login/{loginid}")]
        public IActionResult GetByLoginId(int loginid)
        {
            var contract = contractService.GetByLoginId(loginid);
            if (contract == null)
            {
                return NotFound("The contract record couldn't be found.");
            }
            return Ok(contract);
        }

        [HttpPost("add")]
        public ActionResult<int> Add([FromBody] UserContract contract)
        {
            if (contract == null)
            {
                return BadRequest("Contract is null.");
            }

            contractService.Add(contract);
            // The int converts implicitly to ActionResult<int>, so the client gets 200 with the
            // new id in the body rather than 201 with a location. The id is whatever the entity
            // holds after Add.
            return contract.Id;
        }

        [HttpPost("update/{id}")]
        public ActionResult<int> Update(int id, [FromBody] UserContract contract)
        {
            if(contract == null)
            {
                return BadRequest("Contract is null.");
            }

            bool update = contractService.Update(id, contract);
            if (!update)
            {
                return NotFound("The contract record couldn't be found.");
            }

            return Ok();
        }
    }
}

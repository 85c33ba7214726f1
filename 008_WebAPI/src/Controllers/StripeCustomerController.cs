/*
 * Exposes create, read, update and delete routes for StripeCustomer records. All storage is left
 * to the injected IStripeCustomerService. A null from Get, or false from Update or Delete, becomes
 * a 404 with a fixed message. Add answers 201 with a Location that points back at the named Get
 * route.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using WebAPI.Services.Interfaces;
using Entities;


namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class StripeCustomerController : ControllerBase
    {
        private readonly IStripeCustomerService _stripeCustomerService;

        public StripeCustomerController(IStripeCustomerService stripeCustomerService)
        {
            _stripeCustomerService = stripeCustomerService;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var pos = _stripeCustomerService.GetAll();
            return Ok(pos);
        }

        /// <summary>
        /// Add uses the route name GetStripeCustomer to build its Location, so both must keep the
        /// same name.
        /// </summary>
        [HttpGet("{id}", Name = "GetStripeCustomer")]
        public IActionResult Get(int id)
        {
            var pos = _stripeCustomerService.Get(id);
            if (pos == null)
            {
                return NotFound("The stripe customer record couldn't be found.");
            }
            return Ok(pos);
        }

        [HttpPost("add")]
        public IActionResult Add([FromBody] StripeCustomer Customer)
        {
            if (Customer == null)
            {
                return BadRequest("Stripe customer is null.");
            }

            _stripeCustomerService.Add(Customer);
            // Customer.Id is read after the service call, so the Location and body carry whatever
            // Id Add left on the object.
            return CreatedAtRoute("GetStripeCustomer", new { id = Customer.Id }, Customer);
        }

        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBody] StripeCustomer Customer)
        {
            if (Customer == null)
            {
                return BadRequest("Stripe customer record is null.");
            }

            // False here means the service found no record with this id, which is why it maps to
            // 404 and not 400.
            var response = _stripeCustomerService.Update(id, Customer);
            if (!response)
            {
                return NotFound("The stripe customer record couldn't be found.");
            }

            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public IActionResult Delete(int id)
        {
            var response = _stripeCustomerService.Delete(id);
            if (!response)
            {
                return NotFound("The stripe customer record couldn't be found.");
            }

            return Ok();
        }
    }
}

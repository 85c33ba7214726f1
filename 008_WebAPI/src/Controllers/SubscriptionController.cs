/*
 * Maps HTTP routes for Subscription records onto the injected ISubscriptionService and returns
 * what it gives back. Lookups go either by numeric id or by an external id string. The
 * updateByExternalId route resolves the external id to the internal Id first, then reuses the
 * ordinary Update path. Null results become 404, except during that external-id resolution, where
 * a miss returns 400. The payment check and the login lookup pass the service result straight
 * through as 200, with no not-found handling.
 */
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class SubscriptionController : ControllerBase
    {
        private readonly ISubscriptionService _subscriptionService;

        public SubscriptionController(ISubscriptionService subscriptionService)
        {
            _subscriptionService = subscriptionService;
        }

        [HttpGet]
        public IActionResult GetAllSubscriptions()
        {
            var subscriptions = _subscriptionService.GetAllSubscriptions();
            return Ok(subscriptions);
        }

        /// <summary>
        /// Add uses the route name GetSubscription for its Location, so both must stay the same.
        /// </summary>
        [HttpGet("{id}", Name = "GetSubscription")]
        public IActionResult GetSubscription(int id)
        {
            var subscription = _subscriptionService.GetSubscription(id);
            if (subscription == null)
            {
                return NotFound("The Subscription record couldn't be found.");
            }
            return Ok(subscription);
        }

        [HttpPost("add")]
        public IActionResult Add([FromBody] Subscription subscription)
        {
            if (subscription == null)
            {
                return BadRequest("Subscription is null.");
            }
            
            _subscriptionService.Add(subscription);
            // subscription.Id is read after Add, so the Location holds whatever Id the service set
            // on the object.
            return CreatedAtRoute("GetSubscription", new { id = subscription.Id }, subscription);
        }

        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBody] Subscription subscription)
        {
            if (subscription == null)
            {
                return BadRequest("Account is null.");
            }

            var response = _subscriptionService.Update(id, subscription);
            if (!response)
            {
                return NotFound("The Subscription record couldn't be found.");
            }
            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public IActionResult Delete(int id)
        {
            var response = _subscriptionService.DeleteSubscription(id);
            if (!response)
            {
                return NotFound("The Subscription record couldn't be found.");
            }

            return Ok();
        }

        /// <summary>
        /// Every string in the path segment is forwarded unchanged; a null result from the service
        /// gives 404.
        /// </summary>
        [HttpGet("getByExternalId/{externalId}")]
        public IActionResult GetSubscriptionByExternalId(string externalId)
        {
            var subscription = _subscriptionService.GetSubscriptionByExternalId(externalId);
            if (subscription == null)
            {
                return NotFound("The Subscription record couldn't be found.");
            }
            return Ok(subscription);
        }

        [HttpPost("updateByExternalId/{externalId}")]
        public IActionResult UpdateByExternalId(string externalId, [FromBody] Subscription subscription)
        {
            if (subscription == null)
            {
                return BadRequest("Subscription is null.");
            }

            // The external id only locates the stored record; the body does not need to carry the
            // internal Id.
            var sub = _subscriptionService.GetSubscriptionByExternalId(externalId);
            if(sub == null)
            {
                // A failed resolution answers 400, while a miss in the following Update answers
                // 404.
                return BadRequest("Subscription from external id is null.");
            }
            var Id = sub.Id;
            // The resolved internal Id, not any Id inside the body, selects the record the service
            // updates.
            var response = _subscriptionService.Update(Id, subscription);
            if (!response)
            {
                return NotFound("The Subscription record couldn't be found.");
            }

            return Ok();
        }

        [HttpGet("hasUserPaidForSubscription/{loginId}")]
        public IActionResult HasUserPaidForSubscription(int loginId)
        {
            // The service result is always wrapped in 200, so an unknown loginId gets whatever
            // value the service returns for it.
            var hasUserPaid = _subscriptionService.HasUserPaidForSubscription(loginId);
            return Ok(hasUserPaid);
        }

        [HttpGet("getByLoginId/{loginId}")]
        public IActionResult GetByLoginId(int loginId)
        {
            // No null check here, so a missing record comes back as 200 with whatever the service
            // returned.
            var response = _subscriptionService.GetByLoginId(loginId);
            return Ok(response);
        }
    }
}

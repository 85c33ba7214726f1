/*
 * Lists, reads, creates, updates, deletes and toggles expert advisors through the expert-advisor
 * service, and every action needs an authenticated caller. Null bodies become 400, and a null
 * lookup or a false result from update, delete or toggle becomes 404. Creation answers 201 through
 * the "GetExpertAdvisor" route. A separate route returns only the advisors the service reports as
 * enabled.
 */
using System.Collections.Generic;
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
    public class ExpertAdvisorController : ControllerBase
    {
        private readonly IExpertAdvisorService expertAdvisorService;

        public ExpertAdvisorController(IExpertAdvisorService expertAdvisorService)
        {
            this.expertAdvisorService = expertAdvisorService;
        }

        [HttpGet("")]
        public ActionResult<IEnumerable<ExpertAdvisor>> GetAll()
        {
            var expertAdvisors = expertAdvisorService.GetAll();
            return Ok(expertAdvisors);
        }

        /// <summary>
        /// The id parameter is an int but the template has no constraint; "get-enabled" still
        /// reaches its own action because literal segments outrank parameter segments in routing.
        /// </summary>
        [HttpGet("{id}", Name = "GetExpertAdvisor")]
        public ActionResult<ExpertAdvisor> Get(int id)
        {
            var expertAdvisor = expertAdvisorService.Get(id);
            if(expertAdvisor == null)
            {
                return NotFound("The expert advisor record couldn't be found.");
            }
            return Ok(expertAdvisor);
        }

        [HttpPost("add")]
        public ActionResult<int> Add([FromBody] ExpertAdvisor expertAdvisor)
        {
            if (expertAdvisor == null)
            {
                return BadRequest("Expert advisor is null.");
            }

            expertAdvisorService.Add(expertAdvisor);
            // The location id is taken from the advisor after the service's Add returns.
            return CreatedAtRoute("GetExpertAdvisor", new { id = expertAdvisor.Id }, expertAdvisor);
        }

        [HttpPost("update/{id}")]
        public ActionResult<int> Update(int id, [FromBody] ExpertAdvisor expertAdvisor)
        {
            if(expertAdvisor == null)
            {
                return BadRequest("Expert advisor is null.");
            }

            bool update = expertAdvisorService.Update(id, expertAdvisor);
            if (!update)
            {
                return NotFound("The expert advisor record couldn't be found.");
            }

            return Ok();
        }

        /// <summary>
        /// Delete uses the DELETE verb, while update and toggle use POST.
        /// </summary>
        [HttpDelete("delete/{id}")]
        public ActionResult<int> Delete(int id)
        {
            bool delete = expertAdvisorService.Delete(id);
            if (!delete)
            {
                return NotFound("The expert advisor record couldn't be found.");
            }

            return Ok();
        }

        /// <summary>
        /// The id sits before the literal "toggle", so a POST to "5/toggle" passes 5 to the
        /// service's Toggle, and a false result becomes 404.
        /// </summary>
        [HttpPost("{id}/toggle")]
        public ActionResult<int> Toggle(int id)
        {
            bool toggle = expertAdvisorService.Toggle(id);
            if (!toggle)
            {
                return NotFound("The expert advisor record couldn't be found.");
            }

            return Ok();
        }


        [HttpGet("get-enabled")]
        public ActionResult<IEnumerable<ExpertAdvisor>> GetAllEnabled()
        {
            var expertAdvisors = expertAdvisorService.GetAllEnabled();
            return Ok(expertAdvisors);
        }
    }
}

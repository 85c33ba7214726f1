/*
 * Manages email-format records through the email-format service, and every action, reads included,
 * is mapped to POST. Null bodies give 400 and missing records give 404. Successful updates and
 * deletes return the boolean true in the body.
 */
using Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class EmailFormatController: ControllerBase
    {
        private readonly IEmailFormatService EmailFormatService;

        public EmailFormatController(IEmailFormatService EmailFormatService)
        {
            this.EmailFormatService = EmailFormatService;
        }
        
        [HttpPost("Add/")]
        public IActionResult Add([FromBody] EmailFormat entity)
        {
            if (entity == null)
            {
                return BadRequest("Email Format is null.");
            }

            EmailFormatService.Add(entity);
            // The link is built from the named route on Get further down; that route is a POST,
            // but link generation ignores the verb.
            return CreatedAtRoute("GetEmailFormat", new { id = entity.Id }, entity);
        }
        
        [HttpPost("Update/")]
        public IActionResult Update([FromBody] EmailFormat entity)
        {
            if (entity == null)
            {
                return BadRequest("Email Format is null.");
            }

            // The id comes from the body rather than the route, so a body without an Id sends the
            // default 0 to the service.
            bool updated = EmailFormatService.Update(entity.Id, entity);
            if (!updated)
            {
                return NotFound("The Email Format record couldn't be found.");
            }
            
            return Ok(updated);
        }
        
        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            bool deleted = EmailFormatService.Delete(id);
            if (!deleted)
            {
                return NotFound("The Email Format record couldn't be found.");
            }
            return Ok(deleted);
        }

        /// <summary>
        /// Add's CreatedAtRoute refers to this Name, so both must change together.
        /// </summary>
        [HttpPost("Get/{id}", Name = "GetEmailFormat")]
        public IActionResult Get(int id)
        {
            EmailFormat EmailFormat = EmailFormatService.Get(id);
            if (EmailFormat == null)
            {
                return NotFound("The Email Format record couldn't be found.");
            }
            return Ok(EmailFormat);
        }
        
        [HttpPost("GetAll/")]
        public IActionResult GetAll()
        {
            var items = EmailFormatService.GetAll();
            return Ok(items);
        }
    }
}

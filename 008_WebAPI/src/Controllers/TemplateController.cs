/*
 * Gives authenticated callers create, read, update, delete and toggle routes for templates, all
 * handled by the injected ITemplateService. Reads are typed as Script while writes take a Template
 * body. A false result from Update, Delete or Toggle becomes 404. Add returns 201 with a Location
 * pointing at the named Get route.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using WebAPI.Services.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class TemplateController : ControllerBase
    {
        private readonly ITemplateService TemplateService;

        public TemplateController(ITemplateService templateService)
        {
            TemplateService = templateService;
        }

        [HttpGet]
        public ActionResult<IEnumerable<Script>> GetAll()
        {
            var templates = TemplateService.GetAll();
            return Ok(templates);
        }

        /// <summary>
        /// Add uses the route name GetTemplate for its Location, so both must stay the same.
        /// </summary>
        [HttpGet("{id}", Name = "GetTemplate")]
        public ActionResult<Script> Get(int id)
        {
            var template = TemplateService.Get(id);
            if (template == null)
            {
                return NotFound("The Template record couldn't be found.");
            }
            return Ok(template);
        }
        [HttpPost("add")]
        public ActionResult<int> Add([FromBody] Template t)
        {
            if(t == null)
            {
                return BadRequest("template is null.");
            }

            TemplateService.Add(t);
            // t.Id is read after the service call, so the Location holds whatever Id Add left on
            // the template.
            return CreatedAtRoute("GetTemplate", new { id = t.Id }, t);
        }
        [HttpPost("update/{id}")]
        public ActionResult<int> Update(int id, [FromBody] Template t)
        {
            if(t == null)
            {
                return BadRequest("template is null.");
            }
            // False from the service means no template has this id, so it maps to 404.
            var response = TemplateService.Update(id, t);
            if (!response)
            {
                return NotFound("The Template record couldn't be found.");
            }
            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public ActionResult<int> Delete(int id)
        {
            var response = TemplateService.Delete(id);
            if (!response)
            {
                return NotFound("The Template record couldn't be found.");
            }
            return Ok();
        }

        [HttpPost("{id}/toggle")]
        public ActionResult<int> Toggle(int id)
        {
            // The flipped state is worked out inside the service; this action only sends the id
            // and turns false into 404.
            var response = TemplateService.Toggle(id);
            if (!response)
            {
                return NotFound("The Template record couldn't be found.");
            }
            return Ok();
        }


    }
}

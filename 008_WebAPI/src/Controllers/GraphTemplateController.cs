/*
 * Exposes create, update, delete and read endpoints for graph templates under the GraphTemplate
 * route, passing each call straight to the injected template service. Every action except
 * GetAll/{loginId} is bound to POST, the reads included. Any lookup or change that the service
 * reports as not found becomes a 404.
 */
using System.Collections.Generic;
using Entities;
using WebAPI.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class GraphTemplateController : ControllerBase
    {
        private readonly IGraphTemplateService TemplateService;
        public GraphTemplateController(IGraphTemplateService TemplateService)
        {
            this.TemplateService = TemplateService;
        }
        [HttpPost("Add/")]
        public IActionResult Add([FromBody] GraphTemplate entity)
        {   
            if (entity == null)
                return BadRequest("Template is null.");
            TemplateService.Add(entity);
            // Only the Id is returned, read from the entity after the service's Add has run on
            // that same object.
            return Ok(entity.Id);
        }

        [HttpPost("Update/")]
        public IActionResult Update([FromBody] GraphTemplate entity)
        {
            if (entity == null)
                return BadRequest("Template is null.");

            // The target id comes from the body's own Id; the route carries no id for updates.
            bool isFound = TemplateService.Update(entity.Id, entity);

            if (!isFound)
                return NotFound("The Template record couldn't be found.");

            // On success the body is simply true.
            return Ok(isFound);
        }

        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            bool isFound = TemplateService.Delete(id);
            if (!isFound)
                return NotFound("The Template record couldn't be found.");
            return Ok(isFound);
        }

        [HttpPost("Get/{id}")]
        public IActionResult Get(int id)
        {
            GraphTemplate entity = TemplateService.Get(id);
            if (entity == null)
            {
                return NotFound("The Template record couldn't be found.");
            }

            return Ok(entity);
        }

        [HttpPost("GetAll/")]
        public IActionResult GetAll()
        {
            IEnumerable<GraphTemplate> entity = TemplateService.GetAll();

            return Ok(entity);
        }
       /// <summary>
       /// Returns templates for one login id; this is the only GET route in the controller.
       /// </summary>
       [HttpGet("GetAll/{loginId}")]
        public IActionResult GetAll(int loginId)
        {
            IEnumerable<GraphTemplate> entity = TemplateService.GetAll(loginId);

            return Ok(entity);
        }
    }
}

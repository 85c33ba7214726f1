/*
 * Provides CRUD endpoints for Role records through IRoleService, plus a lookup by description.
 * Every action uses POST. Add answers 201 Created with a location built from the named "GetRole"
 * route, so that route name must stay on Get. A false or null result from the service becomes 404,
 * and a null body becomes 400. GetDescription reads the description from a JSON object body rather
 * than from the route, so text that would be awkward in a URL path can still be sent.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class RoleController : ControllerBase
    {

        private readonly IRoleService RoleService;

        public RoleController(IRoleService RoleService)
        {
            this.RoleService = RoleService;
        }

        [HttpPost("Add/")]
        public IActionResult Add([FromBody] Role entity)
        {

            if (entity == null) return BadRequest("Role is null.");

            RoleService.Add(entity);

            // CreatedAtRoute builds the location from the Id the service placed on the entity,
            // pointing at the POST Get/{id} route named below.
            return CreatedAtRoute("GetRole", new { Id = entity.Id }, entity);
        }

        [HttpPost("Update/")]
        public IActionResult Update([FromBody] Role entity)
        {

            if (entity == null) return BadRequest("Role is null.");

            // Update identifies the role by entity.Id from the body; a missing or unknown Id
            // yields 404 through the service's false result.
            var record = RoleService.Update(entity.Id, entity);

            if (!record) return NotFound("The Role record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            var record = RoleService.Delete(id);

            if (!record) return NotFound("The Role record couldn't be found.");

            return Ok(record);
        }

        /// <summary>
        /// The Name lets Add generate the Created location; renaming it breaks Add.
        /// </summary>
        [HttpPost("Get/{id}", Name = "GetRole")]
        public IActionResult Get(int id)
        {
            var record = RoleService.Get(id);

            if (record == null) return NotFound("The Role record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("GetDescription/")]
        public IActionResult GetDescription([FromBody] Dictionary<string, string> validate)
        {
            // The body must contain the lowercase key "description". Without it, the Dictionary
            // indexer throws KeyNotFoundException before the service is reached.
            var record = RoleService.Get(validate["description"]);
            
            if (record == null) return NotFound("The Role record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("GetAll/")]
        public IActionResult GetAll()
        {
            var records = RoleService.GetAll();

            return Ok(records);
        }
    }
}

/*
 * Exposes Script records through IScriptService. Class-level [Authorize] means every action
 * requires an authenticated caller. Reads use GET, add, update and toggle use POST, and delete
 * uses DELETE. Add answers 201 Created with a location built from the named "GetScript" route.
 * Update, Delete and Toggle return an empty 200 on success and 404 when the service reports false.
 */
using System.Collections.Generic;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class ScriptController : ControllerBase
    {
        private readonly IScriptService ScriptService;

        public ScriptController(IScriptService ScriptService)
        {
            this.ScriptService = ScriptService;
        }

        [HttpGet("")]
        public ActionResult<IEnumerable<Script>> GetAll()
        {
            var all = ScriptService.GetAll();
            return Ok(all);
        }

        /// <summary>
        /// Add refers to this action by the route name "GetScript" when it builds its Created
        /// location.
        /// </summary>
        [HttpGet("{id}", Name = "GetScript")]
        public ActionResult<Script> Get(int id)
        {
            var Script = ScriptService.Get(id);

            if (Script == null) return NotFound("The Script record couldn't be found.");

            return Ok(Script);
        }

        [HttpPost("add")]
        public ActionResult<int> Add([FromBody] Script Script)
        {
            if (Script == null) return BadRequest("Script is null.");

            // The service is expected to set Script.Id on this same instance, because the Created
            // response reads it right afterwards.
            ScriptService.Add(Script);

            return CreatedAtRoute("GetScript", new { Id = Script.Id }, Script);
        }

        [HttpPost("update/{id}")]
        public ActionResult<int> Update(int id, [FromBody] Script Script)
        {
            if (Script == null) return BadRequest("Script is null.");

            // The route id, not any Id in the body, selects which record the service updates.
            var update = ScriptService.Update(id, Script);

            if (!update) return NotFound("The Script record couldn't be found.");

            return Ok();
        }

        /// <summary>
        /// Unlike the other controllers here, deletion uses the HTTP DELETE verb.
        /// </summary>
        [HttpDelete("delete/{id}")]
        public ActionResult<int> Delete(int id)
        {
            var deleted = ScriptService.Delete(id);

            if (!deleted) return NotFound("The Script record couldn't be found.");

            return Ok();
        }

        /// <summary>
        /// Toggle gives only success or 404; the new state is not returned.
        /// </summary>
        [HttpPost("{id}/toggle")]
        public ActionResult<int> Toggle(int id)
        {
            var toggle = ScriptService.Toggle(id);

            if (!toggle) return NotFound("The Script record couldn't be found.");

            return Ok();
        }
    }
}

/*
 * Manages Signal records through ISignalService behind class-level authorization, using GET for
 * reads, POST for add, update and toggle, and DELETE for removal. Add is the only action that
 * checks fields. It rejects a null body, an empty or null SignalId, and an empty or null Widget
 * with 400 before anything is stored. A successful add returns 201 Created pointing at the named
 * "GetSignal" route. Update, Delete and Toggle map a false service result to 404 and otherwise
 * return an empty 200.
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
    public class SignalController : ControllerBase
    {
        private readonly ISignalService signalService;

        public SignalController(ISignalService signalService)
        {
            this.signalService = signalService;
        }

        [HttpGet("")]
        public ActionResult<IEnumerable<Signal>> GetAll()
        {
            var signals = signalService.GetAll();
            return Ok(signals);
        }

        /// <summary>
        /// The route name is used by Add; the same id segment serves the Created location.
        /// </summary>
        [HttpGet("{id}", Name = "GetSignal")]
        public ActionResult<Signal> Get(int id)
        {
            var signal = signalService.Get(id);

            if (signal == null) return NotFound("The signal record couldn't be found.");

            return Ok(signal);
        }

        [HttpPost("add")]
        public ActionResult<int> Add([FromBody] Signal signal)
        {
            if (signal == null) return BadRequest("Signal is null.");
            // The checks run in order, so a body missing both values reports only the SignalId
            // problem.
            if (string.IsNullOrEmpty(signal.SignalId)) return BadRequest("Signal ID is invalid.");
            if (string.IsNullOrEmpty(signal.Widget)) return BadRequest("Signal Widget is invalid.");

            // Signal.Id is read after Add, so the service must assign it on this same object.
            signalService.Add(signal);

            return CreatedAtRoute("GetSignal", new { Id = signal.Id }, signal);
        }

        [HttpPost("update/{id}")]
        public ActionResult<int> Update(int id, [FromBody] Signal signal)
        {
            if (signal == null) return BadRequest("Signal is null.");

            // Update does not repeat the SignalId and Widget checks that Add makes, so empty
            // values reach the service here.
            var update = signalService.Update(id, signal);

            if (!update) return NotFound("The signal record couldn't be found.");

            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public ActionResult<int> Delete(int id)
        {
            var deleted = signalService.Delete(id);

            if (!deleted) return NotFound("The signal record couldn't be found.");

            return Ok();
        }

        /// <summary>
        /// Returns 404 for an unknown id and an empty 200 after the service flips the record's
        /// state.
        /// </summary>
        [HttpPost("{id}/toggle")]
        public ActionResult<int> Toggle(int id)
        {
            var toggle = signalService.Toggle(id);

            if (!toggle) return NotFound("The signal record couldn't be found.");

            return Ok();
        }
    }
}

/*
 * Provides create, read, update, delete and enable-toggle endpoints for ReportFormat records
 * through IReportFormatService, with every route bound to POST, the reads included. A null body is
 * rejected with 400 before the service is called. A false result from Update, Delete or Toggle, or
 * a null from Get, becomes 404. Add returns entity.Id after the service call, so the caller
 * receives the id the service assigned to the same instance. Update takes the record's id from the
 * body rather than the route.
 */
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class ReportFormatController : ControllerBase
    {

        private readonly IReportFormatService ReportFormatService;

        public ReportFormatController(IReportFormatService ReportFormatService)
        {
            this.ReportFormatService = ReportFormatService;
        }

        [HttpPost("Add/")]
        public IActionResult Add([FromBody] ReportFormat entity)
        {

            if (entity == null) return BadRequest("Report Format is null.");

            // Because the service works on the same object that was bound from the body, entity.Id
            // is read afterwards to report the new key.
            ReportFormatService.Add(entity);

            return Ok(entity.Id);
        }

        [HttpPost("Update/")]
        public IActionResult Update([FromBody] ReportFormat entity)
        {

            if (entity == null) return BadRequest("Report Format is null.");

            // Sending an Id of zero or one that does not exist reaches the service and comes back
            // as 404.
            var record = ReportFormatService.Update(entity.Id, entity);

            if (!record) return NotFound("The Report Format record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            var record = ReportFormatService.Delete(id);

            if (!record) return NotFound("The Report Format record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("Get/{id}")]
        public IActionResult Get(int id)
        {
            var record = ReportFormatService.Get(id);

            if (record == null) return NotFound("The Report Format record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("GetAll/")]
        public IActionResult GetAll()
        {
            var records = ReportFormatService.GetAll();

            return Ok(records);
        }


        /// <summary>
        /// The service flips the record's enabled state; the response carries no body, so the
        /// caller has to fetch the record to see the new state.
        /// </summary>
        [HttpPost("{id}/toggle")]
        public IActionResult Toggle(int id)
        {
            var result = ReportFormatService.Toggle(id);

            if (!result) return NotFound("The Report Format record couldn't be found.");

            return Ok();
        }
    }
}

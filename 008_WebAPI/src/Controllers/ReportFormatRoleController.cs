/*
 * Manages ReportFormatRole records, which link report formats to roles, through
 * IReportFormatRoleService. The plain CRUD actions follow the ReportFormat controller: they are
 * POST-only, reject a null body with 400, and turn a false or null service result into 404. Three
 * GET queries list links by report format, optionally keeping only the enabled ones, or by role.
 * These queries return whatever the service yields, so an unknown id gives an empty 200 response
 * rather than 404. The two GetAll overloads do not conflict, because routing tells them apart by
 * verb and by the extra route segment.
 */
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class ReportFormatRoleController : ControllerBase
    {

        private readonly IReportFormatRoleService ReportFormatRoleService;

        public ReportFormatRoleController(IReportFormatRoleService ReportFormatRoleService)
        {
            this.ReportFormatRoleService = ReportFormatRoleService;
        }

        [HttpPost("Add/")]
        public IActionResult Add([FromBody] ReportFormatRole entity)
        {

            if (entity == null) return BadRequest("Report Format Role is null.");

            // The id is read from the entity after Add, so the response depends on the service
            // filling in Id on this same instance.
            ReportFormatRoleService.Add(entity);

            return Ok(entity.Id);
        }

        [HttpPost("Update/")]
        public IActionResult Update([FromBody] ReportFormatRole entity)
        {

            if (entity == null) return BadRequest("Report Format Role is null.");

            // The id to update is taken from the body; there is no route id to cross-check it
            // against.
            var record = ReportFormatRoleService.Update(entity.Id, entity);

            if (!record) return NotFound("The Report Format Role record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("Delete/{id}")]
        public IActionResult Delete(int id)
        {
            var record = ReportFormatRoleService.Delete(id);

            if (!record) return NotFound("The Report Format Role record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("Get/{id}")]
        public IActionResult Get(int id)
        {
            var record = ReportFormatRoleService.Get(id);

            if (record == null) return NotFound("The Report Format Role record couldn't be found.");

            return Ok(record);
        }

        [HttpPost("GetAll/")]
        public IActionResult GetAll()
        {
            var records = ReportFormatRoleService.GetAll();

            return Ok(records);
        }

        /// <summary>
        /// The reportFormatId route value is passed to the service as is, and the enabled filtering
        /// happens inside GetAllEnabled.
        /// </summary>
        [HttpGet("GetAllEnabled/{reportFormatId}")]
        public IActionResult GetAllEnabled(int reportFormatId)
        {
            var records = ReportFormatRoleService.GetAllEnabled(reportFormatId);

            return Ok(records);
        }

        /// <summary>
        /// Shares the GetAll name with the POST action above. Only a GET with a trailing id segment
        /// reaches this overload.
        /// </summary>
        [HttpGet("GetAll/{reportFormatId}")]
        public IActionResult GetAll(int reportFormatId)
        {
            var records = ReportFormatRoleService.GetAll(reportFormatId);

            return Ok(records);
        }

        /// <summary>
        /// Works from the opposite side of the link table, taking a role id instead of a report
        /// format id.
        /// </summary>
        [HttpGet("GetAllByRole/{roleId}")]
        public IActionResult GetAllByRole(int roleId)
        {
            var records = ReportFormatRoleService.GetAllByRole(roleId);

            return Ok(records);
        }

        /// <summary>
        /// Returns 404 when the service cannot find the link, and an empty 200 otherwise.
        /// </summary>
        [HttpPost("{id}/toggle")]
        public IActionResult Toggle(int id)
        {
            var result = ReportFormatRoleService.Toggle(id);

            if (!result) return NotFound("The Report Format by role record couldn't be found.");

            return Ok();
        }

    }
}

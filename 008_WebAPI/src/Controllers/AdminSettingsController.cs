/*
 * Reads, resets and edits the admin-settings record through the settings service, using POST for
 * every action. An edit unpacks the request object into the service's positional update, and a
 * false result is reported as 404.
 */
using Entities;
using Entities.Request;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class AdminSettingsController : ControllerBase
    {
        private readonly IAdminSettingsService AdminSettingsService;

        public AdminSettingsController(IAdminSettingsService AdminSettingsService)
        {
            this.AdminSettingsService = AdminSettingsService;
        }

        [HttpPost("GetSettings/")]
        public ActionResult<AdminSettings> GetSettings()
        {
            var settings = AdminSettingsService.GetSettings();
            return Ok(settings);
        }

        [HttpPost("ResetSettings/")]
        public ActionResult<int> ResetSettings()
        {
            // The reset result is not inspected, so this answers 200 whenever the call returns
            // without throwing.
            AdminSettingsService.ResetSettings();
            return Ok();
        }

        [HttpPost("EditSettings/")]
        public ActionResult<int> EditSettings([FromBody] UpdateAdminSettingsRequestData data)
        {
            if (data == null)
            {
                return BadRequest("Settings are null.");
            }

            // The arguments are positional, so their order must match the service's Update
            // signature exactly; swapping two values of the same type would still compile but
            // store them in the wrong fields.
            var update = AdminSettingsService.Update(
                    data.ExpertAdvisorId, data.PublisherId,
                    data.SubscriberId, data.ValidatorScriptId,
                    data.StarterScriptId, data.RefreshRate,
                    data.ThumbnailFile, data.ReportFile,
                    data.SharedBaseUrl, data.SharedFolderDirectory,
                    data.VPSUsername, data.VPSPassword,
                    data.DefaultDesktopSessionNumber);
                    
            if (!update)
            {
                return NotFound("The default settings record couldn't be found.");
            }
            return Ok();
        }
    }
}

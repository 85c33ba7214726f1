/*
 * Reads, replaces and resets a single StartupSettings record through IStartupSettingsService; no
 * id is involved, because only one settings record is addressed. Update rejects a null body with
 * 400 and maps a false service result to 404.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class StartupSettingsController : ControllerBase
    {
        private readonly IStartupSettingsService _startupSettingsService;

        public StartupSettingsController(IStartupSettingsService startupSettingsService)
        {
            _startupSettingsService = startupSettingsService;
        }

        [HttpGet("get")]
        public IActionResult Get()
        {
            // Returns the service's result directly, even when it is null.
            var StartupSettings = _startupSettingsService.Get();
            return Ok(StartupSettings);
        }

        [HttpPost("update")]
        public IActionResult Update([FromBody] StartupSettings StartupSettings)
        {
            if(StartupSettings == null) return BadRequest("StartupSettings are null.");

            var record = _startupSettingsService.Update(StartupSettings);

            if(!record) return NotFound("The settings record couldn't be found.");

            return Ok();
        }

        [HttpPost("reset")]
        public IActionResult Reset()
        {
            // Reset gives no result, so this action always answers 200 OK.
            _startupSettingsService.Reset();

            return Ok();
        }

    }
}

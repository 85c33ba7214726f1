/*
 * Starts a terminal by passing the server, terminal, forex and expert ids from the posted request
 * to the auto-schedule service. A false result is reported as 500 with "Terminal not started", and
 * true as 200.
 */
using Aggregate.Requests;
using Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Models;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class AutoScheduleController : ControllerBase
    {
        private readonly IAutoScheduleService autoScheduleService;

        public AutoScheduleController(IAutoScheduleService autoScheduleService)
        {
            this.autoScheduleService = autoScheduleService;
        }

        [HttpPost]
        public ActionResult<int> AutoSchedule([FromBody] AutoScheduleRequest requestData)
        {
            int serverId = requestData.ServerId;
            int terminalId = requestData.TerminalId;
            int forexId = requestData.ForexId;
            int expertId = requestData.ExpertId;

            // The four ids are passed on unchecked, so any range or existence rules belong to the
            // service, and its boolean alone decides the status.
            var localAutoSchedule = autoScheduleService.AutoSchedule(serverId, terminalId, forexId, expertId);
            if (!localAutoSchedule)
            {
                return StatusCode(500, "Terminal not started");
            }
            return Ok("Terminal started");
        }
    }
}

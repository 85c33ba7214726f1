/*
 * Exposes account-equity reads and writes over HTTP. The equity service does the storage and
 * queries, and the forex service resolves forex logins. A read takes tick-encoded dates from the
 * route and looks up the forex login before the query runs. A write turns one posted value into
 * one equity bar and reports the service's boolean outcome as 200 or 400.
 */
using System;
using System.Globalization;
using Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Models.Requests;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class AccountEquityController : ControllerBase
    {
        private readonly IAccountEquityService AccountEquityService;
        private readonly IForexService forexService;

        public AccountEquityController(IAccountEquityService AccountEquityService,IForexService forexService)
        {
            this.AccountEquityService = AccountEquityService;
            this.forexService = forexService;
        }

        [HttpPost("GetAccountEquity/{loginId}/{startDate}/{endDate}/{timeFrame}")]
        public IActionResult GetAccountEquity(int loginId, string startDate, string endDate, int timeFrame)
        {
            // Route dates are tick counts read by DateTime(long), so "10000000" is one second
            // after DateTime.MinValue; a non-numeric segment makes long.Parse throw.
            DateTime StartDateTime = new DateTime(long.Parse(startDate));
            DateTime EndDateTime = new DateTime(long.Parse(endDate));

            // The query uses the LoginId of the record returned here, not the route value
            // directly.
            ForexLogin forex = forexService.Get(loginId);
            var equity = AccountEquityService.GetAccountEquity(forex.LoginId, StartDateTime, EndDateTime, timeFrame);
            return Ok(equity);
        }


        [HttpPost("LogAccountEquity")]
        public IActionResult LogForexEquity([FromBody] Models.Requests.LogForexRequest request)
        {
            if(request.LoginId <= 0)
            {
                return BadRequest("Forex account is not found.");
            }

            var timeSlotString = request.TimeSlot;
            // The slot must match the pattern exactly under invariant culture, with dots between
            // date parts and a space before the time; any other shape throws FormatException.
            var timeSlot = DateTime.ParseExact(timeSlotString, "yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture);
            // One reading fills open, high, low and close with the same value and counts as volume
            // 1, so each post forms a flat single-sample bar.
            AccountEquity equity = new AccountEquity
            {
                LoginId = request.LoginId,
                Open = request.Value,
                High = request.Value,
                Low = request.Value,
                Close = request.Value,
                Volume = 1,
                TimeSlot = timeSlot
            };
    

            var result = AccountEquityService.LogAccountEquity(equity);

            if (!result)
            {
                return BadRequest("Equity was unsuccesful");
            }
            return Ok("Equity was succesfully logged.");
        }


    }
}

/*
 * Exposes the legacy forex data operations over HTTP, with each action a thin pass-through to
 * DataAccess.ForexDB. Every action is a POST under legacy/Forex, the reads included, and takes its
 * input from the JSON body, from route segments or from a string dictionary. Each call builds its
 * own ForexDB, forwards the arguments and returns the result as the response value, so no state is
 * shared between actions or requests. Only the two time-series log actions and GetAccountEquity
 * change their input before forwarding it; the rest pass it on untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entities.Legacy;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace WebAPI.Controllers.Legacy
{
    /// <summary>
    /// Authorize on the class makes every action here require an authenticated caller, and no
    /// action opts out.
    /// </summary>
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class ForexController : ControllerBase
    {
        /// <summary>
        /// The int produced by ForexDB.LinkForexAccount is sent back as a 200 body, and the data
        /// layer decides what that number means; the other int-returning actions work the same way.
        /// </summary>
        [HttpPost("LinkForexAccount/")]
        public ActionResult<int> LinkForexAccount([FromBody] User item)
        {
          // A fresh ForexDB is made per request and nothing is kept on the controller, so
          // concurrent requests never share a data-access instance.
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.LinkForexAccount(item);
          return result;
        }

        [HttpPost("AddSignal/")]
        public ActionResult<int> AddSignal([FromBody] Signal item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.AddSignal(item);
          return result;
        }

        /// <summary>
        /// [FromBody] int means the body is a bare JSON number such as 42, not an object; the same
        /// holds for every action below that takes an id this way.
        /// </summary>
        [HttpPost("GetSignal/")]
        public ActionResult<Signal> GetSignal([FromBody] int signalId)
        {
          Signal result =new Signal();
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          // Whatever GetSignal returns, null included, becomes the response value without any
          // check.
          result= db.GetSignal(signalId);
          return result;
        }

        [HttpPost("EditSignal/")]
        public ActionResult<int> EditSignal([FromBody] Signal item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.EditSignal(item);
          return result;
        }

        [HttpPost("DeleteSignal/")]
        public ActionResult<int> DeleteSignal([FromBody] int signalId)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.DeleteSignal(signalId);
          return result;
        }

        [HttpPost("GetListOfSignals/")]
        public ActionResult<IEnumerable<Signal>> GetListOfSignals()
        {
          List<Signal> result =new List<Signal>();
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          // ToList runs the data-layer enumeration here, before the response is written.
          result= db.GetListOfSignals().ToList();
          return result;
        }

         /// <summary>
         /// The public route is AddExpertAdvisor even though the method is named AddExpertAccount;
         /// clients must call the route from the attribute.
         /// </summary>
         [HttpPost("AddExpertAdvisor/")]
        public ActionResult<int> AddExpertAccount([FromBody] ExpertAdvisor item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.AddExpertAdvisor(item);
          return result;
        }

        /// <summary>
        /// startDate and endDate are turned from route text into DateTime by model binding, unlike
        /// GetAccountEquity below, which expects tick counts.
        /// </summary>
        [HttpPost("GetAccountBalanceAndEquity/{loginId}/{startDate}/{endDate}")]
        public ActionResult<IEnumerable<AccountBalanceAndEquity>> GetAccountBalanceAndEquity(int loginId,DateTime startDate,DateTime endDate)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          List<AccountBalanceAndEquity> result =new List<AccountBalanceAndEquity>();
          result=db.GetAccountBalanceAndEquity(loginId,startDate, endDate).ToList();
          return result;
        }

         [HttpPost("GetAccountBalance/{loginId}/{startDate}/{endDate}")]
        public ActionResult<IEnumerable<AccountBalance>> GetAccountBalance(int loginId,DateTime startDate,DateTime endDate)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          List<AccountBalance> result =new List<AccountBalance>();
          result=db.GetAccountBalance(loginId,startDate, endDate).ToList();
          return result;
        }
        
          /// <summary>
          /// Here the dates arrive as strings holding DateTime tick counts, so callers must send
          /// numbers such as 864000000000, which is one day after DateTime.MinValue, rather than
          /// formatted dates.
          /// </summary>
          [HttpPost("GetAccountEquity/{loginId}/{startDate}/{endDate}")]
        public ActionResult<IEnumerable<AccountEquity>> GetAccountEquity(int loginId, string startDate, string endDate)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          List<AccountEquity> result =new List<AccountEquity>();
          // Int64.Parse throws FormatException on non-numeric text and OverflowException beyond
          // the long range, and the DateTime constructor throws ArgumentOutOfRangeException for
          // ticks outside the DateTime range.
          DateTime s= new DateTime(Int64.Parse(startDate));
          DateTime e= new DateTime(Int64.Parse(endDate));
          result=db.GetAccountEquity(loginId,s, e).ToList();
          return result;
        }

        [HttpPost("LogForexOrder/")]
        public ActionResult<int> LogForexOrder([FromBody] Order item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.LogForexOrder(item);
          return result;
        }
        
        [HttpPost("GetForexLogin/{loginId}")]
        public ActionResult<ForexLogin> GetForexLogin(int loginId)
        {
          ForexLogin result= new ForexLogin();
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          result= db.GetForexLogin(loginId);
          return result;
        }

        [HttpPost("LogForexAccountInformation/")]
        public ActionResult<int> LogAccountInformation([FromBody] AccountInformation item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.LogAccountInformation(item);
          return result;
        }

         [HttpPost("LogForexAccountBalance/")]
        public ActionResult<int> LogForexAccountBalance([FromBody] LogBalanceAndEquity balance)
        {
          
          // Seconds and sub-second parts are dropped so each reading falls on a whole-minute slot,
          // for example 14:37:52.8 becomes 14:37:00. The rebuilt value has
          // DateTimeKind.Unspecified, whatever Kind the bound value had.
          balance.TimeSlot= new DateTime(balance.TimeSlot.Year, balance.TimeSlot.Month,balance.TimeSlot.Day,
          balance.TimeSlot.Hour, balance.TimeSlot.Minute, 0);
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          // Only LoginId, Value and the truncated TimeSlot are forwarded, and any other field of
          // the body is ignored.
          var result= db.LogForexAccountBalance(balance.LoginId,balance.Value,balance.TimeSlot);
          return result;
        }
        
        [HttpPost("LogForexAccountEquity/")]
        public ActionResult<int> LogForexAccountEquity([FromBody] LogBalanceAndEquity equity)
        {
          // This is the same minute truncation as the balance log, so balance and equity readings
          // taken in the same minute share one TimeSlot value.
          equity.TimeSlot= new DateTime(equity.TimeSlot.Year, equity.TimeSlot.Month,equity.TimeSlot.Day,
          equity.TimeSlot.Hour, equity.TimeSlot.Minute, 0);
          DataAccess.ForexDB db= new DataAccess.ForexDB();
          var result= db.LogForexAccountEquity(equity.LoginId, equity.Value,equity.TimeSlot);
          return result;
        }

        [HttpPost("GetAutoTradingById/{loginId}")]
        public ActionResult<bool ?> GetAutoTradingById(int loginId)
        {
          bool ?result;
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          // The nullable bool from the data layer is returned as is, so a null reaches the client
          // as the value.
          result= db.GetAutoTradingById(loginId);
          return result;
        }

        /// <summary>
        /// autoTrading comes from the route, as in SetAutoTrading/5/true. Text other than true or
        /// false fails binding, and the ApiController attribute then answers 400 before this method
        /// runs.
        /// </summary>
        [HttpPost("SetAutoTrading/{loginId}/{autoTrading}")]
        public ActionResult<int> SetAutoTrading(int loginId, bool autoTrading)
        {
          
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.SetAutoTrading(loginId, autoTrading);
          return result;
        }



         [HttpPost("GetListOfForexAccounts/{loginId}")]
        public ActionResult<IEnumerable<IForexLogin>> GetListOfForexAccounts(int loginId)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          List<IForexLogin> result =new List<IForexLogin>();
          result=db.GetListOfForexAccounts(loginId).ToList();
          return result;
        }

        [HttpPost("GetListOfExpertAdvisors/")]
        public ActionResult<IEnumerable<IExpertAdvisor>> GetListOfExpertAdvisors()
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          List<IExpertAdvisor> result =new List<IExpertAdvisor>();
          result=db.GetListOfExpertAdvisors().ToList();
          return result;
        }

         [HttpPost("GetListOfScripts/")]
        public ActionResult<IEnumerable<IScripts>> GetListOfScripts()
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          List<IScripts> result =new List<IScripts>();
          result=db.GetListOfScripts().ToList();
          return result;
        }

        [HttpPost("AddScript/")]
        public ActionResult<int> AddScript([FromBody] Scripts item)
        {

          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.AddScript(item);
          return result;
        }
        
        [HttpPost("GetUserForexAccount/{loginId}")]
        public ActionResult<ForexLogin> GetUserForexAccount(int  loginId)
        {
          ForexLogin result= new ForexLogin();
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          result= db.GetUserForexAccount(loginId);
          return result;
        }

        [HttpPost("EditLinkedAccount/")]
        public ActionResult<int> EditLinkedAccount([FromBody] ForexLogin item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.EditLinkedAccount(item);
          return result;
        }

        [HttpPost("GetExpertAdvisor/")]
        public ActionResult<ExpertAdvisor> GetExpertAdvisor([FromBody] int  expertId)
        {
          ExpertAdvisor result= new ExpertAdvisor();
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          result= db.GetExpertAdvisor(expertId);
          return result;
        }
        [HttpPost("EditExpertAdvisor/")]
        public ActionResult<int> EditExpertAdvisor([FromBody] ExpertAdvisor item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.EditExpertAdvisor(item);
          return result;
        }

        [HttpPost("GetScript/")]
        public ActionResult<Scripts> GetScript([FromBody] int scriptId)
        {
          Scripts result= new Scripts();
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          result= db.GetScript(scriptId);
          return result;
        }
         [HttpPost("EditScript/")]
        public ActionResult<int> EditScript([FromBody] Scripts item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.EditScript(item);
          return result;
        }

        /// <summary>
        /// Both ids come from the route in order. For example, DeleteLinkedAccount/3/17 passes 3 as
        /// belderexLoginId and 17 as forexLoginId.
        /// </summary>
        [HttpPost("DeleteLinkedAccount/{belderexLoginId}/{forexLoginId}")]
         public ActionResult<int> DeleteLinkedAccount(int belderexLoginId, int forexLoginId)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          int result= db.DeleteLinkedAccount(belderexLoginId, forexLoginId);
          return result;
        }
        
        /// <summary>
        /// The body must be a JSON object with string values under the keys login and server, for
        /// example login 12345 with a server name.
        /// </summary>
        [HttpPost("GetForexLoginId/")]
         public ActionResult<int> GetForexLoginId([FromBody] Dictionary<string,string> item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          // A missing key throws KeyNotFoundException and a non-numeric login throws
          // FormatException, while a null login becomes 0 through Convert.ToInt32.
          int result= db.GetForexLoginId( Convert.ToInt32(item["login"]), item["server"]);
          return result;
        }
        [HttpPost("DeleteExpertAdvisor/")]
        public ActionResult<int> DeleteExpertAdvisor([FromBody] int item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.DeleteExpertAdvisor(item);
          return result;
        }

         /// <summary>
         /// The caller sends only the id and no target state, so whatever state results is decided
         /// inside ForexDB.ToggleExpertAdvisor; ToggleScripts and ToggleSignals work the same way.
         /// </summary>
         [HttpPost("ToggleExpertAdvisor/")]
        public ActionResult<int> ToggleExpertAdvisor([FromBody] int item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.ToggleExpertAdvisor(item);
          return result;
        }

         [HttpPost("ToggleScripts/")]
        public ActionResult<int> ToggleScripts([FromBody] int item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.ToggleScripts(item);
          return result;
        }

        [HttpPost("ToggleSignals/")]
        public ActionResult<int> ToggleSignals([FromBody] int item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.ToggleSignals(item);
          return result;
        }

        [HttpPost("DeleteScript/")]
        public ActionResult<int> DeleteScript([FromBody] int item)
        {
          DataAccess.ForexDB db= new  DataAccess.ForexDB();
          var result= db.DeleteScript(item);
          return result;
        }

        [HttpPost("GetUserListForexAccounts/{loginId}")]
        public ActionResult<IEnumerable<ForexLogin>> GetUserListForexAccounts(int loginId)
        {
          DataAccess.ForexDB db= new DataAccess.ForexDB();
          List<ForexLogin> result =db.GetUserListForexAccounts(loginId).ToList();
          return result;
        }
        
    }
}

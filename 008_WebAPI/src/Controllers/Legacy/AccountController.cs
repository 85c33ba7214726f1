/*
 * Exposes account operations as POST endpoints under a legacy route, each creating its own
 * AccountDB and passing route or body values to it. Some endpoints first compare a user id with
 * the caller's login id, which comes from the token's name-identifier claim through the injected
 * login service, and return Forbid on a mismatch. GetPrimaryAccount reuses GetListOfAccounts, and
 * Transfer reuses GetAccount for its owner lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using DataAccess;
using Entities.Legacy;

namespace WebAPI.Controllers.Legacy
{
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class AccountController : ControllerBase
    {
        private readonly WebAPI.Services.Interfaces.ILoginService _loginService;

        public AccountController(WebAPI.Services.Interfaces.ILoginService loginService)
        {
            _loginService = loginService;
        }

        // The caller's login id, from the name the token carries.
        private int? CallerId() => _loginService.GetLoggedUser(User.FindFirst(ClaimTypes.NameIdentifier)?.Value)?.Id;

        [HttpPost("GetListOfAccounts/{userId}")]
        public ActionResult<List<Account>> GetListOfAccounts(int userId)
        {
            // When no logged user resolves, CallerId is null, so no int equals it and the request
            // is forbidden.
            if (userId != CallerId())
            {
                return Forbid();
            }
            var accountDB = new AccountDB();
            var accounts = new List<Account>();
            accounts = accountDB.GetListOfAccounts(userId).ToList();
            return accounts;
        }

        [HttpPost("CreateAccount/")]
        public ActionResult<bool> CreateAccount([FromBody] Dictionary<string, string> data)
        {
            var accountDB = new AccountDB();
            // A missing key throws KeyNotFoundException, and a non-numeric userId throws
            // FormatException. Null fills the three external fields that CreateExternalAccount
            // takes from the body.
            var result = accountDB.CreateAccount(Convert.ToInt32(data["userId"]), data["accountType"], null, null, null);
            return result;
        }

        [HttpPost("CreateExternalAccount/")]
        public ActionResult<bool> CreateExternalAccount([FromBody] Dictionary<string, string> data)
        {
            var accountDB = new AccountDB();
            var result = accountDB.CreateAccount(Convert.ToInt32(data["userId"]), data["accountType"], 
                                                 data["externalCustomerId"], data["bankAccountId"], data["externalAccountType"]);
            return result;
        }

        [HttpPost("GetAccount/{accountId}")]
        public ActionResult<Account> GetAccount(int accountId)
        {
            var accountDB = new AccountDB();
            return accountDB.GetAccount(accountId);
        }

        [HttpPost("DeleteAccount/{accountId}")]
        public ActionResult<bool> DeleteAccount(int accountId)
        {
            var accountDB = new AccountDB();
            return accountDB.DeleteAccount(accountId);
        }

        [HttpPost("GetPrimaryAccount/{userId}")]
        public ActionResult<Account> GetPrimaryAccount(int userId)
        {
            if (userId != CallerId())
            {
                return Forbid();
            }
            var accountDB = new AccountDB();
            // The inner call repeats the owner check, which has already passed here, so Value
            // holds the list rather than a Forbid result.
            var accounts = GetListOfAccounts(userId).Value;
            for (var i = 0; i < accounts.Count(); i++)
            {
                Account account = accounts.ElementAt(i);
                // The first account whose Type equals Account.PRIMARY wins; null is returned when
                // none matches.
                if (account.Type == Account.PRIMARY)
                {
                    return account;
                }
            }

            return null;
        }

        [HttpPost("Transfer/")]
        public ActionResult<bool> Transfer([FromBody] Dictionary<string, string> data)
        {
            // The source account's owner must be the caller, while the destination account's owner
            // is not compared.
            if (GetAccount(Convert.ToInt32(data["fromAccountId"])).Value?.UserId != CallerId())
            {
                return Forbid();
            }
            Console.WriteLine("****From Account " + data["fromAccountId"]);
            Console.WriteLine("****To Account " + data["toAccountId"]);
            Console.WriteLine("****Amount " + data["amount"]);
            var accountDB = new AccountDB();
            // Invariant culture makes "12.50" parse as twelve and a half whatever the server's
            // culture is.
            return accountDB.Transfer(Convert.ToInt32(data["fromAccountId"]), Convert.ToInt32(data["toAccountId"]), Convert.ToDecimal(data["amount"], System.Globalization.CultureInfo.InvariantCulture)); ;
        }
    }
}

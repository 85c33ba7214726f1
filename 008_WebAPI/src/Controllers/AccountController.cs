/*
 * Exposes account operations as HTTP POST actions, and each action builds a new AccountDB and
 * returns what it yields. The listing, primary-account and transfer actions first work out the
 * caller's login id from the token's NameIdentifier claim through the injected login service. They
 * answer Forbid when the requested user or source account belongs to someone else.
 * GetPrimaryAccount reuses GetListOfAccounts rather than querying the store itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;

namespace WebAPI.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller, and the route prefix is the controller name,
    /// Account.
    /// </summary>
    [Authorize]
    [Route("[controller]")]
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
            // CallerId is null when the claim is absent or no logged user matches, and an int
            // never equals null, so such requests are forbidden as well.
            if (userId != CallerId())
            {
                return Forbid();
            }
            DataAccess.AccountDB objData = new DataAccess.AccountDB();
            List<Account> MyListOfAccounts = new List<Account>();
            MyListOfAccounts = objData.GetListOfAccounts(userId).ToList();
            return MyListOfAccounts;
        }

        [HttpPost("CreateAccount/")]
        public ActionResult<bool> CreateAccount([FromBody]Dictionary<string,string> data)
        {
            DataAccess.AccountDB objData = new DataAccess.AccountDB();
            // The three external fields are passed as null for an internal account; a missing
            // userId or accountType key throws KeyNotFoundException, while a null userId value
            // converts to 0.
            bool isMyListOfAccounts = objData.CreateAccount(Convert.ToInt32(data["userId"]), data["accountType"],null,null,null);
            return isMyListOfAccounts;
        }

        [HttpPost("CreateExternalAccount/")]
        public ActionResult<bool> CreateExternalAccount([FromBody]Dictionary<string,string> data)
        {
            DataAccess.AccountDB objData = new DataAccess.AccountDB();

            // Same store call as CreateAccount, but all five keys must be present in the body or
            // the indexer throws.
            bool isMyListOfAccounts = objData.CreateAccount(Convert.ToInt32(data["userId"]),
                                                            data["accountType"],
                                                            data["externalCustomerId"],
                                                            data["bankAccountId"],
                                                            data["externalAccountType"]);
            return isMyListOfAccounts;
        }

        [HttpPost("GetAccount/{accountId}")]
        public ActionResult<Account> GetAccount(int accountId)
        {
            DataAccess.AccountDB objData = new DataAccess.AccountDB();
            Account myAccount = objData.GetAccount(accountId);
            return myAccount;
        }

        [HttpPost("DeleteAccount/{accountId}")]
        public ActionResult<bool> DeleteAccount(int accountId)
        {
            DataAccess.AccountDB objData = new DataAccess.AccountDB();
            return objData.DeleteAccount(accountId);
        }

        [HttpPost("GetPrimaryAccount/{userId}")]
        public ActionResult<Account> GetPrimaryAccount(int userId)
        {
            if (userId != CallerId())
            {
                return Forbid();
            }
            DataAccess.AccountDB objData = new DataAccess.AccountDB();
            // The caller check has just passed, so the nested call passes it too and Value holds
            // the list rather than a Forbid result.
            List<Account> lstAccount = GetListOfAccounts(userId).Value;

            for (int i=0; i<lstAccount.Count();i++)
            {
                Account l_account = lstAccount.ElementAt(i);
                // The first account whose Type equals Account.PRIMARY is returned; if none
                // matches, the action returns null.
                if (l_account.Type == Account.PRIMARY)
                {
                    return l_account;
                }
            }
            return null;
        }

        [HttpPost("Transfer/")]
        public ActionResult<bool> Transfer([FromBody]Dictionary<string, string> data)
        {
            // Ownership is checked on the source account only: the caller must own fromAccountId,
            // while toAccountId is not checked here.
            if (new DataAccess.AccountDB().GetAccount(Convert.ToInt32(data["fromAccountId"]))?.UserId != CallerId())
            {
                return Forbid();
            }
            Console.WriteLine("****From Account "+ data["fromAccountId"]);
            Console.WriteLine("****To Account " + data["toAccountId"]);
            Console.WriteLine("****Amount " + data["amount"]);

            DataAccess.AccountDB objData = new DataAccess.AccountDB();
            // The amount is parsed by Convert.ToDecimal under the current culture, so "12.50"
            // becomes 12.50m where the period is the decimal separator.
            return objData.Transfer(Convert.ToInt32(data["fromAccountId"]),
                                    Convert.ToInt32(data["toAccountId"]),
                                    Convert.ToDecimal(data["amount"]));
        }
    }
}

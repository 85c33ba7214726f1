/*
 * Wraps the remote service's account routes. Each method builds a RestSharp POST, sends the
 * caller's bearer token in an Authorization header and returns the deserialized body. All methods
 * share one client built in the constructor. GetPrimaryAccount filters the result of
 * GetListOfAccounts locally, and Transfer checks the balance before calling out. The response
 * status is never inspected, so a failed call reaches the caller only as null or false.
 */
using System;
using System.Collections.Generic;
using Business.AppConfig;
using DataAccess;
using Entities;
using Account = Entities.Legacy.Account;
using RestSharp;
namespace Business
{
    public class AccountManager
    {
        /// <summary>
        /// Shared by every method; the relative routes below resolve against the base URL it was
        /// built with.
        /// </summary>
        protected RestClient service;
        /// <summary>
        /// Field initializers run before the constructor body, so the configured URL is already set
        /// when the client is created.
        /// </summary>
        private readonly string serviceURL = new AppConfiguration().ServiceURL;

        public AccountManager()
        {
            service = new RestClient(serviceURL);
        }

        /*************************************************************
         * BUSINESS METHODS
         *************************************************************/

        //get a list of accounts from a userId
        public List<Account> GetListOfAccounts(int userId,string token)
        {
            RestRequest request = new RestRequest("account/GetListOfAccounts/{userId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // Fills the {userId} placeholder in the route, so userId 42 gives
            // account/GetListOfAccounts/42.
            request.AddParameter("userId", userId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<List<Account>> response = service.Execute<List<Account>>(request);
            // Null when the call fails or the body cannot be deserialized.
            return response.Data;
        }

        //Create account
        public bool CreateAccount(int userId, string accountType,string token)
        {
             RestRequest request = new RestRequest("account/CreateAccount/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // Every value is sent as a string, so the JSON body carries "42" rather than the
            // number 42 for userId.
            Dictionary<string, string> body = new Dictionary<string, string>
            {{"userId", userId.ToString()},{"accountType", accountType}};
            
            request.AddJsonBody(body);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<bool> response = service.Execute<bool>(request);
            return response.Data;
        }

        //External Creation of accounts
        public bool CreateExternalAccount(int userId, string externalCustomerId, string bankAccountId,string externalAccountType, string token)
        {
            RestRequest request = new RestRequest("account/CreateExternalAccount/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // The account type is fixed here. The caller's externalAccountType travels as a
            // separate field and does not change it.
            string AccountType = Account.EXTERNAL;
            Dictionary<string, string> body = new Dictionary<string, string>
            {{"userId", userId.ToString()},{"accountType", AccountType}, {"externalCustomerId", externalCustomerId}, {"bankAccountId", bankAccountId},{"externalAccountType", externalAccountType}};
            
            request.AddJsonBody(body);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<bool> response = service.Execute<bool>(request);
            return response.Data;
        }

        //get Account by Account Id
        public Account GetAccount(int accountId,string token)
        {
             RestRequest request = new RestRequest("account/GetAccount/{accountId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("accountId", accountId, ParameterType.UrlSegment);
           request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<Account> response = service.Execute<Account>(request);
            return response.Data;
        }

        //Delete account
        public bool DeleteAccount(int accountId,string token)
        {
             RestRequest request = new RestRequest("account/DeleteAccount/{accountId}", Method.POST);
            request.RequestFormat = DataFormat.Json;
            request.AddParameter("accountId", accountId, ParameterType.UrlSegment);
           request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<bool> response = service.Execute<bool>(request);
            return response.Data;
        }

        //Get the user's primary account
        public Account GetPrimaryAccount(int userId,string token)
        {
            List<Account> Accounts = GetListOfAccounts(userId,token);
            // The null test in the loop condition lets a failed list call skip the loop and fall
            // through to return null.
            for (int i = 0; Accounts != null && i < Accounts.Count; i++)
            {
                // The first account of the primary type wins, and any later ones are ignored.
                if (Accounts[i].Type == Account.PRIMARY)
                {
                    return Accounts[i];
                }
            }

            return null;
        }

        public bool Transfer(Account FromAccount, Account ToAccount, decimal Amount,string token)
        {
            // Checked against the balance on the passed object, not re-read from the service.
            // Equality is allowed: Balance 100 and Amount 100 sends the request, while Amount
            // 100.01 returns false without a call.
            if (FromAccount.Balance >= Amount)
            {
           RestRequest request = new RestRequest("account/Transfer/", Method.POST);
            request.RequestFormat = DataFormat.Json;
            // Invariant culture keeps a dot as the decimal separator, so 12.5 is sent as "12.5"
            // even where the current culture would write "12,5".
            Dictionary<string, string> body = new Dictionary<string, string>
            {{"fromAccountId", FromAccount.AccountId.ToString() },{"toAccountId", ToAccount.AccountId.ToString()},{"amount",Amount.ToString(System.Globalization.CultureInfo.InvariantCulture)}};
            
            request.AddJsonBody(body);
            request.AddHeader("Authorization", "Bearer "+token);
            IRestResponse<bool> response = service.Execute<bool>(request);
            return response.Data;
            }
            else
            {
                return false;
            }
        }
    }
}

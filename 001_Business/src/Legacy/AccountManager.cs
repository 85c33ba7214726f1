/*
 * Wraps the legacy account service over HTTP with RestSharp. Each call builds a POST to a path
 * under legacy/account/, adds a bearer Authorization header from the caller's token, runs it
 * synchronously on the client made in the constructor, and returns the deserialized Data with no
 * status check. GetPrimaryAccount reuses GetListOfAccounts and filters the list locally. Transfer
 * checks the source balance locally before it calls the service.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using Entities.Legacy;
using DataAccess;
using Business.AppConfig;
using Business.Services.Interfaces;
using Business.Services;

namespace Business.Legacy
{
    public class AccountManager
    {
        /// <summary>
        /// Protected, so a derived class can reach or reassign the client.
        /// </summary>
        protected RestClient service;
        /// <summary>
        /// Field initializers run before the constructor body, so this URL is already set when the
        /// client is built below; each instance reads a new AppConfiguration.
        /// </summary>
        private readonly String serviceURL = new AppConfiguration().ServiceURL;

        public AccountManager()
        {
            service = new RestClient(serviceURL);
        }

        public List<Account> GetListOfAccounts(int userId, string token)
        {
            // The {userId} placeholder is filled by the UrlSegment parameter on the next line, so
            // the two names must match.
            var request = new RestRequest("legacy/account/GetListOfAccounts/{userId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("userId", userId, ParameterType.UrlSegment);
            // The token is appended as given; no check is made that it is non-empty.
            request.AddHeader("Authorization", "Bearer " + token);
            var response = service.Execute<List<Account>>(request);
            return response.Data;
        }

        public bool CreateAccount(int userId, string accountType, string token)
        {
            var request = new RestRequest("legacy/account/CreateAccount/", Method.POST) { RequestFormat = DataFormat.Json };
            // Every value is sent as a JSON string, so userId 42 goes out as "42".
            var data = new Dictionary<string, string>
            {
                { "userId", userId.ToString() },
                { "accountType", accountType }
            };
            request.AddJsonBody(data);
            request.AddHeader("Authorization", "Bearer " + token);
            var response = service.Execute<bool>(request);
            return response.Data;
        }

        public bool CreateExternalAccount(int userId, string externalCustomerId, string bankAccountId, string externalAccountType, string token)
        {
            var request = new RestRequest("legacy/account/CreateExternalAccount/", Method.POST) { RequestFormat = DataFormat.Json };
            // The account type is always Account.EXTERNAL, whatever the caller wants; the external
            // ids pass through unchanged.
            string accountType = Account.EXTERNAL;
            var data = new Dictionary<string, string>
            {
                { "userId", userId.ToString() },
                { "accountType",  accountType},
                { "externalCustomerId", externalCustomerId },
                { "bankAccountId", bankAccountId },
                { "externalAccountType", externalAccountType }
            };
            request.AddJsonBody(data);
            request.AddHeader("Authorization", "Bearer " + token);
            var response = service.Execute<bool>(request);
            return response.Data;
        }

        public Account GetAccount(int accountId, string token)
        {
            // Reads and deletes also use POST, with the id carried in the path.
            var request = new RestRequest("legacy/account/GetAccount/{accountId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("accountId", accountId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);
            var response = service.Execute<Account>(request);
            return response.Data;
        }

        public bool DeleteAccount(int accountId, string token)
        {
            var request = new RestRequest("legacy/account/DeleteAccount/{accountId}", Method.POST) { RequestFormat = DataFormat.Json };
            request.AddParameter("accountId", accountId, ParameterType.UrlSegment);
            request.AddHeader("Authorization", "Bearer " + token);
            var response = service.Execute<bool>(request);
            return response.Data;
        }

        public Account GetPrimaryAccount(int userId, string token)
        {
            // A null list from a failed call means there is no primary account.
            var accounts = GetListOfAccounts(userId, token);

            // The null test sits in the loop condition, so a null list skips the loop. The first
            // PRIMARY account in service order wins if there are several.
            for (int i = 0; accounts != null && i < accounts.Count; i++)
            {
                if (accounts[i].Type == Account.PRIMARY)
                {
                    return accounts[i];
                }
            }

            return null;
        }

        public bool Transfer(Account FromAccount, Account ToAccount, decimal Amount, string token)
        {
            // Uses the Balance already held in the passed object; no fresh balance is fetched.
            // With Balance 100, Amount 100 passes (>=), while 100.01 returns false with no request
            // sent. A null FromAccount throws here.
            if (FromAccount.Balance >= Amount)
            {
                var request = new RestRequest("legacy/account/Transfer/", Method.POST) { RequestFormat = DataFormat.Json };
                var data = new Dictionary<string, string>
                {
                    { "fromAccountId", FromAccount.AccountId.ToString() },
                    { "toAccountId", ToAccount.AccountId.ToString() },
                    { "amount", Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) }
                };
                request.AddJsonBody(data);
                request.AddHeader("Authorization", "Bearer " + token);
                var response = service.Execute<bool>(request);
                return response.Data;
            }
            else
            {
                // This false looks the same to callers as a refusal from the service.
                return false;
            }
        }
    }
}

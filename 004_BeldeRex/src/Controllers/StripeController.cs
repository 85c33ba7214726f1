/*
 * Drives a user's Stripe money flows: linking a bank through Plaid, connecting a Stripe account
 * through OAuth, creating and deleting accounts, adding and withdrawing funds, and taking Stripe
 * webhook events that settle the resulting transactions. Each action reads the user id and
 * authorization token from the identity, works through the account, user, external Stripe account
 * and transaction managers plus the injected Stripe service, and usually renders the shared
 * save_plaid_token_api view with a Status of "OK" or "Error" and a Message. Transactions from
 * AddBalanceAPI and WithdrawBalanceAPI are stored with the service's external id, so WebhookAPI
 * can later find them by that id and approve or invalidate them. OAuthState signs the user id for
 * the Connect round trip started on Index and checked in ConnectAccount.
 */
#pragma warning disable 1591

using System;
using Microsoft.AspNetCore.Mvc;
using Business.Legacy;
using Entities.Legacy;
using BeldeRex.Models;
using BeldeRex.Services.Legacy;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using System.Net.Http;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace BeldeRex.Controllers
{
    [Authorize]
    public class StripeController : Legacy.BaseController
    {
        /// <summary>
        /// Stored as PerformedBy on every transaction this controller creates, while RequestedBy
        /// keeps the logged user's id, so the two roles stay apart in the transaction record.
        /// </summary>
        public const int SERVICE_USER_ID = -1;
        private readonly IStripeService _service;
        private readonly AccountManager _accountManager;
        private readonly UserManager _userManager;
        private readonly ExternalStripeAccountManager _externalStripeAccountManager;
        private readonly TransactionManager _transactionManager;


        /// <summary>
        /// Only the Stripe service is injected; the four managers are built here, so each
        /// controller instance gets its own fresh set.
        /// </summary>
        public StripeController(IStripeService service)
        {
            _service = service;
            _accountManager = new AccountManager();
            _userManager = new UserManager();
            _externalStripeAccountManager = new ExternalStripeAccountManager();
            _transactionManager = new TransactionManager();
        }

        /// <summary>
        /// Shows the logged user's accounts and the Stripe connection settings
        /// </summary>
        /// <returns>The view window</returns>
        public IActionResult Index(string FlashMessage = null)
        {
            BaseModel model = new BaseModel
            {
                LoggedUserId = GetUserIdFromIdentity().ToString(),
                LoggedUserFullName = GetUserFullNameFromIdentity(),
                LoggedUserRole = GetUserRoleFromIdentity()
            };

            // LoggedUserId was just filled from the identity's user id, so this converts the same
            // number back to int for the manager calls below.
            int logged_user_id = Convert.ToInt32(model.LoggedUserId);
            System.Collections.Generic.List<Account> account_list = _accountManager.GetListOfAccounts(logged_user_id, GetTokenFromIdentity());
            ViewBag.Accounts = account_list;
            ViewBag.plaid_public_key = _service.GetPlaidPublicKey();
            // Defaults to false so the view always gets a value, including when the account list
            // is null or empty.
            ViewBag.has_stripe = false;

            if (account_list != null)
            {
                for (int i = 0; i < account_list.Count; i++)
                {
                    // One account with the Stripe Connect external type is enough, so the loop
                    // stops at the first match.
                    if (account_list[i].ExternalAccountType.Equals(Account.STRIPE_CONNECT))
                    {
                        ViewBag.has_stripe = true;
                        break;
                    }
                }
            }

            ViewBag.stripe_client_id = _service.GetStripeClientId();
            ViewBag.user_id = logged_user_id;
            //Please do not remove token and pipes. We use pipes to parse the information when getting provider redirect request callback. 
            ViewBag.stripe_oauth_secret = OAuthState(logged_user_id.ToString());
            // The view receives this separator along with the signature; ConnectAccount splits the
            // returned state on the same "|||", so both places must use an identical string.
            ViewBag.stripe_oauth_token_separator = "|||";

            if (FlashMessage != null)
            {
                ViewBag.flash_message = FlashMessage;
            }

            return View(model);
        }

        /// <summary>
        /// This method will receive a POST request with an access to the Stripe account and save the information in our database.
        /// </summary>
        /// <param name="PlaidData">The Plaid object with public_token and plaid_account_id received</param>
        /// <returns>Success window</returns>
        [HttpPost("/Stripe/api/save-plaid-token")]
        public IActionResult SavePlaidTokenAPI(PlaidCallback PlaidData)
        {
            // The Plaid public token from the client is exchanged first; a null result stops the
            // chain with error code 7C01.
            string plaid_access_token = _service.GetPlaidAccessTokenFromPublicToken(PlaidData.public_token);

            int user_id = GetUserIdFromIdentity();
            string authorization_token = GetTokenFromIdentity();
            // The user is loaded before any check because the email address is needed when the
            // Stripe customer is created.
            User user = _userManager.GetUser(user_id, authorization_token);

            if (plaid_access_token != null)
            {
                // Turns the Plaid access token and the chosen Plaid account id into a Stripe bank
                // account token; null here gives error code 7C02.
                string stripe_account_token = _service.GetStripeAccountTokenFromPlaidAccessToken(plaid_access_token, PlaidData.plaid_account_id);

                if (stripe_account_token != null)
                {
                    string user_email_address = user.UserEmailAddress;
                    StripeCustomerCreateModel customer_entry = _service.CreateCustomer(user_email_address, stripe_account_token);

                    // Records the new Stripe customer id and bank account id as an external
                    // account whose type is the service's own name, not the Stripe Connect type
                    // that Index looks for.
                    _accountManager.CreateExternalAccount(user_id, customer_entry.CustomerId, customer_entry.BankAccountId, _service.GetServiceName(), authorization_token);

                    ViewBag.Status = "OK";
                    ViewBag.Message = "Your information was saved correctly";
                }
                else
                {
                    ViewBag.Status = "Error";
                    ViewBag.Message = "System Error Saving Your Account. Please contact the system administrator. Error code: 7C02.";
                }
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Saving Your Account. Please contact the system administrator. Error code: 7C01.";
            }
            return View("~/Views/Stripe/save_plaid_token_api.cshtml");
        }

        /// <summary>
        /// This method will receive a GET request to create a primary account.
        /// </summary>
        /// <returns>Success window</returns>
        [HttpGet("/Stripe/api/create-primary-account")]
        public IActionResult CreatePrimaryAccountAPI()
        {
            int logged_user_id = GetUserIdFromIdentity();
            string authorization_token = GetTokenFromIdentity();

            // A primary account is created only when the user has no accounts at all; having even
            // one account gives 7C03, and a failed create gives 7C04.
            if (_accountManager.GetListOfAccounts(logged_user_id, authorization_token).Count == 0)
            {
                bool response = _accountManager.CreateAccount(logged_user_id, Account.PRIMARY, authorization_token);

                if (response)
                {
                    ViewBag.Status = "OK";
                    ViewBag.Message = "Your account was created correctly";
                }
                else
                {
                    ViewBag.Status = "Error";
                    ViewBag.Message = "System Error Creating Your Account. Please contact the system administrator. Error code: 7C04.";
                }
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Creating Your Account. Please contact the system administrator. Error code: 7C03.";
            }
            return View("~/Views/Stripe/save_plaid_token_api.cshtml");
        }

        /// <summary>
        /// This method will receive a POST request to delete an account.
        /// </summary>
        /// <param name="AccountId">The Account Id</param>
        /// <returns>Success window</returns>
        [HttpPost("/Stripe/api/delete-external-account/{AccountId}")]
        public IActionResult DeleteExternalAccountAPI(string AccountId)
        {
            string authorization_token = GetTokenFromIdentity();

            // Convert.ToInt32 throws FormatException for a non-numeric AccountId, so bad route
            // values never reach the manager.
            Account account = _accountManager.GetAccount(Convert.ToInt32(AccountId), authorization_token);
            // Deletion goes ahead only when the account is not the primary one and belongs to the
            // logged user; anything else, including another user's account, reports 7C05.
            if (account.Type != Account.PRIMARY && account.UserId == GetUserIdFromIdentity())
            {
                _accountManager.DeleteAccount(Convert.ToInt32(AccountId), authorization_token);
                ViewBag.Status = "OK";
                ViewBag.Message = "Your account was deleted correctly";
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Deleting Your Account. Please contact the system administrator. Error code: 7C05.";
            }
            return View("~/Views/Stripe/save_plaid_token_api.cshtml");
        }

        /// <summary>
        /// This method will receive a POST request to add balance to an account.
        /// </summary>
        /// <param name="AccountId">The Account Id</param>
        /// <param name="Balance">The account balance</param>
        /// <returns>Success window</returns>
        [HttpPost("/Stripe/api/add-balance/{AccountId}")]
        public IActionResult AddBalanceAPI(string AccountId, decimal Balance)
        {
            int logged_user_id = GetUserIdFromIdentity();
            string authorization_token = GetTokenFromIdentity();

            System.Console.WriteLine("Adding balance to account id: " + AccountId + ". Balance Amount: " + Balance);

            // Funds move from the user's Stripe customer into the destination account, with the
            // user's primary account passed along as the source.
            Account destination_account = _accountManager.GetAccount(Convert.ToInt32(AccountId), authorization_token);
            Account source_account = _accountManager.GetPrimaryAccount(logged_user_id, authorization_token);
            // The external Stripe account record supplies the customer id that the service
            // charges.
            ExternalStripeAccount external_account = _externalStripeAccountManager.GetAccount(logged_user_id, GetTokenFromIdentity());

            Transaction new_transaction = _service.AddFundsFrom(
                destination_account,
                source_account,
                external_account.ExternalStripeCustomerId,
                Balance
                );
            // The service builds the transaction; the controller then stamps who performed, who
            // requested and what kind it is before saving it.
            new_transaction.PerformedBy = SERVICE_USER_ID;
            new_transaction.RequestedBy = logged_user_id;
            new_transaction.TransactionType = "ADD_BALANCE";

            // The transaction is saved whether or not the service marked it invalid, so failed
            // attempts remain on record with their flag.
            _transactionManager.CreateTransaction(new_transaction, GetTokenFromIdentity());

            // A valid transaction is only submitted at this point; WebhookAPI approves it when
            // Stripe reports charge.succeeded for the same external id.
            if (new_transaction.IsInvalid)
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Adding Funds To Your Account. Please contact the system administrator. Error code: 7C06.";
            }
            else
            {
                ViewBag.Status = "OK";
                ViewBag.Message = "Funds were added correctly. This transaction might take time to reflect on your balance.";
            }

            return View("~/Views/Stripe/save_plaid_token_api.cshtml");
        }

        /// <summary>
        /// This method will receive a POST request with a Stripe event and approve or invalidate the related transaction.
        /// </summary>
        /// <returns>Success window</returns>
        [HttpPost("/Stripe/api/webhook")]
        [AllowAnonymous]
        public IActionResult WebhookAPI()
        {
            System.Console.WriteLine("Webhook call received");
            // The raw body is read and parsed by hand instead of through model binding, so the
            // full Stripe event JSON, with its nested data.object fields, is available.
            var json = new StreamReader(Request.Body).ReadToEnd();

            JObject jsonn = JObject.Parse(json);

            // A JSON boolean false prints as "False" through JToken.ToString, so this catches
            // test-mode events and refuses them while the service reports production mode.
            if ((jsonn["livemode"]).ToString() == "False" && _service.IsProductionMode()) {
                ViewBag.Status = "Error";
                ViewBag.Message = "Test webhooks cannot be processed in Production Mode";
                return View("~/Views/Stripe/save_plaid_token_api.cshtml");
            }
            else
            {
                // Success events for both charges (money in) and payouts (money out) approve the
                // matching transaction, found by the Stripe object id stored as the external id.
                if((jsonn["type"]).ToString() == "charge.succeeded" || (jsonn["type"]).ToString() == "payout.paid")
                {
                    string external_transaction_id = ((jsonn["data"])["object"])["id"].ToString();
                    Transaction transaction = _transactionManager.GetTransactionFromExternalId(external_transaction_id, GetTokenFromIdentity());
                    if (_transactionManager.ApproveTransaction(transaction.TransactionId, GetTokenFromIdentity()))
                    {
                        ViewBag.Status = "OK";
                        ViewBag.Message = "Funds were added correctly.";
                    }
                    else
                    {
                        ViewBag.Status = "Error";
                        ViewBag.Message = "The funds were not added correctly. There was an error on this transaction.";
                    }
                }
                else if ((jsonn["type"]).ToString() == "charge.failed" || (jsonn["type"]).ToString() == "charge.expired" || (jsonn["type"]).ToString() == "payout.canceled" || (jsonn["type"]).ToString() == "payout.failed")
                {
                    // Failed, expired or canceled charges and payouts invalidate the matching
                    // transaction, keeping Stripe's failure_message as the reason.
                    System.Console.WriteLine("***The transaction failed on Stripe");
                    string external_transaction_id = ((jsonn["data"])["object"])["id"].ToString();
                    string invalidation_reason = ((jsonn["data"])["object"])["failure_message"].ToString();
                    return InvalidateExternalTransaction(external_transaction_id, invalidation_reason);
                }

                // Event types not listed above fall through to here and render the view with no
                // Status or Message set.
                return View("~/Views/Stripe/save_plaid_token_api.cshtml");
            }

        }

        /// <summary>
        /// Marks a transaction as Invalidated.
        /// </summary>
        /// <param name="ExternalTransactionId">The gateway transaction ID</param>
        /// <param name="InvalidationReason">The gateway invalidation reason</param>
        /// <returns></returns>
        private IActionResult InvalidateExternalTransaction(string ExternalTransactionId, string InvalidationReason)
        {
            // Shared by the webhook failure branch: looks up the transaction by the gateway id,
            // then asks the manager to mark it invalid with the given reason.
            Transaction transaction = _transactionManager.GetTransactionFromExternalId(ExternalTransactionId, GetTokenFromIdentity());
            if (_transactionManager.InvalidateTransaction(transaction.TransactionId, InvalidationReason, GetTokenFromIdentity())) {
                ViewBag.Status = "OK";
                ViewBag.Message = "The transaction was invalidated correctly.";
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "The transaction could not be invalidated. There was an error on this transaction.";
            }
            return View("~/Views/Stripe/save_plaid_token_api.cshtml");
        }

        /// <summary>
        /// This end point is called by Stripe when Connecting an account
        /// </summary>
        /// <param name="code">The authorization code</param>
        /// <param name="state">The user id signed with the OAuth token, and the user id, joined by the separator</param>
        /// <param name="error">The error returned by Stripe</param>
        /// <returns>Redirect to the index window</returns>
        [HttpGet("/Stripe/api/connect-account")]
        [AllowAnonymous]
        public IActionResult ConnectAccount(string code, string state, string error = "null")
        {
            string authorization_token = GetTokenFromIdentity();
            System.Console.WriteLine("Webhook call received on Connect Account endpoint");

            string ret_string = "";
            // The state is expected as signature, then separator, then user id; for example
            // "ABCD…|||42" gives the signature "ABCD…" and the user id "42".
            string stripe_oauth_token = state.Split("|||")[0];
            string logged_user_id = state.Split("|||")[1];

            // Recomputing the HMAC of the returned user id and comparing it exactly ties the
            // callback to a state that Index issued for that user; on a mismatch nothing is
            // created.
            if (!stripe_oauth_token.Equals(OAuthState(logged_user_id)))
            {
                return RedirectToAction("Index", "Stripe", new { FlashMessage = "Invalid Attempt. A bad token was received" });
            }

            // Stripe sends an error parameter only on failure, so when it is absent the "null"
            // default sends the request down the success path.
            if (error.Equals("null"))
            {
                // Success Response
                StripeConnectAccount response = _service.CreateExternalAccountFromAuthorizationCode(code);
                if (response == null)
                {
                    ret_string = "Failed creating account on Stripe.";
                }
                else
                {
                    // The user id comes from the verified state, since this endpoint allows
                    // anonymous calls, and the connected Stripe user id is saved as the account's
                    // external id under the Stripe Connect type.
                    _accountManager.CreateExternalAccount(Convert.ToInt32(logged_user_id), null, response.stripe_user_id, Account.STRIPE_CONNECT, authorization_token);
                    ret_string = "Connected successfully";
                }
            }
            else
            {
                // Failure Response
                ret_string = "Failed to connect Stripe account";
            }
            // Every outcome other than a bad signature also ends with a redirect to Index, where
            // the message appears through FlashMessage.
            return RedirectToAction("Index", "Stripe", new { FlashMessage = ret_string });
        }

        // The OAuth token stays on the server: the page's state carries the user id signed with it.
        private string OAuthState(string userId)
        {
            // HMAC-SHA256 keyed with the Stripe OAuth token from the service, so the same user id
            // always signs to the same value while that token stays the same.
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(_service.GetStripeOAuthToken() ?? "")))
            {
                // Convert.ToHexString produces 64 uppercase hex characters, and ConnectAccount's
                // comparison is case-sensitive, so the state must come back unchanged.
                return Convert.ToHexString(hmac.ComputeHash(Encoding.UTF8.GetBytes(userId)));
            }
        }

        /// <summary>
        /// This method will receive a POST request to withdraw balance from the primary account to an account.
        /// </summary>
        /// <param name="AccountId">The Account Id</param>
        /// <param name="Balance">The account balance</param>
        /// <returns>Success window</returns>
        [HttpPost("/Stripe/api/withdraw-balance/")]
        public IActionResult WithdrawBalanceAPI(string AccountId, decimal Balance)
        {
            int logged_user_id = GetUserIdFromIdentity();
            string authorization_token = GetTokenFromIdentity();

            System.Console.WriteLine("Withdrawing balance from PRIMARY account to account id: " + AccountId + ". Balance Amount: " + Balance);

            Account source_account = _accountManager.GetPrimaryAccount(logged_user_id, authorization_token);
            Account destination_account = _accountManager.GetAccount(Convert.ToInt32(AccountId), authorization_token);

            // The balance first moves inside the system from the primary account to the
            // destination; if this transfer fails, nothing is sent to Stripe and 7C08 is reported.
            if (_accountManager.Transfer(source_account, destination_account, Balance, authorization_token))
            {
                // Only after the internal transfer succeeds does the service create the outgoing
                // withdrawal as a transaction.
                Transaction new_transaction = _service.WithdrawFunds(
                    source_account,
                    destination_account,
                    Balance
                    );
                new_transaction.PerformedBy = SERVICE_USER_ID;
                new_transaction.RequestedBy = logged_user_id;
                new_transaction.TransactionType = "WITHDRAW_BALANCE";


                // As in AddBalanceAPI, the transaction is saved even when it is marked invalid;
                // the payout cases in WebhookAPI later settle it by its external id.
                _transactionManager.CreateTransaction(new_transaction, GetTokenFromIdentity());

                if (new_transaction.IsInvalid)
                {
                    // An invalid withdrawal is undone by moving the same amount back from the
                    // destination to the primary account, so the internal balances match again
                    // before 7C07 is shown.
                    _accountManager.Transfer(destination_account, source_account, Balance, authorization_token);
                    ViewBag.Status = "Error";
                    ViewBag.Message = "System Error Withdrawing Funds From Your Account. Please contact the system administrator. Error code: 7C07.";
                }
                else
                {
                    ViewBag.Status = "OK";
                    ViewBag.Message = "Funds were withdrawn correctly. This transaction might take time to reflect on your bank account.";
                }
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Withdrawing Funds From Your Account. Please contact the system administrator. Error code: 7C08.";
            }

            return View("~/Views/Stripe/save_plaid_token_api.cshtml");
        }
    }
}

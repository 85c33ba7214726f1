/*
 * Runs a signed-in user's money page and the /Accounts/api endpoints behind it. It covers a
 * primary balance account, bank accounts linked through Plaid into Stripe, saved cards, one
 * subscription, and Stripe webhooks. Most actions take the user id from the identity, build an
 * AccountsModel from the managers, check that the targeted record belongs to that user, then call
 * IStripeService and persist results through the managers. MyAccounts creates the primary account,
 * and the other actions read it back through GetPrimaryAccount. Balances move in two stages:
 * AddBalance and WithdrawBalance record Stripe operations, and WebhookAPI later approves them and
 * changes the balance under a static lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Business.Interfaces;
using BeldeRex.Models;
using BeldeRex.Services;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using Stripe;
using Account = Entities.Account;

namespace BeldeRex.Controllers
{
    public class AccountsController : BaseController
    {
        private readonly IAccountsManager _accountsManager;
        private readonly IBankAccountManager _bankAccountManager;
        private readonly IStripeCustomerManager _stripeCustomerManager;
        private readonly ILoginManager _loginManager;
        private readonly ICreditCardManager _creditCardManager;
        public IStripeService _stripeService;
        public ITransactionManager _transactionManager;
        public ISubscriptionManager _subscriptionManager;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Stored as PerformedBy on every transaction this controller creates. RequestedBy holds
        /// the user's login id, so the requester and the performer of a transaction stay distinct.
        /// </summary>
        public const int SERVICE_USER_ID = -1;
        
        /// <summary>
        /// The API actions report their outcome by rendering this view with ViewBag.Status and
        /// ViewBag.Message set, rather than passing a page model.
        /// </summary>
        private const string API_RESPONSE_VIEW = "~/Views/Accounts/api_response_view.cshtml";

        /// <summary>
        /// All collaborators arrive through dependency injection. The configuration is read in one
        /// place only: WebhookAPI uses it to get the webhook signing secret.
        /// </summary>
        public AccountsController(IAccountsManager accountsManager, IBankAccountManager bankAccountManager, IStripeCustomerManager stripeCustomerManager, ILoginManager loginManager, IStripeService stripeService, ITransactionManager transactionManager, ICreditCardManager creditCardManager, ISubscriptionManager subscriptionManager, IConfiguration configuration)
        {
            _configuration = configuration;
            _accountsManager = accountsManager;
            _bankAccountManager = bankAccountManager;
            _stripeCustomerManager = stripeCustomerManager;
            _loginManager = loginManager;
            _stripeService = stripeService;
            _transactionManager = transactionManager;
            _creditCardManager = creditCardManager;
            _subscriptionManager = subscriptionManager;
        }

        /// <summary>
        /// Builds the full account page for the current user. On a user's first visit it also
        /// persists a zero-balance primary account, so later API actions can rely on
        /// GetPrimaryAccount returning one.
        /// </summary>
        public IActionResult MyAccounts()
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            // A local Stripe customer record for the login means the user already exists in
            // Stripe. HasStripe is simply whether that record was found.
            var custInfo = _stripeCustomerManager.Get(userId);
            if (custInfo != null)
            {
                hasStripe = true;
            }
            
            // if this is the first time the user has logged in, we need to setup their primary
            // BeldeRex account for future use
            var pa = GetPrimaryAccount(userId);
            if (pa == null)
            {
                // The new account is saved through the manager. The model below calls
                // GetPrimaryAccount again instead of reusing pa, so PrimaryAccount holds the
                // account as the manager stores it.
                _accountsManager.Add(CreatePrimaryAccount(userId));
            }

            // Can be null when no card is flagged IsDefault. The card actions below check for that
            // before touching it.
            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = hasStripe,
                SubscriptionList = _subscriptionManager.GetByLoginId(userId),
                SubscriptionAmount = _stripeService.SubscriptionPlanAmount,
                DefaultCard = defaultCard
            };
            return View(model);
        }

        /// <summary>
        /// Links a bank account in four steps. It exchanges the Plaid public token for an access
        /// token, turns that into a Stripe bank account token for the chosen Plaid account,
        /// attaches the token to the user's Stripe customer (creating the customer if needed), then
        /// stores a local BankAccount pointing at the primary account.
        /// </summary>
        [HttpPost("/Accounts/api/save-plaid-token")]
        public IActionResult SavePlaidTokenAPI(PlaidCallback PlaidData)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            if (custInfo != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                UserEmail = "",
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };

            var response = "";
            // A null access token means the Plaid exchange failed, and the outer else reports it.
            // A null Stripe token from the next call is handled by the inner else.
            var plaidAccessToken = model.StripeServiceInfo.GetPlaidAccessTokenFromPublicToken(PlaidData.public_token);
            if (plaidAccessToken != null)
            {
                var strTok = model.StripeServiceInfo.GetStripeAccountTokenFromPlaidAccessToken(plaidAccessToken, PlaidData.plaid_account_id);
                if (strTok != null)
                {
                    if (!model.HasStripe)
                    {
                        // A first-time user gets a Stripe customer created with the bank token.
                        // The customer is saved locally so later Get(userId) calls find it and
                        // HasStripe becomes true.
                        var newStripeCustomer = model.StripeServiceInfo.CreateCustomer(model.UserFullName, model.UserId, strTok);
                        _stripeCustomerManager.Add(newStripeCustomer);
                        // Both branches leave the Stripe id of the attached bank account in
                        // response. It is stored as StripeBankAccountId and used later by
                        // DeleteBankAccount.
                        response = model.StripeServiceInfo.AddBankAccountToUser(newStripeCustomer.ExternalStripeCustomerId, strTok);
                    }
                    else
                    {
                        response = model.StripeServiceInfo.AddBankAccountToExistingStripeUser(model.CurrentStripeCustomer.ExternalStripeCustomerId, strTok);
                    }
                
                    // Every linked bank account belongs to the user's primary account. It starts
                    // with a fixed nickname that EditBankAccountNickname can change.
                    var newBankAccount = new Entities.BankAccount()
                    {
                        StripeBankAccountId = response,
                        LoginId = model.UserId,
                        PrimaryAccountId = model.PrimaryAccount.Id,
                        Nickname = "My Bank Account"
                    };
                    _bankAccountManager.Add(newBankAccount);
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
            
            return View(API_RESPONSE_VIEW);
        }

        // accounts/{id} is looked up by the account's id: a user's primary account is the one with their login id.
        private Account GetPrimaryAccount(int userId) => _accountsManager.GetAll().FirstOrDefault(a => a.LoginId == userId);

        /// <summary>
        /// Only builds the entity, with a zero balance and a fixed description. The caller persists
        /// it. In this controller the balance changes later only through the webhook's
        /// ChangeBalance calls.
        /// </summary>
        public Account CreatePrimaryAccount(int userId)
        {
            var primaryAccount = new Account()
            {
                Balance = 0,
                LoginId = userId,
                Description = "Primary Account"
            };
            return primaryAccount;
        }
        
        /// <summary>
        /// The route id is a bank account id. The nickname is written only when that bank account
        /// exists and its LoginId matches the caller.
        /// </summary>
        [HttpPost("/Accounts/api/edit-bank-account-nickname/{accountId}")]
        public IActionResult EditBankAccountNickname(int accountId, string nickname)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            if (custInfo != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            
            var owned = _bankAccountManager.Get(accountId);
            // A missing record and another user's record get the same error, and nothing is
            // written in either case.
            if (owned == null || owned.LoginId != model.UserId)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Your information could not be saved.";
                return View(API_RESPONSE_VIEW);
            }
            _bankAccountManager.AddNickname(accountId, nickname);
            
            ViewBag.Status = "OK";
            ViewBag.Message = "Your information was saved correctly";
            return View(API_RESPONSE_VIEW);
        }
        
        /// <summary>
        /// The route parameter is named accountId but is looked up as a credit card id through the
        /// card manager. It gets the same ownership rule as the bank nickname edit.
        /// </summary>
        [HttpPost("/Accounts/api/edit-card-nickname/{accountId}")]
        public IActionResult EditCreditCardNickname(int accountId, string nickname)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            if (custInfo != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            
            var owned = _creditCardManager.Get(accountId);
            if (owned == null || owned.LoginId != model.UserId)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Your information could not be saved.";
                return View(API_RESPONSE_VIEW);
            }
            _creditCardManager.AddNickname(accountId, nickname);
            
            ViewBag.Status = "OK";
            ViewBag.Message = "Your information was saved correctly";
            return View(API_RESPONSE_VIEW);
        }
        
        /// <summary>
        /// Starts moving money from a linked bank account into the primary account by creating a
        /// Stripe charge and recording it as a transaction. The primary balance is not changed
        /// here. The charge.succeeded webhook credits it once Stripe confirms the charge.
        /// </summary>
        [HttpPost("/Accounts/api/add-balance/{accountId}")]
        public IActionResult AddBalance(int accountId, double balance)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            if (custInfo != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            
            var sourceBankAccount = _bankAccountManager.Get(accountId);
            // Rejects an unknown account, another user's account, or a non-positive amount before
            // any Stripe call. For example, balance 0 or -5 returns the error at once.
            if (sourceBankAccount == null || sourceBankAccount.LoginId != model.UserId || balance <= 0)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Please contact your system administrator. Error code: 780G.";
                return View(API_RESPONSE_VIEW);
            }
            var customer = _stripeCustomerManager.Get(model.UserId);
            try
            {
                // AmountLeftToRefund starts at the full charged amount so WithdrawBalance can
                // refund against this charge later. For example, adding 50 leaves 50 refundable
                // until withdrawals use it up.
                var transaction = model.StripeServiceInfo.AddFundsFrom(sourceBankAccount, model.PrimaryAccount, customer, balance);
                transaction.RequestedBy = model.UserId;
                transaction.PerformedBy = SERVICE_USER_ID;
                transaction.AmountLeftToRefund = transaction.Amount;
                _transactionManager.Add(transaction);
                
                ViewBag.Status = "OK";
                ViewBag.Message = "Funds were added correctly. This transaction might take time to reflect on your balance.";
            }
            catch
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Please contact your system administrator. Error code: 780G.";
            }
            
            return View(API_RESPONSE_VIEW);
        }
        
        /// <summary>
        /// Pays money out by refunding earlier ADD_BALANCE charges, spreading the requested amount
        /// over them in the order the manager returns them. Each partial refund is recorded as its
        /// own transaction linked to its source charge.
        /// </summary>
        [HttpPost("/Accounts/api/withdraw-balance/{accountId}")]
        public IActionResult WithdrawBalance(int accountId, double balance)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            if (custInfo != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            
            var sourceBankAccount = _bankAccountManager.Get(accountId);
            var targetAccount = GetPrimaryAccount(model.UserId);

            // The limit is the primary account's recorded balance, which includes only
            // webhook-confirmed movements. For example, a balance of 100 with a request of 120
            // gives the error and no refunds.
            if (balance <= 0 || targetAccount.Balance < balance)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "The amount you entered was more than your current BeldeRex balance. Please try again.";
            }
            else
            {
                var transactions = _transactionManager.GetAllByLoginId(model.UserId);

                //what types of transactions can be refunded
                var adds = new List<Entities.Transaction>();
                foreach (var t in transactions)
                {
                    if (t.TransactionType == "ADD_BALANCE")
                    {
                        adds.Add(t);
                    }
                }
                // Example: a request of 70 against charges with 50 and 40 left gives a first
                // refund of 50 (20 left) and a second refund of 20 (0 left). Any further charges
                // are passed over.
                var inputBalanceLeft = balance;
                foreach (var t in adds)
                {
                    Thread.Sleep(5000);
                    // Charges already fully refunded are skipped, and once inputBalanceLeft
                    // reaches zero no further refunds are made.
                    if (inputBalanceLeft != 0 && t.AmountLeftToRefund>0)
                    {
                        double amountForThisRefund = 0;
                        
                        if (t.AmountLeftToRefund>inputBalanceLeft)
                        {
                            amountForThisRefund = inputBalanceLeft;
                            inputBalanceLeft -= inputBalanceLeft;
                        }
                        else
                        {
                            amountForThisRefund = t.AmountLeftToRefund;
                            inputBalanceLeft -= t.AmountLeftToRefund;
                        }
                        // The refund is issued against the original charge's external id, and
                        // RefundFrom keeps that link on the new transaction.
                        var refund = model.StripeServiceInfo.WithdrawFundsFrom(targetAccount, sourceBankAccount, model.CurrentStripeCustomer, amountForThisRefund, t.ExternalTransactionID);
                        refund.RequestedBy = model.UserId;
                        refund.PerformedBy = SERVICE_USER_ID;
                        refund.RefundFrom = t.ExternalTransactionID;
                        // The source charge's remaining refundable amount is lowered and saved
                        // before the refund row is added. Later withdrawals therefore see only the
                        // part not yet refunded.
                        t.AmountLeftToRefund = t.AmountLeftToRefund - amountForThisRefund;
                        _transactionManager.Update(t.Id, t);
                        _transactionManager.Add(refund);
                    }
                    
                    
                }
                // The primary balance is not reduced here. The charge.refunded webhook lowers it
                // when Stripe reports each refund.
                ViewBag.Status = "OK";
                ViewBag.Message = "Funds were withdrawn correctly. This transaction might take time to reflect on your balance.";
            }
            return View(API_RESPONSE_VIEW);
        }
        
        /// <summary>
        /// Removes a linked bank account both locally and from the user's Stripe customer. Success
        /// is reported only when both removals return true.
        /// </summary>
        [HttpDelete("/Accounts/api/delete-account/{accountId}")]
        public IActionResult DeleteBankAccount(int accountId)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            var extCustId = custInfo.ExternalStripeCustomerId;

            if (extCustId != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            
            var bankAccount = _bankAccountManager.Get(accountId);
            // Ownership is checked against the login id stored on the bank account, not against
            // the model's BankAccounts list.
            if (bankAccount == null || bankAccount.LoginId != model.UserId)
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "Your bank account could not be deleted.";
                return View(API_RESPONSE_VIEW);
            }
            // The local delete runs first and the Stripe delete runs whatever its result, so both
            // are attempted before the combined check below.
            var deletedOnDB = _bankAccountManager.Delete(accountId);
            var deletedOnStripe = _stripeService.DeleteBankAccount(custInfo.ExternalStripeCustomerId, bankAccount.StripeBankAccountId);

            if (deletedOnDB & deletedOnStripe)
            {
                ViewBag.Status = "OK";
                ViewBag.Message = "Your bank account was deleted successfully.";
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "Your bank account could not be deleted.";
            }

            return View(API_RESPONSE_VIEW);
        }

        /// <summary>
        /// token_id is a card token produced on the client. The action makes sure a Stripe customer
        /// exists, turns the token into a card on that customer, and saves it locally as the user's
        /// new default card.
        /// </summary>
        [HttpPost("/Accounts/api/save-stripe-token")]
        public IActionResult SaveStripeTokenAPI(string token_id)
        {
            var userId = GetUserIdFromIdentity();
            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                UserEmail = "",
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = (_stripeCustomerManager.Get(userId) != null),
                DefaultCard = defaultCard
            };
            
            var custInfo = "";
            
            var token = GetTokenFromIdentity(); // passes the JWT

            // if the token from the post fails, don't proceed with anything else
            if (!string.IsNullOrEmpty(token_id))
            {
                // A customer created here has no bank token, unlike the one created in
                // SavePlaidTokenAPI.
                if (!model.HasStripe)
                {
                    var newStripeCustomer = model.StripeServiceInfo.CreateCustomer(model.UserFullName, model.UserId,null);
                    _stripeCustomerManager.Add(newStripeCustomer);
                }

                // The customer is read again so that custInfo comes from the stored record in both
                // the new-customer and existing-customer cases.
                var stripeCustomer = _stripeCustomerManager.Get(model.UserId);
                custInfo= stripeCustomer.ExternalStripeCustomerId;
                if (custInfo == null)
                {
                    ViewBag.Status = "Error";
                    ViewBag.Message = "System Error While Saving Your Card. Please contact the system administrator. Error code: 7C016.";
                    return View(API_RESPONSE_VIEW);
                }
                

                try
                {
                    var newCard = model.StripeServiceInfo.TurnTokenInIntoCard(custInfo, token_id);
                    // A newly saved card always becomes the default. Any previous default is
                    // cleared and saved first, so only one of the user's cards carries IsDefault.
                    if (model.DefaultCard == null)
                    {
                        newCard.IsDefault = true;
                    }
                    else
                    {
                        model.DefaultCard.IsDefault = false;
                        newCard.IsDefault = true;
                        _creditCardManager.Update(model.DefaultCard.Id,model.DefaultCard);
                    }

                    newCard.LoginId = model.UserId;
                    _creditCardManager.Add(newCard);
                    ViewBag.Status = "OK";
                    ViewBag.Message = "The card was saved correctly.";
                }
                catch (Exception exception)
                {
                    Console.WriteLine("There was a problem with the request to save a card on a customer's account. " + exception.Message);
                    ViewBag.Status = "Error";
                    ViewBag.Message = "The card could not be saved. Please check your card information.";
                }
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error While Saving Your Card. Please contact the system administrator. Error code: 7C09.";
            }
            return View(API_RESPONSE_VIEW);
        }
        
        /// <summary>
        /// Deletes a saved card locally and in Stripe. It first clears the default flag on the
        /// current default and on the card itself.
        /// </summary>
        [HttpPost("/Accounts/api/delete-card/{CardId}")]
        public IActionResult DeleteExternalCardAPI(int CardId)
        {
            var userId = GetUserIdFromIdentity();
            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                UserEmail = "",
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                HasStripe = (_stripeCustomerManager.Get(userId) != null),
                DefaultCard = defaultCard
            };
            
            // can't delete others peoples cards!
            var card = _creditCardManager.Get(CardId);
            if (card == null || card.LoginId != userId)
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Removing Your Card. Please contact the system administrator. Error code: 7C10.";
                return View(API_RESPONSE_VIEW);
            }
            
            // set all cards to non-default card state
            if (model.DefaultCard != null)
            {
                model.DefaultCard.IsDefault = false;
                _creditCardManager.Update(model.DefaultCard.Id, model.DefaultCard);
            }
            // The card's own flag is cleared as well, so when it was not the default it is still
            // stored as non-default. Afterwards the user has no default card until
            // MakeDefaultCreditCard or SaveStripeTokenAPI sets one.
            card.IsDefault = false;
            _creditCardManager.Update(card.Id, card);
            
            var deletedOnDB = _creditCardManager.Delete(CardId);
            // The Stripe removal needs the user's Stripe customer id together with the card's
            // external id.
            var deletedOnStripe = model.StripeServiceInfo.DeleteCreditCardFromStripe(model.CurrentStripeCustomer.ExternalStripeCustomerId, card.ExternalCardId);
            if (deletedOnDB & deletedOnStripe)
            {
                ViewBag.Status = "OK";
                ViewBag.Message = "Card removed successfully.";
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error Removing Your Card. Please contact the system administrator. Error code: 7C11.";
            }
            
            return View(API_RESPONSE_VIEW);
        }

        /// <summary>
        /// Static so that every controller instance shares it. Webhook requests handled at the same
        /// time therefore process their balance changes one after another.
        /// </summary>
        private static readonly object _locker = new object();

        /// <summary>
        /// Receives Stripe event callbacks with no user session, hence AllowAnonymous. Authenticity
        /// comes from the signature check instead of identity.
        /// </summary>
        [HttpPost("/Accounts/api/webhook")]
        [AllowAnonymous]
        public IActionResult WebhookAPI()
        {
            Debug.WriteLine("Webhook call received");
            // The raw body is read as a string before any parsing, because the signature is
            // computed over the exact bytes Stripe sent.
            var json = new StreamReader(HttpContext.Request.Body).ReadToEnd();
            try
            {
                // Only Stripe knows the endpoint's secret that signs the event.
                EventUtility.ValidateSignature(json, Request.Headers["Stripe-Signature"], _configuration["Stripe:WebhookSecret"]);
            }
            catch (StripeException)
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "The event is not signed by Stripe";
                return View(API_RESPONSE_VIEW);
            }
            // Parsing happens only after the signature check has passed.
            JObject webhookInfo = JObject.Parse(json);
            lock (_locker)
            {
                // livemode is a JSON boolean. Newtonsoft's ToString renders it as "False", which
                // is why the comparison uses that spelling. Test events are refused only while the
                // service is in production mode.
                if ("False" == webhookInfo["livemode"].ToString() && _stripeService.ProductionMode)
                {
                    ViewBag.Status = "Error";
                    ViewBag.Message = "Test webhooks cannot be processed in Production Mode";
                    return View(API_RESPONSE_VIEW);
                }
                // The charge id at data.object.id is the external id that AddBalance stored on its
                // transaction. Approval then credits that transaction's ToAccount by its Amount.
                if (webhookInfo["type"].ToString() == "charge.succeeded")
                {
                    var externalTransactionId = webhookInfo["data"]["object"]["id"].ToString();
                    var localTransaction = _transactionManager.GetByExternalId(externalTransactionId);
                    // throws nullpointerexception
                    try
                    {
                        var result = _transactionManager.Approve(localTransaction.Id);
                        if (result)
                        {
                            Debug.WriteLine("Transaction Approved.");
                            if (webhookInfo["type"].ToString() == "charge.succeeded")
                            {
                                var updateBalance = _accountsManager.ChangeBalance(localTransaction.ToAccount, localTransaction.Amount);
                                if (updateBalance)
                                {
                                    ViewBag.Status = "OK";
                                    ViewBag.Message = "Balance was successfully updated.";
                                }
                            }

                        }
                        else
                        {
                            Debug.WriteLine("Transaction Not Approved.");
                            // When Approve returns false, the reason is read from the event's
                            // top-level invalidationReason and the local transaction is marked
                            // invalid.
                            var reason = webhookInfo["invalidationReason"].ToString();
                            _transactionManager.Invalidate(localTransaction.Id, reason);
                            {
                                ViewBag.Status = "Error";
                                ViewBag.Message = "The funds were not added correctly. There was an error on this transaction.";
                            }
                        }
                    }
                    catch (NullReferenceException)
                    {
                        ViewBag.Status = "Error";
                        ViewBag.Message = "Transaction could not be found.";
                    }
                }
                else if (webhookInfo["type"].ToString() == "charge.refunded")
                {
                    var stringRefundAmount = webhookInfo["data"]["object"]["refunds"]["data"][0]["amount"].ToString();
                    var refundAmount = Convert.ToDouble(stringRefundAmount);
                    refundAmount = refundAmount / 100;     // converts units from cents to dollars
                    // The transaction is matched by the id of the first refund entry inside the
                    // charge, not by the charge id.
                    var externalTransactionId =
                        webhookInfo["data"]["object"]["refunds"]["data"][0]["id"].ToString();
                    var localTransaction = _transactionManager.GetByExternalId(externalTransactionId);
                    Debug.WriteLine("Attempting to approve transaction: " + localTransaction.Id);
                    // throws nullpointerexception
                    try
                    {
                        var result = _transactionManager.Approve(localTransaction.Id);
                        if (result)
                        {
                            Debug.WriteLine("Transaction Approved.");
                            // An approved refund transaction lowers its FromAccount by its own
                            // Amount. For example, Amount 20 becomes ChangeBalance(FromAccount,
                            // -20).
                            if (_accountsManager.ChangeBalance(localTransaction.FromAccount, (-1 * localTransaction.Amount)))
                            {
                                ViewBag.Status = "OK";
                                ViewBag.Message = "Balance was successfully updated.";
                            }
                        }
                        else
                        {
                            Debug.WriteLine("Transaction Not Approved.");
                            var reason = webhookInfo["invalidationReason"].ToString();
                            _transactionManager.Invalidate(localTransaction.Id, reason);
                            {
                                ViewBag.Status = "Error";
                                ViewBag.Message = "The funds were not added correctly. There was an error on this transaction.";
                            }
                        }
                    }
                    catch (NullReferenceException)
                    {
                        ViewBag.Status = "Error";
                        ViewBag.Message = "Transaction ID not found. There was an error on this transaction.";
                    }
                }
                else if ((webhookInfo["type"].ToString() == "charge.failed") || (webhookInfo["type"].ToString() == "charge.expired"))
                {
                    /* these events need to mark the transaction as invalidated in BeldeRex */
                    Console.WriteLine("***The transaction failed on Stripe");
                    var externalTransactionId = webhookInfo["data"]["object"]["id"].ToString();
                    var invalidationReason = webhookInfo["data"]["object"]["failure_message"].ToString();
                    return InvalidateExternalTransaction(externalTransactionId, invalidationReason);
                }
                
                // Event types not handled above get the response view with no status set.
                return View(API_RESPONSE_VIEW);
            }
        }
        
        /// <summary>
        /// Looks up the local transaction by its Stripe id and invalidates it with the given
        /// reason. Status follows the boolean that Invalidate returns.
        /// </summary>
        private IActionResult InvalidateExternalTransaction(string ExternalTransactionId, string InvalidationReason)
        {
            var localTransaction = _transactionManager.GetByExternalId(ExternalTransactionId);
            if (_transactionManager.Invalidate(localTransaction.Id, InvalidationReason))
            {
                ViewBag.Status = "OK";
                ViewBag.Message = "The transaction was invalidated correctly.";
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "The transaction could not be invalidated. There was an error on this transaction.";
            }

            return View(API_RESPONSE_VIEW);
        }

        /// <summary>
        /// Each user has at most one local subscription row, the first in their list. A canceled
        /// row is reactivated with a new Stripe subscription, and a user with no row gets a new one
        /// priced from the Stripe plan.
        /// </summary>
        [HttpPost("/Accounts/api/create-subscription/")]
        public IActionResult CreateSubscription()
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            // A user with no Stripe customer record makes custInfo null. The resulting exception
            // is turned into a request to link a card first.
            try
            {
                var custInfo = _stripeCustomerManager.Get(userId);
                var extCustId = custInfo.ExternalStripeCustomerId;
                if (extCustId != null)
                {
                    hasStripe = true;
                }
            }
            catch (NullReferenceException)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Please link a credit card and set as default on the other pages before trying to subscribe to BeldeRex.";
                return View(API_RESPONSE_VIEW);
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                SubscriptionList = _subscriptionManager.GetByLoginId(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };

            var customerId = model.CurrentStripeCustomer.ExternalStripeCustomerId;
            var subId = _stripeService.SubscriptionPlanId;
            Plan plan = new Plan();
            decimal subscriptionPrice = new decimal();
            
            // The default card's external id is the payment source passed to Stripe for the new
            // subscription.
            var cardId = model.DefaultCard.ExternalCardId;
            try
            {
                // First() throws InvalidOperationException on an empty list. That sends first-time
                // subscribers to the catch block below, which creates the row.
                var oldSub = model.SubscriptionList.First();

                // Only a canceled subscription is restarted, and the existing local row is updated
                // in place. An active subscription is left as it is.
                if (oldSub.Status == "canceled")
                {
                    var createResponse = _stripeService.CreateNewSubscription(customerId, subId, cardId);
                    var paidStatus = false;
                    while (!paidStatus)
                    {
                        paidStatus = _stripeService.WasSubscriptionPaid(createResponse.SubscriptionId);
                    }
                    
                    oldSub.Status = "active";
                    oldSub.PaidStatus = paidStatus;
                    oldSub.IsDeleted = false;
                    oldSub.ExternalSubscriptionId = createResponse.SubscriptionId;
                    _subscriptionManager.Update(oldSub.Id, oldSub);
                    ViewBag.Status = "OK";
                    ViewBag.Message = "Subscription created.";
                }
            }
            catch (InvalidOperationException)
            {
                try
                {
                    // Plan amounts come in cents, so the price is divided by 100. For example, a
                    // plan Amount of 999 gives 9.99.
                    plan = _stripeService.GetPlanDetails(subId);
                    subscriptionPrice = Convert.ToDecimal(plan.Amount) / 100;
                }
                catch(Exception e)
                {
                    Console.WriteLine("Error Caught: " + e.Message);
                    ViewBag.Status = "Error";
                    ViewBag.Message = "System Error While Saving Your Subscription. Product not found. Please contact the system administrator. Error code: 7C14.";
                    return View(API_RESPONSE_VIEW);
                }
                
                try
                {
                    var createResponse = _stripeService.CreateNewSubscription(customerId, subId, cardId);

                    var paidStatus = false;
                    while (!paidStatus)
                    {
                        paidStatus = _stripeService.WasSubscriptionPaid(createResponse.SubscriptionId);
                    }
                
                    // The stored Amount is the dollar price from the plan, converted to double for
                    // the entity.
                    Entities.Subscription subscriptionModel = new Entities.Subscription()
                    {
                        Status = "active", // paid by now; createResponse.Status is the status from before the payment
                        ExternalSubscriptionId = createResponse.SubscriptionId,
                        Amount = Convert.ToDouble(subscriptionPrice),
                        LoginId = model.UserId,
                        PaidStatus = paidStatus
                    };
                    _subscriptionManager.Add(subscriptionModel);
                    ViewBag.Status = "OK";
                    ViewBag.Message = "Subscription created.";
                }
                catch (Exception e)
                {
                    Console.WriteLine("Caught Exception: " + e.Message);
                    ViewBag.Status = "Error";
                    ViewBag.Message = "System Error While Saving Your Subscription. Please contact the system administrator. Error code: 7C12.";
                }
            }
            return View(API_RESPONSE_VIEW);
        }

        /// <summary>
        /// Cancels the user's subscription but keeps the row, marked canceled and unpaid.
        /// CreateSubscription can then reactivate the same row later.
        /// </summary>
        [HttpPost("/Accounts/api/delete-subscription/")]
        public IActionResult DeleteSubscription()
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            var extCustId = custInfo.ExternalStripeCustomerId;

            if (extCustId != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            var subList = _subscriptionManager.GetByLoginId(model.UserId);
            var sub = subList.First();

            // An already canceled row skips the Stripe call, so repeating the request only saves
            // the local row again.
            if (sub.Status != "canceled")
            {
                _stripeService.CancelSubscription(sub.ExternalSubscriptionId);
            }

            sub.Status = "canceled";
            sub.PaidStatus = false;
            
            if (_subscriptionManager.Update(sub.Id, sub))
            {
                ViewBag.Status = "OK";
                ViewBag.Message = "Subscription terminated successfully.";
            }
            else
            {
                ViewBag.Status = "Error";
                ViewBag.Message = "System Error While Updating Your Subscription. Please contact the system administrator. Error code: 7C14.";
            }

            return View(API_RESPONSE_VIEW);
        }

        /// <summary>
        /// Moves the default flag to the given card after checking ownership. The old default is
        /// cleared and saved before the new one is set. If the chosen card is already the default,
        /// the two separate objects leave it saved with IsDefault true.
        /// </summary>
        [HttpPost("/Accounts/api/make-default-credit-card/{creditCardId}")]
        public IActionResult MakeDefaultCreditCard(int creditCardId)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            var extCustId = custInfo.ExternalStripeCustomerId;

            if (extCustId != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            var newDefaultCard = _creditCardManager.Get(creditCardId);
            if (newDefaultCard == null || newDefaultCard.LoginId != model.UserId)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Could not set new default card. Please contact your system administrator. Error code: 78GF.";
                return View(API_RESPONSE_VIEW);
            }
            if (model.DefaultCard != null)
            {
                model.DefaultCard.IsDefault = false;
                _creditCardManager.Update(model.DefaultCard.Id, model.DefaultCard);
            }

            try
            {
                newDefaultCard.IsDefault = true;
                _creditCardManager.Update(creditCardId, newDefaultCard);
                ViewBag.Status = "OK";
                ViewBag.Message = "Your default card has been successfully updated.";
                
            }
            catch (Exception)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Could not set new default card. Please contact your system administrator. Error code: 78GF.";
            }
            
            return View(API_RESPONSE_VIEW);
        }
        
        /// <summary>
        /// Clears IsDefault on the given card whether or not it was the default. The result comes
        /// from the boolean that Update returns, not from an exception as in MakeDefaultCreditCard.
        /// </summary>
        [HttpPost("/Accounts/api/remove-default-credit-card/{creditCardId}")]
        public IActionResult RemoveDefaultCreditCard(int creditCardId)
        {
            var userId = GetUserIdFromIdentity();
            var hasStripe = false;
            var custInfo = _stripeCustomerManager.Get(userId);
            var extCustId = custInfo.ExternalStripeCustomerId;

            if (extCustId != null)
            {
                hasStripe = true;
            }

            var defaultCard = _creditCardManager.FindDefault(userId);
            
            var model = new AccountsModel()
            {
                UserId = userId,
                UserFullName = GetUserFullNameFromIdentity(),
                StripeServiceInfo = _stripeService,
                PrimaryAccount = GetPrimaryAccount(userId),
                BankAccounts = _bankAccountManager.GetUserBankAccounts(userId),
                CreditCardList = _creditCardManager.GetUserCreditCards(userId),
                CurrentStripeCustomer = _stripeCustomerManager.Get(userId),
                HasStripe = hasStripe,
                DefaultCard = defaultCard
            };
            
            var currentDefaultCard = _creditCardManager.Get(creditCardId);
            // The same ownership rule as the other card actions applies: the card must exist and
            // carry the caller's login id.
            if (currentDefaultCard == null || currentDefaultCard.LoginId != model.UserId)
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Could not remove default card. Please contact your system administrator. Error code: 79H8.";
                return View(API_RESPONSE_VIEW);
            }
            currentDefaultCard.IsDefault = false;

            if (_creditCardManager.Update(creditCardId, currentDefaultCard))
            {
                ViewBag.Status = "OK";
                ViewBag.Message = "Your default card has been successfully updated.";
                
            }
            else
            {
                ViewBag.Status = "ERROR";
                ViewBag.Message = "Could not remove default card. Please contact your system administrator. Error code: 79H8.";
            }
            
            return View(API_RESPONSE_VIEW);
        }
    }
}

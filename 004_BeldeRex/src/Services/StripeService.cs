/*
 * Wraps the Stripe and Plaid APIs: a singleton StripeService holds Stripe and Plaid settings,
 * loaded through UpdateConfiguration, and uses them to exchange Plaid tokens for Stripe
 * bank-account tokens and to create customers, bank accounts, cards, charges, refunds and
 * subscriptions. A separate Legacy.StripeService does similar work with its own fields set by
 * SetConfiguration, and adds Connect OAuth and transfers. Both classes set the Stripe library's
 * process-wide API key, and every Stripe service object created here uses that key, so whichever
 * class set it last decides the account that all calls reach. Endpoints and credentials are read
 * at call time, so configuration must be in place before any Plaid or Stripe call. The main
 * class's bank-account and card methods turn exceptions into null or false, while its charge,
 * refund, customer, plan, subscription and balance calls let Stripe exceptions propagate.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Hosting;
using RestSharp;
using Stripe;
using Entities;
using BeldeRex.Models;
using Business;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Microsoft.Extensions.Primitives;
using System.IO;

namespace BeldeRex.Services
{
	/// <summary>
	/// Exactly one instance exists, reached through Instance because the constructor is private.
	/// Its two configuration objects are its only state and every caller shares them, so a property
	/// set by one caller changes it for all.
	/// </summary>
	public class StripeService : BeldeRex.Services.IStripeService
	{
		private StripeService() { }
		public static StripeService Instance { get { return singletonInstance; } }
		/// <summary>
		/// The static constructor runs once, before Instance is first read, so Instance is never
		/// null.
		/// </summary>
		static StripeService() => singletonInstance = new StripeService();
		private static readonly StripeService singletonInstance;
		
		/// <summary>
		/// Read and written by the properties below and by UpdateConfiguration.
		/// GetStripeConfiguration hands out this same object, so changes made through it are seen
		/// here.
		/// </summary>
		private readonly StripeServiceConfigurationModel _stripeConfig = new StripeServiceConfigurationModel();
		private readonly PlaidConfigurationModel _plaidConfig = new PlaidConfigurationModel();

		public string PlaidEndpoint { get => _plaidConfig.PlaidEndpoint; set => _plaidConfig.PlaidEndpoint = value; }
		public string PlaidClientId { get => _plaidConfig.PlaidClientId; set => _plaidConfig.PlaidClientId = value; }
		public string PlaidPublicKey { get => _plaidConfig.PlaidPublicKey; set => _plaidConfig.PlaidPublicKey = value; }
		public string PlaidSecret { get => _plaidConfig.PlaidSecret; set => _plaidConfig.PlaidSecret = value; }

		public const string SERVICE_NAME = "STRIPE";

		public string GetServiceName()
		{
			return SERVICE_NAME;
		}

		public bool ProductionMode { get => _stripeConfig.ProductionMode; set => _stripeConfig.ProductionMode = value; }

		public string StripeClientId { get => _stripeConfig.StripeClientId; set => _stripeConfig.StripeClientId = value; }
		public string StripeOAuthToken { get => _stripeConfig.StripeOAuthToken; set => _stripeConfig.StripeOAuthToken = value; }
		public string StripePublishableKey { get => _stripeConfig.StripePublishableKey; set => _stripeConfig.StripePublishableKey = value; }

		public string SubscriptionPlanId { get => _stripeConfig.StripeSubscriptionPlanId; set => _stripeConfig.StripeSubscriptionPlanId = value; }
		public decimal SubscriptionPlanAmount { get => _stripeConfig.StripeSubscriptionPlanAmount; set => _stripeConfig.StripeSubscriptionPlanAmount = value; }

		/// <summary>
		/// Setting the secret key also installs it as the Stripe library's global API key, so later
		/// service objects use it, including those in the Legacy class. The other properties only
		/// store their values.
		/// </summary>
		public string StripeSecretKey { get => _stripeConfig.StripeSecretKey; set { StripeConfiguration.SetApiKey(value); _stripeConfig.StripeSecretKey = value; } }

		/// <summary>
		/// Copies every Plaid and Stripe value from the startup settings. The fields are written
		/// directly, which bypasses the StripeSecretKey setter, so SetApiKey is called explicitly;
		/// without that call, Stripe requests would keep using whatever key was set before.
		/// </summary>
		public void UpdateConfiguration(Entities.StartupSettings startupSettings)
		{
			// Plaid Information
			_plaidConfig.PlaidEndpoint = startupSettings.PlaidEndpoint;
			_plaidConfig.PlaidClientId = startupSettings.PlaidClientId;
			_plaidConfig.PlaidPublicKey = startupSettings.PlaidPublicKey;
			_plaidConfig.PlaidSecret = startupSettings.PlaidSecret;
			// Stripe Information
			_stripeConfig.ProductionMode = startupSettings.ProductionMode;
			_stripeConfig.StripeClientId = startupSettings.StripeClientId;
			_stripeConfig.StripeOAuthToken = startupSettings.StripeOAuthToken;
			_stripeConfig.StripePublishableKey = startupSettings.StripePublishableKey;
			_stripeConfig.StripeSecretKey = startupSettings.StripeSecretKey;
			StripeConfiguration.SetApiKey(startupSettings.StripeSecretKey);
			_stripeConfig.StripeSubscriptionPlanAmount = startupSettings.SubscriptionAmount;
			_stripeConfig.StripeSubscriptionPlanId = startupSettings.SubscriptionPlanId;
		}

		public string GetOAuthTokenSeparator()
		{
			return OAUTH_TOKEN_SEPARATOR;
		}

		/// <summary>
		/// Returns the first available balance entry in Stripe's smallest currency unit, without
		/// dividing: an available amount of 1234 comes back as 1234. An empty Available list makes
		/// the indexer throw.
		/// </summary>
		public decimal GetBalance()
		{
			BalanceService service = new BalanceService();
			Balance b = service.Get();
			return Convert.ToDecimal(b.Available[0].Amount);
		}
		
		public StripeServiceConfigurationModel GetStripeConfiguration()
		{
			return _stripeConfig;
		}

		public PlaidConfigurationModel GetPlaidConfiguration()
		{
			return _plaidConfig;
		}

		/// <summary>
		/// Exchanges a Plaid public token for an access token by posting the client id, secret and
		/// token as JSON to the configured endpoint. A response whose status text is anything other
		/// than OK returns null.
		/// </summary>
		public string GetPlaidAccessTokenFromPublicToken(string publicToken)
		{
			RestClient client = new RestClient(PlaidEndpoint + "/item/public_token/exchange");
			RestRequest request = new RestRequest(Method.POST);
			var r = new { client_id = PlaidClientId, secret = PlaidSecret, public_token = publicToken };

			request.AddHeader("Content-Type", "application/json");
			request.AddJsonBody(r);

			var result = client.Execute(request);
			if (result.StatusDescription.Equals("OK"))
			{
				// Wrapping the body in brackets makes a one-element array, so First is the
				// response object itself. A body without access_token makes the indexer return
				// null and the ToString call throw.
				string jsonToParse = "[" + result.Content + "]";
				JArray jsonArrayFromString = JArray.Parse(jsonToParse);
				return jsonArrayFromString.First["access_token"].ToString();
			}
			else
				return null;
		}

		/// <summary>
		/// Second step after GetPlaidAccessTokenFromPublicToken: it sends the Plaid access token
		/// and a Plaid account id to get a Stripe bank-account token. AddBankAccountToUser or
		/// AddBankAccountToExistingStripeUser can then attach that token to a customer. A non-OK
		/// status returns null.
		/// </summary>
		public string GetStripeAccountTokenFromPlaidAccessToken(string accessToken, string plaidAccountId)
		{
			RestClient client = new RestClient(PlaidEndpoint + "/processor/stripe/bank_account_token/create");
			RestRequest request = new RestRequest(Method.POST);
			var r = new { client_id = PlaidClientId, secret = PlaidSecret, access_token = accessToken, account_id = plaidAccountId };

			request.AddHeader("Content-Type", "application/json");
			request.AddJsonBody(r);

			var result = client.Execute(request);

			if (result.StatusDescription.Equals("OK"))
			{
				string jsonToParse = "[" + result.Content + "]";
				JArray jsonArrayFromString = JArray.Parse(jsonToParse);
				return jsonArrayFromString.First["stripe_bank_account_token"].ToString();
			}
			else
				return null;
		}


		/// <summary>
		/// Fetches the plan by id; a plan Stripe cannot find surfaces as a Stripe exception, not as
		/// null.
		/// </summary>
		public Stripe.Plan GetPlanDetails(string planId)
		{
			PlanService planService = new PlanService();
			Stripe.Plan plan = planService.Get(planId);

			return plan;
		}
		/// <summary>
		/// Attaches the bank-account token to the customer as a new source and returns the new
		/// source's id. Any exception, including a rejected token, is logged to the console and
		/// yields null.
		/// </summary>
		public string AddBankAccountToUser(string stripeCustomerId, string bankAccountToken)
		{
			try
			{
				var bankAccountCreateOptions = new BankAccountCreateOptions { SourceToken = bankAccountToken };
				var bankAccountService = new BankAccountService();
				Stripe.BankAccount account = bankAccountService.Create(stripeCustomerId, bankAccountCreateOptions);

				System.Console.WriteLine(account.ToString());
				return account.Id.ToString();
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Caught Exception: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Creates a Stripe customer whose only data is the full name, stored as Name metadata. It
		/// returns an unsaved entity that links the new Stripe id to the login id; saving it is up
		/// to the caller.
		/// </summary>
		public Entities.StripeCustomer CreateCustomer(string fullName, int loginId, string bankAccountToken = null)
		{
			CustomerCreateOptions customerCreateOptions = new CustomerCreateOptions
			{
				Metadata = new Dictionary<string, string>
				{
					{"Name", fullName }
				}
			};
			var customerService = new CustomerService();

			Stripe.Customer c = customerService.Create(customerCreateOptions);

			Entities.StripeCustomer customer = new Entities.StripeCustomer
			{
				ExternalStripeCustomerId = c.Id,
				LoginId = loginId
			};

			return customer;
		}

		/// <summary>
		/// Removes the source with the given id from the customer. True means Stripe accepted the
		/// delete; false means an exception was caught and logged.
		/// </summary>
		public bool DeleteBankAccount(string stripeCustomerId, string bankAccountToken)
		{
			try
			{
				var bankAccountService = new BankAccountService();
				bankAccountService.Delete(stripeCustomerId, bankAccountToken);
				return true;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Caught Exception: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Makes the same create call as AddBankAccountToUser but does not log the created account.
		/// </summary>
		public string AddBankAccountToExistingStripeUser(string stripeCustomerId, string newBankAccountToken)
		{
			try
			{
				var bankAccountCreateOptions = new BankAccountCreateOptions { SourceToken = newBankAccountToken };
				var bankAccountService = new BankAccountService();
				Stripe.BankAccount account = bankAccountService.Create(stripeCustomerId, bankAccountCreateOptions);

				return account.Id;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Caught Exception: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Charges the customer's bank account in US dollars and builds an unsaved ADD_BALANCE
		/// Transaction. Convert.ToInt64 rounds instead of truncating: 19.99 * 100 is
		/// 1998.9999999999998 as a double and becomes 1999 cents. A Stripe failure propagates, so
		/// in that case no Transaction is built.
		/// </summary>
		public Entities.Transaction AddFundsFrom(Entities.BankAccount FromAccount, Entities.Account ToAccount, Entities.StripeCustomer Customer, double balance)
		{
			var chargeCreateOptions = new ChargeCreateOptions
			{
				Amount = Convert.ToInt64(balance * 100),
				Currency = "usd",
				Description = "Adding balance to BeldeRex primary account as requested by the user.",
				SourceId = FromAccount.StripeBankAccountId,
				CustomerId = Customer.ExternalStripeCustomerId
			};

			var chargeService = new ChargeService();
			var charge = chargeService.Create(chargeCreateOptions);

			var transaction = new Entities.Transaction
			{
				FromAccount = FromAccount.Id,
				ToAccount = ToAccount.Id,
				Amount = balance,
				ExternalTransactionID = charge.Id,
			};
			// Pending means in-transit, which is counted as successful for Stripe.
			if ("pending" == charge.Status)
			{
				// Only a pending charge sets the flags here; any other status leaves IsInvalid and
				// IsFinal at the values a new Transaction starts with.
				transaction.IsInvalid = false;
				transaction.IsFinal = false;
			}

			transaction.TransactionType = "ADD_BALANCE";
			return transaction;
		}

		/// <summary>
		/// Refunds part or all of an earlier charge, identified by externalTransactionId, and
		/// records the refund as a WITHDRAW_BALANCE transaction. It uses the same cents conversion
		/// as AddFundsFrom, so 5.5 becomes a 550-cent refund. If Stripe throws, the exception
		/// propagates and the partly built transaction is dropped.
		/// </summary>
		public Entities.Transaction WithdrawFundsFrom(Entities.Account FromAccount, Entities.BankAccount ToAccount, Entities.StripeCustomer Customer, double balance, string externalTransactionId)
		{
			var refundCreateOptions = new RefundCreateOptions
			{
				Amount = Convert.ToInt64(balance * 100),
				ChargeId = externalTransactionId,
			};

			Entities.Transaction transaction = new Entities.Transaction
			{
				FromAccount = FromAccount.Id,
				ToAccount = ToAccount.Id,
				Amount = balance,
			};

			var service = new RefundService();
			var charge = service.Create(refundCreateOptions);
			// This stores the refund's own id, so the returned transaction does not carry the id
			// of the charge it refunded.
			transaction.ExternalTransactionID = charge.Id;
			// A refund is recorded as valid and not final at creation; the flags are set the
			// same way on every successful call.
			transaction.IsInvalid = false;
			transaction.IsFinal = false;
			transaction.TransactionType = "WITHDRAW_BALANCE";
			return transaction;
		}

		/// <summary>
		/// Attaches a card token to the customer and maps the new card to an unsaved CreditCard,
		/// using the last four digits both as a number and as the default nickname. Convert.ToInt32
		/// drops leading zeros, so a card ending in 0042 stores 42 while NickName keeps "0042". Any
		/// exception returns null.
		/// </summary>
		public Entities.CreditCard TurnTokenInIntoCard(string externalCustomerId, string tokenId)
		{
			Entities.CreditCard creditCardFromStripe = new Entities.CreditCard();
			try
			{
				CardCreateOptions cardCreateOptions = new CardCreateOptions
				{
					SourceToken = tokenId
				};

				var cardService = new CardService();
				Card c = cardService.Create(externalCustomerId, cardCreateOptions);

				creditCardFromStripe.ExternalCardId = c.Id;
				creditCardFromStripe.LastFourDigits = Convert.ToInt32(c.Last4);
				creditCardFromStripe.NickName = c.Last4;
				return creditCardFromStripe;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Caught Exception: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Subscribes the customer to a single plan and sets the given card token as the
		/// subscription's default source. Only the new id and Stripe's status string are returned;
		/// the status can be compared with the SUBSCRIPTION_ status constants below. Stripe errors
		/// propagate.
		/// </summary>
		public StripeSubscriptionCreateModel CreateNewSubscription(string externalCustomerId, string planId, string creditCardToken)
		{
			List<SubscriptionItemOption> subscriptionItems = new List<SubscriptionItemOption>() {
				new SubscriptionItemOption()
				{
					PlanId = planId
				}
			};

			SubscriptionCreateOptions so = new SubscriptionCreateOptions
			{
				CustomerId = externalCustomerId,
				Items = subscriptionItems,
				DefaultSource = creditCardToken
			};

			var subscriptionService = new SubscriptionService();
			Stripe.Subscription subscription = subscriptionService.Create(so);

			return new StripeSubscriptionCreateModel
			{
				SubscriptionId = subscription.Id,
				Status = subscription.Status
			};
		}

		/// <summary>
		/// Returns true whenever the cancel call does not throw; a failure propagates instead of
		/// yielding false.
		/// </summary>
		public bool CancelSubscription(string subscriptionId)
		{
			var service = new SubscriptionService();
			service.Cancel(subscriptionId);
			return true;
		}

		/// <summary>
		/// Fetches the subscription's latest invoice and reports its paid flag. Every failure, such
		/// as a missing subscription or invoice, is swallowed and reported as false. False
		/// therefore does not tell an unpaid invoice apart from a failed lookup.
		/// </summary>
		public bool WasSubscriptionPaid(string subscriptionId)
		{
			try
			{
				var service = new SubscriptionService();
				Stripe.Subscription subscription = service.Get(subscriptionId);

				string latestInvoiceId = subscription.LatestInvoiceId;

				var invoiceService = new InvoiceService();
				Invoice invoice = invoiceService.Get(latestInvoiceId);

				return invoice.Paid;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Event type strings that Stripe uses for charge webhook events, followed by payout,
		/// subscription and invoice events.
		/// </summary>
		public const string CHARGE_SUCCESS = "charge.succeeded";
		public const string CHARGE_FAIL = "charge.failed";
		public const string CHARGE_EXPIRE = "charge.expired";
		public const string CHARGE_UPDATE = "charge.updated";
		public const string CHARGE_REFUNDED = "charge.refunded";

		public const string PAYOUT_SUCCESS = "payout.paid";
		public const string PAYOUT_CANCEL = "payout.canceled";
		public const string PAYOUT_FAIL = "payout.failed";
		public const string PAYOUT_IN_TRANSIT = "payout.in_transit";

		public const string SUBSCRIPTION_EVENT_UPDATE = "customer.subscription.updated";
		public const string SUBSCRIPTION_EVENT_DELETE = "customer.subscription.deleted";

		public const string SUBSCRIPTION_EVENT_PAYMENT_FAIL = "invoice.payment_failed";
		public const string SUBSCRIPTION_EVENT_PAYMENT_SUCCESS = "invoice.payment_succeeded";

		/// <summary>
		/// Subscription status values in the form Stripe reports them in Subscription.Status, which
		/// is what CreateNewSubscription returns.
		/// </summary>
		public const string SUBSCRIPTION_PAST_DUE = "past_due";
		public const string SUBSCRIPTION_CANCELED = "canceled";
		public const string SUBSCRIPTION_CANCELED_ALTERNATIVE = "unpaid";
		public const string SUBSCRIPTION_ACTIVE = "active";

		/// <summary>
		/// Returned by GetOAuthTokenSeparator; nothing in this class joins or splits tokens with
		/// it.
		/// </summary>
		public const string OAUTH_TOKEN_SEPARATOR = "|||";

		/// <summary>
		/// Removes the card with the given id from the customer; any exception is logged and
		/// returns false.
		/// </summary>
		public bool DeleteCreditCardFromStripe(string externalCustomerId, string tokenId)
		{
			try
			{
				var service = new CardService();
				service.Delete(externalCustomerId, tokenId);
				return true;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Caught Exception: " + ex.Message);
				return false;
			}
		}
	} // StripeService ( class )

	namespace Legacy
	{
		/// <summary>
		/// Older variant configured per instance through SetConfiguration and working with Legacy
		/// entities. SetConfiguration also sets the Stripe global API key. Calling it after the
		/// main StripeService is configured therefore moves every Stripe call in the process to
		/// this key.
		/// </summary>
		public class StripeService : BeldeRex.Services.Legacy.IStripeService
		{
			private string _StripeAPIKey;
			private string _PlaidEndpoint;
			private string _PlaidClientId;
			private string _PlaidPublicKey;
			private string _PlaidSecret;
			private string _StripeClientId;
			private string _StripeOAuthToken;

			private const string SERVICE_NAME = "STRIPE";
			public const string CHARGE_SUCCESS = "charge.succeeded";
			public const string CHARGE_FAIL = "charge.failed";
			public const string CHARGE_EXPIRE = "charge.expired";
			public const string CHARGE_UPDATE = "charge.updated";

			public const string PAYOUT_SUCCESS = "payout.paid";
			public const string PAYOUT_CANCEL = "payout.canceled";
			public const string PAYOUT_FAIL = "payout.failed";
			public const string PAYOUT_IN_TRANSIT = "payout.in_transit";

			public const string OAUTH_TOKEN_SEPARATOR = "|||";

			/// <summary>
			/// Same lookup as the main class: the first available amount, in the smallest currency
			/// unit.
			/// </summary>
			public decimal GetBalance()
			{
				BalanceService service = new BalanceService();
				Balance b = service.Get();
				return Convert.ToDecimal(b.Available[0].Amount);
			}

			/// <summary>
			/// Must run before any Plaid or Connect call, because those calls read the stored
			/// fields when they run. The API key stored here is also sent as the client secret by
			/// CreateExternalAccountFromAuthorizationCode.
			/// </summary>
			public void SetConfiguration(String APIKey,
			String StripeClientId, String StripeOAuthToken,
			String PlaidEndpoint, String PlaidClientId, String PlaidPublicKey, String PlaidSecret)
			{
				// Stripe Setup
				StripeConfiguration.SetApiKey(APIKey);
				this._StripeAPIKey = APIKey;
				this._StripeClientId = StripeClientId;
				this._StripeOAuthToken = StripeOAuthToken;

				// Plaid Setup
				this._PlaidEndpoint = PlaidEndpoint;
				this._PlaidClientId = PlaidClientId;
				this._PlaidPublicKey = PlaidPublicKey;
				this._PlaidSecret = PlaidSecret;
			}

			/// <summary>
			/// Same exchange as the main class, reading the endpoint and credentials through the
			/// getters below.
			/// </summary>
			public String GetPlaidAccessTokenFromPublicToken(String PublicToken)
			{
				RestClient client = new RestClient(GetPlaidEndpoint() + "/item/public_token/exchange");
				RestRequest request = new RestRequest(Method.POST);
				var r = new { client_id = GetPlaidClientId(), secret = GetPlaidSecret(), public_token = PublicToken };

				request.AddHeader("Content-Type", "application/json");
				request.AddJsonBody(r);

				var result = client.Execute(request);
				if (result.StatusDescription.Equals("OK"))
				{
					String ToParse = "[" + result.Content + "]";
					JArray jsonArrayFromString = JArray.Parse(ToParse);

					return jsonArrayFromString.First["access_token"].ToString();
				}
				else
					return null;
			}

			public String GetStripeAccountTokenFromPlaidAccessToken(String AccessToken, String PlaidAccountId)
			{
				RestClient client = new RestClient(GetPlaidEndpoint() + "/processor/stripe/bank_account_token/create");
				RestRequest request = new RestRequest(Method.POST);
				var r = new { client_id = GetPlaidClientId(), secret = GetPlaidSecret(), access_token = AccessToken, account_id = PlaidAccountId };


				request.AddHeader("Content-Type", "application/json");
				request.AddJsonBody(r);

				var result = client.Execute(request);

				if (result.StatusDescription.Equals("OK"))
				{
					String ToParse = "[" + result.Content + "]";
					JArray jsonArrayFromString = JArray.Parse(ToParse);

					return jsonArrayFromString.First["stripe_bank_account_token"].ToString();
				}
				else
					return null;
			}

			/// <summary>
			/// Creates a customer described by the email, with the bank-account token as its
			/// source. It returns the customer id and the default source id Stripe assigned, which
			/// is the attached bank account.
			/// </summary>
			public StripeCustomerCreateModel CreateCustomer(String Email, String BankAccountToken)
			{
				var customerCreateOptions = new CustomerCreateOptions
				{
					Description = Email,
					SourceToken = BankAccountToken
				};

				var customerService = new CustomerService();
				Stripe.Customer c = customerService.Create(customerCreateOptions);

				StripeCustomerCreateModel cCreate = new StripeCustomerCreateModel
				{
					CustomerId = c.Id,
					BankAccountId = c.DefaultSourceId
				};

				return cCreate;
			}

			/// <summary>
			/// Charges the customer in US dollars from the FromAccount's external source. Balance
			/// is a decimal, so Balance * 100 is exact and Convert.ToInt64 rounds halves to even:
			/// 10.005 gives 1000.5 and then 1000 cents, while 10.015 gives 1002 cents.
			/// </summary>
			public Entities.Legacy.Transaction AddFundsFrom(Entities.Legacy.Account FromAccount, Entities.Legacy.Account ToAccount, String StripeCustomerId, Decimal Balance)
			{
				var chargeCreateOptions = new ChargeCreateOptions
				{
					Amount = Convert.ToInt64(Balance * 100),
					Currency = "usd",
					Description = "Adding Balance to EFRT Account as requested by User",
					SourceId = FromAccount.ExternalAccountId,
					CustomerId = StripeCustomerId
				};

				var chargeService = new ChargeService();
				var charge = chargeService.Create(chargeCreateOptions);

				System.Console.WriteLine("***********Charge ID: " + charge.Id);
				System.Console.WriteLine("************Charge Status: " + charge.Status);

				// Unlike in the main class, the transaction holds the account objects themselves
				// and no TransactionType is set.
				Entities.Legacy.Transaction T = new Entities.Legacy.Transaction()
				{
					FromAccount = FromAccount,
					ToAccount = ToAccount,
					Amount = Balance,
					ExternalTransactionID = charge.Id
				};

				// Pending means in-transit, which is counted as successful for Stripe.
				if ("pending" == charge.Status)
				{
					T.IsInvalid = false;
					T.IsFinal = false;
				}

				return T;
			}

			/// <summary>
			/// Completes the Stripe Connect OAuth exchange. It posts the authorization code, with
			/// the stored API key as client_secret, to the Connect token endpoint and maps
			/// stripe_user_id, refresh_token and access_token from the reply. A non-OK status
			/// returns null.
			/// </summary>
			public StripeConnectAccount CreateExternalAccountFromAuthorizationCode(String AuthorizationCode)
			{

				RestClient client = new RestClient("https://connect.stripe.com/");
				RestRequest request = new RestRequest("oauth/token", Method.POST);
				request.AddParameter("client_secret", _StripeAPIKey);
				request.AddParameter("code", AuthorizationCode);
				request.AddParameter("grant_type", "authorization_code");

				var result = client.Execute(request);
				if (result.StatusDescription.Equals("OK"))
				{
					String ToParse = "[" + result.Content + "]";
					JArray jsonArrayFromString = JArray.Parse(ToParse);

					// Json.NET renders a boolean token as "False", hence the case-insensitive
					// compare. A test-mode result is refused only when production mode is on;
					// otherwise live and test results are both accepted.
					if (jsonArrayFromString.First["livemode"].ToString().Equals("false", StringComparison.OrdinalIgnoreCase) && IsProductionMode())
					{
						System.Console.WriteLine("APIs on Production Mode cannot handle TEST Data");
						return null;
					}
					else
					{
						return new StripeConnectAccount
						{
							stripe_user_id = jsonArrayFromString.First["stripe_user_id"].ToString(),
							refresh_token = jsonArrayFromString.First["refresh_token"].ToString(),
							access_token = jsonArrayFromString.First["access_token"].ToString()
						};
					}

				}
				else
					return null;
			}

			/// <summary>
			/// Sends a US-dollar transfer to the destination account's external id, with
			/// bank_account as the source type. Unlike AddFundsFrom, failures are caught and the
			/// transaction is still returned, marked invalid and final with the exception message
			/// as its reason. Callers must check IsInvalid instead of catching.
			/// </summary>
			public Entities.Legacy.Transaction WithdrawFunds(Entities.Legacy.Account FromAccount, Entities.Legacy.Account ToAccount, Decimal Balance)
			{
				var transferCreateOptions = new TransferCreateOptions
				{
					Amount = Convert.ToInt64(Balance * 100),
					Currency = "usd",
					Destination = ToAccount.ExternalAccountId,
					SourceType = "bank_account"
				};

				Entities.Legacy.Transaction T = new Entities.Legacy.Transaction()
				{
					FromAccount = FromAccount,
					ToAccount = ToAccount,
					Amount = Balance,
				};

				try
				{
					var transferService = new TransferService();
					var transfer = transferService.Create(transferCreateOptions);
					T.ExternalTransactionID = transfer.Id;
					T.IsInvalid = false;
					// A created transfer is treated as settled at once, valid and final, with no
					// pending state.
					T.IsFinal = true;
				}
				catch (Exception e)
				{
					T.ExternalTransactionID = null;
					T.IsInvalid = true;
					T.IsFinal = true;
					T.InvalidationReason = e.Message;
				}

				return T;
			}

			public String GetPlaidEndpoint()
			{
				return this._PlaidEndpoint;
			}

			public String GetPlaidClientId()
			{
				return this._PlaidClientId;
			}

			public String GetPlaidPublicKey()
			{
				return this._PlaidPublicKey;
			}

			public String GetPlaidSecret()
			{
				return this._PlaidSecret;
			}


			public String GetServiceName()
			{
				return SERVICE_NAME;
			}

			/// <summary>
			/// Only the exact lowercase string "true" turns production mode on. "True" or "1"
			/// leaves it off, and a null argument throws on ToString.
			/// </summary>
			public void SetProductionMode(String Mode)
			{
				this._ProductionMode = Mode.ToString().Equals("true");
			}

			public bool IsProductionMode()
			{
				return this._ProductionMode;
			}

			public String GetStripeClientId()
			{
				return this._StripeClientId;
			}

			public String GetStripeOAuthToken()
			{
				return this._StripeOAuthToken;
			}

			/// <summary>
			/// Starts as false, so until SetProductionMode is called,
			/// CreateExternalAccountFromAuthorizationCode accepts test-mode results.
			/// </summary>
			private bool _ProductionMode = false;
		} // class
	} // namespace
} // namespace

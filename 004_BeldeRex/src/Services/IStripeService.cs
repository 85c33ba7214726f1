/*
 * Declares the contract for a payment service that pairs Stripe and Plaid. It holds a block of
 * settable configuration values that UpdateConfiguration can refresh from startup settings. Its
 * operations cover customers, bank accounts, cards, subscriptions, balance and fund transfers, and
 * they return application entities, models or Stripe library types.
 */
using BeldeRex.Models;
using Stripe;
using System;

namespace BeldeRex.Services
{
  public interface IStripeService
{
    //Configuration settings
    void UpdateConfiguration(Entities.StartupSettings startupSettings);
    String PlaidEndpoint { get; set; }
    String PlaidClientId { get; set; }
    String PlaidPublicKey { get; set; }
    String PlaidSecret { get; set; }
    String GetServiceName();
    bool ProductionMode { get; set; }
    String StripeClientId { get; set; }
    String StripeOAuthToken { get; set; }
    String StripePublishableKey { get; set;}
    String StripeSecretKey { get; set;}
    String GetOAuthTokenSeparator();
    String SubscriptionPlanId { get; set; }
    /// <summary>
    /// The plan amount is a decimal, while AddFundsFrom and WithdrawFundsFrom below take double
    /// balances, so implementers convert between the two types.
    /// </summary>
    decimal SubscriptionPlanAmount { get; set; }

    //Stripe external service methods
    bool DeleteBankAccount(string stripeCustomerId, string bankAccountToken);
    String AddBankAccountToExistingStripeUser(string stripeCustomerId, string newBankAccountToken);

    Entities.CreditCard TurnTokenInIntoCard(string ExternalCustomerId, string TokenId);
    BeldeRex.Models.StripeSubscriptionCreateModel CreateNewSubscription(String externalCustomerId, string planId, string creditCardToken);
    bool WasSubscriptionPaid(string subscriptionId);
    decimal GetBalance( );
    String GetPlaidAccessTokenFromPublicToken(String publicToken);
    /// <summary>
    /// The string returned by GetPlaidAccessTokenFromPublicToken has the same type as accessToken
    /// here, and this call also needs a Plaid account id to yield a Stripe account token string.
    /// </summary>
    String GetStripeAccountTokenFromPlaidAccessToken(String accessToken, String plaidAccountId);
    bool CancelSubscription(String subscriptionId);
    Stripe.Plan GetPlanDetails(string planId);
    String AddBankAccountToUser(String stripeCustomerId, String bankAccountToken);
    /// <summary>
    /// bankAccountToken defaults to null, so a customer can be created from just a name and login
    /// id.
    /// </summary>
    Entities.StripeCustomer CreateCustomer(String fullName, int loginId, String bankAccountToken =null);
    Entities.Transaction AddFundsFrom(Entities.BankAccount fromAccount, Entities.Account toAccount, Entities.StripeCustomer customerId, double balance);
    /// <summary>
    /// This mirrors AddFundsFrom with source and destination swapped, the application Account as
    /// the source and the BankAccount as the target, and it also takes an externalTransactionId.
    /// </summary>
    Entities.Transaction WithdrawFundsFrom(Entities.Account FromAccount, Entities.BankAccount ToAccount, Entities.StripeCustomer Customer, double balance, string externalTransactionId);
    bool DeleteCreditCardFromStripe(string externalCustomerId, string tokenId);
}
}

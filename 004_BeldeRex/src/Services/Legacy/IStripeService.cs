/*
 * Declares an older payment-service contract under the Legacy namespace. Its configuration is
 * passed as seven strings to SetConfiguration and read back through one getter per value. It also
 * offers balance, Plaid token exchange, customer creation and fund-transfer operations on legacy
 * entities.
 */
using BeldeRex.Models;
using System;

namespace BeldeRex.Services.Legacy
{
    public interface IStripeService
    {
        /// <summary>
        /// All seven parameters are strings, so arguments in the wrong order still compile.
        /// </summary>
        void SetConfiguration(String APIKey,
            String StripeClientId,
            String StripeOAuthToken,
            String PlaidEndpoint,
            String PlaidClientId,
            String PlaidPublicKey,
            String PlaidSecret
            );
        decimal GetBalance();
        String GetPlaidAccessTokenFromPublicToken(String PublicToken);
        String GetStripeAccountTokenFromPlaidAccessToken(String AccessToken, String PlaidAccountId);
        /// <summary>
        /// Unlike the newer contract, the bank account token has no default here, and the result is
        /// a create model rather than an entity.
        /// </summary>
        StripeCustomerCreateModel CreateCustomer(String Email, String BankAccountToken );
        Entities.Legacy.Transaction AddFundsFrom(Entities.Legacy.Account FromAccount, Entities.Legacy.Account ToAccount, string StripeCustomerId, decimal Balance);
        /// <summary>
        /// Unlike AddFundsFrom, no Stripe customer id is passed, and amounts are decimal.
        /// </summary>
        Entities.Legacy.Transaction WithdrawFunds(Entities.Legacy.Account  FromAccount, Entities.Legacy.Account  ToAccount,  decimal Balance);
        StripeConnectAccount CreateExternalAccountFromAuthorizationCode(String AuthorizationCode);
        String GetPlaidEndpoint();
        String GetPlaidClientId();
        String GetPlaidPublicKey();
        String GetPlaidSecret();
        String GetServiceName();
        /// <summary>
        /// The mode arrives as a string but IsProductionMode reports a bool, so the implementation
        /// decides how the string maps to the flag.
        /// </summary>
        void SetProductionMode(String Mode);
        bool IsProductionMode();
        String GetStripeClientId();
        String GetStripeOAuthToken();
    }
}

/*
 * View model for an accounts page that bundles the user's id, name and email with their Stripe
 * customer, default card, card list, linked bank accounts, subscriptions and subscription amount,
 * plus a reference to the Stripe service. It inherits the signed-in user and email-form fields
 * from BaseModel.
 */
using System.Collections.Generic;
using Entities;
using BeldeRex.Services;

namespace BeldeRex.Models
{
    public class AccountsModel : BaseModel
    {
        public int UserId { get; set; }
        public string UserFullName { get; set; }
        public string UserEmail { get; set; }
        public StripeCustomer CurrentStripeCustomer { get; set; }
        public IStripeService StripeServiceInfo { get; set; }
        public Account PrimaryAccount { get; set; }
        public IEnumerable<BankAccount> BankAccounts { get; set; }
        public bool HasStripe { get; set; }
        public IEnumerable<CreditCard> CreditCardList { get; set; }
        public IEnumerable<Subscription> SubscriptionList { get; set; }
        public decimal SubscriptionAmount { get; set; }
        public CreditCard DefaultCard { get; set; }
    }
}

/*
 * Contract for a saved bank account that links a Stripe bank account id to a login and a primary
 * account.
 */
using System;

namespace Entities.Interfaces
{
    public interface IBankAccount : IEntity
    {
        String StripeBankAccountId { get; set; }
        String Nickname { get; set; }
        int PrimaryAccountId { get; set; }
        int LoginId { get; set; }
    }
}
